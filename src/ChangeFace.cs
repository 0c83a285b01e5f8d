/*
 * Passes calls through to the scene's FullbodySample, either building an avatar from a Base64
 * image or loading one by its code.
 */
using PelvaTra.AvatarSdkSamples.Core;
using UnityEngine;

public class ChangeFace : MonoBehaviour
{
    
    private FullbodySample fullBody;

    void Start()
    {
        fullBody = FindObjectOfType<FullbodySample>();
    }


    /// <summary>
    /// 卡通建立
    /// </summary>
    /// <param name="base64"></param>
    public void ReceiveImage(string base64)
    {
        // Only the first 50 characters are logged, and input shorter than that throws here.
        MyDebug.Add("接收base",base64.Substring(0,50));
        byte[] newImage = System.Convert.FromBase64String(base64);
        fullBody.GenerateAvatar(newImage);
    }


    public void LoadAvatar(string AvatarCode)
    {
        fullBody.LoadAvatar(AvatarCode);
    }

}
