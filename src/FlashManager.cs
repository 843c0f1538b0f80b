/*
 * Holds static screen offsets that InputTouchManager adds to the pointer position before every
 * raycast; both start at zero.
 */
using UnityEngine;

public class FlashManager : MonoBehaviour
{
    public static int PADDING_X = 0;
    public static int PADDING_Y;

    private object responder = null;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    public void SendFlashMessage(string functionName, object args)
    {
    }

    public void AnyMethod(object o)
    {
    }

    public void SetResponder(object o)
    {
    }

    public void SetPadding(object obj)
    {
    }
}
