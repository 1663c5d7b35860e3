// Stand-in for NGUI's UILabel: a widget holding text. With no font, AssumeNaturalSize sizes it at
// a fixed cell per character (colour tags such as [ff0000] and [-] take no room).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	const int CharSize = 20;
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public void AssumeNaturalSize()
	{
		string[] lines = Regex.Replace(mText, @"\[([0-9a-fA-F]{6}|-)\]", "").Split('\n');
		int longest = 0;
		foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
		SetDimensions(longest * CharSize, lines.Length * CharSize);
	}
}
