/*
 * Drives the Cover scene through the shared Play host. Each test starts a scene with Start, sends
 * script commands to Run and asserts on the text log it returns, or it reads the game data
 * directly. Persistence is checked by starting the scene again: values set before a restart must
 * still be there after it, while deleting the prefs file brings back the defaults.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The game's data and the cover screen.</summary>
public class CoverTests : Play
{
	[Fact]
	public void DataLoadsInFileOrderAndIsKeptAcrossRestarts()
	{
		Start("Cover");
		Main main = Main.Sington();
		// Keys come back in the data's own order. With seven levels, number 8 gives null rather
		// than throwing.
		Assert.Equal(new[] { "level1", "level2", "level3", "level4", "level5", "level6", "level7" }, main.GetKeysBySchema("LevelData"));
		Assert.Null(main.GetNowLevelData(8));
		main.GetUserData().money = 420;
		main.GetNowLevelData(2).isunlcok = true;
		// Coins and the unlock flag are changed in memory only, yet the restart must keep them;
		// the short wait lets the coin label refresh to 420.
		Start("Cover");
		Assert.Contains("text \"420\"", Run("wait 0.1", "show Coins/Text"));
		Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
		// Without the prefs file the defaults return: 1000 coins, with level 2 locked again.
		File.Delete(prefs);
		Start("Cover");
		Assert.Equal(1000, Main.Sington().GetUserData().money);
		Assert.False(Main.Sington().GetNowLevelData(2).isunlcok);
	}

	[Fact]
	public void SoundAndMusicOffSurviveARestart()
	{
		Start("Cover");
		Run("call Cover OnSound false", "call Cover OnMusic false");
		Start("Cover");
		string shown = Run("show Setting/Sound", "show Setting/Music", "wait 0.5");
		// Splitting on the text and subtracting one counts its matches, so both toggles must read
		// off.
		Assert.Equal(2, shown.Split("toggle off").Length - 1);
		Assert.DoesNotContain("playlist Cover", shown);
		Start("SceneSelect");
		Assert.DoesNotContain("sound", Run("call Level2 OnClick"));
		Start("Cover");
		// InitState rereads the saved flag into the toggle. Clicking the Music toggle turns music
		// back on for the next start.
		Assert.Contains("toggle on", Run("call Cover OnSound true", "call Setting InitState", "show Setting/Sound"));
		Run("call Setting/Music OnPointerClick");
		Start("Cover");
		Assert.Contains("playlist Cover", Run("wait 0.5"));
	}

	[Fact]
	public void SettingButtonTogglesThePanelAndCloseMarksItClosed()
	{
		Start("Cover");
		Assert.Contains("tween Setting shown", Run("call Cover OnSetting", "show Setting"));
		Assert.Contains("tween Setting hidden", Run("call Cover OnSetting", "show Setting"));
		// After OnCloseSetting, the next OnSetting must show the panel again rather than hide it.
		Run("call Cover OnSetting", "call Cover OnCloseSetting");
		Assert.Contains("tween Setting shown", Run("call Cover OnSetting", "show Setting"));
	}

	[Fact]
	public void CoverLeadsToHelpGarageAndShop()
	{
		Start("Cover");
		string help = Run("call Cover OnHelp", "wait 2.1", "show Help", "call Help OnBack", "wait 2.1");
		Assert.Contains("scene Help", help);
		Assert.Contains("tween Help shown", help);
		Assert.EndsWith("scene Cover\n", help);
		Assert.Contains("scene SceneSelect", Run("call Cover OnHelp", "wait 2.1", "call Help OnNext", "wait 2.1"));
		Start("Cover");
		Assert.Matches("scene Loading\n(.|\n)*scene Garage", Run("call Cover OnPlayer", "wait 3"));
		Start("Cover");
		Assert.Contains("scene Shop", Run("call Coins OnShop", "wait 2.1"));
		Assert.Contains("text \"1000\"", Run("wait 0.1", "show Coins/Text"));
	}

	[Fact]
	public void EscapeOpensOneExitWindowOutsideLoading()
	{
		Start("Cover");
		// Two Escape presses must give exactly one interstitial and one exit window. While the
		// load started by OnPlayer runs, Escape opens none.
		string escape = Run("key Escape", "key Escape", "list");
		Assert.Single(escape.Split("\n"), l => l == "interstitial");
		Assert.Single(escape.Split("\n"), l => l == "ExitGame");
		Start("Cover");
		Assert.DoesNotContain("ExitGame", Run("call Cover OnPlayer", "key Escape", "list"));
	}
}
