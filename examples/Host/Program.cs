// The start of the program. In a phone the Unity player loads the scene, steps the frames and passes
// on what the native app sends with UnitySendMessage; here this host does both parts. Each line of
// standard input is one of:
//   OBJECT METHOD [TEXT]   UnitySendMessage (@FILE stands for that file's text), then frames until
//                          no coroutine is left waiting
//   answer METHOD @FILE    what the native app answers from now on when the scripts call METHOD
//   # ...                  a comment
// --platform IPhonePlayer plays an iPhone build: the bridge calls the iOS stand-in in stubs/ios.
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

int platform = Array.IndexOf(args, "--platform");
if (platform >= 0)
    Application.platform = Enum.Parse<RuntimePlatform>(args[platform + 1]);
Scene.Build();

string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0 || line.StartsWith("#"))
        continue;
    Console.WriteLine("> " + line);
    string[] parts = line.Split(' ', 3);
    if (parts.Length < 2)
        continue;
    string text = parts.Length > 2 ? parts[2] : null;
    if (text != null && text.StartsWith("@"))
        text = File.ReadAllText(text.Substring(1)).Trim();

    if (parts[0] == "answer")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            Native.u3d_stub_answer(parts[1], text);
        else
            AndroidJavaObject.answers[parts[1]] = text;
        continue;
    }
    GameObject target = GameObject.Find(parts[0]);
    if (target == null)
        Console.WriteLine("no object " + parts[0]);
    else if (text == null)
        target.SendMessage(parts[1]);
    else
        target.SendMessage(parts[1], text);
    Scene.Run();
}

static class Native
{
    // Sets what the iOS stand-in's string getter of that name answers.
    [DllImport("__Internal")]
    public static extern void u3d_stub_answer(string function, string value);
}
