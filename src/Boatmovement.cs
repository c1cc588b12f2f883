/*
 * Drives a Rigidbody2D boat from four public bool flags, which FixedUpdate reads each physics
 * step. Accelerate pushes along the current direction of travel until MaxSpeed is reached. The
 * turn methods rotate the velocity vector while keeping its speed. Slow applies a force opposite
 * to, and proportional to, the velocity.
 */
using UnityEngine;

public class Boatmovement : MonoBehaviour
{
	public bool Throttle = false;
	public bool Break = false;
	public bool Starboard = false;
	public bool Port = false;
	/// <summary>
	/// Direction used when starting from rest; it is updated whenever the boat is moving.
	/// </summary>
	Vector2 LastNor = new Vector2(-.5f,-.5f);
	public float MaxSpeed = 1f;
	public float Acceleration = 1f;
	public float RotationSpeed = 270;//in degrees per second
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(Throttle)
		{
			Accelerate();
		}
		if(Port)
		{
			TurnLeft();
		}
		if(Starboard)
		{
			TurnRight();
		}
		if(Break)
		{
			Slow();
		}
	}
	void Update()
	{

	}
	public void Accelerate()
	{
		
		Vector2 Normal;
		if(rigidbody2D.velocity.magnitude == 0)
		{
			// The kick from rest is not scaled by fixedDeltaTime, so it is much larger than the
			// per-step push below.
			rigidbody2D.AddForce(LastNor*Acceleration);
		}
		else if(rigidbody2D.velocity.magnitude < MaxSpeed)
		{
			Normal = (rigidbody2D.velocity);
			Normal.Normalize();
			LastNor = Normal;
			rigidbody2D.AddForce(Normal*Acceleration*Time.fixedDeltaTime);
		}
	}
	public void Slow()
	{
		rigidbody2D.AddForce(rigidbody2D.velocity*-60*Time.fixedDeltaTime);
	}
	public void TurnLeft()
	{
		float rotation = Mathf.Atan2(rigidbody2D.velocity.y,rigidbody2D.velocity.x)*57.2957795f;//Convert to degrees
		// At 270 degrees per second and a 0.02 second step, heading changes by 5.4 degrees; at
		// zero speed, turning has no effect.
		rotation+=RotationSpeed*Time.fixedDeltaTime;
		rigidbody2D.velocity = new Vector2(Mathf.Cos(rotation*Mathf.Deg2Rad),Mathf.Sin(rotation*Mathf.Deg2Rad))*rigidbody2D.velocity.magnitude;
	}
	public void TurnRight()
	{
		float rotation = Mathf.Atan2(rigidbody2D.velocity.y,rigidbody2D.velocity.x)*57.2957795f;//Convert to degrees
		rotation-=RotationSpeed*Time.fixedDeltaTime;
		rigidbody2D.velocity = new Vector2(Mathf.Cos(rotation*Mathf.Deg2Rad),Mathf.Sin(rotation*Mathf.Deg2Rad))*rigidbody2D.velocity.magnitude;
	}
}
