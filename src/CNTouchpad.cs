using UnityEngine;

public class CNTouchpad : CNAbstractController
{
	/// <summary>
	/// Normalize this touchpad's axis values?
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private bool _isAlwaysNormalized = true;

	public bool IsAlwaysNormalized { get { return _isAlwaysNormalized; } set { _isAlwaysNormalized = value; } }

	/// <summary>
	/// Holds the previous finger position.
	/// </summary>
	public Vector3 PreviousPosition { get; set; }

	protected virtual void Update()
	{
		// When TweakIfNeeded returns true the frame ends here. Otherwise a captured touch sets the
		// start point for the next delta.
		if( TweakIfNeeded() == true )
			return;

		Touch finger;
		if( IsTouchCaptured( out finger ) == false )
			return;

		PreviousPosition = ParentCamera.ScreenToWorldPoint( finger.position );
	}

	protected override void TweakControl( Vector2 touchPosition )
	{
		// Axis values are the world-space movement since the last call. When normalized, only
		// direction survives, so the length is 1 or 0.
		Vector3 currentPosition = ParentCamera.ScreenToWorldPoint( touchPosition );
		Vector3 translation = currentPosition - PreviousPosition;

		if( IsAlwaysNormalized == true )
			translation.Normalize();

		CurrentAxisValues = translation;

		OnControllerMoved( translation ); // Send 2D axis values to controlled object

		PreviousPosition = currentPosition;
	}
}
