using UnityEngine;

public class testBone : MonoBehaviour
{
    public SkinnedMeshRenderer body;
    public SkinnedMeshRenderer[] skr;
    // Start is called before the first frame update
    void Start()
    {
        foreach(SkinnedMeshRenderer re in skr)
        {
            // Clothing follows the body's skeleton, so its mesh must expect the body's bone order.
            re.bones = body.bones;
        }
    }
}
