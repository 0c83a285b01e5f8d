/*
 * Passes data between the scripts and the native app: on an iPhone build each call goes to
 * IOSLibraryBridge, otherwise a new AndroidJavaObject of the InfoUnity class is made for that one
 * call and the Java method named in it is invoked. Sizes go out as float arrays and bones as a
 * JSON string; body and bone data come back as strings. The class keeps no state between calls.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 与原生应用通信: the calls into the Android app's InfoUnity, or on an iPhone into IOSLibraryBridge.
/// </summary>
public class AndroidLibraryBridge : MonoSingleton<AndroidLibraryBridge>
{
    private const string className = "com.national.noruler.InfoUnity";

    private bool IsIOS
    {
        get { return Application.platform == RuntimePlatform.IPhonePlayer; }
    }

    /// <summary>
    /// 发送量体数据
    /// </summary>
    public void SendBodySize(float[] size)
    {
        if (IsIOS)
            IOSLibraryBridge.SendBodySize(size);
        else
            new AndroidJavaObject(className).Call("AddSizeInfo", new object[] { size });
    }

    /// <summary>
    /// 发送只有单个围度的数据
    /// </summary>
    public void UpdateSizeInfo(float[] size)
    {
        // On iOS this goes to SendBoneSize, not to a function named after UpdateSizeInfo.
        if (IsIOS)
            IOSLibraryBridge.SendBoneSize(size);
        else
            new AndroidJavaObject(className).Call("UpdateSizeInfo", new object[] { size });
    }

    public void SendBool(bool isSearch)
    {
        // Has no iOS branch, so it constructs the Android object on every platform.
        new AndroidJavaObject(className).Call("SendBool", isSearch);
    }

    /// <summary>
    /// 获取量体数据
    /// </summary>
    public string GetBodyJsonData()
    {
        if (IsIOS)
            return IOSLibraryBridge.GetBodyJsonData();
        return new AndroidJavaObject(className).Call<string>("GetBodyJsonData");
    }

    /// <summary>
    /// 获取骨骼json
    /// </summary>
    public string GetBonesJson()
    {
        if (IsIOS)
            return IOSLibraryBridge.GetBonesJson();
        return new AndroidJavaObject(className).Call<string>("GetBonesJson");
    }

    /// <summary>
    /// 发送骨骼json
    /// </summary>
    public void SendBonesJson(string bonesJson)
    {
        if (IsIOS)
            IOSLibraryBridge.SendBonesJson(bonesJson);
        else
            new AndroidJavaObject(className).Call("SendBonesJson", bonesJson);
    }

    /// <summary>
    /// 保存avatarCode
    /// </summary>
    public void SaveAvatarCode(string avatarCode)
    {
        if (IsIOS)
            IOSLibraryBridge.SaveAvatarCode(avatarCode);
        else
            new AndroidJavaObject(className).Call("SaveAvatarCode", avatarCode);
    }
}
