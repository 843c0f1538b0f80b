/*
 * Assembles the gameplay scene in code, in dependency order: camera and managers, ground, the
 * GameManager with its HUD and player, the dino and toy spawners, scenery, lights and utility
 * objects. Most pieces are stored in GameManager fields as soon as they exist, and later pieces
 * receive earlier ones in their init delegates, so a reference is handed on only after its object
 * is built. The one link that has to wait, from the dino spawner to the toy creator, is set
 * afterwards. Toy and tree templates go through Prefab, and the dinos are built inactive under
 * their creator.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The "testing" scene as the Unity editor would load it. The track runs along z: dinos and toys
/// come from +z toward the player at z 0 and the camera behind it; scripts that move along a local
/// axis are turned so that axis runs down the track (-z).
/// </summary>
public static class GameScene
{
	public static void Build()
	{
		GameObject cam = MainCamera(new Vector3(0, 3, -7), 15);
		AudioManager audio = Managers();
		// Find sees only active objects; Managers has just created InputManager as an active
		// object, so the lookup finds it.
		InputTouchManager touch = GameObject.Find("InputManager").GetComponent<InputTouchManager>();
		// The box is 1 high and centred at y -0.5, so the ground top is at y 0; it is 240 long and
		// centred at z 20, so it spans z -100 to 140.
		Obj("Ground", new Vector3(0, -0.5f, 20), null, "Ground").Box(40, 1, 240);

		GameObject manager = Obj("GameManager", Vector3.zero);
		GameManager game = manager.Add<GameManager>(g => g.AudioMan = audio);

		// The HUD is built before the player because the Movement init below takes it.
		HudManager hud = game.Hud = Hud(cam, audio, game);
		// A box 1 high centred at 0.51 puts the player's bottom at 0.01, just above the ground
		// top.
		GameObject player = Obj("Player", new Vector3(0, 0.51f, 0), null, "Player").Box(1, 1, 1);
		player.Add<Rigidbody>();
		GameObject sprite = Obj("PlayerSprite", new Vector3(0, 0.51f, 0), player).Animated("idle", "hit", "jump", "death", "dance");
		GameObject particles = Obj("HitParticles", new Vector3(0, 1, 0), player);
		game.Player = player.Add<Movement>(m =>
		{
			m.Speed = 3;
			m.InputManager = touch;
			m.Hud = hud;
			m.AudioMan = audio;
			m.PlayerSprite = sprite;
			m.Particles = particles.Add<ParticleSystem>(p => { p.playOnAwake = false; p.duration = 0.5f; });
		});

		game.DinoSpawner = Dinos();
		GameObject toys = Obj("ObjectCreator", new Vector3(0, 0, 30));
		game.ObjCreator = toys.Add<ObjectCreator>(o =>
		{
			o.StartDelay = 7;
			// Toy sizes follow from Toy's arguments: the ball is centred at y 1 with a box 0.5
			// wide and 2 high, so it spans y 0 to 2.
			o.ball = Toy<Bouncingball>("Ball", 1, 0.5f).gameObject;
			o.log = Toy<LogRollingScript>("Log", 0.3f, 2, 0.6f).gameObject;
			o.truck = Toy<RemoteControlTruck>("Truck", 0.3f, 0.6f, 0.4f).gameObject;
			o.basketball = Toy<BBallScript>("Basketball", 1, 0.5f).gameObject;
			o.soccerball = Toy<SoccerBallScript>("Soccerball", 0.3f, 0.5f).gameObject;
			// The sock template has no collider, rigidbody or sound source, only a 90 degree turn
			// about y and its script.
			o.sock = Prefab("Sock", new Vector3(2, 0.5f, 0)).Turned(0, 90, 0);
			o.sock.Add<SockScript>();
		});
		// This is set here because Dinos() runs before the toy creator exists.
		game.DinoSpawner.ObjectSpawner = game.ObjCreator;

		GameObject env = Obj("Enviroment", Vector3.zero);
		// Each background gets its own material and scrolls along u; the nearer one, at z 120,
		// scrolls at twice the rate of the one at z 121.
		game.Enviroment = env.Add<EnviromentManager>(e => e.Backgrounds = new[]
		{
			Obj("Background1", new Vector3(0, 5, 120), env).Drawn().Add<ScrollingTexture>(s => s.uvAnimationRate = new Vector2(0.1f, 0)),
			Obj("Background2", new Vector3(0, 8, 121), env).Drawn().Add<ScrollingTexture>(s => s.uvAnimationRate = new Vector2(0.05f, 0))
		});
		// Both spawners share one tree template; its box is 3 high with its centre raised 1.5, so
		// it runs from the tree's origin up to 3.
		GameObject tree = Prefab("Tree", Vector3.zero).Box(1, 3, 1);
		tree.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		tree.Add<TreeMoveScript>();
		game.TreeGenst = new[]
		{
			Obj("LeftTrees", new Vector3(-6, 0, 40)).Add<TreeSpawner>(t => t.TreeObject = tree),
			Obj("RightTrees", new Vector3(6, 0, 40)).Add<TreeSpawner>(t => { t.TreeObject = tree; t.Padding = 10; })
		};
		// Static bounds just outside the tree lines keep the player and rolling toys on the ground.
		Obj("LeftSide", new Vector3(-7.5f, 5, 20), null, "Foily").Box(1, 10, 240);
		Obj("RightSide", new Vector3(7.5f, 5, 20), null, "Foily").Box(1, 10, 240);

		Light light1 = Obj("Light1", new Vector3(0, 10, 0)).Add<Light>();
		Light light2 = Obj("Light2", new Vector3(0, 10, 40)).Add<Light>();
		Obj("Sky", new Vector3(0, 20, 130)).Drawn().Add<SkyManager>(s =>
		{
			s.mylight = light1;
			s.mylight2 = light2;
			s.uvAnimationRate = new Vector2(0, 0.01f);
		});
		Obj("LightManager", Vector3.zero).Add<LightManager>(l => l.Light1 = light1);
		Obj("PowerupSpawner", new Vector3(0, 1, 30)).Add<PowerupSpawner>(p => p.MiniMode = Prefab("MiniMode", Vector3.zero));
		Obj("FPS", OnScreen(cam, 60, 620)).Add<TextMesh>().gameObject.Add<FpsCounter>();
		Obj("GC", Vector3.zero).Add<GarbageCollectManager>(g => g.Frequency = 600);
	}

	static GameObject Prefab(string name, Vector3 position)
	{
		GameObject go = Obj(name, position);
		Engine.MakePrefab(go);
		return go;
	}

	/// <summary>A toy prefab: a body on the track with a box, a sound source and its script.</summary>
	static T Toy<T>(string name, float y, float width, float depth = 0) where T : Component
	{
		// The box is twice y high, so a toy centred at height y reaches down to y 0. A depth of 0
		// or less means a square footprint: the basketball gets 0.5 by 2 by 0.5, and the truck
		// gets 0.6 by 0.6 by 0.4.
		GameObject toy = Prefab(name, new Vector3(0, y, 0)).Box(width, 2 * y, depth > 0 ? depth : width);
		toy.Add<Rigidbody>();
		toy.Add<AudioSource>();
		T script = toy.Add<T>();
		// Each toy gets its own BounceSFX clip, but only Bouncingball, BBallScript and
		// SoccerBallScript receive it.
		AudioClip bounce = Clip("BounceSFX");
		if (script is Bouncingball) (script as Bouncingball).BounceSFX = bounce;
		if (script is BBallScript) (script as BBallScript).BounceSFX = bounce;
		if (script is SoccerBallScript) (script as SoccerBallScript).BounceSFX = bounce;
		return script;
	}

	static HudManager Hud(GameObject cam, AudioManager audio, GameManager game)
	{
		// FadeIn, the stun effect, the retry pop-up and the trophy screen start inactive, which
		// also keeps the buttons parented to them inactive.
		GameObject hudObj = Obj("Hud", Vector3.zero);
		HudManager hud = hudObj.Add<HudManager>();
		hud.AudManager = audio;
		hud.DistanceText = Text("DistanceText", OnScreen(cam, 480, 600), hudObj);
		hud.EnergyBar = Obj("EnergyBar", OnScreen(cam, 150, 600), hudObj);
		hud.FadeIn = Obj("FadeIn", OnScreen(cam, 480, 320, 1.5f), hudObj, "Untagged", false);
		hud.StunParticles = Obj("Stun", new Vector3(0, 1.5f, 0), hudObj, "Untagged", false).Drawn();
		hud.StunParticles.Add<StunScripts>();
		hud.StunParticles.Add<TexAnimation>(t => { t.MaxRows = 2; t.MaxColumns = 4; });
		// A quarter by a half of the texture is one cell of the 4-column, 2-row grid set just
		// above.
		hud.StunParticles.renderer.sharedMaterial.mainTextureScale = new Vector2(0.25f, 0.5f);
		hud.RetryPopUp = Obj("RetryPopUp", OnScreen(cam, 480, 320), hudObj, "Untagged", false);
		Button<RetryBtn>("RetryBtn", OnScreen(cam, 400, 300), hud.RetryPopUp, b => b.hud = hud, 0.3f, 0.15f);
		Button<ExitBtnScript>("RetryExitBtn", OnScreen(cam, 560, 300), hud.RetryPopUp, b => b.Hud = hud, 0.3f, 0.15f);
		hud.TrophyScreen = Obj("TrophyScreen", OnScreen(cam, 480, 320), hudObj, "Untagged", false);
		Button<ExitBtnScript>("TrophyExitBtn", OnScreen(cam, 480, 200), hud.TrophyScreen, b => b.Hud = hud, 0.3f, 0.15f);

		// The pause menu is not under the HUD and starts inactive; the pause button that opens it
		// is active, at the top right, pixel (900, 610).
		GameObject pause = Obj("PauseMenu", OnScreen(cam, 480, 320), null, "Untagged", false);
		Button<PauseBtn>("PauseBtn", OnScreen(cam, 900, 610), null, b =>
		{
			b.gameManager = game;
			b.PauseMenu = pause;
			b.AudManager = audio;
		}, 0.3f, 0.15f);
		Button<ResumeBtn>("ResumeBtn", OnScreen(cam, 400, 300), pause, b => { b.gameManager = game; b.PauseMenu = pause; }, 0.3f, 0.15f);
		Button<ExitBtnScript>("PauseExitBtn", OnScreen(cam, 560, 300), pause, b => b.Hud = hud, 0.3f, 0.15f);
		return hud;
	}

	/// <summary>"DinoCreator" far down the track with the eight dinos (off), tagged Dino.</summary>
	static DinoCreator Dinos()
	{
		// All dinos are children of this creator at z 40, start inactive and are tagged Dino; the
		// four walkers share one stomp clip.
		GameObject creator = Obj("DinoCreator", new Vector3(0, 0, 40));
		DinoCreator dinos = creator.Add<DinoCreator>();
		AudioClip stomp = Clip("DinoStomp");
		dinos.stego = Walker("Stego", creator, stomp);
		dinos.edmo = Walker("Edmo", creator, stomp);
		dinos.tricera = Walker("Tricera", creator, stomp);
		dinos.brachio = Walker("Brachio", creator, stomp);
		// A 180 degree turn about y points the local +z axis down the track, toward -z.
		dinos.raptor = Dino("Raptor", creator, 1).Turned(0, 180, 0);
		dinos.raptor.Add<RaptorMovement>(r => r.DinoStomp = stomp);
		dinos.quatzal = Obj("Quatzal", new Vector3(0, 4, 40), creator, "Dino", false).Turned(0, 180, 0).Animated("idle");
		dinos.quatzal.Add<AudioSource>();
		GameObject explosion = Prefab("Explosion", Vector3.zero);
		explosion.Add<ParticleSystem>();
		explosion.Add<ParticleAutoDestroy>();
		GameObject rock = Prefab("Rock", Vector3.zero).Box(0.3f, 0.3f, 0.3f);
		rock.Add<Rigidbody>();
		rock.Add<RockScripts>(r => r.explosion = explosion.GetComponent<ParticleSystem>());
		dinos.quatzal.Add<QuatMove>(q => { q.DinoStomp = stomp; q.Rock = rock; });
		dinos.Pachy = Dino("Pachy", creator, 1).Animated("walk");
		GameObject dust = Obj("Dust", new Vector3(0, 0.5f, 40), dinos.Pachy);
		dinos.Pachy.Add<PahyMovement>(p =>
		{
			p.DinoStomp = stomp;
			p.ParticlSys = dust.Add<ParticleSystem>(d => { d.playOnAwake = false; d.duration = 1; });
		});
		// Size 2 gives the trex a box 2 on each side, centred at y 2.
		dinos.trex = Dino("Trex", creator, 2).Turned(0, 180, 0).Animated("roar", "roarshot", "walk");
		GameObject blast = Prefab("Blast", new Vector3(0, 1, 0)).Box(0.5f, 0.5f, 0.5f).Drawn();
		blast.tag = "Blast";
		blast.Add<Rigidbody>(r => r.isKinematic = true);
		blast.Add<ObjectMoveScript>();
		blast.Add<TextureAnimation>(t => t.SpriteCols = 4);
		// A quarter of the texture width is one of the 4 sprite columns.
		blast.renderer.sharedMaterial.mainTextureScale = new Vector2(0.25f, 1);
		GameObject fire = Obj("Fire", new Vector3(0, 2, 40), dinos.trex);
		dinos.trex.Add<TrexMovement>(t =>
		{
			t.Blast = blast;
			t.DinoStomp = stomp;
			t.DinoRoar = Clip("DinoRoar");
			t.particles = fire.Add<ParticleSystem>(p => { p.playOnAwake = false; p.duration = 0.5f; });
		});
		return dinos;
	}

	static GameObject Dino(string name, GameObject creator, float size)
	{
		// Position y equals size: for size 1 the box runs from y 0.5 to 1.5, at z 40.
		GameObject dino = Obj(name, new Vector3(0, size, 40), creator, "Dino", false).Box(size, size, size);
		dino.Add<Rigidbody>();
		dino.Add<AudioSource>();
		return dino;
	}

	static GameObject Walker(string name, GameObject creator, AudioClip stomp)
	{
		GameObject dino = Dino(name, creator, 1).Animated("walk");
		dino.Add<DinoMovement>(d => d.DinoStomp = stomp);
		return dino;
	}
}
