/*
 * Fills a set of named body measurements from a height and a weight. SizeSelect picks a height
 * band, and for heights 1630 to 1670 also a weight side of 68. It then asks WeightScale for a
 * scale that is 0 at the band's lower reference weight and 1 at its upper one. In most bands that
 * scale moves by 0.5 per unit of weight outside that span. The chest, waist, hip and shoulder
 * entries are a band base plus a multiple of that scale. Every entry goes into bodySize, either
 * overwriting an existing key or adding a new one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both overrides use the same height and weight thresholds, so the scale is measured against the
/// reference weights of the band being filled. If a boundary changes in one method but not the
/// other, a band's base sizes get paired with another band's weights.
/// </summary>
public class FemaleSize : UserSize {

	/// <summary>
	/// Heights between bands, such as 1575, 1625, 1675 or 1725, match no branch, and the call
	/// leaves bodySize as it was. Only the two lowest bands and the lighter half of the 1630 to
	/// 1670 band write every key. The other bands skip keys such as 背长, 乳距 and 立裆深, which keep
	/// whatever an earlier call stored, or stay absent.
	/// </summary>
	public override void SizeSelect(int hight, float weight)
	{	
		// Only the chest, waist, hip and shoulder entries scale with weight; every other entry in
		// a band is a fixed value. Worked example for this band: weight 53.25 gives weightScale =
		// 0.5, so chest = 78 + 3 * 0.5 * 0.5 = 78.75.
		if (hight <= 1570) 
		{ 
			// No lower bound applies, so every height up to 1570 uses this band, including zero or
			// a negative value.
			float weightScale = WeightScale(hight, weight);

			if (bodySize.ContainsKey("胸围")) { 
				// weightScale can be negative or well above 1, so the clamp keeps the chest within 67
				// to 92. For example, weight 70 gives weightScale = 5.5 and 78 + 8.25 = 86.25, which
				// is still inside the range.
				bodySize["胸围"] = Mathf.Clamp(78f + 3 * weightScale * 0.5f, 67f, 92f);
			} else {
				// Add is reached only when the key is missing, so the call works on an empty or an
				// already filled bodySize. The same check-then-add-or-overwrite pattern repeats
				// for every entry below.
				bodySize.Add("胸围", Mathf.Clamp(78f + 3 * weightScale * 0.5f, 67f, 92f));
			}

			if (bodySize.ContainsKey("腰围")) { 
				// Waist and hip use the same 3 × scale × 0.5 term as the chest. At weight 53.25
				// (scale 0.5) the waist is 64.75 and the hip 84.75.
				bodySize["腰围"] = Mathf.Clamp(64f + 3 * weightScale * 0.5f, 44f, 87f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(64f + 3 * weightScale * 0.5f, 44f, 87f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				bodySize["臀围"] = Mathf.Clamp(84f + 3 * weightScale * 0.5f, 73f, 98f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(84f + 3 * weightScale * 0.5f, 73f, 98f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				// The shoulder is not clamped, so an extreme weight moves it without limit. For
				// example, weight 40 gives weightScale = -2.75 and 37.7 - 1.1 = 36.6.
				bodySize["肩宽"] = (float)(37.7 + 0.79999924f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(37.7 + 0.79999924f * weightScale * 0.5f));
			}

			// Fixed entries ignore weight, so two calls in this band with different weights differ
			// only in the four entries above.
			if (bodySize.ContainsKey("背长")) { 
				bodySize["背长"] = 37f;
			} else {
				bodySize.Add("背长", 37f);
			}

			if (bodySize.ContainsKey("前腰节")) { 
				bodySize["前腰节"] = 40.5f;
			} else {
				bodySize.Add("前腰节", 40.5f);
			}

			if (bodySize.ContainsKey("前腰节")) { 
				bodySize["前腰节"] = 40.5f;
			} else {
				bodySize.Add("前腰节", 40.5f);
			}

			if (bodySize.ContainsKey("后腰节")) { 
				bodySize["后腰节"] = 39.5f;
			} else {
				bodySize.Add("后腰节", 39.5f);
			}

			if (bodySize.ContainsKey("胸高点")) { 
				bodySize["胸高点"] = 24.5f;
			} else {
				bodySize.Add("胸高点", 24.5f);
			}

			if (bodySize.ContainsKey("乳距")) { 
				bodySize["乳距"] = 16f;
			} else {
				bodySize.Add("乳距", 16f);
			}

			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 33.5f;
			} else {
				bodySize.Add("颈围", 33.5f);
			}

			if (bodySize.ContainsKey("腰围高")) { 
				bodySize["腰围高"] = 97f;
			} else {
				bodySize.Add("腰围高", 97f);
			}

			if (bodySize.ContainsKey("立裆深")) { 
				bodySize["立裆深"] = 25f;
			} else {
				bodySize.Add("立裆深", 25f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 49f;
			} else {
				bodySize.Add("腿根围", 49f);
			}

			if (bodySize.ContainsKey("膝围")) { 
				bodySize["膝围"] = 34f;
			} else {
				bodySize.Add("膝围", 34f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 31f;
			} else {
				bodySize.Add("小腿度维", 31f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 49f;
			} else {
				bodySize.Add("臂长", 49f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 26f;
			} else {
				bodySize.Add("臂围", 26f);
			}

			if (bodySize.ContainsKey("腕围")) { 
				bodySize["腕围"] = 16f;
			} else {
				bodySize.Add("腕围", 16f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 79f;
			} else {
				bodySize.Add("上胸围", 79f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 70f;
			} else {
				bodySize.Add("下胸围", 70f);
			}
		}
		else if((hight >= 1580) && (hight <= 1620)){

			float weightScale = WeightScale(hight, weight);
			if (bodySize.ContainsKey("胸围")) { 
				// Same layout as the band above, with reference weights 48 and 68.9. Weight 58.45
				// gives scale 0.5 and a chest of 82.75. Weight 90 gives scale 1 + 21.1 × 0.5 =
				// 11.55, and 82 + 17.325 = 99.325 is clamped to 96.
				bodySize["胸围"] = Mathf.Clamp(82f + 3 * weightScale * 0.5f, 71f, 96f);
			} else {
				bodySize.Add("胸围", Mathf.Clamp(82f + 3 * weightScale * 0.5f, 71f, 96f));
			}

			if (bodySize.ContainsKey("腰围")) { 
				bodySize["腰围"] = Mathf.Clamp(68f + 3 * weightScale * 0.5f, 48f, 88f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(68f + 3 * weightScale * 0.5f, 48f, 88f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				bodySize["臀围"] = Mathf.Clamp(88f + 3 * weightScale * 0.5f, 77f, 102f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(88f + 3 * weightScale * 0.5f, 77f, 102f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				// The shoulder term is about 0.4 per unit of scale and is computed in double
				// before the cast. Weight 58.45 gives about 38.8.
				bodySize["肩宽"] = (float)(38.6 + 0.80000305f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(38.6 + 0.80000305f * weightScale * 0.5f));
			}

			if (bodySize.ContainsKey("背长")) { 
				bodySize["背长"] = 38f;
			} else {
				bodySize.Add("背长", 38f);
			}

			if (bodySize.ContainsKey("前腰节")) { 
				bodySize["前腰节"] = 40.5f;
			} else {
				bodySize.Add("前腰节", 40.5f);
			}

			if (bodySize.ContainsKey("前腰节")) { 
				bodySize["前腰节"] = 40.5f;
			} else {
				bodySize.Add("前腰节", 40.5f);
			}

			if (bodySize.ContainsKey("后腰节")) { 
				bodySize["后腰节"] = 40.5f;
			} else {
				bodySize.Add("后腰节", 40.5f);
			}

			if (bodySize.ContainsKey("胸高点")) { 
				bodySize["胸高点"] = 24.5f;
			} else {
				bodySize.Add("胸高点", 24.5f);
			}

			if (bodySize.ContainsKey("乳距")) { 
				bodySize["乳距"] = 16.5f;
			} else {
				bodySize.Add("乳距", 16.5f);
			}

			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 33.5f;
			} else {
				bodySize.Add("颈围", 33.5f);
			}

			if (bodySize.ContainsKey("腰围高")) { 
				bodySize["腰围高"] = 97f;
			} else {
				bodySize.Add("腰围高", 97f);
			}

			if (bodySize.ContainsKey("立裆深")) { 
				bodySize["立裆深"] = 25.5f;
			} else {
				bodySize.Add("立裆深", 25.5f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 51f;
			} else {
				bodySize.Add("腿根围", 51f);
			}

			if (bodySize.ContainsKey("膝围")) { 
				bodySize["膝围"] = 35f;
			} else {
				bodySize.Add("膝围", 35f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 32f;
			} else {
				bodySize.Add("小腿度维", 32f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 51f;
			} else {
				bodySize.Add("臂长", 51f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 26f;
			} else {
				bodySize.Add("臂围", 26f);
			}

			if (bodySize.ContainsKey("腕围")) { 
				bodySize["腕围"] = 16f;
			} else {
				bodySize.Add("腕围", 16f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 83f;
			} else {
				bodySize.Add("上胸围", 83f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 74f;
			} else {
				bodySize.Add("下胸围", 74f);
			}
		}
		else if((hight >= 1630) && (hight <= 1670) && (weight < 68)){
			// This is the lighter half of the 1630 to 1670 band; weight 68 and above goes to the
			// next branch. WeightScale uses the same split and measures the scale between 51 and
			// 68 here.
			float weightScale = WeightScale(hight, weight);

			if (bodySize.ContainsKey("胸围")) { 
				// Unlike the two lowest bands, the clamped entries use different multipliers: 1
				// for the chest, 3 for the waist and 2 for the hip. Weight 59.5 gives scale 0.5,
				// so the chest is 86.25, the waist 72.75 and the hip 92.5.
				bodySize["胸围"] = Mathf.Clamp(86f + 1 * weightScale  * 0.5f, 75f, 98);
			} else {
				bodySize.Add("胸围", Mathf.Clamp(86f + 1 * weightScale  * 0.5f, 75f, 98));
			}

			if (bodySize.ContainsKey("腰围")) { 
				bodySize["腰围"] = Mathf.Clamp(72f + 3 * weightScale * 0.5f, 52f, 95f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(72f+ 3 * weightScale * 0.5f, 52f, 95f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				bodySize["臀围"] = Mathf.Clamp(92f + 2 * weightScale * 0.5f, 81f, 105f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(92f + 2 * weightScale * 0.5f, 81f, 105f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				bodySize["肩宽"] = (float)(39.5 + 0.79999924f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(39.5 + 0.79999924f * weightScale * 0.5f));
			}

			if (bodySize.ContainsKey("背长")) { 
				bodySize["背长"] = 39f;
			} else {
				bodySize.Add("背长", 39f);
			}

			if (bodySize.ContainsKey("前腰节")) { 
				bodySize["前腰节"] = 42.5f;
			} else {
				bodySize.Add("前腰节", 42.5f);
			}

			if (bodySize.ContainsKey("后腰节")) { 
				bodySize["后腰节"] = 41.5f;
			} else {
				bodySize.Add("后腰节", 41.5f);
			}

			if (bodySize.ContainsKey("胸高点")) { 
				bodySize["胸高点"] = 25f;
			} else {
				bodySize.Add("胸高点", 25f);
			}

			if (bodySize.ContainsKey("乳距")) { 
				bodySize["乳距"] = 16f;
			} else {
				bodySize.Add("乳距", 16f);
			}

			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 34.5f;
			} else {
				bodySize.Add("颈围", 34.5f);
			}

			if (bodySize.ContainsKey("腰围高")) { 
				bodySize["腰围高"] = 101f;
			} else {
				bodySize.Add("腰围高", 101f);
			}

			if (bodySize.ContainsKey("立裆深")) { 
				bodySize["立裆深"] = 26f;
			} else {
				bodySize.Add("立裆深", 26f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 52f;
			} else {
				bodySize.Add("腿根围", 52f);
			}

			if (bodySize.ContainsKey("膝围")) { 
				bodySize["膝围"] = 36f;
			} else {
				bodySize.Add("膝围", 36f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 33f;
			} else {
				bodySize.Add("小腿度维", 33f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 52f;
			} else {
				bodySize.Add("臂长", 52f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 28f;
			} else {
				bodySize.Add("臂围", 28f);
			}

			if (bodySize.ContainsKey("腕围")) { 
				bodySize["腕围"] = 17f;
			} else {
				bodySize.Add("腕围", 17f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 85f;
			} else {
				bodySize.Add("上胸围", 85f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 76f;
			} else {
				bodySize.Add("下胸围", 76f);
			}
		}
		else if((hight >= 1630) && (hight <= 1670) && (weight >= 68)){

			// For weight 68 and above, the scale runs from 0 at 68 to 1 at 72, a much narrower
			// span. Weight 70 gives scale 0.5, and weight 80 gives 1 + 8 × 0.5 = 5.
			float weightScale = WeightScale(hight, weight);
			if (bodySize.ContainsKey("胸围")) { 
				bodySize["胸围"] = Mathf.Clamp(87f + 2 * weightScale * 0.5f, 77f, 100f);
			} else {
				bodySize.Add("胸围", Mathf.Clamp(87f + 2 * weightScale * 0.5f, 77f, 100f));
			}

			if (bodySize.ContainsKey("腰围")) { 
				// The waist moves fastest here at 4 × scale × 0.5. Weight 80 gives 76 + 10 = 86,
				// inside 56 to 100, while the hip at 1 × scale × 0.5 only reaches 95 + 2.5 = 97.5.
				bodySize["腰围"] = Mathf.Clamp(76f + 4 * weightScale * 0.5f, 56f, 100f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(76f + 4 * weightScale * 0.5f, 56f, 100f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				bodySize["臀围"] = Mathf.Clamp(95f + 1 * weightScale * 0.5f, 84f, 107f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(95f + 1 * weightScale * 0.5f, 84f, 107f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				bodySize["肩宽"] = (float)(40.4 + 0.79999924f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(40.4 + 0.79999924f * weightScale * 0.5f));
			}

			// From here on only a subset of the fixed entries is written. This branch also leaves
			// 腕围 untouched, which the two taller bands do set.
			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 35f;
			} else {
				bodySize.Add("颈围", 35f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 53f;
			} else {
				bodySize.Add("腿根围", 53f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 36f;
			} else {
				bodySize.Add("小腿度维", 36f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 52f;
			} else {
				bodySize.Add("臂长", 52f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 28f;
			} else {
				bodySize.Add("臂围", 28f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 86f;
			} else {
				bodySize.Add("上胸围", 86f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 77f;
			} else {
				bodySize.Add("下胸围", 77f);
			}
		}
		else if((hight >= 1680) && (hight <= 1720)){

			// The scale runs from 53 to 72 in this band. Weight 62.5 gives 0.5, so chest, waist
			// and hip become 90.75, 78.75 and 97.75, and the shoulder is about 42.3.
			float weightScale = WeightScale(hight, weight);
			if (bodySize.ContainsKey("胸围")) { 
				bodySize["胸围"] = Mathf.Clamp(90f + 3 * weightScale * 0.5f, 79f, 104f);
			} else {
				bodySize.Add("胸围", Mathf.Clamp(90f + 3 * weightScale * 0.5f, 79f, 104f));
			}

			if (bodySize.ContainsKey("腰围")) { 
				bodySize["腰围"] = Mathf.Clamp(78f + 3 * weightScale * 0.5f, 58f, 101f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(78f + 3 * weightScale * 0.5f, 58f, 101f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				bodySize["臀围"] = Mathf.Clamp(97f + 3 * weightScale * 0.5f, 86f, 111f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(97f + 3 * weightScale * 0.5f, 86f, 111f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				bodySize["肩宽"] = (float)(42.1 + 0.79999924f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(42.1 + 0.79999924f * weightScale * 0.5f));
			}

			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 36f;
			} else {
				bodySize.Add("颈围", 36f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 55f;
			} else {
				bodySize.Add("腿根围", 55f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 36f;
			} else {
				bodySize.Add("小腿度维", 36f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 53.5f;
			} else {
				bodySize.Add("臂长", 53.5f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 28f;
			} else {
				bodySize.Add("臂围", 28f);
			}

			if (bodySize.ContainsKey("腕围")) { 
				bodySize["腕围"] = 16f;
			} else {
				bodySize.Add("腕围", 16f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 89f;
			} else {
				bodySize.Add("上胸围", 89f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 80f;
			} else {
				bodySize.Add("下胸围", 80f);
			}
		}
		else if(hight >= 1730)
		{
			// This branch takes every height from 1730 up, but WeightScale splits that range into
			// 1730 to 1770 and 1780 and above. For 1771 to 1779 it returns its default 0.5
			// whatever the weight, so height 1775 gives a chest of 94.75 at any weight.
			float weightScale = WeightScale(hight, weight);
			if (bodySize.ContainsKey("胸围")) { 
				bodySize["胸围"] = Mathf.Clamp(94f + 3 * weightScale * 0.5f, 83f, 108f);
			} else {
				bodySize.Add("胸围", Mathf.Clamp(94f + 3 * weightScale * 0.5f, 83f, 108f));
			}

			if (bodySize.ContainsKey("腰围")) { 
				bodySize["腰围"] = Mathf.Clamp(82f + 3 * weightScale * 0.5f, 62f, 105f);
			} else {
				bodySize.Add("腰围", Mathf.Clamp(82f + 3 * weightScale * 0.5f, 62f, 105f));
			}

			if (bodySize.ContainsKey("臀围")) { 
				// Height 1750 with weight 67 gives scale 0.5 and a hip of 101.5. Height 1800 with
				// weight 47 gives scale 0 and the bare bases, such as chest 94 and hip 101.
				bodySize["臀围"] = Mathf.Clamp(101f + 2 * weightScale * 0.5f, 90f, 114f);
			} else {
				bodySize.Add("臀围", Mathf.Clamp(101f + 2 * weightScale * 0.5f, 90f, 114f));
			}

			if (bodySize.ContainsKey("肩宽")) { 
				bodySize["肩宽"] = (float)(42.1 + 0.80000305f * weightScale * 0.5f);
			} else {
				bodySize.Add("肩宽", (float)(42.1 + 0.80000305f * weightScale * 0.5f));
			}

			if (bodySize.ContainsKey("颈围")) { 
				bodySize["颈围"] = 37f;
			} else {
				bodySize.Add("颈围", 37f);
			}

			if (bodySize.ContainsKey("腿根围")) { 
				bodySize["腿根围"] = 57f;
			} else {
				bodySize.Add("腿根围", 57f);
			}

			if (bodySize.ContainsKey("小腿度维")) { 
				bodySize["小腿度维"] = 37f;
			} else {
				bodySize.Add("小腿度维", 37f);
			}

			if (bodySize.ContainsKey("臂长")) { 
				bodySize["臂长"] = 54.5f;
			} else {
				bodySize.Add("臂长", 54.5f);
			}

			if (bodySize.ContainsKey("臂围")) { 
				bodySize["臂围"] = 29f;
			} else {
				bodySize.Add("臂围", 29f);
			}

			if (bodySize.ContainsKey("腕围")) { 
				bodySize["腕围"] = 18f;
			} else {
				bodySize.Add("腕围", 18f);
			}

			if (bodySize.ContainsKey("上胸围")) { 
				bodySize["上胸围"] = 91f;
			} else {
				bodySize.Add("上胸围", 91f);
			}

			if (bodySize.ContainsKey("下胸围")) { 
				bodySize["下胸围"] = 84f;
			} else {
				bodySize.Add("下胸围", 84f);
			}
		}
	}


	/// <summary>
	/// Inside a band's reference span the scale rises linearly from 0 to 1. In most branches the
	/// lines outside that span have slope 0.5 and meet the inner line at both ends. So the result
	/// has no jump at the reference weights, and it can be negative or far above 1.
	/// </summary>
	public override float WeightScale(float hight, float weight) {
		// This default is returned when the height matches no branch, as for 1575, 1625, 1675,
		// 1725 or 1775.
		float scale = 0.5f;

		if (hight <= 1570){									// 身高 130 - 157

			// At weight 45.5 both this branch and the next give 0, and at 61 this branch and the
			// last give 1. Weight 53.25 gives 0.5. The division is done in double and cast back to
			// float.
			if (weight >= 45.5 && weight <= 61) {				// 体重 45.5 - 61		瘦，倾斜中
				scale = (float)((weight - 45.5) / (61 - 45.5));
			} else if (weight <= 45.5){						// 体重 38 - 45.5		瘦，平
				// Below the span the scale falls by 0.5 per unit, much faster than the 1 / 15.5
				// slope inside it. Weight 38 gives −3.75.
				scale = (weight - 45.5f) * 0.5f;
			} else {										// 体重 61 - 100		偏胖
				// Weight 65 gives 1 + 4 × 0.5 = 3.
				scale = 1 + (weight - 61) * 0.5f;
			}

		} else if ( (hight >= 1580) && (hight <= 1620)) {					// 身高 158 - 162

			if (weight >= 48 && weight <= 68.9) {						// 体重 48 - 68.9 偏瘦，倾斜中
				// The span here is 20.9 wide. Weight 40 reaches the next branch and gives (40 −
				// 48) × 0.5 = −4.
				scale = (float)((weight - 48) / (68.9 - 48));
			} else if (weight <= 48){									// 0
				scale = (weight - 48f) * 0.5f;
			} else {													// 1
				scale = 1 + (weight - 68.9f) * 0.5f;
			} 

		} else if ( (hight >=1630 ) && (hight <= 1670) && (weight < 68)){					// 身高 163 - 167, 体重小于 68

			if (weight >= 51 && weight <= 68) {						// 体重 51 - 68
				// weight is a float, so this divides in float despite the integer literals. Weight
				// 59.5 gives 8.5 / 17 = 0.5.
				scale = (weight - 51) / (68 - 51);
			} else if (weight <= 51){									// 0
				scale = (weight - 51) * 0.5f;
			} else {
				scale = 1 + (weight - 68) * 0.5f;
			}
		} else if ( (hight >=1630 ) && (hight <= 1670)&& (weight >= 68) ){									// 身高 163 - 167， 体重大于 68

			if (weight >= 68 && weight <= 72) {						// 体重 68 - 72
				// Weight is at least 68 in this branch, so exactly 68 lands here and gives 0.
				// Weight 74 falls to the last branch and gives 1 + 2 × 0.5 = 2.
				scale = (weight - 68) / (72 - 68);
			} else if (weight <= 68){									// 0
				scale = (weight - 68) * 0.5f;
			} else {
				scale = 1 + (weight - 72) * 0.5f;
			}

		} else if ( (hight >=1680) && (hight <= 1720)){									// 168 - 172

			if (weight >= 53 && weight <= 72) {						// 体重 53 - 72
				// Weight 62.5 gives 9.5 / 19 = 0.5.
				scale = (weight - 53) / (72 - 53);
			} else if (weight <= 53){									// 0
				scale = (weight - 53) * 0.5f;
			} else {
				scale = 1 + (weight - 72) * 0.5f;
			}
		} else if ( (hight >=1730) && (hight <= 1770)){								// 173 - 177

			if (weight >= 57 && weight <= 77) {						// 体重 57 - 77
				// Weight 67 gives 10 / 20 = 0.5. Weight 52 reaches the next branch and gives −2.5.
				scale = (weight - 57) / (77 - 57);
			} else if (weight <= 57){									// 0
				scale = (weight - 57) * 0.5f;
			} else {
				scale = 1 + (weight - 77) * 0.5f;
			}
		} else if ( (hight >= 1780)) {											// 178

			// The tallest heights have no upper break: the scale keeps the 1 / 20 slope past 77,
			// so weight 97 gives 2. Any weight below 57 gives 0 rather than a negative value.
			if (weight >= 57) {
				scale = (weight - 57) / (77 - 57);
			} else if (weight <= 57){									// 0
				scale = 0;
			} else {
				scale = 1;
			}
		}

		return scale;
	}


}
