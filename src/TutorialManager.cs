/*
 * Steps the tutorial through four pages: HUD info with three pointer stops, moving, jumping and
 * adventure. ChangePage calls drive it with "NEXT", "PREV" or "EXIT". Each handler updates
 * Tutorial or HudStep, then SetArrows shows that page's screen, arrows and buttons and plays its
 * clip. "EXIT" on any page calls Reset, which returns to the first HUD stop and hides everything.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	public InstructionsManager TutorialScreen;
	private TutorialState Tutorial = TutorialState.HudInfo;
	public PointerScript PointerArrow;
	public GameObject UpDownArrow;
	public GameObject LeftRightArrow;
	public GameObject NextBtn;
	public GameObject PrevBtn;
	public GameObject AdventureScreen;
	public AudioManager AudioMan;
	/// <summary>
	/// HudStep is the HUD sub-step, 0 to 2; it doubles as the pointer position index and the
	/// tutorial clip number.
	/// </summary>
	private int HudStep = 0;
	// Use this for initialization
	void Start()
	{
		PrevBtn.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Any step string other than the three known ones just refreshes the current page through
	/// SetArrows.
	/// </summary>
	public void ChangePage(string step)
	{
		switch (Tutorial)
		{
		case TutorialState.HudInfo:
			HandleHud(step);
			break;
		case TutorialState.MoveInfo:
			HandleMove(step);
			break;
		case TutorialState.JumpInfo:
			HandleJump(step);
			break;
		
		case TutorialState.AdventureInfo:
			HandleAdventure(step);
			break;
		}
	}
	
	/// <summary>
	/// Shows the tutorial at whatever page it was left on and hides PrevBtn, which HandleHud shows
	/// again only at HUD step 1 or 2.
	/// </summary>
	public void TurnOnScreen()
	{
		gameObject.SetActiveRecursively(true);
		PrevBtn.SetActiveRecursively(false);
		SetArrows();
	}
	
	public void Reset()
	{
		Tutorial = TutorialState.HudInfo;
		HudStep = 0;
		AudioMan.StopAudio();
		AdventureScreen.SetActive(false);
		gameObject.SetActiveRecursively(false);
		PointerArrow.gameObject.SetActiveRecursively(false);
	}
	
	private void HandleHud(string step)
	{
		switch (step)
		{
		case "EXIT":
			Reset();
			return;
		case "NEXT":
			HudStep ++;
			break;
		case "PREV":
			HudStep --;
			break;
		}
		// NEXT from step 2 reaches 3, which is clamped back to 2 while moving on to MoveInfo, so
		// PREV from there lands on the last HUD stop. PREV below 0 clamps to 0 and hides PrevBtn.
		if (HudStep >= 3)
		{
			HudStep = 2;
			LeftRightArrow.SetActiveRecursively(true);
			Tutorial = TutorialState.MoveInfo;
		}
		else
		if (HudStep <= 0)
		{
			PrevBtn.SetActiveRecursively(false);
			HudStep = 0;
		}
		else
		{
			PrevBtn.SetActiveRecursively(true);
		}
		SetArrows();
	}
	
	private void HandleMove(string step)
	{
		switch (step)
		{
		case "EXIT":
			Reset();
			return;
		case "NEXT":
			Tutorial = TutorialState.JumpInfo;
			break;
		case "PREV":
			Tutorial = TutorialState.HudInfo;
			break;
		}
		SetArrows();
	}
	
	private void SetArrows()
	{
		switch (Tutorial)
		{
		case TutorialState.HudInfo:
			PointerArrow.MovePointer(HudStep);
			AudioMan.PlayTutorial(HudStep);
			TutorialScreen.GotoPage(0);
			AdventureScreen.SetActive(false);
			PointerArrow.gameObject.SetActiveRecursively(true);
			UpDownArrow.gameObject.SetActiveRecursively(false);
			LeftRightArrow.SetActiveRecursively(false);
			TutorialScreen.gameObject.SetActiveRecursively(true);
			break;
		// Clips 3 to 5 continue the numbering after the HUD clips 0 to 2.
		case TutorialState.MoveInfo:
			TutorialScreen.GotoPage(2);
			NextBtn.SetActiveRecursively(true);
			LeftRightArrow.SetActiveRecursively(true);
			UpDownArrow.gameObject.SetActiveRecursively(false);
			AudioMan.PlayTutorial(3);
			AdventureScreen.SetActive(false);
			PointerArrow.gameObject.SetActiveRecursively(false);
			break;
		case TutorialState.JumpInfo:
			LeftRightArrow.SetActiveRecursively(false);
			AudioMan.PlayTutorial(4);
			TutorialScreen.GotoPage(1);
			AdventureScreen.SetActiveRecursively(false);
			UpDownArrow.gameObject.SetActiveRecursively(true);
			PointerArrow.gameObject.SetActiveRecursively(false);
			NextBtn.SetActiveRecursively(true);
			TutorialScreen.gameObject.SetActiveRecursively(true);
			break;
		case TutorialState.AdventureInfo:
			AudioMan.PlayTutorial(5);
			TutorialScreen.gameObject.SetActiveRecursively(false);
			LeftRightArrow.SetActiveRecursively(false);
			AdventureScreen.SetActiveRecursively(true);
			UpDownArrow.gameObject.SetActiveRecursively(false);
			PointerArrow.gameObject.SetActiveRecursively(false);
			NextBtn.SetActiveRecursively(false);
			break;
		}
	}
	
	private void HandleJump(string step)
	{
		switch (step)
		{
		case "EXIT":
			Reset();
			return;
		case "NEXT":
			Tutorial = TutorialState.AdventureInfo;
			break;
		case "PREV":
			Tutorial = TutorialState.MoveInfo;
			break;
		}
		SetArrows();
	}
	
	private void HandleAdventure(string step)
	{
		switch (step)
		{
		case "EXIT":
			Reset();
			return;
		// NEXT on the last page changes nothing; SetArrows just replays its clip and layout.
		case "NEXT":
			break;
		case "PREV":
			Tutorial = TutorialState.JumpInfo;
			break;
		}
		SetArrows();
	}
}
