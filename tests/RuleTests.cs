using DevelopEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The size tables and the bone rules.
/// </summary>
public class RuleTests : SceneTest
{
    private static readonly string[] MaleKeys = { "胸围", "腰围", "臀围", "肩宽", "背长", "颈围", "立裆深", "臂长" };
    private static readonly string[] FemaleKeys = { "胸围", "腰围", "臀围", "肩宽", "颈围", "臂长" };

    private static UserSize Size(string sex)
    {
        GameObject holder = new GameObject("size");
        return sex == "Male" ? (UserSize)holder.AddComponent<MaleSize>() : holder.AddComponent<FemaleSize>();
    }

    // At a height of 2000 mm the BMI is weight / 4.
    private static Adjust Fit(string sex, float weight)
    {
        HumanInfo info = MonoSingleton<HumanInfo>.Instance;
        info.sex = sex;
        info.hight = 2000;
        info.weight = weight;
        GameObject figure = Object.Instantiate(Resources.Load(sex + "/" + sex) as GameObject);
        return sex == "Male" ? (Adjust)figure.AddComponent<MaleAdjust>() : figure.AddComponent<FemaleAdjust>();
    }

    private static void AssertScale(Transform bone, float x, float y, float z)
    {
        Assert.Equal(x, bone.localScale.x, 4);
        Assert.Equal(y, bone.localScale.y, 4);
        Assert.Equal(z, bone.localScale.z, 4);
    }

    // Each weight sits inside its band's reference range except where noted.
    [Theory]
    // 34 is below the band's 51, so each unit moves the scale by 0.5: (34 - 51) * 0.5 = -8.5.
    [InlineData(1600, 34f, new[] { 75f, 59.25f, 78f, 40.375f, 38f, 36f, 23f, 56f })]
    [InlineData(1700, 62.5f, new[] { 90.75f, 76.75f, 92.75f, 43.325f, 44f, 38f, 24.5f, 57.7f })]
    [InlineData(1750, 66.5f, new[] { 94.75f, 78.75f, 97f, 44.45f, 42f, 40f, 26.5f, 59f })]
    [InlineData(1750, 79f, new[] { 98.25f, 81.5f, 103.25f, 45.7f, 42f, 41f, 28f, 59f })]
    [InlineData(1800, 70.5f, new[] { 100.5f, 84.75f, 105.5f, 46.2f, 43f, 40f, 28.5f, 60.5f })]
    // Above the top band's 85, 95 gives 1 + 10 * 0.5 = 6, and shoulder is 46.6 + 0.9 * 6 * 0.5.
    [InlineData(1850, 95f, new[] { 108f, 95f, 117f, 49.3f, 43f, 42f, 30f, 60.5f })]
    public void MaleSizeBandFillsAllEightMeasures(int hight, float weight, float[] expected)
    {
        UserSize size = Size("Male");
        size.SizeSelect(hight, weight);

        Assert.Equal(MaleKeys.Length, size.bodySize.Count);
        for (int i = 0; i < MaleKeys.Length; i++)
            Assert.Equal(expected[i], size.bodySize[MaleKeys[i]], 3);
    }

    // Weights give a scale of 0.5 in every band. The three upper bands write only part of the
    // table (no back length or rise), hence the smaller counts.
    [Theory]
    [InlineData(1500, 53.25f, 20, new[] { 78.75f, 64.75f, 84.75f, 37.9f, 33.5f, 49f })]
    [InlineData(1600, 58.45f, 20, new[] { 82.75f, 68.75f, 88.75f, 38.8f, 33.5f, 51f })]
    [InlineData(1650, 59.5f, 20, new[] { 86.25f, 72.75f, 92.5f, 39.7f, 34.5f, 52f })]
    [InlineData(1650, 70f, 11, new[] { 87.5f, 77f, 95.25f, 40.6f, 35f, 52f })]
    // Shoulder grows with weight here as in every band: 42.1 + 0.8 * 0.5 * 0.5.
    [InlineData(1700, 62.5f, 12, new[] { 90.75f, 78.75f, 97.75f, 42.3f, 36f, 53.5f })]
    [InlineData(1750, 67f, 12, new[] { 94.75f, 82.75f, 101.5f, 42.3f, 37f, 54.5f })]
    public void FemaleSizeBandFillsItsMeasures(int hight, float weight, int count, float[] expected)
    {
        UserSize size = Size("Female");
        size.SizeSelect(hight, weight);

        Assert.Equal(count, size.bodySize.Count);
        for (int i = 0; i < FemaleKeys.Length; i++)
            Assert.Equal(expected[i], size.bodySize[FemaleKeys[i]], 3);
    }

    // The branches outside each band's reference weights, the points themselves, and a height
    // that matches no band.
    [Theory]
    [InlineData("Male", 1700f, 53f, 0f)]
    [InlineData("Male", 1700f, 72f, 1f)]
    [InlineData("Male", 1750f, 50f, -3.5f)]
    [InlineData("Male", 1750f, 88f, 4f)]
    [InlineData("Male", 1800f, 56f, -2f)]
    [InlineData("Male", 1800f, 85f, 3f)]
    [InlineData("Male", 1825f, 60f, -2f)]
    [InlineData("Male", 1725f, 60f, 0.5f)]
    [InlineData("Female", 1500f, 40f, -2.75f)]
    [InlineData("Female", 1600f, 44f, -2f)]
    [InlineData("Female", 1600f, 72.9f, 3f)]
    [InlineData("Female", 1650f, 45f, -3f)]
    [InlineData("Female", 1650f, 76f, 3f)]
    [InlineData("Female", 1700f, 49f, -2f)]
    [InlineData("Female", 1700f, 76f, 3f)]
    [InlineData("Female", 1750f, 53f, -2f)]
    [InlineData("Female", 1750f, 81f, 3f)]
    // From 1780 up there is no upper reference, and any weight under 57 gives exactly 0.
    [InlineData("Female", 1800f, 97f, 2f)]
    [InlineData("Female", 1800f, 50f, 0f)]
    [InlineData("Female", 1575f, 60f, 0.5f)]
    public void WeightScaleBranches(string sex, float hight, float weight, float expected)
    {
        Assert.Equal(expected, Size(sex).WeightScale(hight, weight), 4);
    }

    // Chest and shoulder are already present, so they are overwritten in place and the rest are
    // added. Male 120 kg gives scale 1 + 52 * 0.5 = 27, female 100 kg gives 1 + 39 * 0.5 = 20.5.
    [Theory]
    [InlineData("Male", 1600, 120f, 8, 100f, 95f, 101f, 49.25f)]
    [InlineData("Female", 1500, 100f, 20, 92f, 87f, 98f, 45.9f)]
    public void FarWeightClampsGirthsButNotShoulder(string sex, int hight, float weight, int count, float chest, float waist, float hip, float shoulder)
    {
        UserSize size = Size(sex);
        size.bodySize["胸围"] = 0f;
        size.bodySize["肩宽"] = 0f;
        size.SizeSelect(hight, weight);

        Assert.Equal(count, size.bodySize.Count);
        Assert.Equal(chest, size.bodySize["胸围"], 3);
        Assert.Equal(waist, size.bodySize["腰围"], 3);
        Assert.Equal(hip, size.bodySize["臀围"], 3);
        Assert.Equal(shoulder, size.bodySize["肩宽"], 3);
    }

    [Theory]
    [InlineData("Male", 1675)]
    [InlineData("Female", 1575)]
    public void HeightBetweenBandsLeavesSizesAsTheyWere(string sex, int hight)
    {
        UserSize size = Size(sex);
        size.bodySize["胸围"] = 1f;
        size.SizeSelect(hight, 60f);

        Assert.Single(size.bodySize);
        Assert.Equal(1f, size.bodySize["胸围"]);
    }

    // A request of 5 lands on max. BMI 29.95 belongs to the band that ends at 30.
    [Theory]
    // BMI 16: the interpolated max is overwritten, leaving 0.85.
    [InlineData("Male", 64f, 0.8f, 0.85f, 0.85f)]
    [InlineData("Male", 83f, 0.85f, 0.875f, 0.875f)]
    [InlineData("Male", 96f, 0.9f, 0.926316f, 0.926316f)]
    [InlineData("Male", 109.6f, 0.95f, 1f, 1f)]
    [InlineData("Male", 119.8f, 0.95f, 1.051f, 1.051f)]
    [InlineData("Male", 140f, 1.05f, 1.125f, 1.125f)]
    [InlineData("Male", 240f, 1.2f, 1.6f, 1.6f)]
    [InlineData("Female", 64f, 0.95f, 1.05f, 1.05f)]
    [InlineData("Female", 64f, 0.95f, 1.05f, 1.05f, "abdomenLower")]
    [InlineData("Female", 83f, 1.05f, 1.15f, 1.15f)]
    [InlineData("Female", 96f, 1.15f, 1.2f, 1.2f)]
    [InlineData("Female", 109.6f, 1.2f, 1.3f, 1.3f)]
    [InlineData("Female", 119.8f, 1.2f, 1.3f, 1.3f)]
    [InlineData("Female", 140f, 1.3f, 1.4f, 1.4f)]
    [InlineData("Female", 240f, 1.4f, 1.5f, 1.5f)]
    public void HipAndBellyRangesFollowBmiBand(string sex, float weight, float min, float max, float width, string bone = "hip")
    {
        Adjust adjust = Fit(sex, weight);
        adjust.SetScale(bone, 5f);

        Assert.Equal(weight / 4, adjust.BMI, 4);
        Assert.Equal(min, adjust.min, 4);
        Assert.Equal(max, adjust.max, 4);
        AssertScale(adjust.boneTransfrom[bone], width, 1f, width);
        Assert.Equal(5f, adjust.boneScale[bone]);
    }

    // BMI 20.75, where the waist range is 0.95 to 1 for men and 1.15 to 1.2 for women.
    [Theory]
    [InlineData("Male", 0.97f)]
    [InlineData("Female", 1.17f)]
    public void SharedCountHoldsFinishForTwoCountedCalls(string sex, float waistInRange)
    {
        Adjust adjust = Fit(sex, 83f);

        Assert.False(adjust.SetScale("chest", 5f));
        // Gluteus is not counted; were it counted, pelvis below would be the third call.
        Assert.False(adjust.SetScale("lGluteus", 1f));
        Assert.False(adjust.SetScale("pelvis", 5f));
        Assert.False(adjust.SetScale("waist", waistInRange));
        Assert.True(adjust.SetScale("waist", 5f));
        // The out-of-range report reset the count, so this is the first counted call again.
        Assert.False(adjust.SetScale("lThighBend", 5f));
    }

    // Calling one side sets both bones. At BMI 20.75 the male collar range is 0.9 to 0.925 and
    // the female thigh range 1 to 1.05. Counted bones report false on their first call.
    [Theory]
    [InlineData("Male", "rPectoral", "lPectoral", 2f, 1.1f, 1.1f, 1.1f, false)]
    [InlineData("Male", "rGluteus", "lGluteus", 2f, 1.5f, 1.5f, 1.5f, true)]
    [InlineData("Male", "rThighBend", "lThighBend", 0.5f, 0.9f, 1f, 0.9f, false)]
    // y is clamped at 1.15 but only z's limit of 1.3 is reported.
    [InlineData("Male", "rShldrBend", "lShldrBend", 1.2f, 1f, 1.15f, 1.2f, false)]
    [InlineData("Male", "rCollar", "lCollar", 5f, 0.925f, 1f, 0.925f, false)]
    [InlineData("Female", "rPectoral", "lPectoral", 2f, 1.1f, 1.1f, 1f, true)]
    [InlineData("Female", "rGluteus", "lGluteus", 2f, 2f, 1.5f, 2f, false)]
    [InlineData("Female", "rThighBend", "lThighBend", 5f, 1.05f, 1f, 1.05f, false)]
    [InlineData("Female", "lNostril", "rNostril", 1.5f, 1.2f, 1f, 1f, false)]
    public void PairedBonesAreSetTogether(string sex, string bone, string partner, float scale, float x, float y, float z, bool finish)
    {
        Adjust adjust = Fit(sex, 83f);

        Assert.Equal(finish, adjust.SetScale(bone, scale));
        AssertScale(adjust.boneTransfrom[bone], x, y, z);
        AssertScale(adjust.boneTransfrom[partner], x, y, z);
    }

    // Fixed ranges whatever the BMI (here 60), and no count: an out-of-range first call already
    // reports true.
    [Theory]
    [InlineData("Male", "hip", "hip", 1.5f, 1.2f, 1f, 1.2f, true)]
    // Clamped to 0.95, and so reported.
    [InlineData("Male", "waist", "waist", 0.92f, 0.95f, 1f, 0.95f, true)]
    [InlineData("Male", "rThighBend", "lThighBend", 1.12f, 1.1f, 1f, 1.12f, false)]
    // Applied up to 1.5, and reported only above it.
    [InlineData("Female", "abdomenLower", "abdomenLower", 1.4f, 1.4f, 1f, 1.4f, false)]
    [InlineData("Female", "waist", "waist", 1.3f, 1.25f, 1f, 1.3f, false)]
    [InlineData("Female", "rPectoral", "lPectoral", 0.7f, 0.75f, 0.75f, 0.75f, true)]
    public void SetBoneScaleUsesFixedRanges(string sex, string bone, string read, float scale, float x, float y, float z, bool finish)
    {
        Adjust adjust = Fit(sex, 240f);

        Assert.Equal(finish, adjust.SetBoneScale(bone, scale));
        AssertScale(adjust.boneTransfrom[read], x, y, z);
    }
}
