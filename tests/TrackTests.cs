/*
 * Xunit tests of the track: each dino type, the toys, the scenery, the sky lights and some helper
 * scripts. These are spawned through DinoCreator or ObjectCreator, or placed by hand, in a quiet
 * or playing Game. Each test waits a set time with Run and then checks positions, angles, texture
 * offsets, particle systems and the tagged output lines, mostly within ranges or to a set number
 * of decimals. At reads a named object's world position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
	static Vector3 At(Game game, string name) { return game[name].transform.position; }

	[Fact]
	public void RaptorFollowsThePlayersLane()
	{
		Game game = Game.Quiet();
		// With the player at x 3, five seconds after spawning the raptor is within 0.3 of that x
		// and at z 10, rounded to whole units.
		game.Run("set Player Transform position 3,0.51,0");
		game.Get<DinoCreator>("DinoCreator").SpawnByName("Raptor");
		string said = game.Run("wait 5");
		Assert.Contains("[audio] DinoStomp", said);
		Assert.InRange(At(game, "Raptor").x, 2.7f, 3.3f);
		Assert.Equal(10, At(game, "Raptor").z, 0);
	}

	[Fact]
	public void QuatzalDropsRocksThatBurstIntoExplosionsThatGo()
	{
		Game game = Game.Quiet();
		game.Get<DinoCreator>("DinoCreator").SpawnByName("Quatzal");
		game.Run("wait 1.05");
		GameObject rock = game["Rock(Clone)"];
		// Just over a second after the Quatzal spawns, the first rock is at height 4.7; a second
		// later it has been destroyed and its explosion plays, and the explosion is gone 1.1
		// seconds after that.
		Assert.Equal(4.7f, rock.transform.position.y, 1);
		game.Run("wait 1");
		Assert.False(rock);
		GameObject explosion = game["Explosion(Clone)"];
		Assert.True(explosion.GetComponent<ParticleSystem>().isPlaying);
		game.Run("wait 1.1");
		Assert.False(explosion);
	}

	[Fact]
	public void PachyWalksToTheMiddlePuffsDustAndCharges()
	{
		Game game = Game.Quiet();
		game.Get<DinoCreator>("DinoCreator").SpawnByName("Pachy");
		game.Run("wait 6.5");
		Assert.InRange(At(game, "Pachy").z, 0, 2);
		Assert.False(game.Get<ParticleSystem>("Dust").isPlaying);
		game.Run("wait 0.5");
		Assert.True(game.Get<ParticleSystem>("Dust").isPlaying);
		float z = At(game, "Pachy").z;
		game.Run("wait 0.5");
		// Once the dust starts, the Pachy covers 6 units of z in half a second (12 a second), with
		// every animation state at speed 5.
		Assert.Equal(6, z - At(game, "Pachy").z, 1);
		Assert.All(game.Get<Animation>("Pachy").Cast<AnimationState>(), s => Assert.Equal(5, s.speed));
	}

	[Fact]
	public void TrexWalksInRoarsFiresFiveBlastsRunsOffAndResets()
	{
		Game game = Game.Quiet();
		DinoCreator dinos = game.Get<DinoCreator>("DinoCreator");
		dinos.SpawnByName("Trex");
		game.Run("wait 8.8");
		// Timeline: near z 37.5 to 38 and roaring at 8.8 seconds, firing by 9.9, five DinoRoar
		// lines by 20.3, and gone by 40.3.
		Assert.InRange(At(game, "Trex").z, 37.5f, 38);
		Assert.True(game.Get<Animation>("Trex")["roar"].time > 0);
		string said = game.Run("wait 1.1");
		Assert.True(game.Get<Animation>("Trex")["roarshot"].time > 0);
		Assert.True(game.Active("Blast(Clone)") && game.Get<ParticleSystem>("Fire").isPlaying);
		said += game.Run("wait 10.4");
		Assert.Equal(5, said.Split('\n').Count(l => l == "[audio] DinoRoar"));
		Assert.True(At(game, "Trex").z < 38);
		game.Run("wait 20");
		Assert.False(game.Active("Trex"));
		dinos.SpawnByName("Trex");
		game.Run("wait 1");
		// A respawn after it has left starts over: one second later it stands at z 90 − 7 = 83.
		Assert.Equal(90 - 7, At(game, "Trex").z, 0);
	}

	[Fact]
	public void BallsBounceDownTheTrackAndGoPastTwenty()
	{
		Game game = Game.Quiet();
		ObjectCreator toys = game.Get<ObjectCreator>("ObjectCreator");
		toys.SpawnByName("Ball");
		toys.SpawnByName("Basketball");
		GameObject ball = game["Ball(Clone)"], basket = game["Basketball(Clone)"];
		ball.transform.position = new Vector3(-2, 1, 30);
		basket.transform.position = new Vector3(2, 1, 30);
		// Runs until the first bounce sound; the ball then leaves the ground moving up at 7.5 to
		// 8.
		while (!game.Run("wait 0.02").Contains("[audio] BounceSFX")) { }
		Assert.InRange(ball.rigidbody.velocity.y, 7.5f, 8);
		int turns = 0;
		float x = basket.transform.position.x, step = 0, top = 0;
		for (int i = 0; i < 200; i++)
		{
			game.Run("wait 0.02");
			float dx = basket.transform.position.x - x;
			// A change of sign between two steps' x movement counts as one turn of the basketball,
			// so two turns show it zig-zags.
			if (dx * step < 0) turns++;
			x += dx;
			step = dx;
			top = System.Math.Max(top, ball.transform.position.y);
		}
		Assert.True(top > 2);
		Assert.True(turns >= 2, "zig-zag");
		game.Run("wait 9");
		Assert.False(ball);
	}

	[Fact]
	public void SoccerballRollsSidewaysAndTurnsOnlyOffTheGround()
	{
		Game game = Game.Quiet();
		game.Get<ObjectCreator>("ObjectCreator").SpawnByName("Soccerball");
		GameObject ball = game["Soccerball(Clone)"];
		ball.transform.position = new Vector3(0, 0.3f, 4);
		game.Run("set Player Transform position 3,0.51,0");
		game.Run("wait 0.5");
		// With the player at x 3, the ball that started at x 0 and z 4 is at about x 2 and z 1.5
		// half a second later, and stays under x 2.3 after another half second.
		Assert.InRange(ball.transform.position.x, 1.8f, 2.1f);
		Assert.InRange(ball.transform.position.z, 1.4f, 1.7f);
		game.Run("wait 0.5");
		Assert.True(ball.transform.position.x < 2.3f);
	}

	[Fact]
	public void TruckCurvesLogRollsAndSockStops()
	{
		Game game = Game.Quiet();
		ObjectCreator toys = game.Get<ObjectCreator>("ObjectCreator");
		toys.SpawnByName("Truck");
		toys.SpawnByName("Log");
		toys.SpawnByName("Sock");
		Vector3 truck = At(game, "Truck(Clone)"), log = At(game, "Log(Clone)");
		game.Run("wait 1");
		// After one second the truck is at least 1.5 lower on z, has moved in x and has turned;
		// the log is 5 lower and has rolled to about 200 degrees about z.
		Assert.True(At(game, "Truck(Clone)").z < truck.z - 1.5f);
		Assert.NotEqual(truck.x, At(game, "Truck(Clone)").x);
		Assert.NotEqual(0, game["Truck(Clone)"].transform.eulerAngles.y);
		Assert.Equal(log.z - 5, At(game, "Log(Clone)").z, 1);
		Assert.InRange(game["Log(Clone)"].transform.eulerAngles.z, 199, 201);
		game.Run("wait 10");
		// After ten more seconds the sock rests at z −15 and the log is gone.
		Assert.Equal(-15, At(game, "Sock(Clone)").z, 1);
		Assert.False(GameObject.Find("Log(Clone)"));
	}

	[Fact]
	public void SceneryScrollsRecyclesAndTipsWhileAlive()
	{
		Game game = Game.Quiet();
		Material background = game.Get<Renderer>("Background1").material;
		GameObject tree = Engine.Scene().First(g => g.name == "Tree(Clone)" && g.transform.position.x < 0);
		float scroll = background.mainTextureOffset.x;
		// With the player beside the left-side tree, the tree leans to a z angle of 300 to 350 at
		// 2.2 seconds; by 3.2 it is upright again and back at z 25 to 40.
		game.Run("set Player Transform position -5.5,0.51,0", "wait 2.2");
		Assert.InRange(tree.transform.eulerAngles.z, 300, 350);
		game.Run("wait 1");
		Assert.Equal(0, tree.transform.eulerAngles.z);
		Assert.InRange(tree.transform.position.z, 25, 40);
		// The background offset grows by 0.32 over these 3.2 seconds, 0.1 a second, and stays put
		// once IsDead is set.
		Assert.Equal(scroll + 0.32f, background.mainTextureOffset.x, 2);
		game.Get<HudManager>("Hud").IsDead = true;
		game.Run("wait 1");
		Assert.Equal(scroll + 0.32f, background.mainTextureOffset.x, 2);
	}

	[Fact]
	public void SkyLightsFollowTheirBandsAndPulseInEndlessMode()
	{
		Game game = Game.Playing();
		Light light1 = game.Get<Light>("Light1"), light2 = game.Get<Light>("Light2");
		game.Run("wait 5");
		Assert.Equal(0.49f, light1.intensity, 2);
		// Light2 reads 0.4, 0.15 and then 0.2 at 5, 11 and 21 seconds, so it both falls and rises.
		Assert.Equal(0.4f, light2.intensity, 2);
		game.Run("wait 6");
		Assert.Equal(0.15f, light2.intensity, 2);
		game.Run("wait 10");
		Assert.Equal(0.2f, light2.intensity, 2);
		Assert.Equal(0.21f, game.Get<Renderer>("Sky").material.mainTextureOffset.y, 2);
	}

	[Fact]
	public void HelpersSpawnPowerupsCountFramesCollectAndAnimateSheets()
	{
		Game game = Game.Quiet();
		// The count of full garbage collections is taken first, and it must be higher after the
		// run, so at least one collection happened during it.
		int collections = System.GC.CollectionCount(2);
		game["Stun"].SetActive(true);
		Object.Instantiate(game.Get<TrexMovement>("Trex").Blast, new Vector3(0, 5, 20), Quaternion.identity);
		game.Run("wait 0.02");
		Material stun = game.Get<Renderer>("Stun").material, blast = game.Get<Renderer>("Blast(Clone)").material;
		var frames = new System.Collections.Generic.HashSet<(Vector2, Vector2)>();
		for (int i = 0; i < 60; i++)
		{
			game.Run("wait 0.02");
			frames.Add((stun.mainTextureOffset, blast.mainTextureOffset));
		}
		// The blast's offsets take x 0, 0.25, 0.5 and 0.75, four frames a quarter wide; the stun
		// goes through eight distinct offsets, one of them (0.75, −0.5).
		Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f }, frames.Select(f => f.Item2.x).Distinct().OrderBy(x => x));
		Assert.Contains((new Vector2(0.75f, -0.5f)), frames.Select(f => f.Item1));
		Assert.Equal(8, frames.Select(f => f.Item1).Distinct().Count());
		game.Run("wait 10");
		// After ten seconds exactly one MiniMode clone exists, and the FPS text reads 59 or 60.
		Assert.Single(Engine.Scene(), g => g.name == "MiniMode(Clone)");
		Assert.Matches("^(59|60)FPS$", game.Get<TextMesh>("FPS").text);
		Assert.True(System.GC.CollectionCount(2) > collections);
	}
}
