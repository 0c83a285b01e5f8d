/// <summary>
/// Values follow declaration order from zero; reordering renumbers every member.
/// </summary>
enum BodyRegulationName
{
    臂长,
    大臂,
    腹围,
    胸围,
    脚腕,
    小臂,
    臀围,
    手腕,
    身高,
    腿长,
    肩高,
    小腿,
    大腿,
    肩围,
    下胸围,
    腰围
}
