/*
 * Xunit tests of the menu scene, each driven by the text commands of Game.Run, whose returned
 * output is searched for tagged lines such as "[audio] …" or "[level] …". They check the story
 * steps loaded into MenuVariables and how buttons react to press, move and release. They also
 * cover the stats, credits, rewards, more-games and tutorial screens, and check that saved values
 * and the persistent objects outlive a reload of MenuScene. Several tests first start a voice clip
 * with AudioManager.PlayLine to show that a screen refuses to open while it plays. PlayerPrefs and
 * static state carry over between the Run calls of one test, so their order matters.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuVariablesHoldTheStoryStepsFromXmlReader()
	{
		new Game();
		List<Dictionary<object, object>> steps = MenuVariables.Steps;
		Assert.Equal(72, steps.Count);
		// Attribute keys carry an @ prefix and their values stay strings, so the delay compares as
		// "2", not as a number.
		Assert.Equal("Speach", steps[0]["@type"]);
		Assert.Equal("2", steps[0]["@delay"]);
		Assert.Equal("EndGame", steps[71]["@type"]);
	}

	[Fact]
	public void ReleaseOverThePressedButtonFiresAndAMoveOffCancels()
	{
		Game game = new Game();
		Vector3 credits = Camera.main.WorldToScreenPoint(game["CreditsBtn"].transform.position);
		// The move goes 200 pixels off the button before the release over it, so this sequence
		// must not open the credits; the next press and release, with no move between them, must.
		game.Run($"press {credits.x} {credits.y}", $"move {credits.x + 200} {credits.y}", $"release {credits.x} {credits.y}");
		Assert.False(game.Active("CreditScreen"));
		game.Run($"press {credits.x} {credits.y}", $"release {credits.x} {credits.y}");
		Assert.True(game.Active("CreditScreen"));
	}

	[Fact]
	public void StatsScreenShowsTheSavedFiguresAndGoesBack()
	{
		Game game = new Game("click StatsBtn", "wait 0.1");
		Assert.False(game.Active("MainScreen"));
		// With nothing saved, every figure reads 0, with an m suffix on the two distances.
		Assert.Equal("0m", game.Get<TextMesh>("TotalDistanceTxt").text);
		Assert.Equal("0m", game.Get<TextMesh>("MaxDistanceTxt").text);
		Assert.Equal("0", game.Get<TextMesh>("DinosDodgedTxt").text);
		game.Run("click StatsBackBtn");
		Assert.True(game.Active("MainScreen"));
		Assert.False(game.Active("StatsScreen"));
	}

	[Fact]
	public void StatsSavedAtExitShowAfterANewStartWithAPrefsFile()
	{
		// A random file in the temp folder makes PlayerPrefs write to disk for this test; the
		// finally block deletes it and sets FilePath back to null for the tests after it.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		try
		{
			// Twenty seconds of play, left through the pause menu, end as 10m (half a metre a
			// second), and Save writes that to the file before the second Game reads it.
			Game.Quiet().Run("wait 20", "click PauseBtn", "click PauseExitBtn", "wait 0.1");
			PlayerPrefs.Save();
			Game game = new Game("click StatsBtn", "wait 0.1");
			Assert.Equal("10m", game.Get<TextMesh>("TotalDistanceTxt").text);
			Assert.Equal("10m", game.Get<TextMesh>("MaxDistanceTxt").text);
		}
		finally
		{
			File.Delete(PlayerPrefs.FilePath);
			PlayerPrefs.FilePath = null;
		}
	}

	[Fact]
	public void CreditsOpenAndCloseButNotWhileAVoiceClipBlocks()
	{
		Game game = new Game("click CreditsBtn");
		Assert.True(game.Active("CreditScreen"));
		AudioManager voice = game.Get<AudioManager>("AudioManager");
		// PlayLine(0) starts a voice clip that blocks the click; after two seconds the same click
		// closes the screen, and a new clip again keeps CreditsBtn from opening it.
		voice.PlayLine(0);
		game.Run("click CreditScreen");
		Assert.True(game.Active("CreditScreen"));
		game.Run("wait 2", "click CreditScreen");
		Assert.False(game.Active("CreditScreen"));
		voice.PlayLine(0);
		game.Run("click CreditsBtn");
		Assert.False(game.Active("CreditScreen"));
	}

	[Fact]
	public void RewardsShowOnlyAfterACompletedStory()
	{
		Game game = new Game();
		// Without AdventureComplete in PlayerPrefs the button stays hidden; the scene is then
		// reloaded so the menu reads the new value.
		Assert.False(game.Active("RewardsBtn"));
		PlayerPrefs.SetInt("AdventureComplete", 1);
		Engine.LoadLevel("MenuScene");
		string said = game.Run("wait 0.1", "click RewardsBtn");
		Assert.Contains("[audio] RewardAudio", said);
		Assert.True(game.Active("RewardScreen"));
	}

	[Fact]
	public void MoreGamesOpensTheAddressUnlessAVoiceClipBlocks()
	{
		Game game = new Game();
		game.Get<AudioManager>("AudioManager").PlayLine(0);
		// The first Game has a clip playing, so no [url] line may appear; a second Game with no
		// clip opens the address and stays on MainScreen.
		Assert.DoesNotContain("[url]", game.Run("click MoreGamesBtn"));
		game = new Game();
		Assert.Contains("[url] http://games.example/mobilegames.html", game.Run("click MoreGamesBtn"));
		Assert.True(game.Active("MainScreen"));
	}

	[Fact]
	public void TutorialStepsThroughItsPagesAndStartsOverAfterExit()
	{
		Game game = new Game();
		// The pointer's first position is kept so the test can check that it moves with each page
		// and comes back after the tutorial is left.
		Vector3 start = game["Pointer"].transform.position;
		Assert.Contains("[audio] TutorialClips0", game.Run("click InstructionsBtn", "wait 0.1"));
		Material page = game.Get<Renderer>("InstructionsPage").sharedMaterial;
		Assert.Equal("Instructions0", page.mainTexture.name);
		Assert.Equal(start, game["Pointer"].transform.position);
		Assert.False(game.Active("PrevBtn"));
		Assert.Contains("TutorialClips1", game.Run("click NextBtn"));
		// Each Next moves the pointer right of its start, by 0.8 and then 0.97, compared to three
		// decimals.
		Assert.Equal(start.x + 0.8f, game["Pointer"].transform.position.x, 3);
		Assert.True(game.Active("PrevBtn"));
		Assert.Contains("TutorialClips2", game.Run("click NextBtn"));
		Assert.Equal(start.x + 0.97f, game["Pointer"].transform.position.x, 3);

		Assert.Contains("TutorialClips3", game.Run("click NextBtn", "wait 0.1"));
		Assert.Equal("Instructions2", page.mainTexture.name);
		Assert.False(game.Active("Pointer"));
		// Offsets are measured from a point 0.1 right of where the arrow starts; 40 samples 0.05
		// seconds apart cover two seconds, and since low and high start at 0, the swing must reach
		// between 0.2 and 0.27 each way around that point.
		float start0 = game["LeftRightArrow"].transform.position.x + 0.1f, low = 0, high = 0;
		for (int i = 0; i < 40; i++)
		{
			float x = game["LeftRightArrow"].transform.position.x - start0;
			game.Run("wait 0.05");
			low = System.Math.Min(low, x);
			high = System.Math.Max(high, x);
		}
		Assert.InRange(low, -0.27f, -0.2f);
		Assert.InRange(high, 0.2f, 0.27f);

		Assert.Contains("TutorialClips4", game.Run("click NextBtn", "wait 0.1"));
		Assert.Equal("Instructions1", page.mainTexture.name);
		Assert.False(game.Active("LeftRightArrow"));
		// Two samples 0.3 seconds apart show the arrow rising and then falling.
		float y0 = game["UpDownArrow"].transform.position.y;
		game.Run("wait 0.3");
		float y1 = game["UpDownArrow"].transform.position.y;
		game.Run("wait 0.3");
		Assert.True(y1 > y0 && game["UpDownArrow"].transform.position.y < y1, $"{y0} {y1}");

		Assert.Contains("TutorialClips5", game.Run("click NextBtn"));
		Assert.True(game.Active("AdventurePage"));
		Assert.False(game.Active("InstructionsPage"));
		// Prev from the adventure page replays clip 4; leaving and reopening starts again at clip
		// 0, with no Prev button and the pointer back at its start.
		Assert.Contains("TutorialClips4", game.Run("click PrevBtn"));
		game.Run("click ExitTutorialBtn");
		Assert.False(game.Active("Tutorial"));
		Assert.Contains("TutorialClips0", game.Run("click InstructionsBtn"));
		Assert.False(game.Active("PrevBtn"));
		Assert.Equal(start, game["Pointer"].transform.position);
	}

	[Fact]
	public void SavedStateSurvivesLoadsAndKeepsOneInstance()
	{
		Game game = new Game();
		Assert.Equal(1, StaticInfo.UnlockedLevel);
		GameObject variables = game["Variables"];
		PlayerPrefs.SetInt("TotalDistance", 42);
		Engine.LoadLevel("MenuScene");
		game.Run("wait 0.1");
		// A destroyed Unity object converts to false, so this shows Variables outlived the reload;
		// the tag and name counts show the reload made no second copy.
		Assert.True(variables);
		Assert.Single(GameObject.FindGameObjectsWithTag("Variables"));
		Assert.Single(Engine.Scene(), g => g.name == "StaticInfo");
		Assert.Equal(42, MenuVariables.TotalDistance);
		// SaveLevelProgress writes straight to PlayerPrefs under LEVEL_PROGRESS, and
		// ResetLevelProgress sets it back to 1, the unlocked level of a fresh start.
		StaticInfo.SaveLevelProgress(3);
		Assert.Equal(3, PlayerPrefs.GetInt(StaticInfo.LEVEL_PROGRESS));
		StaticInfo.ResetLevelProgress();
		Assert.Equal(1, PlayerPrefs.GetInt(StaticInfo.LEVEL_PROGRESS));
	}
}
