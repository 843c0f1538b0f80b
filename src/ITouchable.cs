/// <summary>
/// Touch events that ButtonManager sends to the object under the pointer.
/// </summary>
public interface ITouchable
{
	void HandleTouchDown();
	void HandleTouchOut();
	void HandleTouchOver();
	void HandleTouchHit();
}
