/*
 * Assembles the menu scene in code: camera, managers and the Variables object; then the main
 * screen and its buttons, the stats screen, credit and reward pop-ups, a loading screen and the
 * tutorial; and last, three decorated title objects. Every screen but the main one starts
 * inactive. Each button is handed, in its init, the screens and managers it works with.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The menu scene as the Unity editor would load it. The camera looks along +z at the main screen
/// on z 0; pop-ups and the tutorial lie in front of it so a click meets them first.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		MainCamera(new Vector3(0, 0, -10), 0);
		AudioManager audio = Managers();
		// The reader is added before MenuVariables so that the init can hand it over.
		GameObject variables = Obj("Variables", Vector3.zero, null, "Variables");
		XmlReader reader = variables.Add<XmlReader>();
		variables.Add<MenuVariables>(v => v.Reader = reader);
		Obj("StaticInfo", Vector3.zero).Add<StaticInfo>();

		GameObject main = Obj("MainScreen", Vector3.zero);
		GameObject stats = Obj("StatsScreen", Vector3.zero, null, "Untagged", false);
		// The credit and reward boxes are 12 by 8, so they cover the whole button grid, whose
		// colliders span x -4.8 to 4.8 and y -2.4 to 2.4.
		GameObject credits = Obj("CreditScreen", new Vector3(0, 0, -1), null, "Untagged", false).Box(12, 8, 0.05f);
		credits.Add<PopUpBtnScript>();
		GameObject rewards = Obj("RewardScreen", new Vector3(0, 0, -1), null, "Untagged", false).Box(12, 8, 0.05f);
		rewards.Add<PopUpBtnScript>();
		GameObject loading = Obj("LoadingScreen", new Vector3(0, 0, -1.5f), null, "Untagged", false);
		GameObject tutorial = Obj("Tutorial", new Vector3(0, 0, -2), null, "Untagged", false);
		TutorialManager tutor = tutorial.Add<TutorialManager>();

		// Story and Endless differ only in AutoGenerate, false here and true below; both target
		// the testing scene.
		Button<AdventureMode>("StoryBtn", new Vector3(-4, 2, 0), main, b =>
		{
			b.TargetSceneName = "testing";
			b.audioGen = audio;
			b.LoadingScreen = loading;
			b.AutoGenerate = false;
		});
		Button<AdventureMode>("EndlessBtn", new Vector3(0, 2, 0), main, b =>
		{
			b.TargetSceneName = "testing";
			b.audioGen = audio;
			b.LoadingScreen = loading;
			b.AutoGenerate = true;
		});
		Button<SceneButton>("PlayBtn", new Vector3(4, 2, 0), main, b => b.TargetSceneID = "testing");
		Button<InstructionsScreenBtn>("InstructionsBtn", new Vector3(-4, 0, 0), main, b => b.TutorialScreen = tutor);
		Button<CreditsBtnScript>("CreditsBtn", new Vector3(0, 0, 0), main, b => b.CreditScreen = credits);
		Button<MenuButtonScript>("StatsBtn", new Vector3(4, 0, 0), main, b =>
		{
			b.CurrentScreen = main;
			b.NextScreen = stats;
			b.AudManager = audio;
		});
		// The rewards button is kept so that its object can be passed to the RewardsCheck script.
		RewardsBtn rewardsBtn = Button<RewardsBtn>("RewardsBtn", new Vector3(-4, -2, 0), main, b =>
		{
			b.RewardScreen = rewards;
			b.AudManager = audio;
		});
		Button<MoreGamesButton>("MoreGamesBtn", new Vector3(0, -2, 0), main);
		Obj("RewardsCheck", Vector3.zero).Add<Unity4IsABitch>(r => r.RewardsBtn = rewardsBtn.gameObject);

		// Five text rows one unit apart, from y 3 down to -1, inactive along with the stats
		// screen.
		stats.Add<StatsManager>(s =>
		{
			s.TotalDistanceTxt = Text("TotalDistanceTxt", new Vector3(0, 3, 0), stats);
			s.MaxDistanceTxt = Text("MaxDistanceTxt", new Vector3(0, 2, 0), stats);
			s.TrexsDodgedTxt = Text("TrexsDodgedTxt", new Vector3(0, 1, 0), stats);
			s.ToysDodgedTxt = Text("ToysDodgedTxt", new Vector3(0, 0, 0), stats);
			s.DinosDodgedTxt = Text("DinosDodgedTxt", new Vector3(0, -1, 0), stats);
		});
		Button<MenuButtonScript>("StatsBackBtn", new Vector3(0, -3, 0), stats, b =>
		{
			b.CurrentScreen = stats;
			b.NextScreen = main;
			b.AudManager = audio;
		});

		// Each PageBtn gets the tutorial manager and a page string, NEXT, PREV or EXIT; only the
		// next and previous objects are stored back on the manager.
		tutor.NextBtn = Button<PageBtn>("NextBtn", new Vector3(5, -4, -3), tutorial, b => { b.Tutorial = tutor; b.Page = "NEXT"; }).gameObject;
		tutor.PrevBtn = Button<PageBtn>("PrevBtn", new Vector3(-5, -4, -3), tutorial, b => { b.Tutorial = tutor; b.Page = "PREV"; }).gameObject;
		Button<PageBtn>("ExitTutorialBtn", new Vector3(5, 4, -3), tutorial, b => { b.Tutorial = tutor; b.Page = "EXIT"; });
		tutor.TutorialScreen = Obj("InstructionsPage", new Vector3(0, 0, -2.5f), tutorial).Drawn()
			.Add<InstructionsManager>(i => i.instructions = new Texture[] { Texture("Instructions0"), Texture("Instructions1"), Texture("Instructions2") });
		// The up-down arrow is turned -90 about x and gets Speed -1; the left-right arrow keeps
		// its rotation, with MoveLeftRight set and Speed 1.
		tutor.UpDownArrow = Obj("UpDownArrow", new Vector3(2, -1, -2.5f), tutorial).Turned(-90, 0, 0);
		tutor.UpDownArrow.Add<TutorialArrowScript>(t => t.Speed = -1);
		tutor.LeftRightArrow = Obj("LeftRightArrow", new Vector3(-2, -1, -2.5f), tutorial);
		tutor.LeftRightArrow.Add<TutorialArrowScript>(t => { t.MoveLeftRight = true; t.Speed = 1; });
		tutor.AdventureScreen = Obj("AdventurePage", new Vector3(0, 0, -2.5f), tutorial);
		tutor.AudioMan = audio;
		// The pointer has no parent, so, unlike the tutorial parts, it starts active.
		tutor.PointerArrow = Obj("Pointer", new Vector3(-3, 3, -2.5f)).Add<PointerScript>();

		Obj("Title", new Vector3(-4, 4.5f, 0)).Drawn().Add<TextureMaker>();
		GameObject logo = Obj("Logo", new Vector3(0, 4.5f, 0)).Drawn();
		// A flat quad in the local xz-plane at y 0, with corners at ±1; triangles 1-0-3 and 3-0-2
		// share the diagonal from vertex 0 to vertex 3.
		logo.Add<MeshFilter>(f => f.sharedMesh = new Mesh
		{
			name = "LogoQuad",
			vertices = new[] { new Vector3(1, 0, 1), new Vector3(-1, 0, 1), new Vector3(1, 0, -1), new Vector3(-1, 0, -1) },
			uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) },
			triangles = new[] { 1, 0, 3, 3, 0, 2 }
		});
		logo.Add<MeshMaker>();
		Obj("Banner", new Vector3(4, 4.5f, 0)).Drawn().Add<TextureModifier>();
	}
}
