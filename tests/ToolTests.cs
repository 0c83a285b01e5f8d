/*
 * Exercises the developer tool components. Each test wires a tool to fresh renderers, meshes or
 * the scene's Male figure, steps one frame so the tool can set itself up, then presses its
 * on-screen buttons by label through Click. Results are read back from renderer bone arrays,
 * textures, the captured console output and the printed bridge calls. Output holds everything
 * printed since the test began, so checks on its end or on its whole text require that nothing
 * else prints.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The developer tools, driven by the buttons the host clicks.
/// </summary>
public class ToolTests : SceneTest
{
    /// <summary>
    /// A click takes effect only once a frame has run, so every press is followed by one step.
    /// </summary>
    private static void Click(string label)
    {
        Player.Click(label);
        Player.Step(Scene.FrameTime);
    }

    /// <summary>
    /// Builds a bare skinned renderer on its own object, carrying the given bones in order.
    /// </summary>
    private static SkinnedMeshRenderer Renderer(string name, params Transform[] bones)
    {
        SkinnedMeshRenderer renderer = new GameObject(name).AddComponent<SkinnedMeshRenderer>();
        renderer.bones = bones;
        return renderer;
    }

    [Theory]
    [InlineData(typeof(SelectPoint))]
    [InlineData(typeof(NewBehaviourScript))]
    public void PickersMarkOrderAndPrintVertexIndices(Type picker)
    {
        // dynamic lets one test body drive both picker types, which share the field names set
        // below.
        dynamic tool = new GameObject("Picker").AddComponent(picker);
        tool.skin = Renderer("Body");
        tool.skin.sharedMesh = new Mesh
        {
            vertices = new[] { new Vector3(0, 1, 0.1f), new Vector3(-0.1f, 1, 0), new Vector3(0, 3, 0), new Vector3(0.1f, 1, 0), new Vector3(0, 1, -0.1f) }
        };
        tool.go = new GameObject("Mark");
        tool.root = new GameObject("Marks").transform;
        tool.root0 = new GameObject("Loop").transform;
        tool.min = 0.9f;
        tool.max = 1.1f;
        // The first step lets the tool start before any button is pressed.
        Player.Step(Scene.FrameTime);
        Click("测量点");
        // Only vertices with y between min 0.9 and max 1.1 are marked, so vertex 2, at y = 3, is
        // left out and four marks remain.
        Assert.Equal(4, tool.root.childCount);

        // From the mark of largest x round the ring: the z >= 0 half by falling x, then the rest
        // by rising x.
        Click("排序");
        Click("打印索引");
        // Worked: vertex 3, at x = 0.1, starts; vertices 0 and 1 follow by falling x, with vertex
        // 1 counted in the half because its z is 0; vertex 4, the only one with z < 0, ends the
        // list.
        Assert.EndsWith(",3,0,1,4" + Environment.NewLine, Output);
    }

    [Fact]
    public void TestBoneSharesTheBodysBonesWithTheClothes()
    {
        testBone tool = new GameObject("Tool").AddComponent<testBone>();
        tool.body = Renderer("Body", new GameObject("hip").transform);
        tool.skr = new[] { Renderer("Coat"), Renderer("Shoes") };
        // After one frame both clothes hold the body's bone array object itself.
        Player.Step(Scene.FrameTime);

        Assert.Same(tool.body.bones, tool.skr[0].bones);
        Assert.Same(tool.body.bones, tool.skr[1].bones);
    }

    [Fact]
    public void TestBone1FlagsBonesThatDifferAndTakesTheBodys()
    {
        Transform hip = new GameObject("hip").transform;
        testBone1 tool = new GameObject("Tool").AddComponent<testBone1>();
        tool.body = Renderer("Body", hip, new GameObject("waist").transform);
        // The body has two bones and the waistcoat three; entry 0 is the same hip in both, while
        // entry 1 differs, waist against chest.
        tool.waistcoat = Renderer("Waistcoat", hip, new GameObject("chest").transform, hip);
        Player.Step(Scene.FrameTime);

        // Expected: the two bone counts, then the differing index 1 with its label; index 2,
        // beyond the body's bones, prints nothing.
        Assert.Equal(string.Join(Environment.NewLine, "2", "3", "1不一样", ""), Output);
        Assert.Same(tool.body.bones, tool.waistcoat.bones);
    }

    [Fact]
    public void Script1SwapsTheMesh()
    {
        Script1 tool = new GameObject("Tool").AddComponent<Script1>();
        tool.re = Renderer("Body");
        tool.mesh = new Mesh();
        Player.Step(Scene.FrameTime);

        Assert.Same(tool.mesh, tool.re.sharedMesh);
    }

    [Fact]
    public void TestColorCopiesTheHeadColoursOntoTheBody()
    {
        CreateMale();
        Texture2D head = (Texture2D)GameObject.Find("Male/PelvaTra Avatar(Clone)/HeadObject").GetComponent<SkinnedMeshRenderer>().material.mainTexture;
        // Each pixel's red value grows with its column, so a block copied with any shift or flip
        // fails the sequence checks.
        Color[] skin = new Color[520 * 200];
        for (int i = 0; i < skin.Length; i++)
            skin[i] = new Color(i % 520 / 520f, 0.5f, 0.25f);
        // The block goes at x 500, y 608 of the head texture, the region TestColor copies from.
        head.SetPixels(500, 608, 520, 200, skin);
        new GameObject("TestColor").AddComponent<TestColor>();
        Player.Step(Scene.FrameTime);
        Click("颜色");

        Texture2D body = (Texture2D)GameObject.Find("Male/M3DMale_LOD0").GetComponent<SkinnedMeshRenderer>().material.mainTexture;
        Assert.Equal(2048, body.width);
        // The block must appear twice on the body texture at x 0, at y 1024 and at y 624, while
        // the rows at y 424 keep the all-zero default colour.
        Assert.True(skin.SequenceEqual(body.GetPixels(0, 1024, 520, 200)));
        Assert.True(skin.SequenceEqual(body.GetPixels(0, 624, 520, 200)));
        Assert.True(new Color[520 * 200].SequenceEqual(body.GetPixels(0, 424, 520, 200)));
    }

    [Fact]
    public void AndroidTestButtonsCallTheBridge()
    {
        // The bridge answer is set before the tool starts, so its GetBodyJsonData button receives
        // "[]".
        AndroidJavaObject.answers["GetBodyJsonData"] = "[]";
        AndroidTest tool = new GameObject("AndroidTest").AddComponent<AndroidTest>();
        Player.Step(Scene.FrameTime);
        Click("SendBodySize测试");
        Click("SendBool测试");
        Click("SaveAvatarCode测试");
        Click("GetBodyJsonData测试");
        Click("SendBonesJson测试");

        // Each button makes exactly one bridge call, carrying the fixed arguments the tool sends.
        Assert.Equal(new[] { "com.national.noruler.InfoUnity.AddSizeInfo([0.12, 4522])" }, Calls("AddSizeInfo"));
        Assert.Equal(new[] { "com.national.noruler.InfoUnity.SendBool(true)" }, Calls("SendBool"));
        Assert.Equal(new[] { "com.national.noruler.InfoUnity.SaveAvatarCode(123456)" }, Calls("SaveAvatarCode"));
        Assert.Equal(new[] { "com.national.noruler.InfoUnity.SendBonesJson({bone})" }, Calls("SendBonesJson"));
        // The private text field keeps the answer returned by the GetBodyJsonData call.
        Assert.Equal("[]", typeof(AndroidTest).GetField("text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tool));
    }
}
