// Replacements for the asset-store controls the game calls (global namespace): EasyJoystick with
// its MovingJoystick event data, the CNAbstractController base of the touchpads, and MouseLook.
// Written from their callers in src/, driven by Input.touches and Input.GetAxis.
using System;
using UnityEngine;

public struct MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
    public EasyJoystick joystick;
}

/// <summary>A touch that begins while activated is its finger; its offset from the start, over 100 px and
/// clamped to length 1, is the axis raised while it moves or rests; its end raises On_JoystickMoveEnd.</summary>
public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static event JoystickMoveHandler On_JoystickMove, On_JoystickMoveEnd;

    public bool isActivated = true;
    public Vector2 speed;
    int finger = -1;
    Vector2 start;

    internal static void ClearHandlers() { On_JoystickMove = On_JoystickMoveEnd = null; }

    void Update()
    {
        if (!isActivated) return;
        Touch[] touches = Input.touches;
        if (finger >= 0 && Array.FindIndex(touches, t => t.fingerId == finger) < 0) finger = -1;
        foreach (Touch t in touches)
        {
            if (finger < 0 && t.phase == TouchPhase.Began)
            {
                finger = t.fingerId;
                start = t.position;
            }
            else if (t.fingerId != finger) continue;
            else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                finger = -1;
                On_JoystickMoveEnd?.Invoke(Move(Vector2.zero));
            }
            else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
            {
                Vector2 axis = (t.position - start) / 100f;
                On_JoystickMove?.Invoke(Move(axis.magnitude > 1 ? axis.normalized : axis));
            }
        }
    }

    MovingJoystick Move(Vector2 axis) => new MovingJoystick { joystickName = gameObject.name, joystickAxis = axis, joystick = this };
}

/// <summary>A touch control: it captures a finger that begins, tweaks itself while the finger is down and
/// resets once it lifts.</summary>
public abstract class CNAbstractController : MonoBehaviour
{
    public event Action<Vector2, CNAbstractController> ControllerMovedEvent;
    public event Action<CNAbstractController> FingerLiftedEvent;

    public Vector2 CurrentAxisValues { get; protected set; }
    public bool IsCurrentlyTweaking { get; protected set; }
    public Camera ParentCamera => Camera.main;
    int finger = -1;

    protected abstract void TweakControl(Vector2 touchPosition);

    protected bool TweakIfNeeded()
    {
        if (!IsCurrentlyTweaking) return false;
        foreach (Touch t in Input.touches)
            if (t.fingerId == finger && t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
            {
                TweakControl(t.position);
                return true;
            }
        ResetControlState();
        return true;
    }

    protected bool IsTouchCaptured(out Touch capturedTouch)
    {
        foreach (Touch t in Input.touches)
            if (t.phase == TouchPhase.Began)
            {
                finger = t.fingerId;
                IsCurrentlyTweaking = true;
                capturedTouch = t;
                return true;
            }
        capturedTouch = default;
        return false;
    }

    protected virtual void ResetControlState()
    {
        IsCurrentlyTweaking = false;
        CurrentAxisValues = Vector2.zero;
        OnFingerLifted();
    }

    protected void OnControllerMoved(Vector2 input) { ControllerMovedEvent?.Invoke(input, this); }
    protected void OnFingerLifted() { FingerLiftedEvent?.Invoke(this); }
}

/// <summary>Turns its object about y by the "Mouse X" axis times sensitivityX each frame.</summary>
public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15;

    void Update()
    {
        transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
    }
}
