using UnityEngine;

public class CNThrowableTouchpad : CNTouchpad
{
	/// <summary>
	/// The multiplier that decays the speed of the throwable touchpad.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	private float _speedDecay = .90f;

	public float SpeedDecay
	{
		get { return _speedDecay; } set { _speedDecay = value; }
	}

	protected override void ResetControlState()
	{
		IsCurrentlyTweaking = false;
		OnFingerLifted();
	}

	protected override void Update()
	{
		base.Update();

		// Below a squared length of 0.001 (length about 0.03), motion snaps to zero and no move is
		// sent.
		if( CurrentAxisValues.sqrMagnitude <= .001f )
		{
			CurrentAxisValues = Vector2.zero;
			return;
		}

		// Scales the speed by SpeedDecay each frame. At 0.9, about 0.35 remains after 10 frames.
		CurrentAxisValues = CurrentAxisValues * SpeedDecay;
		OnControllerMoved( CurrentAxisValues ); // Send 2D axis values to controlled object
	}
}
