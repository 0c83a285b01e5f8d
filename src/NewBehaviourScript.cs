/*
 * Marks and orders a ring of mesh vertices through three IMGUI buttons pressed in turn. The first
 * bakes the skinned pose and places a copy of go under root at each vertex whose y lies in [min,
 * max], also requiring x within ±0.2 unless arm is set. The second moves root's markers under
 * root0 in ring order via sortVertex. The third prints the vertex indices left under root0. points
 * outlives each press, so later sorts add to the earlier ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    /// <summary>
    /// Lives as long as the component; a marker joins only if no entry here has an equal position.
    /// </summary>
    private List<GameObject> points=new List<GameObject>();
    public SkinnedMeshRenderer skin;
    private Mesh mesh;
    public GameObject go;
    public Transform root;
    public Transform root0;
    public float max;
    public float min;
    private Vector3[] pointArray;
    public bool arm;//这是胳膊
    // Start is called before the first frame update
    void Start()
    {
        mesh = new Mesh();
 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnGUI()
    {
        if(GUILayout.Button("测量点"))
        {
            // Baking into the single mesh made in Start captures the current posed shape rather
            // than the bind pose.
            skin.BakeMesh(mesh);
            if(arm)//胳膊
            {
                for (int i = 0; i < skin.sharedMesh.vertices.Length; i++)
                {
                    if (mesh.vertices[i].y >= min && mesh.vertices[i].y <= max)
                    {
                        GameObject g = Instantiate(go);
                        g.transform.position = mesh.vertices[i];
                        g.name = i.ToString();
                        g.transform.SetParent(root);
                    }
                }
            }
            else
            {
                for (int i = 0; i < skin.sharedMesh.vertices.Length; i++)
                {
                    // Example: with min 1.0 and max 1.1, a vertex at (0.15, 1.05, 0) is marked,
                    // while one at (0.3, 1.05, 0) fails the x limit.
                    if (mesh.vertices[i].y >= min && mesh.vertices[i].y <=max&& mesh.vertices[i].x>=-0.2&& mesh.vertices[i].x <= 0.2)
                    {
                        GameObject g = Instantiate(go);
                        g.transform.position = mesh.vertices[i];
                        g.name = i.ToString();
                        g.transform.SetParent(root);
                    }
                }
            }
        }
        if (GUILayout.Button("排序"))
        {
            List<GameObject> list = new List<GameObject>();
            Transform[] list0 = root.GetComponentsInChildren<Transform>();
            // Index 0 is root itself; with no marks there is nothing to sort.
            for (int i = 1; i < list0.Length; i++)
            {
                list.Add(list0[i].gameObject);
            }
            if (list.Count > 0)
                sortVertex(list);
        }
        if (GUILayout.Button("打印索引"))
        {
            Transform[] list1 = root0.GetComponentsInChildren<Transform>();
            string str = string.Empty;
            for (int i = 1; i < list1.Length; i++)
            {
                // Every name gets a leading comma, so three markers print as ",12,40,7".
                str = str + ","+list1[i].name;
            }
            print(str);
        }
    }
    /// <summary>
    /// Needs a non-empty list, which the caller checks. Example: markers at x/z (1,0), (0,1),
    /// (-1,0), (0,-1) split at (1,0) into z≥0 ordered by falling x and z≤0 ordered by rising x,
    /// then merge to (1,0), (0,1), (-1,0), (0,-1): one pass round the ring.
    /// </summary>
    private void sortVertex(List<GameObject> list)
    {
        Vector3 max = list[0].transform.position;
        
        for(int i=1;i<list.Count;i++)
            {
            if(list[i].transform.position.x>max.x)
            {
                max = list[i].transform.position;
            }
        }
        // Both filters are inclusive, so markers level with max.z, max itself included, enter both
        // arrays and depend on the later position check.
        GameObject[] array_y = list.FindAll(delegate(GameObject v) {
            return v.transform.position.z >= max.z;
        }).ToArray();
        GameObject[] array_z = list.FindAll(delegate (GameObject v)
        {
            return v.transform.position.z <= max.z;
        }).ToArray();
        for (int i = 0; i < array_y.Length - 1; i++)
        {
            for (int j = i + 1; j < array_y.Length; j++)
            {//排前面的点
                if (array_y[j].transform.position.x > array_y[i].transform.position.x)
                {
                    GameObject g = array_y[i];
                    array_y[i] = array_y[j];
                    array_y[j] = g;
                }
            }
            //排序已选中的
        }
        for (int i = 0; i < array_z.Length - 1; i++)
        {
            for (int j = i + 1; j < array_z.Length; j++)
            {//排前面的点
                    if (array_z[j].transform.position.x < array_z[i].transform.position.x)
                {
                    GameObject g = array_z[i];
                    array_z[i] = array_z[j];
                    array_z[j] = g;
                }
            }
            //排序已选中的
        }
        foreach(GameObject g in array_y)
        {
            // Unity's Vector3 == compares approximately, so vertices at the same spot collapse to
            // one marker.
            if(!points.Exists((GameObject v)=> { return v.transform.position== g.transform.position; }))
            {
                points.Add(g);
            }
        }
        foreach (GameObject g in array_z)
        {
            if (!points.Exists((GameObject v) => { return v.transform.position == g.transform.position; }))
            {
                points.Add(g);
            }
        }
        foreach (GameObject g in points)
        {
            // SetParent puts each marker last among root0's children, so the hierarchy order the
            // print button reads follows points.
            g.transform.SetParent(root0);
        }
    }
}
