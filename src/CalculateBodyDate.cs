/*
 * Measures the figure by baking its skinned mesh in its current pose and adding up distances
 * between fixed vertex indexes chosen by HumanInfo's sex. Each int[] field of the body-point class
 * is a closed ring whose perimeter is a girth; each field of the control-point class is a pair
 * whose distance is a length or width. Results go into bodyData under the field name, multiplied
 * by 1000, and eight are copied under Chinese keys. The renderer and bake mesh are found and made
 * on the first call only.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 测量人体数据: girths and lengths of the figure's baked mesh, in millimetres.
/// </summary>
public class CalculateBodyDate : MonoBehaviour
{
    public Dictionary<string, float> bodyData = new Dictionary<string, float>();

    private SkinnedMeshRenderer skin;

    private Mesh mesh;

    public void RecordBodyData()
    {
        if (skin == null)
        {
            skin = Global.FindChild<SkinnedMeshRenderer>(transform, "M3D" + MonoSingleton<HumanInfo>.Instance.sex + "_LOD0");
            mesh = new Mesh();
        }
        skin.BakeMesh(mesh);
        Vector3[] vertices = mesh.vertices;
        bool male = MonoSingleton<HumanInfo>.Instance.sex == "Male";
        object bodyPoint = male ? new MaleBodyPoint() : new FemaleBodyPoint();
        object controlPoint = male ? new MaleControlPoint() : new FemaleControlPoint();

        //围度: the closed loop through the ring's vertices
        foreach (FieldInfo item in bodyPoint.GetType().GetFields())
        {
            int[] ring = (int[])item.GetValue(bodyPoint);
            float girth = 0;
            for (int i = 0; i < ring.Length; i++)
            {
                // The modulo closes the ring: for indexes [a, b, c] it adds a to b, b to c and c
                // back to a.
                girth += Vector3.Distance(vertices[ring[i]], vertices[ring[(i + 1) % ring.Length]]);
            }
            bodyData[item.Name] = girth * 1000;
        }

        //长度和宽度: the distance between the pair
        foreach (FieldInfo item in controlPoint.GetType().GetFields())
        {
            int[] pair = (int[])item.GetValue(controlPoint);
            bodyData[item.Name] = Vector3.Distance(vertices[pair[0]], vertices[pair[1]]) * 1000;
        }

        bodyData["胸围"] = bodyData["chestStandard"];
        bodyData["腰围"] = bodyData["waistStandard"];
        bodyData["腹围"] = bodyData["abdomenStandard"];
        bodyData["臀围"] = bodyData["hipStandard"];
        bodyData["下臀围"] = bodyData["hip2"];
        bodyData["大腿"] = bodyData["thighStandard"];
        bodyData["小腿"] = bodyData["thigh2"];
        bodyData["臂长"] = bodyData["armlength"];
    }
}
