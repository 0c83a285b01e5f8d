/*
 * At Start, prints both bone counts, reports each index where the waistcoat's and the body's bone
 * names differ, then gives the waistcoat the body's bones.
 */
using System.Collections.Generic;
using UnityEngine;

public class testBone1 : MonoBehaviour
{
    public SkinnedMeshRenderer body;
    public SkinnedMeshRenderer waistcoat;
    public Transform[] fbone;
    // Start is called before the first frame update
    void Start()
    {
        List<Transform> list = new List<Transform>();
        foreach(Transform transform in body.bones)
        {
            list.Add(transform);
        }
        print(body.bones.Length);
        print(waistcoat.bones.Length);
        // Bounded by the body's count, so the waistcoat needs at least as many bones.
        for(int i=0;i<body.bones.Length;i++)
        {
            if(waistcoat.bones[i].name!=body.bones[i].name)
            {
                print( i + "不一样");
            }
        }
        waistcoat.bones = list.ToArray();
        waistcoat.bones = body.bones;
    }
}
