/*
 * Reads a StreamingAssets text file synchronously and parses it into named integer lists, where
 * each "[name]" line starts a section and the comma-separated lines after it fill that section.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

using DevelopEngine;

public class ConfigReader : MonoSingleton<ConfigReader>
{
	public Dictionary<string, List<int>> dic = null;

	public Dictionary<string, List<int>> Load(string ConfigFile)
	{
		ConfigFile = Path.Combine(Application.streamingAssetsPath, ConfigFile);
		// Desktop and editor paths need a file URL scheme for WWW; mobile paths are used
		// unchanged.
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			ConfigFile = "file://" + ConfigFile;
		}

		WWW www = new WWW(ConfigFile);
		// Blocks the calling thread, polling until the request reports an error or finishes.
		while (true)
		{
			if (!string.IsNullOrEmpty(www.error))
			{
				throw new Exception("AI配置文件读取异常");
			}
			if (www.isDone)
			{
				return BuildDic(www.text);
			}
		}
	}

	private Dictionary<string, List<int>> BuildDic(string lines)
	{
		Dictionary<string, List<int>> dic = new Dictionary<string, List<int>>();
		string n = null;

		//遍历每一行
		StringReader sr = new StringReader(lines);
		string line;
		while ((line = sr.ReadLine()) != null)
		{
			line = line.Trim();
			if (string.IsNullOrEmpty(line))
				continue;

			if (line.StartsWith("["))
			{
				// Takes the text between the leading bracket and the first "]", so "[walk]" gives
				// "walk"; a repeated name makes Add throw.
				n = line.Substring(1, line.IndexOf("]") - 1);
				dic.Add(n, new List<int>());

			}
			else
			{
				string[] tmp = line.Split(',');
				foreach (string s in tmp)
				{
					// Numbers go to the most recently opened section, and a non-integer entry
					// makes int.Parse throw.
					dic[n].Add(int.Parse(s));
				}
			}
		}
		return dic;
	}
}
