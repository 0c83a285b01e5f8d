/*
 * Turns a male user's height and weight into body measurements stored in the inherited bodySize
 * dictionary, keyed by Chinese measurement names. SizeSelect picks one of six height bands and
 * asks WeightScale for a weight factor specific to that band. It then writes eight entries. Chest,
 * waist and hip are a band base plus a term scaled by the factor, clamped to band limits. Shoulder
 * width is a base plus a scaled term with no clamp. Back length, neck, crotch depth and arm length
 * are fixed per-band constants. WeightScale makes its own height tests.
 */
using UnityEngine;

/// <summary>
/// Both UserSize hooks are overridden here. The bodySize dictionary is the only state, and each
/// SizeSelect call overwrites the eight entries of the band it matches.
/// </summary>
public class MaleSize : UserSize
{
    /// <summary>
    /// 男性用户量体
    /// </summary>
    /// <param name="hight">身高</param>
    /// <param name="weight">体重</param>
    public override void SizeSelect(int hight, float weight)
    {
        // Bands are tested from top to bottom and at most one runs. Heights 1671–1679, 1721–1729,
        // 1771–1779 and 1821–1829 match none, so such a call leaves bodySize as it was. The
        // 1730–1770 range is split at weight 76 into two bands with different bases and slopes.
        if (hight <= 1670)
        {
            // The factor is 0 at the band's lower reference weight and 1 at its upper one. Each
            // formula adds half of slope times factor to its base, so chest here moves 1.5 per
            // unit of factor.
            float weightScale = WeightScale(hight, weight);
            // ContainsKey guards every write because Dictionary.Add throws on an existing key.
            // Both branches store the same value, so repeated calls simply overwrite.
            if (bodySize.ContainsKey("胸围"))
            {
                // Weight 59.5 gives factor (59.5 - 51) / 17 = 0.5 and chest 86 + 3 * 0.5 * 0.5 =
                // 86.75. Weight 45 gives factor -3 and chest 81.5. Weight 150 gives factor 42, so
                // 86 + 63 = 149 is clamped to 100.
                bodySize["胸围"] = Mathf.Clamp(86 + ((3 * weightScale) * 0.5f), 75f, 100f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(86 + ((3 * weightScale) * 0.5f), 75f, 100f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(72 + ((3 * weightScale) * 0.5f), 52f, 95f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(72 + ((3 * weightScale) * 0.5f), 52f, 95f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(88 + (3 * weightScale) * 0.5f, 78f, 101f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(88 + (3 * weightScale) * 0.5f, 78f, 101f));
            }

            // Shoulder width has no clamp, so it follows the factor freely: factor 42 from the
            // example above gives 42.5 + 0.25 * 42 = 53.
            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(42.5 + 0.5f * weightScale * 0.5f);
            }
            else
            {
                bodySize.Add("肩宽", (float)(42.5 + 0.5f * weightScale * 0.5f));
            }

            // Back length, neck, crotch depth and arm length do not depend on weight; each band
            // writes its own constants.
            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 38f;
            }
            else
            {
                bodySize.Add("背长", 38f);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 36f;
            }
            else
            {
                bodySize.Add("颈围", 36f);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 23f;
            }
            else
            {
                bodySize.Add("立裆深", 23f);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 56f;
            }
            else
            {
                bodySize.Add("臂长", 56f);
            }
        }
        else if (hight >= 1680 && hight <= 1720)
        {
            // Band 1680–1720: weight 72 gives factor 1, so chest is 90 + 1.5 = 91.5, waist 77.5
            // and shoulder 43.55.
            float weightScale = WeightScale(hight, weight);
            if (bodySize.ContainsKey("胸围"))
            {
                bodySize["胸围"] = Mathf.Clamp(90 + (3f * weightScale) * 0.5f, 79f, 101f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(90 + (3f * weightScale) * 0.5f, 79f, 101f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(76 + (3f * weightScale) * 0.5f, 56f, 99f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(76 + (3f * weightScale) * 0.5f, 56f, 99f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(92 + (3f * weightScale) * 0.5f, 81f, 106f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(92 + (3f * weightScale) * 0.5f, 81f, 106f));
            }

            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(43.1 + (0.9000015f * weightScale) * 0.5f);
            }
            else
            {
                bodySize.Add("肩宽", (float)(43.1 + (0.9000015f * weightScale) * 0.5f));
            }

            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 44f;
            }
            else
            {
                bodySize.Add("背长", 44f);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 38f;
            }
            else
            {
                bodySize.Add("颈围", 38f);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 24.5f;
            }
            else
            {
                bodySize.Add("立裆深", 24.5f);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 57.7f;
            }
            else
            {
                bodySize.Add("臂长", 57.7f);
            }
        }
        else if (hight >= 1730 && hight <= 1770 && weight < 76)
        {
            // Band 1730–1770 under weight 76 uses a hip slope of 4 rather than 3. Weight 66.5
            // gives factor (66.5 - 57) / 19 = 0.5, chest 94.75 and hip 96 + 4 * 0.5 * 0.5 = 97.
            float weightScale = WeightScale(hight, weight);
            if (bodySize.ContainsKey("胸围"))
            {
                bodySize["胸围"] = Mathf.Clamp(94 + (3f * weightScale) * 0.5f, 83f, 108f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(94 + (3f * weightScale) * 0.5f, 83f, 108f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(78 + (3f * weightScale) * 0.5f, 58f, 101f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(78 + (3f * weightScale) * 0.5f, 58f, 101f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(96 + (4f * weightScale) * 0.5f, 85f, 111f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(96 + (4f * weightScale) * 0.5f, 85f, 111f));
            }

            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(44.1 + (1.4000015258789062 * weightScale) * 0.5f);
            }
            else
            {
                bodySize.Add("肩宽", (float)(44.1 + (1.4000015258789062 * weightScale) * 0.5f));
            }

            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 42f;
            }
            else
            {
                bodySize.Add("背长", 42f);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 40f;
            }
            else
            {
                bodySize.Add("颈围", 40f);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 26.5f;
            }
            else
            {
                bodySize.Add("立裆深", 26.5f);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 59;
            }
            else
            {
                bodySize.Add("臂长", 59);
            }
        }
        else if (hight >= 1730 && hight <= 1770 && weight >= 76)
        {
            // Band 1730–1770 at weight 76 or more uses the short reference range 76–82. Weight 79
            // gives factor 0.5, chest 98.25, waist 81.5 and hip 103.25. Weight 90 gives factor 1 +
            // 8 * 0.5 = 5 and chest 100.5.
            float weightScale = WeightScale(hight, weight);
            if (bodySize.ContainsKey("胸围"))
            {
                bodySize["胸围"] = Mathf.Clamp(98 + (1f * weightScale) * 0.5f, 87f, 110f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(98 + (1f * weightScale) * 0.5f, 87f, 110f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(81 + (2f * weightScale) * 0.5f, 61f, 103f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(81 + (2f * weightScale) * 0.5f, 61f, 103f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(103 + (1f * weightScale) * 0.5f, 92f, 114f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(103 + (1f * weightScale) * 0.5f, 92f, 114f));
            }

            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(45.6 + (0.3999999999999986 * weightScale) * 0.5f);
            }
            else
            {
                bodySize.Add("肩宽", (float)(45.6 + (0.3999999999999986 * weightScale) * 0.5f));
            }

            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 42;
            }
            else
            {
                bodySize.Add("背长", 42);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 41;
            }
            else
            {
                bodySize.Add("颈围", 41);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 28f;
            }
            else
            {
                bodySize.Add("立裆深", 28);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 59;
            }
            else
            {
                bodySize.Add("臂长", 59);
            }
        }
        else if (hight >= 1780 && hight <= 1820)
        {
           // Band 1780–1820: weight 70.5 gives factor (70.5 - 60) / 21 = 0.5, so chest 100.5,
           // waist 84.75, hip 105.5 and shoulder 46.2.
           float weightScale = WeightScale(hight, weight);
            if (bodySize.ContainsKey("胸围"))
            {
                bodySize["胸围"] = Mathf.Clamp(100 + (2f * weightScale) * 0.5f, 89f, 113f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(100 + (2f * weightScale) * 0.5f, 89f, 113f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(84 + (3f * weightScale) * 0.5f, 64f, 104f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(84 + (3f * weightScale) * 0.5f, 64f, 104f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(105 + (2f * weightScale) * 0.5f, 94f, 116f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(105 + (2f * weightScale) * 0.5f, 94f, 116f));
            }

            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(46.1 + (0.40000152587890625 * weightScale) * 0.5);
            }
            else
            {
                bodySize.Add("肩宽", (float)(46.1 + (0.40000152587890625 * weightScale) * 0.5));
            }

            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 43;
            }
            else
            {
                bodySize.Add("背长", 43);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 40f;
            }
            else
            {
                bodySize.Add("颈围", 40f);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 28.5f;
            }
            else
            {
                bodySize.Add("立裆深", 28.5f);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 60.5f;
            }
            else
            {
                bodySize.Add("臂长", 60.5f);
            }
        }
        else if (hight >= 1830)
        {
           // Every height from 1830 upward lands here, with no upper bound. Weight 85 gives factor
           // 1, chest 103, waist 90, hip 109.5 and shoulder 46.6 + 0.45 = 47.05.
           float weightScale = WeightScale(hight, weight);
            if (bodySize.ContainsKey("胸围"))
            {
                bodySize["胸围"] = Mathf.Clamp(102 + (2f * weightScale) * 0.5f, 91f, 116f);
            }
            else
            {
                bodySize.Add("胸围", Mathf.Clamp(102 + (2f * weightScale) * 0.5f, 91f, 116f));
            }

            if (bodySize.ContainsKey("腰围"))
            {
                bodySize["腰围"] = Mathf.Clamp(89 + (2f * weightScale) * 0.5f, 69f, 111f);
            }
            else
            {
                bodySize.Add("腰围", Mathf.Clamp(89 + (2f * weightScale) * 0.5f, 69f, 111f));
            }

            if (bodySize.ContainsKey("臀围"))
            {
                bodySize["臀围"] = Mathf.Clamp(108 + (3f * weightScale) * 0.5f, 97f, 119f);
            }
            else
            {
                bodySize.Add("臀围", Mathf.Clamp(108 + (3f * weightScale) * 0.5f, 97f, 119f));
            }

            if (bodySize.ContainsKey("肩宽"))
            {
                bodySize["肩宽"] = (float)(46.6 + (0.9000015f * weightScale) * 0.5);
            }
            else
            {
                bodySize.Add("肩宽", (float)(46.6 + (0.9000015f * weightScale) * 0.5));
            }

            if (bodySize.ContainsKey("背长"))
            {
                bodySize["背长"] = 43f;
            }
            else
            {
                bodySize.Add("背长", 43f);
            }

            if (bodySize.ContainsKey("颈围"))
            {
                bodySize["颈围"] = 42f;
            }
            else
            {
                bodySize.Add("颈围", 42f);
            }

            if (bodySize.ContainsKey("立裆深"))
            {
                bodySize["立裆深"] = 30f;
            }
            else
            {
                bodySize.Add("立裆深", 30f);
            }

            if (bodySize.ContainsKey("臂长"))
            {
                bodySize["臂长"] = 60.5f;
            }
            else
            {
                bodySize.Add("臂长", 60.5f);
            }
        }
    }

    /// <summary>
    /// Maps weight to a piecewise-linear factor for the height's band. Between the band's two
    /// reference weights the factor runs from 0 to 1. Below the lower weight it is half the
    /// shortfall, which is negative. Above the upper weight it is 1 plus half the excess. The
    /// pieces meet at both reference weights, so the factor has no jumps.
    /// </summary>
    public override float WeightScale(float hight, float weight)
    {
        // 0.5 is returned when no height test matches, for example at height 1725 or 1775.
        float weightScale = 0.5f;
        if (hight <= 1670f)
        {
            if (weight >= 51f && weight <= 68f)
            {
                weightScale = (weight - 51f) / (68f - 51f);
            }
            else if (weight <= 51f)
            {
                // Weight 45 gives (45 - 51) * 0.5 = -3, which pulls every weight-scaled
                // measurement below its base.
                weightScale = (weight - 51f) * 0.5f;
            }
            else
            {
                // Weight 70 gives 1 + 2 * 0.5 = 2. Above the range the slope is 0.5 per unit of
                // weight, much steeper than the 1/17 inside it.
                weightScale = 1f + (weight - 68f) * 0.5f;
            }

        }
        else if (hight >= 168f && hight <= 1720f)
        {
            // The strict bounds send exactly 53 to the lower piece and exactly 72 to the upper
            // one. Both give the same values the middle piece would, 0 and 1.
            if (weight > 53f && weight < 72f)
            {
                weightScale = (weight - 53f) / (72f - 53f);
            }
            else if (weight <= 53f)
            {
                weightScale = (weight - 53f) * 0.5f;
            }
            else
            {
                weightScale = 1 + (weight - 72f) * 0.5f;
            }
        }
        else if (hight >= 1730f && hight <= 1770f && weight < 76)
        {
            // This branch only runs for weight below 76, so the factor stays under 1. Weight 50
            // gives (50 - 57) * 0.5 = -3.5.
            if (weight >= 57f && weight <= 76f)
            {
                weightScale = (weight - 57f) / (76f - 57f);
            }
            else if (weight <= 57f)
            {
                weightScale = (weight - 57f) * 0.5f;
            }
            else
            {
                weightScale = 1f + (weight - 76f) * 0.5f;
            }
        }
        else if (hight >= 1730f && hight <= 1770f && weight >= 76f)
        {
            // Weight of 76 or more keeps the factor at 0 or above, and weight 82 gives exactly 1.
            if (weight >= 76f && weight <= 82f)
            {
                weightScale = (weight - 76f) / (82f - 76f);
            }
            else if (weight <= 76f)
            {
                weightScale = (weight - 76f) * 0.5f;
            }
            else
            {
                weightScale = 1f + (weight - 82f) * 0.5f;
            }
        }
        else if (hight >= 1780f && hight <= 1820f)
        {
            // Weight 55 gives (55 - 60) * 0.5 = -2.5, and weight 91 gives 1 + 10 * 0.5 = 6.
            if (weight >= 60f && weight <= 81f)
            {
                weightScale = (weight - 60f) / (81f - 60f);
            }
            else if (weight <= 60f)
            {
                weightScale = (weight - 60f) * 0.5f;
            }
            else
            {
                weightScale = 1f + (weight - 81f) * 0.5f;
            }
        }
        else if (hight >= 1820f)
        {
            // Above 85 each unit of weight adds 0.5, e.g. 95 gives 1 + 10*0.5 = 6.
            if (weight >= 64f && weight <= 85f)
            {
                // Weight 74.5 gives (74.5 - 64) / 21 = 0.5.
                weightScale = (weight - 64f) / (85f - 64f);
            }
            else if (weight <= 64f)
            {
                weightScale = (weight - 64f) * 0.5f;
            }
            else
            {
                weightScale = 1f + (weight - 85f) * 0.5f;
            }
        }

        return weightScale;
    }
}
