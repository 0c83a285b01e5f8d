/*
 * On a button press, finds the head and body textures through scene paths and copies a 520 by 200
 * block of the head texture, starting at (500, 608), into the body texture three times, one block
 * above another. Apply then uploads the changed pixels.
 */
using UnityEngine;

public class TestColor : MonoBehaviour
{
    public Texture2D headTexture;
    public Texture2D BodyTexture;
    private Texture2D sourcePicture;

    // Start is called before the first frame update
    void Start()
    {
    }
    void OnGUI()
    {
        if(GUILayout.Button("颜色"))
        {
            headTexture = GameObject.Find("Male/PelvaTra Avatar(Clone)/HeadObject").GetComponent<SkinnedMeshRenderer>().material.mainTexture as Texture2D;
            BodyTexture = GameObject.Find("Male/M3DMale_LOD0").GetComponent<SkinnedMeshRenderer>().material.mainTexture as Texture2D;
            Color[] colors = headTexture.GetPixels(500, 608, 520, 200);
            for (int i = 0; i < 3; i++)
            {
                // For i = 0, 1 and 2, the block's lower edge sits at y = 1024, 824 and 624.
                BodyTexture.SetPixels(0, 1024 - 200 * i, 520, 200, colors);
            }
            BodyTexture.Apply();
        }
    }
}
