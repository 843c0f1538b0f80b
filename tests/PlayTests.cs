/*
 * Xunit tests of the running game, entered through Game.Playing, Game.Quiet or the menu buttons
 * and advanced by Game.Run commands for clicks, pointer presses, keys and waits. They check mode
 * selection and loading, and the order of dinos, the Trex and toys in endless and story mode. They
 * also cover player movement, leaning and jumping, energy loss and death, the distance counter,
 * pause, and how exit and retry save the stats. Positions, angles and times are compared within
 * ranges or to a set number of decimals. X reads a named object's world x to keep the movement
 * checks short.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static float X(Game game, string name) { return game[name].transform.position.x; }

	[Fact]
	public void ModeButtonsPlayTheirClipShowLoadingAndLoadTheGame()
	{
		Game game = new Game();
		string said = game.Run("click StoryBtn");
		Assert.Contains("[audio] AdventureModeBtn", said);
		Assert.True(game.Active("LoadingScreen"));
		// The level must not load within 1.8 seconds of the click but must have loaded by 2.1, so
		// the loading screen holds it for a time between those two.
		Assert.DoesNotContain("[level] testing", said + game.Run("wait 1.8"));
		Assert.Contains("[level] testing", game.Run("wait 0.3"));
		Assert.False(MenuVariables.AutoGenerate);
		game = new Game();
		// AutoGenerate is cleared first, so the true read after the endless button comes from that
		// button and not from the earlier Game.
		MenuVariables.AutoGenerate = false;
		Assert.Contains("[audio] StampModeBtn", game.Run("click EndlessBtn"));
		Assert.Contains("[level] testing", game.Run("wait 2.1"));
		Assert.True(MenuVariables.AutoGenerate);
		// PlayBtn loads the level at once, with no wait.
		Assert.Contains("[level] testing", new Game().Run("click PlayBtn"));
	}

	[Fact]
	public void EndlessModeSendsOneDinoAtATimeThenTheTrexAndToys()
	{
		Game game = Game.Playing();
		// No dino appears in the first 4.8 seconds, but one has by 5.1.
		game.Run("wait 4.8");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Dino"));
		game.Run("wait 0.3");
		GameObject dino = Assert.Single(GameObject.FindGameObjectsWithTag("Dino"));
		Vector3 at = dino.transform.position;
		Assert.InRange(at.x, -1.3f, 1.3f);
		Assert.InRange(at.z, 38, 40);
		game.Run("wait 0.5");
		// Half a second later the dino is 3 units lower on z, a speed of 6 a second.
		Assert.Equal(3, at.z - dino.transform.position.z, 1);
		while (MenuVariables.ToysDodged == 0) game.Run("wait 0.02");
		string[] toys = { "Ball(Clone)", "Log(Clone)", "Truck(Clone)", "Basketball(Clone)", "Soccerball(Clone)" };
		GameObject toy = Engine.Scene().Single(g => toys.Contains(g.name));
		Assert.InRange(toy.transform.position.x, -3, 3);
		Assert.Equal(1, MenuVariables.ToysDodged);
		// Until the Trex shows, each second may hold at most one dino, and the first one stays at
		// z −51 or beyond while it is active; by then five dinos and one Trex count as dodged.
		while (!game.Active("Trex"))
		{
			game.Run("wait 1");
			Assert.True(GameObject.FindGameObjectsWithTag("Dino").Length <= 1);
			Assert.True(!dino.activeInHierarchy || dino.transform.position.z >= -51);
		}
		Assert.Equal(5, MenuVariables.DinosDodged);
		Assert.Equal(1, MenuVariables.TrexsDodged);
	}

	[Fact]
	public void EachTrexWaveSpeedsUpDinosAndToysUpToTheirLimits()
	{
		Game game = Game.Playing();
		DinoCreator dinos = game.Get<DinoCreator>("DinoCreator");
		// After seven Trex waves, both the Trex and a Stego spawned afterwards move at 11.
		for (int i = 0; i < 7; i++) dinos.SpawnByName("Trex");
		Assert.Equal(11, game.Get<TrexMovement>("Trex").Speed);
		dinos.SpawnByName("Stego");
		Assert.Equal(11, game.Get<DinoMovement>("Stego").Speed);
		int toys = MenuVariables.ToysDodged, most = 0;
		for (int i = 0; i < 10; i++)
		{
			game.Run("wait 1");
			most = System.Math.Max(most, GameObject.FindGameObjectsWithTag("Dino").Length);
		}
		// At that pace, ten seconds dodge nine or ten toys, and at most three dinos are on the
		// track at once.
		Assert.InRange(MenuVariables.ToysDodged - toys, 9, 10);
		Assert.Equal(3, most);
	}

	[Fact]
	public void StoryModePlaysEveryStepToTheTrophy()
	{
		Game game = Game.Playing("StoryBtn");
		// Moves the player to x 9 and lets the story run for 350 seconds, by which time one Trex
		// has been dodged.
		string said = game.Run("set Player Transform position 9,0.51,0", "wait 350");
		Assert.Equal(1, MenuVariables.TrexsDodged);
		Assert.Contains("[audio] DinoRoar", said);
		said = game.Run("wait 14");
		Assert.Contains("[audio] SpeachClips9", said);
		// The sock ends at z −15, and the player sprite turns to yaw 180 and dances.
		Assert.Equal(-15, game["Sock(Clone)"].transform.position.z, 1);
		Assert.Equal(180, game["PlayerSprite"].transform.eulerAngles.y, 1);
		Assert.True(game.Get<Animation>("PlayerSprite")["dance"].time > 0);
		// The background offset is sampled here and again eight seconds later; equal values show
		// the scenery stopped scrolling by the time the trophy shows.
		Vector2 scenery = game.Get<Renderer>("Background1").material.mainTextureOffset;
		said = game.Run("wait 8");
		Assert.Equal(scenery, game.Get<Renderer>("Background1").material.mainTextureOffset);
		Assert.Contains("[audio] RewardAudio", said);
		Assert.True(game.Active("TrophyScreen"));
		Assert.Equal(1, MenuVariables.AdventureComplete);
		string[] lines = game.Output.Split('\n').Where(l => l.StartsWith("[audio] Speach")).ToArray();
		// "[audio] SpeachClips" is 19 characters long, so Substring(19) keeps the clip number; the
		// story plays 0, 2, 1, 3, 4, 5, 6, 8, 9 in that order.
		Assert.Equal(new[] { "0", "2", "1", "3", "4", "5", "6", "8", "9" }, lines.Select(l => l.Substring(19)));
		Assert.Equal(15, MenuVariables.DinosDodged);
		Assert.Equal(42, MenuVariables.ToysDodged);
		Assert.Contains("[level] MenuScene", game.Run("click TrophyExitBtn"));
		Assert.True(game.Active("RewardsBtn"));
		// In a second story run with AdventureComplete already 1, ShowTrophyScreen leads to
		// MenuScene within 0.1 seconds, with no click.
		game = Game.Playing("StoryBtn");
		MenuVariables.AdventureComplete = 1;
		game.Get<HudManager>("Hud").ShowTrophyScreen();
		Assert.Contains("[level] MenuScene", game.Run("wait 0.1"));
	}

	[Fact]
	public void PointerAndArrowKeysMoveLeanAndJump()
	{
		Game game = Game.Quiet();
		// A press at x 200 moves the player left past −1 and leans the sprite to yaw 330 (−30); a
		// press at 700 moves it right with yaw 30.
		game.Run("press 200 300", "wait 0.5");
		Assert.True(X(game, "Player") < -1);
		Assert.Equal(330, game["PlayerSprite"].transform.eulerAngles.y, 1);
		game.Run("release 200 300", "press 700 300", "wait 1");
		Assert.True(X(game, "Player") > 0.5f);
		Assert.Equal(30, game["PlayerSprite"].transform.eulerAngles.y, 1);
		// Moving the held pointer from y 300 to 330 makes a jump, with its sound and the jump
		// animation.
		Assert.Contains("[audio] JumpSfx", game.Run("move 700 330"));
		Assert.True(game.Get<Animation>("PlayerSprite")["jump"].time >= 0 && game.Get<Animation>("PlayerSprite").isPlaying);
		game.Run("release 700 330", "wait 0.4");
		// The player is above y 1 after 0.4 seconds and back on the ground at 0.5 after another
		// second.
		Assert.True(game["Player"].transform.position.y > 1);
		game.Run("wait 1");
		Assert.Equal(0.5f, game["Player"].transform.position.y, 2);
		float x = X(game, "Player");
		game.Run("key LeftArrow", "wait 0.5");
		Assert.True(X(game, "Player") < x - 1);
		Assert.Equal(330, game["PlayerSprite"].transform.eulerAngles.y, 1);
		game.Run("keyup LeftArrow");
		// Letting go of the arrow brings the sprite back to yaw 0 at once.
		Assert.Equal(0, game["PlayerSprite"].transform.eulerAngles.y, 1);
		Assert.Contains("[audio] JumpSfx", game.Run("key UpArrow", "keyup UpArrow"));
		game.Run("wait 2");
		x = X(game, "Player");
		game.Run("press 900 600", "wait 0.5");
		Assert.Equal(x, X(game, "Player"), 2);
	}

	[Fact]
	public void TheSidesKeepAPlayerHoldingAnArrowOnTheGround()
	{
		Game game = Game.Quiet();
		// Ten seconds of holding left end between x −7 and −6 with y still 0.5, so the side stops
		// the player without lifting it; twelve seconds to the right end between 6 and 7.
		game.Run("key LeftArrow", "wait 10", "keyup LeftArrow");
		Assert.Equal(0.5f, game["Player"].transform.position.y, 2);
		Assert.InRange(X(game, "Player"), -7, -6);
		game.Run("key RightArrow", "wait 12", "keyup RightArrow");
		Assert.Equal(0.5f, game["Player"].transform.position.y, 2);
		Assert.InRange(X(game, "Player"), 6, 7);
	}

	[Fact]
	public void HitsCostEnergyOnceInThirtyFramesAndTheTenthKills()
	{
		Game game = Game.Quiet();
		GameObject stego = game["Stego"];
		// The Stego sits on the player; hit turns it off for the given pause, turns it back on,
		// and returns the output of the next 0.05 seconds.
		stego.transform.position = new Vector3(0, 0.5f, 0.5f);
		System.Func<float, string> hit = pause =>
		{
			stego.SetActive(false);
			game.Run("wait " + pause);
			stego.SetActive(true);
			return game.Run("wait 0.05");
		};
		Assert.Contains("[audio] HitSfx0", hit(0.5f));
		Assert.Equal(0.9f, game["EnergyBar"].transform.localScale.x, 3);
		Assert.True(game.Get<Animation>("PlayerSprite")["hit"].time > 0);
		Assert.True(game.Get<ParticleSystem>("HitParticles").isPlaying);
		// A contact only 0.2 seconds after the first makes no hit sound, while the 0.5-second
		// pauses used elsewhere do.
		Assert.DoesNotContain("HitSfx", hit(0.2f));
		stego.SetActive(false);
		// A Trex blast placed on the player, with the Stego off, leaves the energy at 0.9.
		Object.Instantiate(game.Get<TrexMovement>("Trex").Blast, new Vector3(0, 0.5f, 0), Quaternion.identity);
		game.Run("wait 1");
		Assert.Equal(0.9f, game["EnergyBar"].transform.localScale.x, 3);
		// Hits 2 to 10 cycle through HitSfx (i − 1) % 3, giving 1, 2, 0, 1, 2, 0, 1, 2, 0; after
		// the tenth hit, IsDead is set.
		for (int i = 2; i <= 10; i++) Assert.Contains("[audio] HitSfx" + (i - 1) % 3, hit(0.5f));
		Assert.True(game.Get<HudManager>("Hud").IsDead);
		game.Run("wait 0.1");
		Assert.True(game.Active("Stun") && game.Active("FadeIn"));
		Assert.True(game.Get<Animation>("PlayerSprite")["death"].time > 0);
		game.Run("wait 2");
		// Two seconds after death the FadeIn scale is near 0.6 and the retry popup is still
		// hidden; by 3.5 seconds it shows, with RetryAudio, and time stops.
		Assert.InRange(game["FadeIn"].transform.localScale.x, 0.55f, 0.65f);
		Assert.False(game.Active("RetryPopUp"));
		Assert.Contains("[audio] RetryAudio", game.Run("wait 1.5"));
		Assert.True(game.Active("RetryPopUp"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DistanceShowsEachDigitSpacedAndGrowsHalfASecond()
	{
		Game game = Game.Quiet();
		game.Run("wait 24");
		// 24 seconds give 12, written one digit at a time with a space after each.
		Assert.Equal("1 2 ", game.Get<TextMesh>("DistanceText").text);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRunsIt()
	{
		Game game = Game.Quiet();
		Assert.Contains("[audio] ExitAudio", game.Run("click PauseBtn"));
		Assert.True(game.Active("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		string distance = game.Get<TextMesh>("DistanceText").text;
		// With timeScale at 0, five seconds of waiting leave the distance text as it was.
		game.Run("wait 5");
		Assert.Equal(distance, game.Get<TextMesh>("DistanceText").text);
		game.Run("click ResumeBtn");
		Assert.False(game.Active("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RetrySavesAndReloadsAndExitSavesTheStatsForTheMenu()
	{
		Game game = Game.Quiet();
		game.Run("wait 20", "click PauseBtn");
		Assert.Contains("[level] MenuScene", game.Run("click PauseExitBtn"));
		game.Run("wait 0.1", "click StatsBtn", "wait 0.1");
		Assert.Equal("10m", game.Get<TextMesh>("TotalDistanceTxt").text);
		Assert.Equal("10m", game.Get<TextMesh>("MaxDistanceTxt").text);
		game.Run("click StatsBackBtn", "click PlayBtn", "wait 6", "click PauseBtn");
		// RetryPopUp is switched on by hand, so RetryBtn can be clicked from the pause without
		// dying first.
		game["RetryPopUp"].SetActive(true);
		Assert.Contains("[level] testing", game.Run("click RetryBtn"));
		Assert.Equal(1, Time.timeScale);
		// The second run adds 3 (six seconds at half a metre a second) to the 10 from the first,
		// so TotalDistance is 13 while MaxDistance stays 10.
		Assert.Equal(13, PlayerPrefs.GetInt("TotalDistance"));
		Assert.Equal(10, PlayerPrefs.GetInt("MaxDistance"));
	}
}
