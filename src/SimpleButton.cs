using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Start and Update run in the editor too, including subclass overrides.
/// </summary>
[ExecuteInEditMode]
public class SimpleButton : MonoBehaviour, ITouchable {
    public ButtonState ShowDownState = ButtonState.NA;

    #region MonoBehaviour Callbacks
    // Use this for initialization
    public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	#endregion
	
	#region ITouchable Implementation	
	public virtual void HandleTouchDown () {
		// Button Touch Down Event (should do nothing)	
	}
	
	public virtual void HandleTouchOut() {
		// Button Touch Out Event	
	}
	
	public virtual void HandleTouchOver() {
		// Button Touch Over Event	
	}
	
	/// <summary>
	/// Does nothing; subclasses call it first and put the click action in their override.
	/// </summary>
	public virtual void HandleTouchHit () {
		// Button Touch Hit Event (Actual Event)
	}
	#endregion
}
