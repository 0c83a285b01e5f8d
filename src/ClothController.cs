/*
 * Dresses an avatar at runtime by swapping outfit, hair and glasses prefabs, and tints the body's
 * first two materials. The prefabs come from Resources under a path built from HumanInfo's sex.
 * Start finds the body's SkinnedMeshRenderer, its head and face bones, and the default suit and
 * hair, so it must run before any change call. Each change starts a coroutine that removes the
 * current piece, loads the new prefab, stops if it is missing, and instantiates it under its own
 * parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DevelopEngine;

public class ClothController : MonoBehaviour
{
    /// <summary>
    /// 身体
    /// </summary>
    private SkinnedMeshRenderer skin;
    /// <summary>
    /// 服装
    /// </summary>
    private ICloth[] cloths;

    /// <summary>
    /// 当前衣服
    /// </summary>
    private GameObject cloth;

    /// <summary>
    /// 头
    /// </summary>
    private Transform head;

    /// <summary>
    /// 头发
    /// </summary>
    private GameObject hair;

    /// <summary>
    /// 眼镜
    /// </summary>
    private GameObject glasses;

    private Transform hairPoint;


    void Start()
    {
        skin = Global.FindChild<SkinnedMeshRenderer>(transform, "M3D" + MonoSingleton<HumanInfo>.Instance.sex + "_LOD0");
        head = Global.FindChild<Transform>(skin.transform, "head");
        hairPoint = Global.FindChild<Transform>(skin.transform, "face");

        cloth = Global.FindChild(transform, "Suit_01");
        hair = Global.FindChild<Transform>(skin.transform, "hair_01").gameObject;
    }

    //更换衣服
    public void ChangeCloth(string clothName)
    {
        StartCoroutine(LoadCloth(clothName));
    }

   public Texture2D originalTexture;
    public Image img2;
    //更换衣服协程
    public IEnumerator LoadCloth(string clothName)
    {

        // Destroy waits 0.05 seconds, but the field is overwritten at once, so a missing prefab
        // still leaves the avatar without its old outfit.
        Destroy(cloth,0.05f);

       
        path = MonoSingleton<HumanInfo>.Instance.sex + "/Cloth/" + clothName;
        cloth = Resources.Load(path) as GameObject;
        // Yielding the loaded object only waits one frame, because Resources.Load has already
        // returned.
        yield return cloth;
        if (cloth == null) yield break;
        cloth = Instantiate(cloth,transform);

        SkinnedMeshRenderer[] skins = cloth.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer sk in skins)
        {
            // Giving the outfit's renderers the body's bones makes them deform with the body
            // skeleton. This relies on each outfit mesh listing its bones in the same order as the
            // body.
            sk.bones = skin.bones;
        }

    }


    //更换发型
    string path;
    public void ChangeHair(string hairName)
    {
        StartCoroutine(LoadHair(hairName));
    }
    IEnumerator LoadHair(string hairName)
    {

        Destroy(hair,0.05f);

        #region 读取路径加载文件
        path = MonoSingleton<HumanInfo>.Instance.sex + "/Hair/" + hairName;
        hair = Resources.Load(path) as GameObject;
        yield return hair;
        #endregion
        if (hair == null) yield break;
        hair = Instantiate(hair, hairPoint);
        // Zeroing x and z centres the hair on the face point while keeping the prefab's own
        // height.
        hair.transform.localPosition = new Vector3(0,hair.transform.localPosition.y,0);
    }



    //更换眼镜
    public void ChangeGlasses(string glassesName)
    {
        StartCoroutine(LoadGlasses(glassesName));
    }
    IEnumerator LoadGlasses(string glassesName)
    {
        // Unlike cloth and hair, the old glasses are removed immediately rather than after a
        // delay.
        DestroyImmediate(glasses);
        #region 读取路径加载文件
        path = MonoSingleton<HumanInfo>.Instance.sex + "/Glasses/" + glassesName;
        glasses = Resources.Load(path) as GameObject;
        yield return glasses;

        #endregion
        if (glasses == null) yield break;
        glasses = Instantiate(glasses, head);
        glasses.transform.localPosition = Vector3.zero;
        glasses.transform.localRotation = Quaternion.identity;

    }

    string url = "http://192.168.0.222/APP/updateface";
    //变肤色
    public void ChangeFaceColor(string type)
    {

        FaceColor(type);
    }

    /// <summary>
    /// 卡通变肤色
    /// </summary>
    /// <param name="type"></param>
    void FaceColor(string type)
    {
        // Type "-1" tints both materials to 0.9 grey, "1" to 0.75 and "0" back to white. Any other
        // string changes nothing.
        if (type == "-1")
        {
            //浅
            skin.materials[1].color = new Color(0.9f,0.9f,0.9f);
            skin.materials[0].color = new Color(0.9f, 0.9f, 0.9f);
        }
        else if (type =="1")
        {
            //深
            skin.materials[1].color = new Color(0.75f, 0.75f,0.75f);
            skin.materials[0].color = new Color(0.75f, 0.75f, 0.75f);
        }
        else if (type == "0")
        {
            //原样貌
            skin.materials[1].color = new Color(1f, 1f, 1f);
            skin.materials[0].color = new Color(1f, 1f,1f);
        }
    }

}
