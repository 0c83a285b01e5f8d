using UnityEngine;
using Xunit;

/// <summary>
/// Clothing on the figure, and the avatar head.
/// </summary>
public class ClothAndFaceTests : SceneTest
{
    [Fact]
    public void ChangeClothSwapsTheOutfitOntoTheBodysBones()
    {
        GameObject figure = CreateMale();
        Send("Male", "ChangeCloth", "Cloth_Jacket_01");

        Assert.Null(figure.transform.Find("Suit_01"));
        Transform cloth = figure.transform.Find("Cloth_Jacket_01(Clone)");
        // Same, not Equal: the outfit must use the very bone array of the body, so it deforms with
        // it.
        Assert.Same(GameObject.Find("Male/M3DMale_LOD0").GetComponent<SkinnedMeshRenderer>().bones, cloth.GetComponent<SkinnedMeshRenderer>().bones);

        // A missing outfit still takes the old one off.
        Send("Male", "ChangeCloth", "Nothing");
        Assert.Null(figure.transform.Find("Cloth_Jacket_01(Clone)"));
    }

    [Fact]
    public void ChangeHairPutsTheNewHairOnTheFace()
    {
        CreateMale();
        ((GameObject)Resources.Load("Male/Hair/hair_02")).transform.localPosition = new Vector3(0.1f, 0.2f, 0.3f);
        Send("Male", "ChangeHair", "hair_02");

        Assert.Null(GameObject.Find("Male/M3DMale_LOD0/hair_01"));
        Transform hair = GameObject.Find("Male/M3DMale_LOD0/face/hair_02(Clone)").transform;
        // (0.1, 0.2, 0.3) on the prefab comes out as (0, 0.2, 0), so x and z are zeroed.
        Assert.Equal(new Vector3(0, 0.2f, 0), hair.localPosition);
    }

    [Fact]
    public void ChangeGlassesPutsOnePairOnTheHead()
    {
        CreateMale();
        Transform head = GameObject.Find("Male/M3DMale_LOD0/head").transform;
        Transform prefab = ((GameObject)Resources.Load("Male/Glasses/glasses_01")).transform;
        prefab.localPosition = new Vector3(0.1f, 0.2f, 0.3f);
        prefab.Rotate(new Vector3(0, 40, 0));
        // The prefab's offset and 40 degree turn are set above so the test can show that both are
        // dropped.
        Send("Male", "ChangeGlasses", "glasses_01");
        // The second identical request must replace the first pair, not add another.
        Send("Male", "ChangeGlasses", "glasses_01");

        Transform glasses = head.GetChild(0);
        Assert.Equal(1, head.childCount);
        Assert.Equal("glasses_01(Clone)", glasses.name);
        Assert.Equal(Vector3.zero, glasses.localPosition);
        Assert.Equal(Vector3.zero, glasses.localRotation.eulerAngles);
    }

    [Theory]
    [InlineData("-1", 0.9f)]
    [InlineData("1", 0.75f)]
    [InlineData("0", 1f)]
    public void ChangeFaceColorTintsTheBodyAndFace(string type, float shade)
    {
        CreateMale();
        SkinnedMeshRenderer skin = GameObject.Find("Male/M3DMale_LOD0").GetComponent<SkinnedMeshRenderer>();
        // Taken before any tint to show that the shared asset stays white and only the renderer's
        // own copies change.
        Material shared = skin.sharedMaterials[1];
        // Switching to a different type first makes the type under test a real change from a
        // tinted state.
        Send("Male", "ChangeFaceColor", "-1" == type ? "1" : "-1");
        Send("Male", "ChangeFaceColor", type);

        Assert.Equal(new Color(shade, shade, shade), skin.materials[0].color);
        Assert.Equal(new Color(shade, shade, shade), skin.materials[1].color);
        Assert.Equal(new Color(1, 1, 1), shared.color);
        // "2" is none of the three known types and leaves the last tint in place.
        Send("Male", "ChangeFaceColor", "2");
        Assert.Equal(new Color(shade, shade, shade), skin.materials[1].color);
    }

    [Fact]
    public void IClothTakesItsTypeFromItsNameAndShadesItsLayers()
    {
        CreateMale();
        Send("Male", "ChangeCloth", "Cloth_Jacket_01");
        ICloth jacket = GameObject.Find("Male/Cloth_Jacket_01(Clone)").GetComponent<ICloth>();
        // Built bare, with no outfit behind it, so its type can only come from the name.
        ICloth dress = new GameObject("Long_Ddress_02").AddComponent<ICloth>();
        // Runs the start-up pass so both components have read their names.
        Scene.Run();

        Assert.Equal(ClothType.Jacket, jacket.type);
        Assert.Equal(new[] { ClothType.Jacket, ClothType.Ddress }, jacket.shade);
        Assert.Equal(new[] { ClothType.Ddress, ClothType.Ddress, ClothType.Jacket, ClothType.Pants }, dress.shade);
    }

    [Fact]
    public void ReceiveImageMakesAHeadFromThePhoto()
    {
        CreateMale();
        Send("ChangeFace", "ReceiveImage", Backend.FacePng);

        Texture head = GameObject.Find("Male/PelvaTra Avatar(Clone)/HeadObject").GetComponent<SkinnedMeshRenderer>().material.mainTexture;
        // The 4 by 3 size is that of the photo the backend returns.
        Assert.Equal(4, head.width);
        Assert.Equal(3, head.height);
    }

    [Fact]
    public void LoadAvatarLeavesOneHeadHoweverOftenItIsCalled()
    {
        GameObject figure = CreateMale();
        Send("ChangeFace", "LoadAvatar", "dfa96c69-0b22-462b-9dde-a1ea7eb7be22");
        // The same id twice must still leave one head, not two.
        Send("ChangeFace", "LoadAvatar", "dfa96c69-0b22-462b-9dde-a1ea7eb7be22");

        Assert.Single(figure.GetComponentsInChildren<Transform>(), t => t.name == "HeadObject");
        Assert.NotNull(GameObject.Find("Male/PelvaTra Avatar(Clone)/HeadObject"));
    }
}
