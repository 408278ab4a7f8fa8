/*
 * Checks the Resources text files against what the game shows. The theory plays the menu, the
 * story, the game, a repair and the help text in each language, and compares each text with the
 * file it came from. The fact gives three files Windows line endings and a final newline, and
 * expects the same screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests
{
	static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

	[Theory]
	[InlineData("ENG")]
	[InlineData("TUR")]
	public void EachFileLoadsAndTheGameStartsInEachLanguage(string lang)
	{
		string Read(string file) => File.ReadAllText(Path.Combine(Application.dataPath, "Resources", file + ".txt"));
		// Each line is KEY=VALUE, and only the part after the first '=' is kept as the value.
		var description = Read("description").Split('\n').Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		string[] objectives = Read("objectives_" + lang).Split('\n');
		using var game = new Session();
		PlayerPrefs.SetString("LANGUAGE", lang);
		Random.InitState(1);
		game.Run("click BtnPlay");
		Assert.Equal(Read("loading_" + lang), Shown("TxtStory"));
		game.Run("click BtnStart", "wait 2");
		Assert.Equal(Read("message_" + lang).Split('\n')[0], Shown("PnlMessageTxt"));
		Assert.Equal(objectives.Take(3), new[] { "PnlObj1Txt", "PnlObj2Txt", "PnlObj3Txt" }.Select(Shown));
		string title = description["POWERPLANT1_TITLE_" + lang];
		game.Run("click PnlMessageBtnNo", "click BtnNav0", "click BtnPowerPlant1");
		Assert.StartsWith(title + " ", Shown("PnlDetailTitle"));
		Assert.Equal(description["POWERPLANT1_DESC_" + lang], Shown("PnlDetailDescTxt"));
		game.Run("click PnlDetailBtnTab2", "click PnlDetailCostBtn", "wait 25", "click PnlDetailBtnClose", "click PnlAlarmBtn");
		Assert.StartsWith(title + " repaired!", Shown("TxtLog"));
		Assert.Equal(Read("tips_" + lang), Shown("PnlHelpTxt"));
		Assert.NotEmpty(new SettingManager().powerPlantDesc);
	}

	[Fact]
	public void FilesWithWindowsLineEndingsAndATrailingNewlineReadTheSame()
	{
		TextAsset[] files = { Resources.Load<TextAsset>("description"), Resources.Load<TextAsset>("message_ENG"), Resources.Load<TextAsset>("objectives_ENG") };
		string[] texts = files.Select(f => f.text).ToArray();
		try
		{
			foreach (TextAsset f in files)
				f.text = f.text.Replace("\n", "\r\n") + "\r\n";
			using var game = new Session();
			game.Run("click BtnPlay", "click BtnStart", "wait 2");
			Assert.Equal(texts[1].Split('\n')[0], Shown("PnlMessageTxt"));
			Assert.Equal(texts[2].Split('\n')[0], Shown("PnlObj1Txt"));
			game.Run("click PnlMessageBtnNo", "click BtnPowerPlant1");
			Assert.Equal("POWER PLANT 1 Level 1", Shown("PnlDetailTitle"));
		}
		finally
		{
			for (int i = 0; i < files.Length; i++)
				files[i].text = texts[i];
		}
	}
}
