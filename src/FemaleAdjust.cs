/*
 * Resizes and repositions named bones of a female figure, in two ways. SetScale limits each torso
 * bone's width and depth to a band picked from a BMI worked out from the HumanInfo singleton's
 * weight and hight, and uses fixed limits for the other bones. SetBoneScale uses only fixed
 * limits. Both methods look bones up by name in boneTransfrom, record the requested value in
 * boneScale, and return the base-class finish flag. That flag is true when the request fell
 * outside its allowed range, and it keeps its old value for names that never set it.
 */
using UnityEngine;
using DevelopEngine;

public class FemaleAdjust:Adjust
{
    /// <summary>
    /// Calls counted across the BMI-banded cases of SetScale (hip, abdomenLower, pelvis, chest,
    /// waist, thigh bend). All of those cases share this one counter, and SetBoneScale never
    /// touches it. The first two calls after a reset always report finish false. The counter goes
    /// back to 0 only when a later call asks for a scale outside its band.
    /// </summary>
    private int count = 0;

    /// <summary>
    /// Works out BMI as weight divided by the square of (hight / 1000). For example, weight 60 and
    /// hight 1650 give 60 / 1.65² ≈ 22.04. It then applies the case for ts, storing into the
    /// base-class fields min and max as it goes, and returns finish.
    /// </summary>
    public override bool SetScale( string ts, float scale)
    {
        //总的来说缩放前先做成判断，若脂肪低的人，不可再瘦，脂肪高不可变胖
        BMI = (float)(MonoSingleton<HumanInfo>.Instance.weight / System.Math.Pow(MonoSingleton<HumanInfo>.Instance.hight / 1000d, 2));
        // Stores the raw requested value, not the clamped one, before the switch runs. Names with
        // no case are stored too.
        if (boneScale.ContainsKey(ts))
            boneScale[ts] = scale;
        else
            boneScale.Add(ts, scale);
        
        // A name with no case changes no bone and returns whatever finish was left by an earlier
        // call.
        switch (ts)
        {
            case "RootPosition":
                // Uniform scale with no clamp; this case always reports finish.
                boneTransfrom[ts].localScale = new Vector3(scale, scale, scale);
                finish = true;
                break;

            // The hip band limits rise by step with BMI. If BMI matches no branch, which happens
            // only when it is NaN, min and max keep the values from the previous banded call.
            case "hip":
                //设置hip
                if (BMI <= 18.5)
                {
                    max = 1.05f;
                    min = 0.95f;
                }
                else if (BMI > 18.5 && BMI <= 23)
                {
                    max = 1.15f;
                    min = 1.05f;
                }
                else if (BMI > 23 && BMI <= 24.9)
                {
                    max = 1.2f;
                    min = 1.15f;
                }
                else if (BMI > 24.9 && BMI <= 30)
                {
                    max = 1.3f;
                    min = 1.2f;
                }
                else if (BMI > 30 && BMI <= 40)
                {
                    max = 1.4f;
                    min = 1.3f;
                }
                else if (BMI > 40)
                {
                    max = 1.5f;
                    min = 1.4f;
                }
                // Only width and depth follow the band, and height stays 1. For example, at BMI 22
                // the band is 1.05 to 1.15, so a request of 1.3 sets x and z to 1.15.
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1, Mathf.Clamp(scale, min, max));
                count++;
                // Out-of-range requests are ignored for the first two banded calls. On the third
                // call, a request of 1.3 against the 1.05–1.15 band sets finish and resets count;
                // an in-range request leaves count climbing.
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Same step-band scheme as hip, with wider ranges. The x scale set here is read back
            // by the neckLower case.
            case "abdomenLower":
                //设置abdomenLower
                if (BMI <= 18.5)
                {
                    max = 1.05f;
                    min = 0.95f;
                }
                else if (BMI > 18.5 && BMI <= 23)
                {
                    max = 1.15f;
                    min = 1f;
                }
                else if (BMI > 23 && BMI <= 24.9)
                {
                    max = 1.25f;
                    min = 1.1f;
                }
                else if (BMI > 24.9 && BMI <= 30)
                {
                    max = 1.35f;
                    min = 1.2f;
                }
                else if (BMI > 30 && BMI <= 40)
                {
                    max = 1.4f;
                    min = 1.23f;
                }
                else if (BMI > 40)
                {
                    max = 1.6f;
                    min = 1.4f;
                }
                // Height stays 1. The count gating below works the same way as for hip.
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1, Mathf.Clamp(scale, min, max));
                count++;
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Either side's name resizes both pectorals together, so the two always match.
            case "lPectoral":
            case "rPectoral":
                //胸部设置
                boneTransfrom["lPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.1f), Mathf.Clamp(scale, 0.85f, 1.1f), Mathf.Clamp(scale, 0.85f, 1.0f));
                boneTransfrom["rPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.1f), Mathf.Clamp(scale, 0.85f, 1.1f), Mathf.Clamp(scale, 0.85f, 1.0f));
                if (scale < 0.85f || scale > 1.1f)
                    finish = true;
                else
                    finish = false;
                break;

            // The pelvis max is interpolated linearly within each BMI band, and min is the band's
            // floor. Because of this, the allowed range widens as BMI moves through a band.
            case "pelvis":
                //设置pelvis
                if(BMI<=18.5)
                {
                    // For example, BMI 17 gives max = 1 − (1.5 × 0.05 / 3.5) ≈ 0.979. At BMI 18.5
                    // this formula reaches exactly 1.
                    max = 1 - ((18.5F - BMI) * (1 - 0.95F) / 3.5F);
                    min = 0.95f;
                }
                else if (BMI > 18.5 && BMI <= 23)
                {
                    // For example, BMI 20 gives max = 1 + (1.5 × 0.1 / 4.5) ≈ 1.033, with min 1.
                    max = 1 + ((BMI - 18.5F) * (1.1F-1) / 4.5F);
                    min = 1f;
                }
                else if(BMI>23&&BMI<=24.9)
                {
                    max = 1.1F + ((BMI - 23F) * (1.15F - 1.1F) / (24.9F - 23F));
                    min = 1.1f;
                }
                else if(BMI>24.9&&BMI<=30)
                {
                    max = 1.15F + ((BMI - 24.9F) * (1.25F - 1.15F) / 5F);
                    min = 1.15f;
                }
                else if(BMI>30&&BMI<=40)
                {
                    max = 1.2F + ((BMI - 30) * (1.35F-1.2F) / 10F);
                    min = 1.2f;
                }
                else if(BMI>40)
                {
                    max = 1.3F + ((BMI - 40F) * (1.5F - 1.3F) / 10F);
                    min = 1.3f;
                }
                // Height is fixed at 0.95 rather than 1.
                boneTransfrom["pelvis"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 0.95f, Mathf.Clamp(scale, min, max));
                ++count;
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Fixed range of 1 to 1.2 and no finish update, so the previous flag is returned.
            case "straddle":
                //设置straddle
                boneTransfrom["straddle"].localScale = new Vector3(Mathf.Clamp(scale, 1, 1.2f), 1, Mathf.Clamp(scale, 1, 1.2f));
                break;

            // Fixed range of 1 to 1.3 and no finish update.
            case "underChest":
                //设置underChest
                boneTransfrom["underChest"].localScale = new Vector3(Mathf.Clamp(scale, 1, 1.3f), 1, Mathf.Clamp(scale, 1, 1.3f));
                break;

            // Interpolated bands like pelvis, but with higher values.
            case "chest":
                //设置chest
                if(BMI<=18.5)
                {
                    max = 1.1F - ((18.5F - BMI) * (1.1F - 0.95F) / 3.5F);
                    min = 0.95f;
                }
                else if(BMI>18.5&&BMI<=23)
                {
                    // For example, BMI 22 gives max = 1.1 + (3.5 × 0.1 / 4.5) ≈ 1.178, with min
                    // 1.1.
                    max = 1.1F+((BMI-18.5F)*(1.2F-1.1F)/4.5f);
                    min = 1.1f;
                }
                else if(BMI>23&&BMI<=24.9)
                {
                    max = 1.2F+((BMI-23F)*(1.25F-1.2F)/(24.9f-23f));
                    min = 1.2f;
                }
                else if(BMI>24.9&&BMI<=30)
                {
                    max = 1.25F+((BMI-24.9F)*(1.35F-1.25F)/5);
                    min = 1.25f;
                }
                else if(BMI>30&&BMI<=40)
                {
                    // Above BMI 30, max starts at 1.55, which is a jump up from the 1.35 that the
                    // band below reaches at 30.
                    max = 1.55F+((BMI-30F)*(1.7F-1.55F)/10);
                    min = 1.55f;
                }
                else if(BMI>40)
                {
                    max = 1.7F+((BMI-40F)*(2-1.7F)/10);
                    min = 1.7f;
                }

                // Depth (z) is capped at 1.2 instead of max, so only width follows the BMI band; a
                // min above 1.2 gives way to the cap.
                boneTransfrom["chest"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1f, Mathf.Clamp(scale, System.Math.Min(min, 1.2f), 1.2f));
                // Finish is judged against the width band min and max, not the depth cap of 1.2.
                count++;
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Interpolated bands. The top band starts at 1.6, a step up from the 1.5 that the band
            // below reaches at 40.
            case "waist":
                //设置waist
                if(BMI<=18.5)
                {
                    max = 1.13F - ((18.5F - BMI) * (1.13F - 0.95F) / 3.5F);
                    min = 0.95f;
                }
                else if(BMI>18.5&&BMI<=23)
                {
                    max = 1.15F + ((BMI - 18.5F) * (1.25F - 1.15F) / 4.5F);
                    min = 1.15f;
                }
                else if(BMI>23&&BMI<=24.9)
                {
                    max = 1.25F+((BMI-23F)*(1.3F-1.25F)/(24.9F-23F));
                    min = 1.25f;
                }
                else if(BMI>24.9&&BMI<=30)
                {
                    max = 1.3F + ((BMI - 24.9F) * (1.45F - 1.3F) / 5);
                    min = 1.3f;
                }
                else if(BMI>30&&BMI<=40)
                {
                    max = 1.45F + ((BMI - 30F) * (1.5F-1.45F) / 10F);
                    min = 1.45f;
                }
                else if(BMI>40)
                {
                    max = 1.6F + ((BMI - 40F) * (1.7F-1.6F)/ 10F);
                    min = 1.6f;
                }

                // Width is clamped from scale − 0.05, so it sits 0.05 below depth inside the band.
                // For example, at BMI 20 the band is 1.15 to about 1.183, so a request of 1.18
                // gives x = 1.15 (from 1.13) and z = 1.18. Finish checks the unshifted scale.
                boneTransfrom["waist"].localScale = new Vector3(Mathf.Clamp(scale - 0.05f, min, max),1f , Mathf.Clamp(scale, min, max));
                count++;
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Both gluteus bones are set together. Height is capped at 1.5 while width and depth
            // go to 2.5, and the finish range is 0 to 2.5.
            case "lGluteus":
            case "rGluteus":
                //设置gluteus
                boneTransfrom["lGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0, 2.5f), Mathf.Clamp(scale, 0, 1.5f), Mathf.Clamp(scale, 0, 2.5f));
                boneTransfrom["rGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0, 2.5f), Mathf.Clamp(scale, 0, 1.5f), Mathf.Clamp(scale, 0, 2.5f));
                if (scale < 0 || scale > 2.5f)
                    finish = true;
                else
                    finish = false;
                break;

            // Both thigh bones are set together, and min stays 1 above BMI 18.5.
            case "lThighBend":
            case "rThighBend":
                //设置thigh
                if(BMI<=18.5)
                {
                    max = 1 - ((18.5F - BMI) * (1 - 0.95F) / 3.5F);
                    min = 0.95f;
                }
                else if (BMI > 18.5 && BMI <= 23)
                {
                    max = 1 + ((BMI - 18.5F) * (1.1F-1) / 4.5F);
                    min = 1f;
                }
                else if(BMI>23&&BMI<=24.9)
                {
                    // Unlike pelvis, the bands above 23 divide by 10 whatever the band's width.
                    // For example, BMI 24 gives max = 1 + (1 × 0.1 / 10) = 1.01.
                    max = 1 + ((BMI - 23F) * (1.1F - 1F)/10F);
                    min = 1f;
                }
                else if(BMI>24.9&&BMI<=30)
                {
                    max = 1 + ((BMI - 24.9F) * (1.1F - 1F)/10F);
                    min = 1f;
                }
                else if(BMI>30&&BMI<=40)
                {
                    max = 1 + ((BMI - 30F) * (1.15F - 1F)/10F);
                    min = 1f;
                }
                else if(BMI>40)
                {
                    max = 1 + ((BMI - 40F) * (1.2F - 1F)/10F);
                    min = 1f;
                }
                boneTransfrom["lThighBend"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1f, Mathf.Clamp(scale, min, max));
                boneTransfrom["rThighBend"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1f, Mathf.Clamp(scale, min, max));
                count++;
                if (count <= 2)
                {
                    finish = false;
                }
                else
                {
                    if (scale < min || scale > max)
                    {
                        finish = true;
                        count = 0;
                    }
                    else
                        finish = false;
                }
                break;

            // Both thigh-twist bones are set together, and only their height (y) changes, within
            // 0.9 to 1.1.
            case "lThighTwist":
            case "rThighTwist":
                //thighTwist
                boneTransfrom["lThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9F, 1.1F), 1);
                boneTransfrom["rThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9F, 1.1F), 1);
                if (scale < 0.9f || scale > 1.1f)
                    finish = true;
                else
                    finish = false;
                break;

            // Both shoulder-twist bones are set together, and only x changes, within 0.8 to 1.15.
            case "lShldrTwist":
            case "rShldrTwist":
                //shldrTwist
                boneTransfrom["lShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1, 1);
                boneTransfrom["rShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1, 1);
                if (scale < 0.8f || scale > 1.15f)
                    finish = true;
                else
                    finish = false;
                break;

            // Both shoulder-bend bones are set together, and y and z change within 0.8 to 1.3.
            case "lShldrBend":
            case "rShldrBend":
                //shldrScale
                boneTransfrom["lShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.3f), Mathf.Clamp(scale, 0.8f, 1.3f));
                boneTransfrom["rShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.3f), Mathf.Clamp(scale, 0.8f, 1.3f));
                if (scale < 0.8 || scale > 1.3)
                    finish = true;
                else
                    finish = false;
                break;

            // Both collar bones are set together, with width and depth between 0.95 and 1.2.
            case "lCollar":
            case "rCollar":
                //锁骨
                boneTransfrom["lCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.2f), 1f, Mathf.Clamp(scale, 0.95f, 1.2f));
                boneTransfrom["rCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.2f), 1f, Mathf.Clamp(scale, 0.95f, 1.2f));
                if (scale < 0.95f || scale > 1.2f)
                    finish = true;
                else
                    finish = false;
                break;

            // Only head height changes, within 0.9 to 1.25.
            case "head":
                //设置head
                boneTransfrom["head"].localScale = new Vector3( 1,Mathf.Clamp(scale, 0.9f, 1.25f), 1);
                if (scale < 0.9f || scale > 1.25f)
                    finish = true;
                else
                    finish = false;
                break;

            // Face height is limited to 0.75 to 1, so the face can only shrink. Finish is not
            // updated.
            case "face":
                //设置脸型大小
                boneTransfrom["face"].localScale=new Vector3(1,Mathf.Clamp(scale,0.75f,1f),1);
                break;

            // Ignores scale and mirrors the lower abdomen's current width: 2 − x. For example, an
            // abdomenLower x of 1.2 gives a neck of 0.8. Setting abdomenLower first is what makes
            // the neck follow it.
            case "neckLower":
                //设置脖子的大小
                boneTransfrom["neckLower"].localScale = new Vector3( 2-boneTransfrom["abdomenLower"].localScale.x,1, 2-boneTransfrom["abdomenLower"].localScale.x);
                break;

            // Only the name lNostril is handled, and it sets both nostrils. A call with rNostril
            // matches no case.
            case "lNostril":
                //设置鼻孔的大小
                boneTransfrom["lNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, 1f);
                boneTransfrom["rNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, 1f);

                break;

            // Nose width is kept between 0.85 and 1.4.
            case "Nose":
                //设置鼻子的大小
                boneTransfrom["Nose"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.4f), 1f, 1f);
                break;

            // Range of 0.85 to 0.95, so this bone can only shrink here.
            case "lowerFaceRig":
                //设置下巴的长度
                boneTransfrom["lowerFaceRig"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 0.95f), 1f, 1f);
                break;

            case "lowerJaw":
                //设置下颌的长度
                boneTransfrom["lowerJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1);
                break;

            // Range of 0.7 to 1.3 with no finish update.
            case "BelowJaw":
                //设置下颌的长度
                boneTransfrom["BelowJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.7f, 1.3f), 1, 1);
                break;

            // Moves Chin rather than scaling it, adding scale to the current y, so repeated calls
            // add up. For example, y −0.05 plus 0.002 gives −0.048; a second call gives −0.046; a
            // third is held at −0.045. The value is stored under both ChinPositoin and Chin.
            case "ChinPositoin":
                //设置下巴的长短
                boneTransfrom["Chin"].localPosition = new Vector3(boneTransfrom["Chin"].localPosition.x, Mathf.Clamp(boneTransfrom["Chin"].localPosition.y + scale, -0.06f, -0.045f), boneTransfrom["Chin"].localPosition.z);
                boneScale["Chin"] = scale;
                break;

            // Scales Chin width between 0.5 and 1.5, separately from the position case above.
            case "Chin":
                //设置下巴的大小
                boneTransfrom["Chin"].localScale = new Vector3(Mathf.Clamp(scale, 0.5f, 1.5f), 1f, 1f);
                break;
        }
        // For cases that leave finish unset, this returns the flag from an earlier call.
        return finish;
    }

    /// <summary>
    /// Applies fixed ranges with no BMI bands and no count gating. When boneTransfrom has no
    /// entries, it returns true before recording anything.
    /// </summary>
    public override bool SetBoneScale( string ts, float scale)
    {
        if (boneTransfrom.Count<=0||boneTransfrom==null)
        {
            return true;
        }
        if (boneScale.ContainsKey(ts))
            boneScale[ts] = scale;
        else
            boneScale.Add(ts, scale);
        switch (ts)
        {
            case "RootPosition":
                boneTransfrom[ts].localScale = new Vector3(scale, scale, scale);
                finish = true;
                break;

            // Hip width and depth are kept between 0.9 and 1.2.
            case "hip":
                //设置hip
                boneTransfrom["hip"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.2f), 1, Mathf.Clamp(scale, 0.9f, 1.2f));
                if (scale < 0.9f || scale > 1.2f)
                    finish = true;
                else
                    finish = false;
                break;

            case "chest":
                //设置chest
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, Mathf.Clamp(scale, 0.8f, 1.2f));
                if (scale < 0.8f || scale > 1.2f)
                    finish = true;
                else
                    finish = false;
                break;

            // Lower abdomen width and depth are kept between 0.9 and 1.5.
            case "abdomenLower":
                //设置底腹部的大小
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.5f), 1f, Mathf.Clamp(scale, 0.9f, 1.5f));
                if (scale < 0.9 || scale > 1.5)
                    finish = true;
                else
                    finish = false;
                break;

            case "lPectoral":
            case "rPectoral":
                //设置胸部的大小
                boneTransfrom["lPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.75F, 1.2f), Mathf.Clamp(scale, 0.75F, 1.2f), Mathf.Clamp(scale, 0.75F, 1.2f));
                boneTransfrom["rPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.75F, 1.2f), Mathf.Clamp(scale, 0.75F, 1.2f), Mathf.Clamp(scale, 0.75F, 1.2f));
                if (scale < 0.75f || scale > 1.2f)
                    finish = true;
                else
                    finish = false;
                break;

            // Pelvis width and depth are kept between 0.85 and 1.15, with height fixed at 1,
            // unlike the 0.95 used in SetScale.
            case "pelvis":
                //设置pelvis的大小
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.15f), 1f, Mathf.Clamp(scale, 0.85f, 1.15f));
                if (scale < 0.85f || scale > 1.15f)
                    finish = true;
                else
                    finish = false;
                break;

            case "waist":
                //设置腰部的大小
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.25f), 1f, Mathf.Clamp(scale, 0.95f, 1.35f));
                if (scale < 0.95 || scale > 1.35)
                    finish = true;
                else
                    finish = false;
                break;

            case "lGluteus":
            case "rGluteus":
                //设置臀部的大小
                boneTransfrom["lGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0, 3), Mathf.Clamp(scale, 0, 3), Mathf.Clamp(scale, 0, 3));
                boneTransfrom["rGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0, 3), Mathf.Clamp(scale, 0, 3), Mathf.Clamp(scale, 0, 3));
                if (scale < 0f || scale > 3f)
                    finish = true;
                else
                    finish = false;
                break;

            case "lThighBend":
            case "rThighBend":
                //设置大腿的大小
                boneTransfrom["lThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1f, Mathf.Clamp(scale, 0.95f, 1.15f));
                boneTransfrom["rThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1f, Mathf.Clamp(scale, 0.95f, 1.15f));
                if (scale < 0.95f || scale > 1.15f)
                    finish = true;
                else
                    finish = false;
                break;

            case "lShldrTwist":
            case "rShldrTwist":
                //上臂的大小
                boneTransfrom["lShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1f, 1f);
                boneTransfrom["rShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1f, 1f);
                if (scale < 0.8 || scale > 1.15)
                    finish = true;
                else
                    finish = false;
                break;

            case "lThighTwist":
            case "rThighTwist":
                //thighTwist大小
                boneTransfrom["lThighTwist"].localScale = new Vector3(1f, Mathf.Clamp(scale, 0.85f, 1.2f), 1f);
                boneTransfrom["rThighTwist"].localScale = new Vector3(1f, Mathf.Clamp(scale, 0.85f, 1.2f), 1f);
                if (scale < 0.85 || scale > 1.2)
                    finish = true;
                else
                    finish = false;
                break;

            case "lShldrBend":
            case "rShldrBend":
                //设置肩部下面大小
                boneTransfrom["lShldrBend"].localScale = new Vector3(1f, Mathf.Clamp(scale, 0.8f, 1.15f), Mathf.Clamp(scale, 0.8f, 1.3f));
                boneTransfrom["rShldrBend"].localScale = new Vector3(1f, Mathf.Clamp(scale, 0.8f, 1.15f), Mathf.Clamp(scale, 0.8f, 1.3f));
                if (scale < 0.8 || scale > 1.3)
                    finish = true;
                else
                    finish = false;
                break;

            case "lCollar":
            case "rCollar":
                //设置锁骨的大小
                boneTransfrom["lCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1f, Mathf.Clamp(scale, 0.95f, 1.1f));
                boneTransfrom["rCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1f, Mathf.Clamp(scale, 0.95f, 1.1f));
                if (scale < 0.95 || scale > 1.1)
                    finish = true;
                else
                    finish = false;
                break;

            case "head":
                //设置head大小
                boneTransfrom["head"].localScale = new Vector3( 1,scale, 1);
                break;

            case "neckLower":
                //设置脖子的大小
                boneTransfrom["neckLower"].localScale = new Vector3(scale , 1f, scale);
                break;

            case "lNostril":

                boneTransfrom["lNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, 1f);
                boneTransfrom["rNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, 1f);

                break;

            case "Nose":
                //设置鼻子的大小
                boneTransfrom["Nose"].localScale = new Vector3(scale, 1f, 1f);
                break;

            case "lowerFaceRig":
                //设置下巴的长度
                boneTransfrom["lowerFaceRig"].localScale = new Vector3(Mathf.Clamp(scale, 0.95F, 1.05f), 1f, 1f);
                break;

            case "lowerJaw":
                //设置下颌的长度
                boneTransfrom["lowerJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1f, 1f);
                break;

            case "BelowJaw":
                //设置下颌长度
                boneTransfrom["BelowJaw"].localScale = new Vector3(scale, 1f, 1f);
                break;

            case "Chin":
                //设置下巴的长短
                boneTransfrom["Chin"].localPosition = new Vector3(boneTransfrom["Chin"].localPosition.x, Mathf.Clamp((boneTransfrom["Chin"].localPosition.y * scale), -0.064f, -0.052f), boneTransfrom["Chin"].localPosition.z);
                boneScale["Chin"] = scale;
                break;

            case "chestUpper":
                // Adds scale to the current width, so repeated calls add up. For example, 1.0 plus
                // 0.03 gives 1.03, and the result stays within 0.95 to 1.1. Only this method
                // handles chestUpper.
                boneTransfrom["chestUpper"].localScale = new Vector3(Mathf.Clamp(boneTransfrom["chestUpper"].localScale.x + scale, 0.95f, 1.1f), 1f, 1f);
                break;
        }
        return finish;
    }


}
