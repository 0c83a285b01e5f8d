/*
 * Runs the scripts against a web server process that the Backend fixture starts once for the whole
 * test class and kills when the class is done. The fixture writes one face image, u1.png, into a
 * new temporary folder and starts the server's DLL with dotnet on a free loopback port. The tests
 * then check the result in one of two ways: by reading back the figure's materials, or by
 * searching the server's captured standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The web server stand-in, started on this machine with user u1's face image; http_proxy points
/// the scripts' addresses at it.
/// </summary>
public sealed class Backend : IDisposable
{
    public const string FacePng = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAYAAAC09K7GAAAAEklEQVR4nGP4z8DwHxkzEBQAAGHtF+mRbBMEAAAAAElFTkSuQmCC";

    private readonly Process process;
    private readonly StringBuilder output = new StringBuilder();

    public Backend()
    {
        string images = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllBytes(Path.Combine(images, "u1.png"), Convert.FromBase64String(FacePng));
        // Binding to port 0 makes the system pick a free port, which is read and then released so
        // the server can take it.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // Finds the server build by replacing tests/bin with stubs/Backend/bin in this test's
        // output path, so both projects need the same folder layout under bin.
        string server = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "Backend", "bin"));
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        foreach (string arg in new[] { Path.Combine(server, "Backend.dll"), "--urls", "http://127.0.0.1:" + port, "--images", images })
            start.ArgumentList.Add(arg);
        process = Process.Start(start);
        // Lines arrive on another thread, so appending and the Output getter both lock the same
        // builder.
        process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        // Tries to connect up to 100 times, 100 ms apart (about 10 seconds); if the server never
        // listens, the constructor returns anyway.
        for (int i = 0; i < 100 && !Listening(port); i++)
            Thread.Sleep(100);
    }

    private static bool Listening(int port)
    {
        try
        {
            using (new TcpClient("127.0.0.1", port))
                return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    public string Output
    {
        get { lock (output) return output.ToString(); }
    }

    public void Dispose()
    {
        process.Kill();
    }
}

public class BackendTests : SceneTest, IClassFixture<Backend>
{
    private readonly Backend backend;

    public BackendTests(Backend backend)
    {
        this.backend = backend;
    }

    [Fact]
    public void LoadImagePutsTheFaceOnTheFigureAndClearsItWhenThereIsNone()
    {
        CreateMale();
        SkinnedMeshRenderer skin = GameObject.Find("Male/M3DMale_LOD0").GetComponent<SkinnedMeshRenderer>();
        Send("SelectModel", "LoadImage");

        Assert.Equal(4, skin.sharedMaterials[1].mainTexture.width);
        Assert.Equal(3, skin.sharedMaterials[1].mainTexture.height);
        Assert.Same(Resources.Load("maleBodyTexture"), skin.sharedMaterials[0].mainTexture);

        // With the user id changed to u9, for which no image was written, the assertions expect
        // both textures to be cleared.
        Send("SelectModel", "ModificationBody", MaleMessage.Replace("u1", "u9"));
        Send("SelectModel", "LoadImage");
        Assert.Null(skin.sharedMaterials[0].mainTexture);
        Assert.Null(skin.sharedMaterials[1].mainTexture);
    }

    [Fact]
    public void WriteBodyDataSendsTheMeasuredSizes()
    {
        CreateMale();
        Send("_OperateDB", "WriteBodyData");

        // The server logs the request asynchronously, so this polls its output up to 50 times at
        // 100 ms before matching.
        for (int i = 0; i < 50 && !backend.Output.Contains("AddUserSize userId=u1"); i++)
            Thread.Sleep(100);
        // Height, weight and neck must match exactly; the other sizes need only be digits.
        Assert.Matches(@"AddUserSize userId=u1 height=1700 weight=0 neck=380 .*bust=\d+ waist=\d+ abdomen=\d+ .*hipline=\d+ .*thigh=\d+ crus=\d+ brachium=\d+ shoulderHight=\d+", backend.Output);
    }
}
