using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 骨骼调整: the bones named in HumanDNA, found under the figure when the component is added (a
/// fit may start before Start runs), and the scale last asked of each.
/// </summary>
public abstract class Adjust : MonoBehaviour
{
    public Dictionary<string, Transform> boneTransfrom = new Dictionary<string, Transform>();
    public Dictionary<string, float> boneScale = new Dictionary<string, float>();
    public float BMI;
    public float max;
    public float min;
    public bool finish;

    private void Awake()
    {
        foreach (FieldInfo item in typeof(HumanDNA).GetFields())
        {
            Transform bone = Global.FindChild<Transform>(transform, item.Name);
            boneTransfrom.Add(item.Name, bone);
            boneScale.Add(item.Name, bone.localScale.x);
        }
    }

    public abstract bool SetScale(string ts, float scale);

    public abstract bool SetBoneScale(string ts, float scale);
}
