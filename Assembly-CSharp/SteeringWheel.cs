using UnityEngine;

[System.Serializable]
public class SteeringWheel : MonoBehaviour
{
	public Texture					wheelTexture;
											// define around which point the steering wheel should be displayed
	public Vector2					deltaPivot;
											// speed at which the released steering wheel snaps back to the initial state
	public float					wheelFreeSpeed;

	private float					SteeringSize;

	/// <summary>
	/// In degrees, so 500 allows more than one full turn each way.
	/// </summary>
	private float					maximumAngle;
	private bool					wheelBeingHeld;
	private float					wheelTempAngle;
	private Rect					wheelPosition;
	private Vector2					wheelCenter;
	private float					wheelAngle;
	
	public SteeringWheel()
	{
		maximumAngle	= 500.0f;
		SteeringSize	= 256;

		deltaPivot		= Vector2.zero;
		wheelFreeSpeed	= 200;
	}
	public virtual void Start()
	{	
		if (Screen.height > 768)
		{
			SteeringSize	= 550;
		}
		else
		{
			SteeringSize	= 350;
		}

		wheelBeingHeld		= false;
		wheelPosition		= new Rect(10, Screen.height - SteeringSize, SteeringSize, SteeringSize);

		// Example: height 1080 gives size 550, rect y 530, centre (285, 275) in mouse coordinates.
		wheelCenter			= new Vector2( wheelPosition.x + (wheelPosition.width * 0.5f), Screen.height - wheelPosition.y - (wheelPosition.height * 0.5f));
		wheelAngle			= 0;
	}

	public virtual float GetAngle()
	{
		return wheelAngle;
	}

	public virtual void Update()
	{
		if (wheelBeingHeld)
		{
			Vector2 mousePos;
			float newAngle;

			mousePos	= Input.mousePosition;
			newAngle	= Vector2.Angle(Vector2.up, mousePos - wheelCenter);

			// ignore mouse positions too close to the steering wheel center
			if (Vector2.Distance(mousePos, wheelCenter) > 20)
			{
				// depending on the half we are in (left or right), we turn the wheel differently
				if (mousePos.x > wheelCenter.x)
				{
					// Vector2.Angle is unsigned (0 to 180), so the half the pointer is in gives
					// the turn direction; dragging right of centre decreases the angle.
					wheelAngle	-= (newAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle	+= (newAngle - wheelTempAngle);
				}
			}

			if (wheelAngle > maximumAngle)
			{
				wheelAngle	= maximumAngle;
			}
			else if (wheelAngle < -maximumAngle)
			{
				wheelAngle	= -maximumAngle;
			}

			// Stored every held frame, even inside the 20 pixel dead zone, so the next delta
			// starts from the current pointer angle and does not jump.
			wheelTempAngle = newAngle;
			if (Input.GetMouseButtonUp(0))
				wheelBeingHeld	= false;
		}
		else
		{			
			if (Input.GetMouseButtonDown(0))
			{
				// GUI rects use a top-left origin while Input.mousePosition is bottom-left, so y
				// is flipped before the hit test; wheelCenter is kept in mouse space instead.
				if (wheelPosition.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					wheelBeingHeld		= true;
					wheelTempAngle		= Vector2.Angle(Vector2.up, Input.mousePosition - (Vector3)wheelCenter);
				}
			}

			// wheel angle is most probably different from 0, let the wheel spin back towards the initial state
			if ( !Mathf.Approximately(wheelAngle, 0) )
			{
				// At speed 200 and 60 fps a step is about 3.3 degrees, so a wheel at 500 takes
				// about 2.5 seconds to return.
				var angleStep = wheelFreeSpeed * Time.deltaTime;

				// a step larger than the remaining angle puts the wheel straight back to 0
				if ( Mathf.Abs(angleStep) > Mathf.Abs(wheelAngle) )
				{
					wheelAngle = 0;
				}
				// depending on the value sign, also use different speed sign to always get closer to 0
				else if ( wheelAngle > 0 )
				{
					wheelAngle  -= angleStep;
				}
				else
				{
					wheelAngle	+= angleStep;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		Matrix4x4   oldMatrix;
	
		oldMatrix = GUI.matrix;
		// Negated because GUI rotation runs clockwise, while a positive wheelAngle comes from
		// dragging left.
		GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		GUI.matrix = oldMatrix;
	}
}
