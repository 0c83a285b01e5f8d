/*
 * Scales the bones of a body rig from named slider values. Each call first stores the requested
 * value in boneScale under its key. A switch on that key then writes a clamped localScale to one
 * Transform, or to a left/right pair, in boneTransfrom; the chin cases move its localPosition
 * instead. SetScale takes most torso bounds from a BMI computed from the HumanInfo singleton,
 * while SetBoneScale uses fixed bounds. Both return finish, which the bone cases set to true when
 * the request lay outside the applied range. The shared count field holds that signal back for
 * several SetScale cases.
 */
using System;
using UnityEngine;

/// <summary>
/// Apart from count, all the state used here (boneTransfrom, boneScale, BMI, min, max and finish)
/// comes from Adjust. It therefore persists between calls and is shared by both overrides.
/// </summary>
public class MaleAdjust : Adjust
{
    /// <summary>
    /// One counter is shared by the chest, pectoral, pelvis, waist, thigh bend and collar cases of
    /// SetScale, so a call to any of them advances it for all. After incrementing, a value of 1 or
    /// 2 forces a false result. It goes back to 0 only when a later call reports an out-of-range
    /// value. SetBoneScale never reads or changes it.
    /// </summary>
    private int count;

    /// <summary>
    /// 设置比例
    /// </summary>
    public override bool SetScale(string ts, float scale)
    {
        // With no bone transforms the call returns true at once. BMI is not computed and the value
        // is not stored in boneScale.
        if (boneTransfrom == null || boneTransfrom.Count <= 0)
        {
            return true;
        }
        // BMI is weight divided by the square of hight/1000 and is recomputed on every call, so
        // later changes to HumanInfo take effect. For example, weight 70 and hight 1750 give 70 /
        // 1.75² ≈ 22.86, which lands in the 18.5–23 band. The division runs in double and is
        // narrowed to float. A hight of 0 yields infinity, or NaN if weight is also 0, rather than
        // an exception.
        BMI = (float)(DevelopEngine.MonoSingleton<HumanInfo>.Instance.weight /
                                   Math.Pow(DevelopEngine.MonoSingleton<HumanInfo>.Instance.hight / 1000d, 2));
        // The raw request is stored, not the clamped result, so boneScale keeps what the caller
        // asked for even when the bone was limited.
        if (boneScale.ContainsKey(ts))
        {
            boneScale[ts] = scale;
        }
        else
        {
            boneScale.Add(ts, scale);
        }
        // A key that matches no case changes no Transform. Its value stays recorded in boneScale
        // and the previous finish is returned.
        switch (ts)
        {
            case "RootPosition":
                // The root is scaled uniformly on all axes with no clamp, and finish is always
                // true.
                boneTransfrom[ts].localScale = new Vector3(scale, scale, scale);
                finish = true;
                break;
            // Hip bounds follow BMI: min is the start of the band and max rises linearly inside
            // it. For example, BMI 20.75 gives max = 0.85 + 2.25 × 0.05 / 4.5 = 0.875, so a
            // request of 0.9 is applied as 0.875 on x and z. This case never assigns finish, so it
            // returns whatever the previous call left. A NaN BMI matches no band, and min and max
            // then keep their last values.
            case "hip":
                // The bands end at 18.5, 23, 24.9, 30 and 40.
                if (BMI <= 18.5)
                {
                    max = 0.85f - (18.5f - BMI) * (0.85f - 0.8f) / (18.5f - 15.0f);
                    max = 0.85f;
                    min = 0.8f;
                }
                else if (BMI > 18.5 && BMI <= 23.0f)
                {
                    max = 0.85f + (BMI - 18.5f) * (0.9f - 0.85f) / (23.0f - 18.5f);
                    min = 0.85f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 0.9f + (BMI - 23.0f) * (0.95f - 0.9f) / (24.9f - 23.0f);
                    min = 0.9f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 0.95f + (BMI - 24.9f) * (1.05f - 0.95f) / (29.9f - 24.9f);
                    min = 0.95f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.05f + (BMI - 30.0f) * (1.2f - 1.05f) / (40.0f - 30.0f);
                    min = 1.05f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.2f + (BMI - 40.0f) * (1.4f - 1.2f) / (50.0f - 40.0f);
                    min = 1.2f;
                }
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                break;
            // straddle and underChest use the fixed range 1–1.2 on x and z and, like hip, leave
            // finish unchanged.
            case "straddle":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 1f, 1.2f), 1,
                    Mathf.Clamp(scale, 1f, 1.2f));
                break;
            case "underChest":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 1f, 1.2f), 1,
                    Mathf.Clamp(scale, 1f, 1.2f));
                break;
            // For example, BMI 26 gives the range 0.98–1.1. The value is only clamped here, and
            // finish is not updated.
            case "abdomenLower":

                // These are fixed steps per BMI band with no interpolation.
                if (BMI <= 18.5)
                {
                    max = 0.9f;
                    min = 0.8f;
                }
                else if (BMI > 18.5f && BMI <= 23.0f)
                {
                    max = 0.95f;
                    min = 0.9f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 0.98f;
                    min = 0.95f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 1.1f;
                    min = 0.98f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.25f;
                    min = 1.1f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.4f;
                    min = 1.25f;
                }

                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                break;
            // For example, BMI 27.4 gives max = 0.95 + 2.5 × 0.1 / 5 = 1.0 with min 0.95, so a
            // request of 1.2 is applied as 1.0.
            case "chest":
                if (BMI <= 18.5)
                {
                    max = 0.85f - (18.5f - BMI) * (0.85f - 0.8f) / (18.5f - 15.0f);
                    min = 0.8f;
                }
                else if (BMI > 18.5 && BMI <= 23.0f)
                {
                    max = 0.85f + (BMI - 18.5f) * (0.9f - 0.85f) / (23.0f - 18.5f);
                    min = 0.85f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 0.95f + (BMI - 23.0f) * (1f - 0.95f) / (24.9f - 23.0f);
                    min = 0.95f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 0.95f + (BMI - 24.9f) * (1.05f - 0.95f) / (29.9f - 24.9f);
                    min = 0.95f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.05f + (BMI - 30.0f) * (1.2f - 1.05f) / (40.0f - 30.0f);
                    min = 1.05f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.2f + (BMI - 40.0f) * (1.4f - 1.2f) / (50.0f - 40.0f);
                    min = 1.2f;
                }

                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                // The first two calls through any count-gated case return false. From the third
                // call on, an out-of-range request returns true and restarts the count; for
                // example, three chest calls of 1.5 at BMI 22 return false, false, true. An
                // in-range call does not reset count, so once past two calls, the next
                // out-of-range request reports true immediately.
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < min || scale > max)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            // Either pectoral key scales both sides identically on all three axes.
            case "lPectoral":
            case "rPectoral":
                boneTransfrom["lPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.1f),
                    Mathf.Clamp(scale, 0.9f, 1.1f),
                    Mathf.Clamp(scale, 0.9f, 1.1f));
                boneTransfrom["rPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.1f),
                    Mathf.Clamp(scale, 0.9f, 1.1f),
                    Mathf.Clamp(scale, 0.9f, 1.1f));
                // Both pectorals are clamped to 0.9–1.1, and the reported result uses that range.
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < 0.9f || scale > 1.1f)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            // In every BMI band the pelvis ends up with the same min and max as the hip. For
            // example, BMI 35 gives max = 1.05 + 5 × 0.15 / 10 = 1.125 and min 1.05. Unlike hip,
            // it uses the count-gated finish.
            case "pelvis":

                if (BMI <= 18.5)
                {
                    max = 0.95f - (18.5f - BMI) * (0.95f - 0.8f) / (18.5f - 15.0f);
                    max = 0.85f;
                    min = 0.8f;
                }
                else if (BMI > 18.5 && BMI <= 23.0f)
                {
                    max = 0.85f + (BMI - 18.5f) * (0.9f - 0.85f) / (23.0f - 18.5f);
                    min = 0.85f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 0.9f + (BMI - 23.0f) * (0.95f - 0.9f) / (24.9f - 23.0f);
                    min = 0.9f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 0.95f + (BMI - 24.9f) * (1.05f - 0.95f) / (29.9f - 24.9f);
                    min = 0.95f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.05f + (BMI - 30.0f) * (1.2f - 1.05f) / (40.0f - 30.0f);
                    min = 1.05f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.2f + (BMI - 40.0f) * (1.4f - 1.2f) / (50.0f - 40.0f);
                    min = 1.2f;
                }
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < min || scale > max)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            // For example, BMI 16 gives max = 0.95 − 2.5 × 0.05 / 3.5 ≈ 0.914 with min 0.9, and
            // BMI 27.4 gives max = 1.15 + 2.5 × 0.05 / 5 = 1.175 with min 1.15.
            case "waist":
                if (BMI <= 18.5)
                {
                    max = 0.95f - (18.5f - BMI) * (0.95f - 0.9f) / (18.5f - 15.0f);
                    min = 0.9f;
                }
                else if (BMI > 18.5 && BMI <= 23.0f)
                {
                    max = 0.95f + (BMI - 18.5f) * (1.05f - 0.95f) / (23.0f - 18.5f);
                    min = 0.95f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 1.05f + (BMI - 23.0f) * (1.15f - 1.05f) / (24.9f - 23.0f);
                    min = 1.05f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 1.15f + (BMI - 24.9f) * (1.2f - 1.15f) / (29.9f - 24.9f);
                    min = 1.15f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.25f + (BMI - 30.0f) * (1.35f - 1.25f) / (40.0f - 30.0f);
                    min = 1.25f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.2f + (BMI - 40.0f) * (1.35f - 1.2f) / (50.0f - 40.0f);
                    min = 1.2f;
                }
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < min || scale > max)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            // Either key scales both gluteus bones on all axes within 0–1.5, so a request of 0 or
            // below shrinks them to zero size. finish is set directly, without the counter.
            case "lGluteus":
            case "rGluteus":
                boneTransfrom["lGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0f, 1.5f),
                    Mathf.Clamp(scale, 0f, 1.5f),
                    Mathf.Clamp(scale, 0f, 1.5f));
                boneTransfrom["rGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0f, 1.5f),
                    Mathf.Clamp(scale, 0f, 1.5f),
                    Mathf.Clamp(scale, 0f, 1.5f));
                if (scale < 0f || scale > 1.5f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            // Either key scales both thigh bends on x and z within 0.9–1.1, and the result is
            // count-gated.
            case "lThighBend":
            case "rThighBend":
                boneTransfrom["lThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.9f, 1.1f));
                boneTransfrom["rThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.9f, 1.1f));
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < 0.9f || scale > 1.1f)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            // Thigh twist scales only y. Out-of-range values are reported at once.
            case "lThighTwist":
            case "rThighTwist":
                boneTransfrom["lThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9f, 1.1f),
                    1);
                boneTransfrom["rThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9f, 1.1f),
                    1);
                if (scale < 0.9f || scale > 1.1f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            // y is capped at 1.15 while z and the finish test allow up to 1.3. A request of 1.2
            // therefore sets y to 1.15 and z to 1.2 and returns false.
            case "lShldrBend":
            case "rShldrBend":
                boneTransfrom["lShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.15f),
                    Mathf.Clamp(scale, 0.8f, 1.3f));
                boneTransfrom["rShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.15f),
                    Mathf.Clamp(scale, 0.8f, 1.3f));
                if (scale < 0.8f || scale > 1.3f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            // Shoulder twist scales only x within 0.8–1.15, and finish uses the same range.
            case "lShldrTwist":
            case "rShldrTwist":
                boneTransfrom["lShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1,
                    1);
                boneTransfrom["rShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.15f), 1,
                    1);
                if (scale < 0.8f || scale > 1.15f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            // For example, BMI 27.4 gives max = 1.0 + 2.5 × 0.05 / 5 = 1.025 with min 1.0. Both
            // collars receive the same clamped x and z.
            case "lCollar":
            case "rCollar":

                if (BMI <= 18.5)
                {
                    // Underweight max falls from 0.9 toward 0.85, the band's min.
                    max = 0.9f - (18.5f - BMI) * (0.9f - 0.85f) / (18.5f - 15.0f);
                    min = 0.85f;
                }
                else if (BMI > 18.5 && BMI <= 23.0f)
                {
                    max = 0.9f + (BMI - 18.5f) * (0.95f - 0.9f) / (23.0f - 18.5f);
                    min = 0.9f;
                }
                else if (BMI > 23.0f && BMI <= 24.9f)
                {
                    max = 0.95f + (BMI - 23.0f) * (1f - 0.95f) / (24.9f - 23.0f);
                    min = 0.95f;
                }
                else if (BMI > 24.9f && BMI <= 30.0f)
                {
                    max = 1.0f + (BMI - 24.9f) * (1.05f - 1.0f) / (29.9f - 24.9f);
                    min = 1.0f;
                }
                else if (BMI > 30.0f && BMI <= 40.0f)
                {
                    max = 1.05f + (BMI - 30.0f) * (1.1f - 1.05f) / (40.0f - 30.0f);
                    min = 1.05f;
                }
                else if (BMI > 40.0f)
                {
                    max = 1.15f + (BMI - 40.0f) * (1.35f - 1.15f) / (50.0f - 40.0f);
                    min = 1.15f;
                }
                boneTransfrom["lCollar"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                boneTransfrom["rCollar"].localScale = new Vector3(Mathf.Clamp(scale, min, max), 1,
                    Mathf.Clamp(scale, min, max));
                count += 1;
                if (count <= 2)
                {
                    finish = false;
                }
                else if (scale < min || scale > max)
                {
                    finish = true;
                    count = 0;
                }
                else
                {
                    finish = false;
                }
                break;
            case "head":
                // Only y is scaled.
                boneTransfrom["head"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9f, 1.1f), 1);
                // finish uses the same 0.9–1.1 range that was applied to y.
                if (scale < 0.9f || scale > 1.1f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "face":
                // Face is capped at 1 on y. Like every facial case below, it leaves finish as it
                // was.
                boneTransfrom["face"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.9f, 1f), 1);
                break;
            case "neckLower":
                // The argument is ignored here: the neck mirrors the current x scale of
                // abdomenLower around 1, so abdomenLower at 1.1 gives 0.9. The neck only tracks
                // abdomenLower after abdomenLower has been set.
                boneTransfrom["neckLower"].localScale = new Vector3(2 - boneTransfrom["abdomenLower"].localScale.x, 1,
                    2 - boneTransfrom["abdomenLower"].localScale.x);
                break;
            case "lNostril":
                // The lNostril key drives both nostrils; an rNostril key matches no case.
                boneTransfrom["lNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                boneTransfrom["rNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                break;
            case "Nose":
                boneTransfrom["Nose"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.4f), 1, 1f);
                break;
            case "lowerFaceRig":
                // lowerFaceRig, lowerJaw, BelowJaw and Chin scale only x, each within its own
                // fixed range.
                boneTransfrom["lowerFaceRig"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.05f), 1, 1f);
                break;
            case "lowerJaw":
                boneTransfrom["lowerJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                break;
            case "BelowJaw":
                boneTransfrom["BelowJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.3f), 1, 1f);
                break;
            // This case moves the chin rather than scaling it. The value is added to the current
            // local y and the sum is clamped to −0.06…−0.045, so repeated calls accumulate; for
            // example, y −0.05 plus 0.003 gives −0.047. The value is also stored under the Chin
            // key, overwriting what the Chin scale case recorded.
            case "ChinPositoin":
                boneTransfrom["Chin"].localPosition = new Vector3(boneTransfrom["Chin"].localPosition.x,
                    Mathf.Clamp(boneTransfrom["Chin"].localPosition.y + scale,-0.06f,-0.045f),
                    boneTransfrom["Chin"].localPosition.z);
                boneScale["Chin"] = scale;
                break;
            case "Chin":
                boneTransfrom["Chin"].localScale = new Vector3(Mathf.Clamp(scale, 0.5f, 2f), 1, 1f);
                break;
            case "chestUpper":
                // The value is added to the current x scale instead of replacing it, so each call
                // is a step. Starting from 1.0, calls of 0.05 give 1.05, then 1.1, and a third
                // stays at 1.1.
                boneTransfrom["chestUpper"].localScale =
                    new Vector3(Mathf.Clamp(boneTransfrom["chestUpper"].localScale.x + scale, 0.95f, 1.1f), 1, 1f);
                break;


        }

        return finish;
    }

    /// <summary>
    /// Follows the same record-then-switch flow as SetScale, but every bound is a fixed constant
    /// independent of BMI, and finish is reported at once without the counter. The key set differs:
    /// straddle, underChest, face and ChinPositoin have no case here, and Chin moves the bone
    /// instead of scaling it.
    /// </summary>
    public override bool SetBoneScale(string ts, float scale)
    {
        if (boneScale.ContainsKey(ts))
        {
            boneScale[ts] = scale;
        }
        else
        {
            boneScale.Add(ts, scale);
        }
        switch (ts)
        {
            case "RootPosition":
                boneTransfrom[ts].localScale = new Vector3(scale, scale, scale);
                finish = true;
                break;
            case "hip":
                // Hip uses the fixed range 0.9–1.2 on x and z. Unlike in SetScale, finish is
                // updated here.
                boneTransfrom["hip"].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.2f), 1,
                    Mathf.Clamp(scale, 0.9f, 1.2f));
                if (scale < 0.9f || scale > 1.2f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "abdomenLower":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.9f, 1.3f), 1,
                    Mathf.Clamp(scale, 0.9f, 1.3f));
                if (scale < 0.9f || scale > 1.3f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "lPectoral":
            case "rPectoral":
                // The pectoral range 0.75–1.2 is wider than the 0.9–1.1 that SetScale allows.
                boneTransfrom["lPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.75f, 1.2f),
                    Mathf.Clamp(scale, 0.75f, 1.2f),
                    Mathf.Clamp(scale, 0.75f, 1.2f));
                boneTransfrom["rPectoral"].localScale = new Vector3(Mathf.Clamp(scale, 0.75f, 1.2f),
                    Mathf.Clamp(scale, 0.75f, 1.2f),
                    Mathf.Clamp(scale, 0.75f, 1.2f));
                if (scale < 0.75f || scale > 1.2f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;

            case "chest":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1,
                    Mathf.Clamp(scale, 0.8f, 1.2f));
                if (scale < 0.8f || scale > 1.2f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "pelvis":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.15f), 1,
                    Mathf.Clamp(scale, 0.85f, 1.15f));
                if (scale < 0.85f || scale > 1.15f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "waist":
                boneTransfrom[ts].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.35f), 1,
                    Mathf.Clamp(scale, 0.95f, 1.35f));
                if (scale < 0.95f || scale > 1.35f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "lGluteus":
            case "rGluteus":
                // Gluteus bones may grow to 3 here, twice the SetScale cap, and still shrink to
                // zero for requests of 0 or below.
                boneTransfrom["lGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0f, 3f),
                    Mathf.Clamp(scale, 0f, 3f),
                    Mathf.Clamp(scale, 0f, 3f));
                boneTransfrom["rGluteus"].localScale = new Vector3(Mathf.Clamp(scale, 0f, 3f),
                    Mathf.Clamp(scale, 0f, 3f),
                    Mathf.Clamp(scale, 0f, 3f));
                if (scale < 0f || scale > 3f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }

                break;
            case "lThighBend":
            case "rThighBend":
                // x is capped at 1.1, but z and the finish test go to 1.15. A request of 1.12 sets
                // x to 1.1 and z to 1.12 and returns false.
                boneTransfrom["lThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.95f, 1.15f));
                boneTransfrom["rThighBend"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.95f, 1.15f));
                if (scale < 0.95f || scale > 1.15f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            case "lThighTwist":
            case "rThighTwist":
                boneTransfrom["lThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.85f, 1.2f),
                    1);
                boneTransfrom["rThighTwist"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.85f, 1.2f),
                    1);
                if (scale < 0.85f || scale > 1.2f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            case "lShldrBend":
            case "rShldrBend":
                boneTransfrom["lShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.15f),
                    Mathf.Clamp(scale, 0.8f, 1.3f));
                boneTransfrom["rShldrBend"].localScale = new Vector3(1, Mathf.Clamp(scale, 0.8f, 1.15f),
                    Mathf.Clamp(scale, 0.8f, 1.3f));
                if (scale < 0.8f || scale > 1.3f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            case "lShldrTwist":
            case "rShldrTwist":
                boneTransfrom["lShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.15f), 1,
                    1);
                boneTransfrom["rShldrTwist"].localScale = new Vector3(Mathf.Clamp(scale, 0.85f, 1.15f), 1,
                    1);
                if (scale < 0.85f || scale > 1.15f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            case "lCollar":
            case "rCollar":
                // Both collars share the fixed range 0.95–1.1, and finish uses it too.
                boneTransfrom["lCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.95f, 1.1f));
                boneTransfrom["rCollar"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.1f), 1,
                    Mathf.Clamp(scale, 0.95f, 1.1f));
                if (scale < 0.95f || scale > 1.1f)
                {
                    finish = true;
                }
                else
                {
                    finish = false;
                }
                break;
            case "head":
                // head, neckLower, Nose and BelowJaw apply the value here without any clamp and
                // leave finish unchanged.
                boneTransfrom["head"].localScale = new Vector3(1, scale, 1);
                break;
            case "neckLower":
                // Here the neck takes the argument directly instead of mirroring abdomenLower.
                boneTransfrom["neckLower"].localScale = new Vector3(scale, 1, scale);
                break;
            case "lNostril":
                boneTransfrom["lNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                boneTransfrom["rNostril"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                break;
            case "Nose":
                boneTransfrom["Nose"].localScale = new Vector3(scale, 1, 1f);
                break;
            case "lowerFaceRig":
                boneTransfrom["lowerFaceRig"].localScale = new Vector3(Mathf.Clamp(scale, 0.95f, 1.05f), 1, 1f);
                break;
            case "lowerJaw":
                boneTransfrom["lowerJaw"].localScale = new Vector3(Mathf.Clamp(scale, 0.8f, 1.2f), 1, 1f);
                break;
            case "BelowJaw":
                boneTransfrom["BelowJaw"].localScale = new Vector3(scale, 1, 1f);
                break;
            case "Chin":
                // The current local y is multiplied by the value and clamped to −0.064…−0.052, so
                // repeated calls compound. For example, y −0.058 with a value of 1.05 gives
                // −0.0609, and a value of 1 leaves an in-range position unchanged.
                boneTransfrom["Chin"].localPosition = new Vector3(boneTransfrom["Chin"].localPosition.x,
                    Mathf.Clamp(boneTransfrom["Chin"].localPosition.y * scale, -0.064f, -0.052f),
                    boneTransfrom["Chin"].localPosition.z);
                boneScale["Chin"] = scale;
                break;
            case "chestUpper":
                // Same stepping as in SetScale: the value is added to the current x and held
                // within 0.95–1.1.
                boneTransfrom["chestUpper"].localScale =
                    new Vector3(Mathf.Clamp(boneTransfrom["chestUpper"].localScale.x + scale, 0.95f, 1.1f), 1, 1f);
                break;

        }
        return finish;
    }
}
