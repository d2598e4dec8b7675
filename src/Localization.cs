using UnityEngine;

public class Localization
{
	// key=value lines of Resources/Localization.txt
	public static string getText(string key)
	{
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		foreach (string line in asset.text.Split('\n'))
		{
			string[] pair = line.Trim().Split('=', 2);
			if (pair[0] == key && pair.Length == 2)
			{
				return pair[1];
			}
		}
		return key;
	}
}
