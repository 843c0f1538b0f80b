/*
 * Emulates one touch with the left mouse button. It exposes a phase, a screen position and the
 * last movement delta, and it raycasts from the main camera to find the object under the pointer.
 */
using UnityEngine; 

public class InputTouchManager : MonoBehaviour
{
    public bool ShowDebugHitRay = false; 

    public TouchPhase phase { get; set; }

    public Vector3 hitPosition { get; set; } 

    public Vector3 deltaPosition { get; set; }

    private RaycastHit mHitInfo;

    public RaycastHit HitInfo()
    {
        return mHitInfo; 
    }

    void Awake()
    {
        phase = TouchPhase.Cancelled; 
	    hitPosition = Vector3.zero;
	    deltaPosition = Vector3.zero;
    }

    void Update()
    {
        // Ended and Began each last one frame before they decay to Cancelled and Stationary.
        if (phase == TouchPhase.Ended)
        {
            phase = TouchPhase.Cancelled;
        }

        if (phase == TouchPhase.Began)
        {
            phase = TouchPhase.Stationary;
        }

        // movement
        if (phase == TouchPhase.Stationary || phase == TouchPhase.Moved)
        {
            // Motion while held sets Moved and the delta, e.g. (100,50) to (110,45) gives (10,-5).
            // Still frames keep the previous phase.
            if (Input.mousePosition != hitPosition)
            {
                deltaPosition = Input.mousePosition - hitPosition;
                hitPosition = Input.mousePosition;
                phase = TouchPhase.Moved;
            }
        }

        // A press or release overrides the movement result; if both happen in one frame, the press
        // wins.
        if (Input.GetMouseButtonDown(0))
        {
            hitPosition = Input.mousePosition;
            phase = TouchPhase.Began;
        } 
        else if (Input.GetMouseButtonUp(0))
        {
            hitPosition = Input.mousePosition;
            phase = TouchPhase.Ended;
        }
    }

    public GameObject HitTargetObject()
    {
        if (HitTargetInfo().collider != null)
        {
            return HitTargetInfo().collider.gameObject;
        }
        return null; 
    }

    public RaycastHit HitTargetInfo()
    {
        Vector2 new_hit = new Vector2(hitPosition.x + FlashManager.PADDING_X, hitPosition.y + FlashManager.PADDING_Y);
        Ray ray = Camera.main.ScreenPointToRay(new_hit);

        if (ShowDebugHitRay)
            Debug.DrawRay(ray.origin, ray.direction * 1000, Color.yellow); 
        // The result stays in mHitInfo for HitInfo(); on a miss its collider is null.
        Physics.Raycast(ray, out mHitInfo);
        return mHitInfo;
    }
} 
