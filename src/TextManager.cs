using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, from Resources/Texts.txt (KEY=text lines); an unknown key gives the key.
/// </summary>
public static class TextManager {
	private static Dictionary<string, string> texts;

	public static string GetText(string key){
		if(texts == null){
			texts = ReadPairs(((TextAsset)Resources.Load("Texts")).text);
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	// Reads key=value lines, as the text table and the save files hold them.
	public static Dictionary<string, string> ReadPairs(string lines){
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		foreach(string line in lines.Split('\n')){
			int split = line.IndexOf('=');
			if(split > 0){
				pairs[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}
		return pairs;
	}
}
