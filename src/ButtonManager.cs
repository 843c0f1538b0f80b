/*
 * Turns pointer phases from an InputTouchManager into SimpleButton events. A press arms the button
 * under the pointer. Moving off that object cancels it with HandleTouchOut. Releasing over the
 * same object fires HandleTouchHit. The pressed object and its button are kept between frames and
 * cleared once the gesture resolves.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public InputTouchManager TouchManager;

    private GameObject mCurrentTouchingObject;
    private SimpleButton mTouchInterfaceObject;

    void Update()
    {
        switch (TouchManager.phase)
        {
            case TouchPhase.Began:
                HandleTouchBegin(TouchManager.hitPosition);
                break;

            case TouchPhase.Moved:
                HandleTouchMove(TouchManager.hitPosition);
                break;

            case TouchPhase.Ended:
                HandleTouchEnd(TouchManager.hitPosition);
                break;
        }
    }

    void HandleTouchBegin(Vector3 touch_pos)
    {
        mCurrentTouchingObject = TouchManager.HitTargetObject();
        if (mCurrentTouchingObject == null)
        {
            mTouchInterfaceObject = null;
            return;
        }

        // If the object has no SimpleButton, the field stays null, so later move and end phases
        // ignore this press.
        mTouchInterfaceObject = mCurrentTouchingObject.GetComponent(typeof(SimpleButton)) as SimpleButton;
        if (mTouchInterfaceObject != null)
            mTouchInterfaceObject.HandleTouchDown();
    }

    void HandleTouchMove(Vector3 touch_pos)
    {
        // detect finger is out of boundaries
        if (mTouchInterfaceObject != null && mCurrentTouchingObject != TouchManager.HitTargetObject())
        {
            mTouchInterfaceObject.HandleTouchOut(); 
            mCurrentTouchingObject = null;
            mTouchInterfaceObject = null; 
        }
    }

    void HandleTouchEnd(Vector3 touch_pos)
    {
        if (mTouchInterfaceObject != null)
        {
            // A release over another object or empty space counts as an out, so a hit needs press
            // and release on the same object.
            if (mCurrentTouchingObject == TouchManager.HitTargetObject())
                mTouchInterfaceObject.HandleTouchHit();
            else
                mTouchInterfaceObject.HandleTouchOut();
            
            mCurrentTouchingObject = null; 
            mTouchInterfaceObject = null;
        }
    }
}
