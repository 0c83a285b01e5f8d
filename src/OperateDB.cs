/*
 * Turns body-scan JSON from the Android bridge into a list of horizontal slices, corrects their
 * heights and widths for camera tilt, and writes the body measurements it derives into the
 * HumanInfo singleton. ReadJosn runs as a coroutine: it parses the slices, sorts them by
 * descending altitude and passes them through AmendmentData. It then reads the first record's key
 * heights and rows at fixed offsets for widths, and copies the list into tempJsonData.
 * SelectBodyData later re-sorts that copy in ascending order, inserts marker rows and takes the
 * neighbouring real rows found by UpIndex and downIndex. WriteBodyData sends the results as a
 * query string, and CreatBodyCage stacks prefab pieces from a slice list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;
using LitJson;
using System;
using UnityEngine.UI;

public class OperateDB : MonoSingleton<OperateDB>
{
    /// <summary>
    /// One parsed record: a slice at altitude with a front width and two side widths, plus the key
    /// heights read from whichever record sorts first; ordering compares only altitude, so equal
    /// altitudes are not told apart.
    /// </summary>
    public class Info : IComparable<Info>
    {
        /// <summary>
        /// LitJson fills these by matching JSON keys to the public field names, so renaming a field
        /// changes what is read.
        /// </summary>
        public int crotch;
        public int height;
        public int chest;
        public int shoulder;
        public int altitude;

        public int Facewidth;
        public int Leftwidth;
        public int rightwidth;

        /// <summary>
        /// JsonMapper.ToObject needs this parameterless constructor to create each record.
        /// </summary>
        public Info() { }
        /// <summary>
        /// Builds a marker row holding only an altitude; height and all widths stay 0, which is
        /// what UpIndex and downIndex skip over.
        /// </summary>
        public Info(int altitude)
        {
            this.altitude = altitude;
        }

        /// <summary>
        /// Ascending by altitude; a null argument throws NullReferenceException when its altitude
        /// is read.
        /// </summary>
        public int CompareTo(Info obj)
        {
            return altitude.CompareTo(obj.altitude);
        }
    }

    /// <summary>
    /// Its bodyData dictionary supplies the girths sent by WriteBodyData; set in Init.
    /// </summary>
    [HideInInspector]
    public CalculateBodyDate calculateBodyDate;

    [HideInInspector]
    public BodyRig bodyRig;
    /// <summary>
    /// Reset to false when ReadJosn starts and set true only if parsing or deriving throws, so
    /// callers can check it after the coroutine's first step.
    /// </summary>
    [HideInInspector]
    public bool errorData;

    /// <summary>
    /// Found by path in Start and looked up again in the catch blocks if still null.
    /// </summary>
    private Text helpText;

    /// <summary>
    /// Holds the corrected slice list after a ReadJosn pass that finished without error, including
    /// any marker rows it inserted; SelectBodyData appends two more rows on each call.
    /// </summary>
    public List<Info> tempJsonData = new List<Info>();

    [HideInInspector]
    public UserSize userSize;

    private void Start()
    {
        helpText = GameObject.Find("Canvas/HelpText").GetComponent<Text>();
    }

    /// <summary>
    /// Finds BodyRig, CalculateBodyDate and the UserSize on the GameObject named by HumanInfo.sex;
    /// if that object is missing, GetComponent on null throws, the exception is only logged, and
    /// the later fields stay unset.
    /// </summary>
    void Init()
    {
        try
        {
            bodyRig = FindObjectOfType<BodyRig>();
            calculateBodyDate = FindObjectOfType<CalculateBodyDate>();
            userSize = GameObject.Find(HumanInfo.Instance.sex).GetComponent<UserSize>();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    private List<Info> jsonData;
    /// <summary>
    /// All parsing and derivation happen on the first step of the coroutine; it then waits five
    /// seconds and clears the help text, on success as well as failure.
    /// </summary>
    public IEnumerator ReadJosn()
    {
        try
        {
            errorData = false;
            string jsonNumer = AndroidLibraryBridge.Instance.GetBodyJsonData();

            // Cleared before parsing, so a failed parse leaves tempJsonData empty rather than
            // holding the previous scan.
            tempJsonData.Clear();
            jsonData = JsonMapper.ToObject<List<Info>>(jsonNumer);
            // Ascending sort followed by Reverse gives descending altitude, so index 0 is the
            // highest slice and larger indexes go down the body.
            jsonData.Sort();
            jsonData.Reverse();

            // AmendmentData changes the Info objects in place, so every height and width read
            // below is already corrected; the two tilt angles are cast to int so they can match
            // the integer switch cases there.
            AmendmentData(jsonData, HumanInfo.Instance.bodyMiddleLineHight, HumanInfo.Instance.footLineScale, HumanInfo.Instance.headLineScale, HumanInfo.Instance.cameraFocalAngle, (int)HumanInfo.Instance.cameraFrontInclineAngle, (int)HumanInfo.Instance.cameraFlankInclineAngle);

            //人体信息赋值
            HumanInfo.Instance.chestHight = jsonData[0].chest;
            HumanInfo.Instance.shoulderHight = jsonData[0].shoulder;
            HumanInfo.Instance.legHight = jsonData[0].crotch;
            // Difference of the two corrected heights, e.g. shoulder 1400 and crotch 800 give 600.
            HumanInfo.Instance.cervicalvertebra = HumanInfo.Instance.shoulderHight - HumanInfo.Instance.legHight;
            // Called before bodySize is read on the next lines, so this order must be kept.
            userSize.SizeSelect(HumanInfo.Instance.hight, HumanInfo.Instance.weight);

            // The table value is multiplied by 10 and truncated, e.g. 38.5 becomes 385.
            HumanInfo.Instance.neck = (int)(userSize.bodySize["颈围"] * 10);

            //肩宽
            float shoulderWide = (jsonData[3].Facewidth + jsonData[4].Facewidth + jsonData[5].Facewidth) / 3f;
            // Average front width of rows 3 to 5 held to within 5 of the table value times 10,
            // e.g. an average of 430 against 40.0 is limited to 395..405 and gives 405; fewer than
            // six rows throws and lands in the catch.
            HumanInfo.Instance.shoulderWide = (int)Mathf.Clamp(shoulderWide, userSize.bodySize["肩宽"] * 10 - 5, userSize.bodySize["肩宽"] * 10 + 5);
            print("肩宽：" + userSize.bodySize["肩宽"]);

            //胸围
            int chestindex = jsonData.FindIndex(i => i.altitude == jsonData[0].chest);
            // When no slice sits exactly at chest height, a marker row is inserted there and the
            // list is re-sorted descending; the +1 then picks the real row just below the marker.
            if (chestindex == -1)
            {
                jsonData.Add(new Info(jsonData[0].chest));
                jsonData.Sort();
                jsonData.Reverse();
                chestindex = jsonData.FindIndex(i => i.altitude == jsonData[0].chest) + 1;
            }

            if (HumanInfo.Instance.sex == "Male")
            {
                // Sums the side widths two rows below the chest row; for Male the sum is scaled by
                // 0.9, e.g. 180 + 170 = 350 gives 315.
                HumanInfo.Instance.breastWide = (int)((jsonData[chestindex + 2].Leftwidth + jsonData[chestindex + 2].rightwidth) * 0.9f);
            }
            else
            {
                HumanInfo.Instance.breastWide = jsonData[chestindex + 2].Leftwidth + jsonData[chestindex + 2].rightwidth;
            }
            // Uses the local unclamped shoulderWide, so the allowed range is its value minus 80 to
            // minus 20, e.g. 430 gives 350..410.
            HumanInfo.Instance.breastLength = (int)Mathf.Clamp(jsonData[chestindex].Facewidth, shoulderWide - 80, shoulderWide - 20);

            int gluteus = jsonData.FindIndex(i => i.altitude == jsonData[0].crotch);

            // Same insertion as for the chest, but the -1 picks the row just above the crotch
            // marker, since lower indexes are higher.
            if (gluteus == -1)
            {
                jsonData.Add(new Info(jsonData[0].crotch));
                jsonData.Sort();
                jsonData.Reverse();
                gluteus = jsonData.FindIndex(i => i.altitude == jsonData[0].crotch) - 1;
            }
            // The gluteus row is three indexes above the crotch row, so the crotch row index must
            // be at least 3; the clamp uses the stored, already clamped shoulder width.
            HumanInfo.Instance.gluteusLength = Mathf.Clamp(jsonData[gluteus - 3].Facewidth, HumanInfo.Instance.shoulderWide - 60, HumanInfo.Instance.shoulderWide - 20);
            HumanInfo.Instance.gluteusWide = jsonData[gluteus-3].Leftwidth + jsonData[gluteus-3].rightwidth;
            // Facewidth is an int, so the halving truncates, e.g. 301 gives 150 + 10 = 160, then
            // held between half the gluteus length minus 30 and plus 20.
            HumanInfo.Instance.thighLength = Mathf.Clamp(jsonData[gluteus].Facewidth / 2 + 10, HumanInfo.Instance.gluteusLength / 2 - 30, HumanInfo.Instance.gluteusLength / 2 + 20);
            // The waist row is the integer midpoint of the two indexes, e.g. chest 10 and gluteus
            // 30 give row 20.
            HumanInfo.Instance.waistLength = Mathf.Clamp(jsonData[(gluteus + chestindex) / 2].Facewidth, HumanInfo.Instance.breastLength - 50, HumanInfo.Instance.breastLength);
            HumanInfo.Instance.bellyWide = (int)((jsonData[(gluteus + chestindex) / 2].Leftwidth + jsonData[(gluteus + chestindex) / 2].rightwidth) * 0.85);

            // Copied only after every step above succeeded, so tempJsonData is either empty or
            // complete for this scan.
            foreach (var item in jsonData)
            {
                tempJsonData.Add(item);
            }
        }
        catch (Exception)
        {
            // Flags the failure, shows the retake message and asks BodyRig to search again if one
            // can be found.
            MyDebug.Add("简析数据发生错误", string.Empty);
            errorData = true;

            if (helpText == null)
            {
                helpText = GameObject.Find("Canvas/HelpText").GetComponent<Text>();
            }
            helpText.text = "数据错误,请重新拍照！";

            if (bodyRig == null)
            {
                bodyRig = FindObjectOfType<BodyRig>();
            }
            if (bodyRig != null)
            {
                bodyRig.IsSearch();
            }
        }
        // The wait sits outside the try block because C# forbids yield return inside a try that
        // has a catch clause.
        yield return new WaitForSeconds(5);
        helpText.text = string.Empty;
    }

    /// <summary>
    /// 根据平面三角计算公式计算关键点高度
    /// </summary>
    /// <param name="cameraFocalAngle">摄像头焦距角度</param>
    void AmendmentHight(List<Info> list, float midcourtLineCorrespondingRealHight, float lowerHalfScale, float cameraFocalAngle, float cameraInclineAngle)
    {
        //总高（实际值/屏幕比例）
        float totalHightScale = (Mathf.Tan(90 - lowerHalfScale * cameraFocalAngle - cameraInclineAngle)
            * Mathf.Sin(cameraFocalAngle / 2) * cameraFocalAngle
            + Mathf.Sin(cameraInclineAngle) * cameraFocalAngle) * HumanInfo.Instance.hight;

        //下半身实际值 / 屏幕比例 
        float lowerHalfScaleRecive = totalHightScale / midcourtLineCorrespondingRealHight;

        //上半身实际值 / 屏幕比例
        float upperHalfScaleReceive = (HumanInfo.Instance.hight - totalHightScale) / (HumanInfo.Instance.hight - midcourtLineCorrespondingRealHight);

        // A key height below the midline height is scaled by the lower ratio, otherwise by the
        // upper ratio, and truncated to int.
        if (list[0].crotch < midcourtLineCorrespondingRealHight)
            list[0].crotch = (int)(list[0].crotch * lowerHalfScaleRecive);
        else
            list[0].crotch = (int)(list[0].crotch * upperHalfScaleReceive);

        if (list[0].shoulder < midcourtLineCorrespondingRealHight)
            list[0].shoulder = (int)(list[0].shoulder * lowerHalfScaleRecive);
        else
            list[0].shoulder = (int)(list[0].shoulder * upperHalfScaleReceive);

        if (list[0].chest < midcourtLineCorrespondingRealHight)
            list[0].chest = (int)(list[0].chest * lowerHalfScaleRecive);
        else
            list[0].chest = (int)(list[0].chest * upperHalfScaleReceive);


        // Each slice altitude gets the same below/above split as the key heights.
        foreach (var item in list)
        {
            if (item.altitude < midcourtLineCorrespondingRealHight)
                item.altitude = (int)(item.altitude * lowerHalfScaleRecive);
            else
                item.altitude = (int)(item.altitude * upperHalfScaleReceive);
        }
    }

    /// <summary>
    /// 数据修正
    /// </summary>
    /// <param name="midcourtLineCorrespondingRealHight">裁切线对应的实际身高</param>
    /// <param name="lowerHalfScale">下半部占全身比例</param>
    /// <param name="upperHalfScale">上半部占全身比例</param>
    /// <param name="cameraFocalAngle">相机焦距角度</param>
    /// <param name="cameraFrontAngle">相机与水平面夹角</param>
    void AmendmentData(List<Info> list, float midcourtLineCorrespondingRealHight, float lowerHalfScale, float upperHalfScale, float cameraFocalAngle, int cameraFrontAngle, int cameraFlankAngle)
    {
        // The lines below build triangle lengths on a unit side; degrees are turned to radians
        // with PI/180 before each trig call.
        MyDebug.Add("数据修正", string.Empty);
        // With cameraFrontAngle 90 the complement is 0, so the long side equals lowerHalfScale and
        // the short side is 0.
        float 直角三角形长直角边 = Mathf.Cos((90 - cameraFrontAngle) * Mathf.PI / 180) * lowerHalfScale;
        float 直角三角短直角边 = Mathf.Sin((90 - cameraFrontAngle) * Mathf.PI / 180) * lowerHalfScale;
        // Simplifies to half the focal angle, e.g. 60 gives 30.
        float 直角三角形其中一个锐角 = 90f - (180 - cameraFocalAngle) / 2;

        // sin of (180 - f) / 2 equals cos(f / 2); for f = 60 this is 0.866.
        float 摄像机焦距高度 = 1 * Mathf.Sin((180 - cameraFocalAngle) / 2 * Mathf.PI / 180);
        // For f = 60: 0.866 / tan 60 (1.732) = 0.5.
        float 三角形底线长度的一半 = 摄像机焦距高度 / Mathf.Tan(cameraFocalAngle * Mathf.PI / 180);
        float 三角形LM的长度 = 1 * Mathf.Cos((180 - cameraFocalAngle) / 2 * Mathf.PI / 180);

        // The factor is 0.5 + lowerHalfScale; with lowerHalfScale 0.3 and f = 60 this is 0.8 × 0.5
        // = 0.4, so the next two lines give 0.1 and 0.6.
        float 三角形NC的长度 = (1 - (0.5f - lowerHalfScale)) * Mathf.Cos((180 - cameraFocalAngle) / 2 * Mathf.PI / 180);
        float 三角形NM的长度 = 三角形LM的长度 - 三角形NC的长度;
        float 三角形LN长度 = 三角形底线长度的一半 + 三角形NM的长度;
        float 三角形LB长度 = (1 - (0.5f - lowerHalfScale)) * Mathf.Sin((180 - cameraFocalAngle) / 2 * Mathf.PI / 180);

        // Continuing the trace, LB is 0.8 × 0.866 = 0.693, so this angle is atan(0.6 / 0.693),
        // about 40.9 degrees.
        float 三角形NLB的角度 = Mathf.Atan(三角形LN长度 / 三角形LB长度) * Mathf.Rad2Deg;
        // When cameraFrontAngle is 90 the short side is 0, so this term is 0 whatever the angle.
        float 大三角形一个短直角边 = 直角三角短直角边 / Mathf.Tan((180 - cameraFocalAngle - 三角形NLB的角度 - 直角三角形其中一个锐角) * Mathf.PI / 180);
        float 直角三角形高度 = 直角三角形长直角边 + 大三角形一个短直角边;
        // At cameraFrontAngle 90 the height equals lowerHalfScale and this ratio is 1, leaving
        // heights below the midline unchanged.
        float 直角三角形高度清除小半边 = 直角三角形高度 / lowerHalfScale;



        // Reduces to lowerHalfScale + upperHalfScale minus the height, so at cameraFrontAngle 90
        // it equals upperHalfScale and the factor on the next line is also 1.
        float 剩余高度 = 1 - (0.5f - lowerHalfScale) - (0.5f - upperHalfScale) - 直角三角形高度;
        float 超出屏幕部分放大倍数 = 剩余高度 / upperHalfScale;

        // Below the midline the height is scaled by the ratio; above it, only the part above the
        // midline gets the upper factor and is added to the scaled midline, e.g. midline 900,
        // ratio 1.02, factor 0.98: 800 gives 816 and 1400 gives 500 × 0.98 + 918 = 1408.
        if (list[0].crotch < midcourtLineCorrespondingRealHight)
            list[0].crotch = (int)(list[0].crotch * 直角三角形高度清除小半边);
        else
            list[0].crotch = (int)((list[0].crotch - midcourtLineCorrespondingRealHight) * 超出屏幕部分放大倍数 + midcourtLineCorrespondingRealHight * 直角三角形高度清除小半边);

        if (list[0].shoulder < midcourtLineCorrespondingRealHight)
            list[0].shoulder = (int)(list[0].shoulder * 直角三角形高度清除小半边);
        else
            list[0].shoulder = (int)((list[0].shoulder - midcourtLineCorrespondingRealHight) * 超出屏幕部分放大倍数 + midcourtLineCorrespondingRealHight * 直角三角形高度清除小半边);

        if (list[0].chest < midcourtLineCorrespondingRealHight)
            list[0].chest = (int)(list[0].chest * 直角三角形高度清除小半边);
        else
            list[0].chest = (int)((list[0].chest - midcourtLineCorrespondingRealHight) * 超出屏幕部分放大倍数 + midcourtLineCorrespondingRealHight * 直角三角形高度清除小半边);

        // Both stay 0 for any angle outside 60..89, including 90, so widths are then left
        // uncorrected.
        float frontAngle = 0f;
        float sideAngle = 0f;

        // Each whole-degree tilt from 60 to 89 maps to a fixed correction angle, which the loop
        // below converts from degrees.
        switch (cameraFrontAngle)
        {
            case 89:
                frontAngle = 0.1243f;
                break;
            case 88:
                frontAngle = 0.2485f;
                break;
            case 87:
                frontAngle = 0.3726f;
                break;
            case 86:
                frontAngle = 0.4966f;
                break;
            case 85:
                frontAngle = 0.6205f;
                break;
            case 84:
                frontAngle = 0.7442f;
                break;
            case 83:
                frontAngle = 0.8676f;
                break;
            case 82:
                frontAngle = 0.9908f;
                break;
            case 81:
                frontAngle = 1.1137f;
                break;
            case 80:
                frontAngle = 1.2363f;
                break;
            case 79:
                frontAngle = 1.3584f;
                break;
            case 78:
                frontAngle = 1.4802f;
                break;
            case 77:
                frontAngle = 1.6015f;
                break;
            case 76:
                frontAngle = 1.7223f;
                break;
            case 75:
                frontAngle = 1.8426f;
                break;
            case 74:
                frontAngle = 1.9624f;
                break;
            case 73:
                frontAngle = 2.0815f;
                break;
            case 72:
                frontAngle = 2.2f;
                break;
            case 71:
                frontAngle = 2.3178f;
                break;
            case 70:
                frontAngle = 2.435f;
                break;
            case 69:
                frontAngle = 2.5514f;
                break;
            case 68:
                frontAngle = 2.667f;
                break;
            case 67:
                frontAngle = 2.7818f;
                break;
            case 66:
                frontAngle = 2.8957f;
                break;
            case 65:
                frontAngle = 3.0088f;
                break;
            case 64:
                frontAngle = 3.1209f;
                break;
            case 63:
                frontAngle = 3.2321f;
                break;
            case 62:
                frontAngle = 3.3424f;
                break;
            case 61:
                frontAngle = 3.4516f;
                break;
            case 60:
                frontAngle = 3.5597f;
                break;
            default:
                break;
        }

        // Same values as the front table, keyed by the flank angle.
        switch (cameraFlankAngle)
        {
            case 89:
                sideAngle = 0.1243f;
                break;
            case 88:
                sideAngle = 0.2485f;
                break;
            case 87:
                sideAngle = 0.3726f;
                break;
            case 86:
                sideAngle = 0.4966f;
                break;
            case 85:
                sideAngle = 0.6205f;
                break;
            case 84:
                sideAngle = 0.7442f;
                break;
            case 83:
                sideAngle = 0.8676f;
                break;
            case 82:
                sideAngle = 0.9908f;
                break;
            case 81:
                sideAngle = 1.1137f;
                break;
            case 80:
                sideAngle = 1.2363f;
                break;
            case 79:
                sideAngle = 1.3584f;
                break;
            case 78:
                sideAngle = 1.4802f;
                break;
            case 77:
                sideAngle = 1.6015f;
                break;
            case 76:
                sideAngle = 1.7223f;
                break;
            case 75:
                sideAngle = 1.8426f;
                break;
            case 74:
                sideAngle = 1.9624f;
                break;
            case 73:
                sideAngle = 2.0815f;
                break;
            case 72:
                sideAngle = 2.2f;
                break;
            case 71:
                sideAngle = 2.3178f;
                break;
            case 70:
                sideAngle = 2.435f;
                break;
            case 69:
                sideAngle = 2.5514f;
                break;
            case 68:
                sideAngle = 2.667f;
                break;
            case 67:
                sideAngle = 2.7818f;
                break;
            case 66:
                sideAngle = 2.8957f;
                break;
            case 65:
                sideAngle = 3.0088f;
                break;
            case 64:
                sideAngle = 3.1209f;
                break;
            case 63:
                sideAngle = 3.2321f;
                break;
            case 62:
                sideAngle = 3.3424f;
                break;
            case 61:
                sideAngle = 3.4516f;
                break;
            case 60:
                sideAngle = 3.5597f;
                break;
            default:
                break;
        }
        // Widths are corrected before altitude because the width change uses each slice's
        // uncorrected distance from the midline; swapping the order would change it.
        foreach (var item in list)
        {
            // Above the midline widths shrink, at or below it they grow; at exactly the midline
            // the distance is 0 and widths stay as they are.
            if (item.altitude > midcourtLineCorrespondingRealHight)
            {
                // Front width changes by twice the side amount, e.g. angle 80 gives 1.2363
                // degrees, tan about 0.0216, and a slice 300 above the midline loses about 12.9.
                item.Facewidth = (int)(item.Facewidth - Mathf.Tan(frontAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude) * 2);
                item.Leftwidth = (int)(item.Leftwidth - Mathf.Tan(sideAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude));
                item.rightwidth = (int)(item.rightwidth - Mathf.Tan(sideAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude));
                item.altitude = (int)((item.altitude - midcourtLineCorrespondingRealHight) * 超出屏幕部分放大倍数 + midcourtLineCorrespondingRealHight * 直角三角形高度清除小半边);
            }
            else
            {
                item.Facewidth = (int)(item.Facewidth + Mathf.Tan(frontAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude) * 2);
                item.Leftwidth = (int)(item.Leftwidth + Mathf.Tan(sideAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude));
                item.rightwidth = (int)(item.rightwidth + Mathf.Tan(sideAngle * Mathf.PI / 180) * Mathf.Abs(midcourtLineCorrespondingRealHight - item.altitude));
                item.altitude = (int)(item.altitude * 直角三角形高度清除小半边);
            }
        }
    }

    /// <summary>
    /// 排序后筛选身体数据
    /// </summary>
    public void SelectBodyData()
    {
        // Needs tempJsonData and the HumanInfo heights from a ReadJosn pass that finished without
        // error. It adds two marker rows: one at the average of chest and leg height for the
        // waist, one at half the body height. Then it sorts ascending, unlike ReadJosn, so UpIndex
        // moves toward higher slices.
        try
        {
            tempJsonData.Add(new Info((HumanInfo.Instance.chestHight + HumanInfo.Instance.legHight) / 2));
            tempJsonData.Add(new Info((HumanInfo.Instance.hight) / 2));
            tempJsonData.Sort();
            int waistIndex = tempJsonData.FindIndex(i => i.altitude == (HumanInfo.Instance.chestHight + HumanInfo.Instance.legHight) / 2);
            // Passes the summed side widths and altitudes of the nearest real rows below and above
            // the waist marker, plus the marker's altitude, to MyMath.CaculateBodyWide.
            HumanInfo.Instance.bellyWide = (int)MyMath.CaculateBodyWide(tempJsonData[downIndex(waistIndex)].Leftwidth + tempJsonData[downIndex(waistIndex)].rightwidth, tempJsonData[UpIndex(waistIndex)].Leftwidth + tempJsonData[UpIndex(waistIndex)].rightwidth, tempJsonData[downIndex(waistIndex)].altitude, tempJsonData[UpIndex(waistIndex)].altitude, tempJsonData[waistIndex].altitude);
            HumanInfo.Instance.waistLength = (int)MyMath.CaculateBodyWide(tempJsonData[downIndex(waistIndex)].Facewidth, tempJsonData[UpIndex(waistIndex)].Facewidth, tempJsonData[downIndex(waistIndex)].altitude, tempJsonData[UpIndex(waistIndex)].altitude, tempJsonData[waistIndex].altitude);

            int gluteusIndex = tempJsonData.FindIndex(i => i.altitude == (HumanInfo.Instance.hight) / 2);
            // Same neighbour lookup around the half-height marker, scaled by 0.8 for Male and 0.87
            // otherwise.
            if (HumanInfo.Instance.sex == "Male")
            {
                HumanInfo.Instance.gluteusWide = (int)(MyMath.CaculateBodyWide(tempJsonData[downIndex(gluteusIndex)].Leftwidth + tempJsonData[downIndex(gluteusIndex)].rightwidth, tempJsonData[UpIndex(gluteusIndex)].Leftwidth + tempJsonData[UpIndex(gluteusIndex)].rightwidth, tempJsonData[downIndex(gluteusIndex)].altitude, tempJsonData[UpIndex(gluteusIndex)].altitude, tempJsonData[gluteusIndex].altitude) * 0.8);
            }
            else
            {
                HumanInfo.Instance.gluteusWide = (int)(MyMath.CaculateBodyWide(tempJsonData[downIndex(gluteusIndex)].Leftwidth + tempJsonData[downIndex(gluteusIndex)].rightwidth, tempJsonData[UpIndex(gluteusIndex)].Leftwidth + tempJsonData[UpIndex(gluteusIndex)].rightwidth, tempJsonData[downIndex(gluteusIndex)].altitude, tempJsonData[UpIndex(gluteusIndex)].altitude, tempJsonData[gluteusIndex].altitude) * 0.87);
            }
            // After the ascending sort, row 0 is the lowest slice; its summed side widths minus 20
            // are stored.
            HumanInfo.Instance.crushwide = tempJsonData[0].Leftwidth + tempJsonData[0].rightwidth - 20;
        }
        catch (Exception)
        {
            // Unlike ReadJosn, this failure path leaves errorData alone and makes the help text
            // visible before setting it.
            if (helpText == null)
            {
                helpText = GameObject.Find("Canvas/HelpText").GetComponent<Text>();
            }
            helpText.gameObject.SetActive(true);
            helpText.text = "数据有误";
            if (bodyRig == null)
            {
                bodyRig = FindObjectOfType<BodyRig>();
            }
            bodyRig.IsSearch();
        }
    }

    /// <summary>
    /// Steps upward from the row after Index, skipping rows whose height is 0 such as marker rows;
    /// if none is found, indexing past the end throws and SelectBodyData's catch handles it.
    /// </summary>
    int UpIndex(int Index)
    {
        int x = Index + 1;
        while (tempJsonData[x].height == 0)
        {
            x++;
        }
        return x;
    }
    /// <summary>
    /// Mirror of UpIndex toward lower indexes; running below 0 throws in the same way.
    /// </summary>
    int downIndex(int Index)
    {
        int x = Index - 1;
        while (tempJsonData[x].height == 0)
        {
            x--;
        }
        return x;
    }

    /// <summary>
    /// 发送身体数据到服务器
    /// </summary>
    public void WriteBodyData()
    {
        // Values come from HumanInfo and calculateBodyDate.bodyData, so Init must have run and
        // each dictionary key must exist or a KeyNotFoundException escapes, since nothing here
        // catches it; weight and several waist and hip fields are sent as 0.
        string dataStr = "?userId=" + HumanInfo.Instance.userId +
            "&height=" + HumanInfo.Instance.hight +
            "&weight=" + 0 +
            "&neck=" + HumanInfo.Instance.neck +
           "&collar=" + HumanInfo.Instance.collar +
           "&cervicalvertebra=" + HumanInfo.Instance.cervicalvertebra +
           "&bust=" + (int)calculateBodyDate.bodyData["胸围"] +
           "&waist=" + ((int)calculateBodyDate.bodyData["腰围"]) +
           "&abdomen=" + (int)calculateBodyDate.bodyData["腹围"] +
           "&frontwaist=" + 0 +
           "&afterwaist=" + 0 +
           "&hipline=" + (int)calculateBodyDate.bodyData["臀围"] +
           "&lowwaist=" + 0 +
           "&highhip=" + 0 +
           "&lowerhip=" + (int)calculateBodyDate.bodyData["下臀围"] +
           "&thigh=" + (int)calculateBodyDate.bodyData["大腿"] +
           "&crus=" + (int)calculateBodyDate.bodyData["小腿"] +
           "&brachium=" + (int)calculateBodyDate.bodyData["臂长"] +
           "&shoulderHight=" + HumanInfo.Instance.shoulderHight +
           "&legHight=" + HumanInfo.Instance.legHight +
           "&breasLength=" + HumanInfo.Instance.breastLength.ToString() +
           "&breastWide=" + HumanInfo.Instance.breastWide +
           "&UnderChestLength=" + HumanInfo.Instance.ChestLength +
           "&waistLenggth=" + HumanInfo.Instance.waistLength +
           "&bellyWide=" + HumanInfo.Instance.bellyWide +
           "&bellyWide=" + HumanInfo.Instance.bellyWide +
           "&gluteusWide=" + HumanInfo.Instance.gluteusWide +
           "&thighwide=" + HumanInfo.Instance.thighLength +
           "&crushwide=" + HumanInfo.Instance.crushwide +
           "&crushwide=" + HumanInfo.Instance.crushwide;

        string html = "http://www.bodyscan.example/UserSetting/AddUserSize" + dataStr;
        // WWW starts the request when constructed; the response is not awaited or read here.
        WWW sendData = new WWW(html);
    }

    /// <summary>
    /// UserSt模型相同高度的点加完宽度后自动生成对应大小的圆柱体
    /// </summary>
    public void CreatBodyCage(List<Info> bodydata)
    {
        // Needs a scene object named BodyCage and prefabs "left" and "right" under Resources. The
        // loop stops one short of the end because each piece's vertical scale is the altitude gap
        // to the next row, which is positive for a descending list.
        Transform parentOBJ = GameObject.Find("BodyCage").transform;

        GameObject leftObj = Resources.Load("left") as GameObject;
        GameObject rightObj = Resources.Load("right") as GameObject;
        for (int i = 0; i < bodydata.Count - 1; i++)
        {
            GameObject goLeft = Instantiate<GameObject>(leftObj, parentOBJ);
            goLeft.transform.position = new Vector3(0, bodydata[i].altitude / 1000f, 0);
            // Millimetre-like values are divided by 1000, e.g. altitude 1200 over a next row at
            // 1180 gives a vertical scale of 0.02; the left piece takes Leftwidth as depth.
            goLeft.transform.localScale = new Vector3(bodydata[i].Facewidth / 1000f, (bodydata[i].altitude - bodydata[i + 1].altitude) / 1000f, bodydata[i].Leftwidth / 1000f);

            GameObject goRight = Instantiate<GameObject>(rightObj, parentOBJ);
            goRight.transform.position = new Vector3(0, bodydata[i].altitude / 1000f, 0);
            // Placed at the same position as the left piece, differing only in taking rightwidth
            // as its depth.
            goRight.transform.localScale = new Vector3(bodydata[i].Facewidth / 1000f, (bodydata[i].altitude - bodydata[i + 1].altitude) / 1000f, bodydata[i].rightwidth / 1000f);
        }


    }
}
