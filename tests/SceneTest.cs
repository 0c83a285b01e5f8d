using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the example's scene and placeholder art, on an Android player, and reads what
/// was printed: the log and every call into the native app.
/// </summary>
public abstract class SceneTest : IDisposable
{
    public const string MaleMessage = "Male,1700,68,u1,s1,false,60,85,88,0.3,0.2,900";

    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(output);
        Application.platform = RuntimePlatform.Android;
        Scene.Build();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    /// <summary>
    /// The lines printed for calls of that InfoUnity method.
    /// </summary>
    protected string[] Calls(string method)
    {
        return Output.Split('\n').Where(l => l.StartsWith("com.national.noruler.InfoUnity." + method + "(")).ToArray();
    }

    /// <summary>
    /// UnitySendMessage, then frames until no coroutine is left waiting.
    /// </summary>
    protected static void Send(string objectName, string method, string text = null)
    {
        GameObject target = GameObject.Find(objectName);
        if (text == null)
            target.SendMessage(method);
        else
            target.SendMessage(method, text);
        Scene.Run();
    }

    /// <summary>
    /// A scan of slices every 50 mm from 1700 down to lowest, with the chest, shoulder and crotch
    /// heights in the first slice; each side is a tenth of the slice's altitude.
    /// </summary>
    protected static string Scan(int chest = 1250, int lowest = 50)
    {
        List<string> slices = new List<string>();
        for (int altitude = 1700; altitude >= lowest; altitude -= 50)
        {
            int face = altitude > 1450 ? 160 : altitude > 1300 ? 420 : altitude > 1100 ? 330 : altitude > 950 ? 300 : altitude > 750 ? 350 : 150;
            int side = altitude / 10;
            slices.Add(string.Format("{{\"crotch\":800,\"height\":1700,\"chest\":{0},\"shoulder\":1400,\"altitude\":{1},\"Facewidth\":{2},\"Leftwidth\":{3},\"rightwidth\":{3}}}", chest, altitude, face, side));
        }
        return "[" + string.Join(",", slices) + "]";
    }

    /// <summary>
    /// A bone pose as BodyRig writes it, for every HumanDNA bone: the pectorals scaled, the head turned.
    /// </summary>
    protected static string Pose(float pectoral, int bones = int.MaxValue)
    {
        IEnumerable<string> entries = typeof(HumanDNA).GetFields().Take(bones).Select(f =>
        {
            float scale = f.Name.EndsWith("Pectoral") ? pectoral : 1;
            float turn = f.Name == "head" ? 30 : 0;
            return string.Format(CultureInfo.InvariantCulture, "\"{0}\":{{\"Position\":{{\"x\":0.01,\"y\":0.02,\"z\":0.0}},\"Rotaion\":{{\"x\":0.0,\"y\":{1},\"z\":0.0}},\"Scale\":{{\"x\":{2},\"y\":{2},\"z\":{2}}}}}", f.Name, turn, scale);
        });
        return "{\"bones\":{" + string.Join(",", entries) + "}}";
    }

    protected static GameObject CreateMale(string scan = null)
    {
        AndroidJavaObject.answers["GetBodyJsonData"] = scan ?? Scan();
        Send("SelectModel", "CreatHuman", MaleMessage);
        return GameObject.Find("Male");
    }
}
