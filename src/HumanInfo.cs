/*
 * Holds the current user's profile, photo-session camera settings and body sizes in the one
 * MonoSingleton instance that scripts reach through Instance; CalculateBodyDate reads sex from it
 * to pick the mesh name and point classes.
 */
using DevelopEngine;

/// <summary>
/// 用户信息: the current user's record. Heights, widths and girths are in millimetres.
/// </summary>
public class HumanInfo : MonoSingleton<HumanInfo>
{
    /// <summary>
    /// Compared with "Male"; any other value is measured with the female points, and it forms the
    /// mesh name M3D&lt;sex&gt;_LOD0.
    /// </summary>
    public string sex;
    public string UserName;
    public string userId;
    public string userSizeId;
    //头像图片按用户ID存放
    public string userImageId { get { return userId; } }
    public string avatarCode;
    public string isHavaFace;
    public string isFirstTime;
    public int hight;
    public float weight;

    //拍照时的相机和裁切线
    public float cameraFocalAngle;
    public float cameraFrontInclineAngle;
    public float cameraFlankInclineAngle;
    public float footLineScale;
    public float headLineScale;
    public float bodyMiddleLineHight;

    //关键点高度
    public int chestHight;
    public int shoulderHight;
    public int legHight;
    public int cervicalvertebra;

    //量体数据
    public int neck;
    public int collar;
    public int shoulderWide;
    public int breastWide;
    public int breastLength;
    public int ChestLength;
    public int waistLength;
    public int bellyWide;
    public int gluteusLength;
    public int gluteusWide;
    public int thighLength;
    public int crushwide;
}
