/*
 * Debug panel for the Android bridge: on each OnGUI pass it draws a column of buttons along the
 * right screen edge. Each click calls one bridge method through the MonoSingleton instance. String
 * results are shown in a text box below the buttons.
 */
using UnityEngine;

public class AndroidTest : MonoBehaviour
{

    private AndroidLibraryBridge androidLibraryBridge;
    // Start is called before the first frame update
    void Start()
    {
        androidLibraryBridge = FindObjectOfType<AndroidLibraryBridge>();
    }

    /// <summary>
    /// Holds the last string returned by GetBodyJsonData or GetBonesJson, and stays null until one
    /// of those buttons is pressed.
    /// </summary>
    private string text;
    void OnGUI()
    {
        // Buttons are 70 high at y = 0, 70, 140 … 420, so the column ends at 490, where the text
        // box starts.
        if (GUI.Button(new Rect(Screen.width - 150, 0, 150, 70), "SendBodySize测试"))
        {
            DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.SendBodySize(new float[] { 0.12f, 4522 });
        }
        if (GUI.Button(new Rect(Screen.width - 150, 140, 150, 70), "SendBool测试"))
        {
            DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.SendBool(true);
        }
        if (GUI.Button(new Rect(Screen.width - 150, 210, 150, 70), "GetBodyJsonData测试"))
        {
            text = DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.GetBodyJsonData();
        }
        if (GUI.Button(new Rect(Screen.width - 150, 280, 150, 70), "SendBodySize测试"))
        {
            DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.SendBodySize(new float[] { 0.12f, 4522 });
        }
        if (GUI.Button(new Rect(Screen.width - 150, 350, 150, 70), "GetBonesJson测试"))
        {
            text = DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.GetBonesJson();
        }
        if (GUI.Button(new Rect(Screen.width - 150, 420, 150, 70), "SendBonesJson测试"))
        {
            DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.SendBonesJson("{bone}");
        }
        if (GUI.Button(new Rect(Screen.width - 150, 70, 150, 70), "SaveAvatarCode测试"))
        {
            DevelopEngine.MonoSingleton<AndroidLibraryBridge>.Instance.SaveAvatarCode("123456");
        }
        // The return value is discarded, so the box only displays text and does not keep typed
        // edits.
        GUI.TextField(new Rect(Screen.width - 300, 490, 300, 500), text);
    }
}
