using UnityEngine;

public class Script1 : MonoBehaviour
{
    public SkinnedMeshRenderer re;
    public Mesh mesh;
    // Start is called before the first frame update
    void Start()
    {
        // Swaps the mesh at start; its bind poses must match the renderer's bones.
        re.sharedMesh = mesh;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
