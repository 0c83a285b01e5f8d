/*
 * Exposes native functions linked into the iOS app as static methods. They send avatar strings,
 * bone JSON, body-size arrays and avatar codes out, read JSON strings back, and open the camera.
 * Most wrappers log through MyDebug.Add and then make a single extern call. The class keeps no
 * state of its own.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSLibraryBridge
{
    #region 卡通

    /// <summary>
    /// With "__Internal", these functions are resolved from the app's own binary rather than from a
    /// separate library, so the native side must define each name with a matching C signature.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void u3d_SendString(string _input);//骨骼尺码集

    [DllImport("__Internal")]
    private static extern void u3d_SendBonesJsonString(string _input);//骨骼数据

    [DllImport("__Internal")]
    private static extern string u3d_GetBonesJsonString();//骨骼数据


    /// <summary>
    /// The float array is marshalled as a pointer, and its length is not passed along with it.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void u3d_SendBodySize(float[] array);//发送量体数据

    [DllImport("__Internal")]
    private static extern string u3d_getString();

    [DllImport("__Internal")]
    private static extern string u3d_parseJson();

    [DllImport("__Internal")]
    private static extern string u3d_GetJsonString();


    //camera
    [DllImport("__Internal")]
    private static extern void OpenCam();

    [DllImport("__Internal")]
    private static extern void u3d_SendBoneSize(float[] array);//发送只有单个围度的数据

    [DllImport("__Internal")]
    static extern void u3d_SendAvatarCode(string avatarCode);//发送abatarCode
    #endregion

    public static string getString()
    {
        return u3d_getString();
    }
    public static string parseJson()
    {
        return u3d_parseJson();
    }

    /// <summary>
    /// Makes the same native call as parseJson.
    /// </summary>
    public static string GetBodySize()
    {
        return u3d_parseJson();
    }

    /// <summary>
    /// 获取量体数据
    /// </summary>
    /// <returns></returns>
    public static string GetBodyJsonData()
    {
        MyDebug.Add("获取量体数据", string.Empty);
        return u3d_GetJsonString();
    }

    public static void SendBodySize(float[] array)
    {
        // Only the element count is logged, not the values.
        MyDebug.Add("发送围度数据", array.Length);
        u3d_SendBodySize(array);
    }

    /// <summary>
    /// 拍照
    /// </summary>
    public static void ChangeFaceByCam()
    {
        OpenCam();
    }

    public static void SendBoneSize(float[] array)
    {
        MyDebug.Add("发送单条数据", array.Length);
        u3d_SendBoneSize(array);
    }

    /// <summary>
    /// 发送卡通形象字符串
    /// </summary>
    /// <param name="_input"></param>
    public static void SendString(string _input)
    {
        MyDebug.Add("发送字符串",_input);
        u3d_SendString(_input);
    }

    /// <summary>
    /// 发送卡通骨骼json
    /// </summary>
    /// <param name="_input"></param>
    public static void SendBonesJson(string _input)
    {
        // Only the first 50 characters are logged.
        MyDebug.Add("发送骨骼json", _input.Substring(0, System.Math.Min(50, _input.Length)));
        u3d_SendBonesJsonString(_input);
    }

    public static string GetBonesJson()
    {
        MyDebug.Add("获取骨骼json",string.Empty);
        return u3d_GetBonesJsonString();
    }

    /// <summary>
    /// 保存avatarCode
    /// </summary>
    /// <param name="avatarCode"></param>
    public static void SaveAvatarCode(string avatarCode)
    {
        // The avatar code is logged in full before it is sent.
        MyDebug.Add("保存avatarCode", avatarCode);
        u3d_SendAvatarCode(avatarCode);
    }
}
