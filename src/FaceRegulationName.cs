/// <summary>
/// Twenty-eight members, numbered 0 to 27 in declaration order.
/// </summary>
enum FaceRegulationName
{
    颧骨位置,
    颧骨尺寸,
    下巴位置,
    下巴长,
    下巴宽,
    耳朵位置,
    耳朵角度,
    耳朵尺寸,
    眼睛角度,
    眼睛尺寸,
    眼间距,
    前额位置,
    前额尺寸,
    头尺寸,
    头部宽,
    腮部位置,
    腮部尺寸,
    嘴唇,
    脸颊位置,
    脸颊尺寸,
    下颌骨尺寸,
    鼻梁高低,
    鼻梁宽窄,
    鼻头调整,
    鼻子倾向,
    鼻子位置,
    鼻子高,
    鼻子宽
}
