/*
 * Builds the scene the scripts expect and blank art to go with it: a camera, a canvas with help
 * text, the sample objects, and figures, clothes, hair, glasses and textures registered through
 * Resources.Add under the paths the scripts load. Build begins with Player.Clear, adds everything,
 * then calls Run, which steps frames of FrameTime seconds until Player.Busy is false. Figure gives
 * each figure one child bone per HumanDNA field and a mesh of zero vectors sized to the highest
 * vertex index its point classes name, so every index the measuring code reads is in range.
 */
using System;
using System.Reflection;
using PelvaTra.AvatarSdkSamples.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as the engine would load it, and blank placeholder art for the models, clothes and
/// textures, which can't be had here.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The seconds passed to Player.Step for each frame, 30 frames to a second.
    /// </summary>
    public const float FrameTime = 1 / 30f;

    public static void Build()
    {
        Player.Clear();
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.orthographic = true;
        GameObject canvas = new GameObject("Canvas");
        new GameObject("HelpText").AddComponent<Text>().transform.SetParent(canvas.transform);
        // Each sample object has the name an input line uses as its target, so a line such as
        // "FullbodySample METHOD" reaches it through GameObject.Find.
        new GameObject("SelectModel").AddComponent<SelectModel>();
        new GameObject("FullbodySample").AddComponent<FullbodySample>();
        new GameObject("ChangeFace").AddComponent<ChangeFace>();
        new GameObject("BodyCage");

        Resources.Add("Male/Male", Figure("Male", typeof(MaleBodyPoint), typeof(MaleControlPoint)));
        Resources.Add("Female/Female", Figure("Female", typeof(FemaleBodyPoint), typeof(FemaleControlPoint)));
        // Both sexes get the same jacket, hair and glasses names, and each is a separate object
        // because Piece constructs a new one on every call.
        foreach (string sex in new[] { "Male", "Female" })
        {
            Resources.Add(sex + "/Cloth/Cloth_Jacket_01", Piece("Cloth_Jacket_01", typeof(SkinnedMeshRenderer), typeof(ICloth)));
            Resources.Add(sex + "/Hair/hair_02", Piece("hair_02"));
            Resources.Add(sex + "/Glasses/glasses_01", Piece("glasses_01"));
        }
        Resources.Add("left", Piece("left"));
        Resources.Add("right", Piece("right"));
        Resources.Add("maleBodyTexture", new Texture2D(2048, 2048));
        Resources.Add("femaleBodyTexture", new Texture2D(2048, 2048));
        Run();
    }

    /// <summary>
    /// Steps frames until no coroutine is left waiting.
    /// </summary>
    public static void Run()
    {
        // A do-while, so at least one frame runs even when a message started no coroutine.
        do
            Player.Step(FrameTime);
        while (Player.Busy);
    }

    // The figure: a body with one bone per HumanDNA field and a mesh of zero vertices long enough
    // for every index in the point classes.
    private static GameObject Figure(string sex, params Type[] pointClasses)
    {
        GameObject figure = Piece(sex, typeof(Animator), typeof(ClothController));
        Piece("body_attachment", typeof(BodyAttachment)).transform.SetParent(figure.transform);
        Piece("Suit_01").transform.SetParent(figure.transform);
        GameObject body = Piece("M3D" + sex + "_LOD0");
        body.transform.SetParent(figure.transform);
        SkinnedMeshRenderer skin = body.AddComponent<SkinnedMeshRenderer>();
        // Bones are named after HumanDNA's public fields, the names Adjust's Awake looks up under
        // the figure.
        FieldInfo[] bones = typeof(HumanDNA).GetFields();
        skin.bones = Array.ConvertAll(bones, bone => Piece(bone.Name).transform);
        foreach (Transform bone in skin.bones)
            bone.SetParent(body.transform);
        Piece("hair_01").transform.SetParent(body.transform);

        // vertices ends as one more than the largest index in any int[] field of the point
        // classes: if the highest is 1200, the mesh gets 1201 vertices and index 1200 is valid.
        int vertices = 0;
        foreach (Type pointClass in pointClasses)
        {
            object points = Activator.CreateInstance(pointClass);
            foreach (FieldInfo field in pointClass.GetFields())
                foreach (int index in (int[])field.GetValue(points))
                    vertices = Math.Max(vertices, index + 1);
        }
        skin.sharedMesh = new Mesh { vertices = new Vector3[vertices] };
        Material skinMaterial = new Material { mainTexture = new Texture2D(2048, 2048) };
        Material faceMaterial = new Material { mainTexture = new Texture2D(1024, 1024) };
        // Material 0 carries the 2048 skin texture and material 1 the 1024 face texture.
        skin.sharedMaterials = new[] { skinMaterial, faceMaterial };
        return figure;
    }

    /// <summary>
    /// A named object with each given component added in order through AddComponent, which in this
    /// host's engine runs that component's Awake at once.
    /// </summary>
    private static GameObject Piece(string name, params Type[] components)
    {
        GameObject piece = new GameObject(name);
        foreach (Type component in components)
            piece.AddComponent(component);
        return piece;
    }
}
