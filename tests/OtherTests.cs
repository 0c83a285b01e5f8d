using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DevelopEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The config reader, the iOS bridge and the singletons.
/// </summary>
public class OtherTests : SceneTest
{
    private static Dictionary<string, List<int>> LoadConfig(string text)
    {
        // A fresh directory per call keeps files from earlier tests out; with null text no file is
        // written.
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        if (text != null)
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "AI.txt"), text);
        return ConfigReader.Instance.Load("AI.txt");
    }

    [Fact]
    public void ConfigReaderReadsSectionsOfNumbers()
    {
        // Values may be split by commas or lines and padded with spaces; blank lines are skipped
        // and sections keep file order.
        Dictionary<string, List<int>> config = LoadConfig("[walk]\n1, 2,3\n\n 4 \n[run]\n5\n");

        Assert.Equal(new[] { "walk", "run" }, config.Keys);
        Assert.Equal(new[] { 1, 2, 3, 4 }, config["walk"]);
        Assert.Equal(new[] { 5 }, config["run"]);

        // On Android the streaming assets path already carries its scheme.
        Application.streamingAssetsPath = "file://" + Application.streamingAssetsPath;
        Assert.Equal(new[] { 5 }, ConfigReader.Instance.Load("AI.txt")["run"]);
    }

    [Fact]
    public void ConfigReaderRefusesBadNumbersValuesBeforeASectionAndAMissingFile()
    {
        Assert.Throws<FormatException>(() => LoadConfig("[walk]\n1,x\n"));
        // A value with no section above it has no key to go under.
        Assert.Throws<ArgumentNullException>(() => LoadConfig("1,2\n[walk]\n"));
        // A missing file gives a plain Exception with this exact message.
        Assert.Equal("AI配置文件读取异常", Assert.Throws<Exception>(() => LoadConfig(null)).Message);
    }

    [Fact]
    public void OnAnIPhoneTheBridgeCallsTheNativeSide()
    {
        string scan = Path.GetTempFileName();
        File.WriteAllText(scan, Scan());
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), "--platform", "IPhonePlayer" })
            start.ArgumentList.Add(arg);
        Process host = Process.Start(start);
        // The "answer" line scripts the native reply to u3d_GetJsonString with the scan file; the
        // next two lines create the figure and adjust one bone.
        host.StandardInput.Write("answer u3d_GetJsonString @" + scan + "\nSelectModel CreatHuman " + MaleMessage + "\nMale SingleBoneAdjust lPectoral_900\n");
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();

        Assert.Contains("u3d_GetJsonString()", output);
        Assert.Matches(@"u3d_SendBodySize\(\[1700, 68(, [-\d.e+]+){22}\]\)", output);
        Assert.Contains("u3d_SendBonesJsonString({\"bones\":{\"RootPosition\"", output);
        Assert.Matches(@"u3d_SendBoneSize\(\[5, 900, 1\.2", output);
        // On iPhone the Android call must never be made.
        Assert.DoesNotContain("InfoUnity.AddSizeInfo", output);
        Assert.Contains("com.national.noruler.InfoUnity.SendBool(true)", output);
    }

    private class Counter : MonoSingleton<Counter>
    {
        public int created;

        protected override void OnCreate()
        {
            created++;
        }
    }

    [Fact]
    public void MonoSingletonFindsOrMakesTheOneObject()
    {
        Counter made = Counter.Instance;
        Assert.Equal("_Counter", made.name);
        Assert.Same(made, Counter.CreateInstance());
        Counter.CreateInstance();
        // created counts OnCreate calls on the one object; the three requests above leave it at 2.
        Assert.Equal(2, made.created);

        // After a rebuild, a component placed by hand is found rather than a new "_Counter" being
        // made.
        Scene.Build();
        Counter placed = new GameObject("Counter").AddComponent<Counter>();
        Assert.Same(placed, Counter.Instance);
    }
}
