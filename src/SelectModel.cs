/*
 * Builds and reshapes a person model from comma-separated records passed in by the Android side,
 * storing the parsed values in the shared HumanInfo singleton. CreatHuman, CreatFace and
 * ChangeHuman call LoadHuman to replace the model with a fresh prefab and its sizing components,
 * then start a coroutine that reads data through OperateDB or the bridge and adjusts the rig.
 * ModificationBody reuses the model already built and only re-runs body initialisation. The
 * component fields set in LoadHuman stay null until a model is first built, and every entry point
 * checks them before starting its coroutine. Start must run before any entry point, because
 * LoadHuman uses the sample it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PelvaTra.AvatarSdkSamples.Core;
using LitJson;
using System;
using System.Globalization;
using DevelopEngine;
public class SelectModel : MonoBehaviour {
    /// <summary>
    /// Component that LoadHuman adds to the current model; it is also handed to OperateDB and
    /// drives the weight and bone adjustments.
    /// </summary>
    private BodyRig bodyRig;
    private string msg;
    [HideInInspector]
    public GameObject currentModle;
    private SkinnedMeshRenderer skr;
    private UserSize userSize;
    private string prevUserSizeID;
    private Adjust adjust;
    private Texture2D faceTexture;
    /// <summary>
    /// Address that LoadImage posts the user image id to.
    /// </summary>
    private string url = "http://www.model-host.example//UserSetting/GetUserImgByUserimgID";
    private Animator anim;
    /// <summary>
    /// Last user size id that ChangeHuman loaded a model for; only ChangeHuman reads or writes it.
    /// </summary>
    private string currentUserSizeID;
    private FullbodySample fullbodySample;
    void Start()
    {
        // LoadHuman dereferences this sample, so a record arriving before Start has run fails with
        // a null reference.
        fullbodySample = FindObjectOfType<FullbodySample>();
    }
    /// <summary>
    /// 在这里创建人模型
    /// </summary>
    /// <param name="msg">从安卓那边获取从后台拿的数据 </param>
    public void CreatHuman(string msg)
    {
        MyDebug.Add("新建人模", msg);
        try
        {
            // Expects at least twelve fields: sex, height, weight, user id, size id, face flag,
            // then six floats. A missing field or bad number returns silently, and the fields
            // assigned before the failure keep their new values.
            string[] individualData = msg.Split(',');
            MonoSingleton<HumanInfo>.Instance.sex = individualData[0];
            // float.Parse reads a decimal point whatever the device locale, so "65.5" is 65.5
            // everywhere. A decimal comma would be broken apart by the comma split.
            MonoSingleton<HumanInfo>.Instance.hight = int.Parse(individualData[1]);
            MonoSingleton<HumanInfo>.Instance.weight = float.Parse(individualData[2], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.userId = individualData[3];
            MonoSingleton<HumanInfo>.Instance.userSizeId = individualData[4];
            MonoSingleton<HumanInfo>.Instance.isHavaFace = individualData[5];
            MonoSingleton<HumanInfo>.Instance.cameraFocalAngle = float.Parse(individualData[6], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.cameraFrontInclineAngle = float.Parse(individualData[7], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.cameraFlankInclineAngle = float.Parse(individualData[8], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.footLineScale = float.Parse(individualData[9], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.headLineScale = float.Parse(individualData[10], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.bodyMiddleLineHight = float.Parse(individualData[11], CultureInfo.InvariantCulture);
            // Any sex other than exactly "Female" gets the second default avatar code.
            if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
                MonoSingleton<HumanInfo>.Instance.avatarCode = "e6e4acde-4631-4e06-b5f5-e43a87ac8739";
            else
                MonoSingleton<HumanInfo>.Instance.avatarCode = "dfa96c69-0b22-462b-9dde-a1ea7eb7be22";
        }
        catch (Exception)
        {
            return;
        }
        // The avatar is loaded unless the face flag is exactly "true"; "True" or an empty field
        // also counts as no face.
        LoadHuman(MonoSingleton<HumanInfo>.Instance.isHavaFace != "true");
        if (adjust == null)
            MyDebug.Add("adjust == null", string.Empty);
        else
            MyDebug.Add("adjust != null", string.Empty);
        if (userSize == null)
            MyDebug.Add("userSize == null", string.Empty);
        else
            MyDebug.Add("userSize != null", string.Empty);
        // These are null only before the first model exists, so the check stops the body coroutine
        // until LoadHuman has built a model.
        if (adjust != null && bodyRig != null && userSize != null)
            StartCoroutine(GetBodyData());
    }

    IEnumerator GetBodyData() {
        // The wait spans at least one frame, so the components LoadHuman just added have started
        // before ReadJosn runs.
        yield return new WaitForSeconds(0.2f);
        yield return StartCoroutine(MonoSingleton<OperateDB>.Instance.ReadJosn());
        // The weight adjustment is skipped when ReadJosn flagged bad data.
        if (!MonoSingleton<OperateDB>.Instance.errorData && bodyRig != null)
            yield return StartCoroutine(bodyRig.WeightAdjust(MonoSingleton<HumanInfo>.Instance.hight, MonoSingleton<HumanInfo>.Instance.weight));
    }
    /// <summary>
    /// 只创建头
    /// </summary>
    /// <param name="msg">从安卓那边获取从后台拿的数据 </param>
    public void CreatFace(string msg)
    {
        MyDebug.Add("只创建脸", msg);
        bool temp_isFace = false;
        try
        {
            // Reads only the first six fields, in the same order as CreatHuman; a record with
            // extra fields is accepted.
            string[] individualData = msg.Split(',');
            MonoSingleton<HumanInfo>.Instance.sex = individualData[0];
            MonoSingleton<HumanInfo>.Instance.hight = int.Parse(individualData[1]);
            MonoSingleton<HumanInfo>.Instance.weight = float.Parse(individualData[2], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.userId = individualData[3];
            MonoSingleton<HumanInfo>.Instance.userSizeId = individualData[4];
            temp_isFace = individualData[5] == "true";
        }
        catch (Exception)
        {
            return;
        }
        // When the face flag is not exactly "true", HumanInfo is still updated but no model is
        // built.
        if (temp_isFace) {
            // Passing false builds the body without calling LoadAvatar, and no database read runs
            // before the weight adjustment.
            LoadHuman(false);
            if (adjust != null && bodyRig != null && userSize != null)
                StartCoroutine(bodyRig.OnlyWeightAdjust(MonoSingleton<HumanInfo>.Instance.hight, MonoSingleton<HumanInfo>.Instance.weight));
        }

    }

    /// <summary>
    /// 在这里切换人模
    /// </summary>
    /// <param name="msg">从安卓那边获取从后台拿的数据</param>
    public void ChangeHuman(string msg)
    {
        MyDebug.Add("切换人模型", msg);
        try
        {
            // Field order differs from CreatHuman: sex, user name, user id, size id, first-time
            // state, height, weight, then an optional avatar code.
            string[] individualData = msg.Split(',');
            MonoSingleton<HumanInfo>.Instance.sex = individualData[0];
            MonoSingleton<HumanInfo>.Instance.UserName = individualData[1];
            MonoSingleton<HumanInfo>.Instance.userId = individualData[2];
            MonoSingleton<HumanInfo>.Instance.userSizeId = individualData[3];
            MonoSingleton<HumanInfo>.Instance.isFirstTime = individualData[4];
            MonoSingleton<HumanInfo>.Instance.hight = int.Parse(individualData[5]);
            MonoSingleton<HumanInfo>.Instance.weight = float.Parse(individualData[6], CultureInfo.InvariantCulture);
            // An empty code or "0" falls back to the default for the sex, so "Female,..., 0" gives
            // the female default and any other given code is used as is.
            if (string.IsNullOrEmpty(individualData[7]) || individualData[7] == "0")
            {
                if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
                {
                    MonoSingleton<HumanInfo>.Instance.avatarCode = "e6e4acde-4631-4e06-b5f5-e43a87ac8739";
                }
                else
                {
                    MonoSingleton<HumanInfo>.Instance.avatarCode = "dfa96c69-0b22-462b-9dde-a1ea7eb7be22";
                }
            }
            else
                MonoSingleton<HumanInfo>.Instance.avatarCode = individualData[7];
        }
        catch (Exception)
        {
            return;
        }
        // A record with the same size id as the last one is ignored after parsing. Two calls with
        // id "42" rebuild only once, even if height or weight changed.
        if (currentUserSizeID != MonoSingleton<HumanInfo>.Instance.userSizeId)
        {
            currentUserSizeID = MonoSingleton<HumanInfo>.Instance.userSizeId;
            LoadHuman(true);
            if (adjust != null && bodyRig != null && userSize != null)
                StartCoroutine(GetBoneData());
        }

    }

    void LoadHuman(bool isLoadHuman) {
        MyDebug.Add("加载身体模型", isLoadHuman);
        // With "NoHuman" the old model and its components are kept, so the caller's checks see the
        // previous model's components.
        if(MonoSingleton<HumanInfo>.Instance.isFirstTime == "NoHuman")
            return;

        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 1.1f, Camera.main.transform.position.z);
        Camera.main.orthographicSize = 1.1f;
        
        // Destroying the old model also removes the components added to it; Unity defers the
        // destruction to the end of the frame.
        Destroy(currentModle);
        // The prefab is loaded from a folder and asset both named after the sex, for example
        // "Male/Male", so that prefab must exist in Resources.
        currentModle = Instantiate(Resources.Load(MonoSingleton<HumanInfo>.Instance.sex + "/" + MonoSingleton<HumanInfo>.Instance.sex) as GameObject);
        currentModle.transform.position = new Vector3(10, 10, 10);
        currentModle.name = MonoSingleton<HumanInfo>.Instance.sex;
        currentModle.transform.position = Vector3.zero;

        // The sample needs the new model's body_attachment child, and the attachment points back
        // to the model, before LoadAvatar is called.
        fullbodySample.bodyAttachment = Global.FindChild<BodyAttachment>(currentModle.transform, "body_attachment");
        fullbodySample.bodyAttachment.jointBody = currentModle;

        if (isLoadHuman) {
            fullbodySample.LoadAvatar(MonoSingleton<HumanInfo>.Instance.avatarCode);
        }

        // Only exactly "Male" gets the male components; every other value gets the female ones,
        // unlike LoadImage, which handles only the two exact values.
        if (MonoSingleton<HumanInfo>.Instance.sex == "Male")
        {
            adjust = currentModle.AddComponent<MaleAdjust>();
            userSize = currentModle.AddComponent<MaleSize>();
            MonoSingleton<OperateDB>.Instance.userSize = userSize;
        }
        else
        {
            adjust = currentModle.AddComponent<FemaleAdjust>();
            userSize = currentModle.AddComponent<FemaleSize>();
            MonoSingleton<OperateDB>.Instance.userSize = userSize;
        }
        // OperateDB receives the new model's components, so ReadJosn and later calls work on this
        // model rather than the destroyed one.
        MonoSingleton<OperateDB>.Instance.calculateBodyDate = currentModle.AddComponent<CalculateBodyDate>();
        bodyRig = currentModle.AddComponent<BodyRig>();
        MonoSingleton<OperateDB>.Instance.bodyRig = bodyRig;
        anim = currentModle.GetComponent<Animator>();
        try
        {
            // Frees the assets left unreferenced by the destroyed model.
            Resources.UnloadUnusedAssets();
        }
        catch (Exception)
        {
            throw;
        }
        currentModle.transform.position = new Vector3(10, 10, 10);
    }
    IEnumerator GetBoneData() {
        yield return new WaitForSeconds(0.2f);
        // Bones are fetched only when the first-time state is "false" or "change"; any other value
        // leaves the rig as loaded.
        if (MonoSingleton<HumanInfo>.Instance.isFirstTime == "false" || MonoSingleton<HumanInfo>.Instance.isFirstTime == "change")
        {
            string temp = MonoSingleton<AndroidLibraryBridge>.Instance.GetBonesJson();
            // An empty or null JSON string from the bridge leaves the rig unchanged.
            if (!string.IsNullOrEmpty(temp))
                bodyRig.LookOverAdjust(temp);
        }
    }

    /// <summary>
    /// 个人体型改变后开始调整模型
    /// </summary>
    /// <param name="msg">从安卓那边获取从后台拿的数据</param>
    public void ModificationBody(string msg)
    {
        MyDebug.Add("新建人模", msg);
        try
        {
            // Uses the same twelve-field layout as CreatHuman but leaves avatarCode unchanged and
            // builds no new model.
            string[] individualData = msg.Split(',');
            MonoSingleton<HumanInfo>.Instance.sex = individualData[0];
            MonoSingleton<HumanInfo>.Instance.hight = int.Parse(individualData[1]);
            MonoSingleton<HumanInfo>.Instance.weight = float.Parse(individualData[2], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.userId = individualData[3];
            
            MonoSingleton<HumanInfo>.Instance.userSizeId = individualData[4];
            MonoSingleton<HumanInfo>.Instance.isHavaFace = individualData[5];
            MonoSingleton<HumanInfo>.Instance.cameraFocalAngle = float.Parse(individualData[6], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.cameraFrontInclineAngle = float.Parse(individualData[7], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.cameraFlankInclineAngle = float.Parse(individualData[8], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.footLineScale = float.Parse(individualData[9], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.headLineScale = float.Parse(individualData[10], CultureInfo.InvariantCulture);
            MonoSingleton<HumanInfo>.Instance.bodyMiddleLineHight = float.Parse(individualData[11], CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return;
        }
        // The coroutine runs on the components of whichever model LoadHuman built last.
        if (adjust != null && bodyRig != null && userSize != null)
            StartCoroutine(GetModificationBodyData());
    }
    IEnumerator GetModificationBodyData()
    {
        // There is no initial wait here, because the components were added by an earlier LoadHuman
        // call.
        yield return StartCoroutine(MonoSingleton<OperateDB>.Instance.ReadJosn());
        if (!MonoSingleton<OperateDB>.Instance.errorData && bodyRig != null)
            yield return StartCoroutine(bodyRig.InitializeBody());
    }


    //从网络上拿头image 用base64解析
    public IEnumerator LoadImage()
    {
        WWWForm wf = new WWWForm();
        wf.AddField("userimgid", MonoSingleton<HumanInfo>.Instance.userImageId);
        WWW www = new WWW(url, wf);
        yield return www;
        // The response text is decoded as a base64 image, and a decode or lookup failure is caught
        // and only printed.
        if (www.error == null)//拿到访问的值
        {
            try
            {
                faceTexture = IOSAlbumCamera.Base64StringToTexture2D(www.text);
                if (MonoSingleton<HumanInfo>.Instance.sex == "Male")
                {
                    skr = Global.FindChild<SkinnedMeshRenderer>(currentModle.transform, "M3DMale_LOD0");
                    // Material 1 takes the face image and material 0 the body texture. Because
                    // these are shared materials, every renderer using them changes too.
                    skr.sharedMaterials[1].mainTexture = faceTexture;
                    skr.sharedMaterials[0].mainTexture = Resources.Load("maleBodyTexture") as Texture2D;
                }
                else if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
                {
                    skr = Global.FindChild<SkinnedMeshRenderer>(currentModle.transform, "M3DFemale_LOD0");
                    skr.sharedMaterials[1].mainTexture = faceTexture;
                    skr.sharedMaterials[0].mainTexture = Resources.Load("femaleBodyTexture") as Texture2D;
                }
            }
            catch (Exception)
            {
                print("没有照片");
            }
        }
        else
        {
            // On a request error both textures are cleared on the current model's renderer.
            if (MonoSingleton<HumanInfo>.Instance.sex == "Male")
            {
                skr = Global.FindChild<SkinnedMeshRenderer>(currentModle.transform, "M3DMale_LOD0");
                skr.sharedMaterials[0].mainTexture = null;
                skr.sharedMaterials[1].mainTexture = null;
            }
            else if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
            {
                skr = Global.FindChild<SkinnedMeshRenderer>(currentModle.transform, "M3DFemale_LOD0");
                skr.sharedMaterials[0].mainTexture = null;
                skr.sharedMaterials[1].mainTexture = null;
            }
        }
    }

    /// <summary>
    /// Holds body part values as strings, one field per named part; nothing in this class converts
    /// them to numbers.
    /// </summary>
    public class BodyInfo
    {
        public string abdomenLower;
        public string pelvis;
        public string lPectoral;
        public string waist;
        public string lGluteus;
        public string lThighBend;
        public string lShldrBend;
        public string lShldrTwist;
        public string head;
        public string lowerFaceRig;
        public string Chin;
        public string hight;
        public string weight;
        public string BelowJaw;
        public string ChinScale;
        public string Nose;
    }

}
