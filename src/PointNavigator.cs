/*
 * Steers a Boatmovement toward Point by setting its throttle, brake and turn flags each frame,
 * cycling through ReservePoints as each is reached. FixedUpdate stores the physics velocity for
 * Update to use. Reset restores the position captured in Start and retargets the first reserve
 * point.
 */
using UnityEngine;

public class PointNavigator : MonoBehaviour
{
	public Vector2 Point;
	public float intervals;
	private float lasttime;
	public float Wer;
	public float MagicDragNumber = .2f;
	private Vector2 rememberedvel;
	public Vector3 PredictedPosition;
	public float angle;
	public GameObject[] ReservePoints;
	private Boatmovement BT;
	public float dis;
	Vector3 initpos;
	int ReserveIndex;
	private float TurningDiameter;
	
	public void Reset ()
	{
		BT = GetComponent<Boatmovement> ();
		ReserveIndex = 0;
		if(ReservePoints.Length >0)
		{
		transform.position = initpos;
		Point = ReservePoints [0].transform.position;
		Vector2 Home = (Vector2)transform.position - Point;
		Home.Normalize ();
		rigidbody2D.velocity = Home * BT.MaxSpeed * 60;
		}
	}

	// Use this for initialization
	void Start ()
	{
		BT = GetComponent<Boatmovement> ();
		if (ReservePoints.Length > 0) {
			initpos = transform.position;
			Point = ReservePoints [0].transform.position;
		}
	}
	
	/// <summary>
	/// 2D cross product: positive when pt3 is left of the line pt1→pt2, negative when right.
	/// Example: (0,0), (1,0), (0,1) gives 1·1 − 0·0 = 1.
	/// </summary>
	float LeftRightWrap (Vector3 pt1, Vector3 pt2, Vector3 pt3)
	{
		return (pt2.x - pt1.x) * (pt3.y - pt1.y) - (pt2.y - pt1.y) * (pt3.x - pt1.x);
	}
	
	void FixedUpdate(){
		rememberedvel = new Vector2(rigidbody2D.velocity.x,rigidbody2D.velocity.y);
	}


	// Update is called once per frame
	void Update ()
	{
		dis =((Vector2)transform.position - Point).magnitude;
		// The second point is one fixed step ahead along the stored velocity, so wer tells which
		// side of the current course Point lies on.
		float wer = LeftRightWrap (transform.position, transform.position + (Vector3)rememberedvel * Time.fixedDeltaTime, 
			Point);
		Vector3 destination = Point - (Vector2)transform.position;
		angle = Mathf.Atan2 (destination.y, destination.x) * Mathf.Rad2Deg;
		float rotang = Mathf.Atan2 (rigidbody2D.velocity.y, rigidbody2D.velocity.x) * Mathf.Rad2Deg;
		float rotdiff = Mathf.DeltaAngle (rotang, angle);
		Wer = wer;
		// Reduces to 2·speed/RotationSpeed; for example, speed 3 and RotationSpeed 2 give 3.
		TurningDiameter = (Mathf.PI*2/BT.RotationSpeed)*rememberedvel.magnitude/Mathf.PI;
		// A point counts as reached once it is nearer than the speed value; with 3 reserve points
		// the target cycles 0, 1, 2, 0.
		if (dis < rememberedvel.magnitude && ReservePoints.Length> 0) {
			ReserveIndex ++;
			if(ReserveIndex>=ReservePoints.Length){
				ReserveIndex = 0;
			}
			Point = ReservePoints[ReserveIndex].transform.position;
		}
		
		// Brakes when the heading is more than 5° off and distance×speed is under the turning
		// estimate; otherwise it runs full throttle.
		if (Mathf.Abs (rotdiff) > 5 && dis*rememberedvel.magnitude < TurningDiameter) {
			BT.Throttle = false;
			BT.Break = true;
		} else {
			BT.Throttle = true;
			BT.Break = false;
		}
		BT.Starboard = false;
		BT.Port = false;
		
	
		// Turn direction comes from the cross product sign: below zero the point lies to the right
		// (starboard); exactly 0 sets neither flag.
		if (Mathf.Abs (rotdiff) > 5)
		{
			if(wer < 0)
			{
				BT.Starboard = true;
				BT.Port = false;
			
			}
			else if (wer > 0)
			{
				BT.Starboard = false;
				BT.Port = true;
			
			}
		}
	}
}
