/*
 * A trap that reacts once Primed. A character entering its trigger plays a trip clip and dust. Any
 * rigidbody leaving it, other than shots and mines, trips it in a direction snapped to that body's
 * dominant axis of motion. After DelayTime it launches along that axis at Speed as a small solid
 * collider. It hits a layer 8 character on collision, or is destroyed DeathTime after launch.
 */
using UnityEngine;
public class Mine : MonoBehaviour {
	public AudioClip TripClip;
	public GameObject TripDust;
	public bool Primed;
	public float Speed = 10;
	public float DeathTime = .5f;
	public Teams MahTeam;
	public GameObject CreatedBy;
	private float TimeSoFar;
	public float DelayTime;
	private float DelayedSoFar;
	private bool Tripped;
	private bool Going;
	private Vector2 TripVector;
	public GameObject MineHit;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Any collision destroys the mine; only layer 8 takes a hit and gets a MineHit effect showing
	/// the victim's class.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.layer==8)
		{
			
			GameObject go = (GameObject) Instantiate(MineHit,col.transform.position,new Quaternion());
			col.gameObject.GetComponent<CharacterStats>().GetHit(MahTeam,CreatedBy);
			go.GetComponent<ClassSpriteChooser>().ChosenClass = col.gameObject.GetComponent<CharacterStats>().MahClass;
		}
		Destroy(gameObject);
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(!Tripped && Primed)
		{
			if(col.gameObject.layer==8)
			{
				GameObject go = (GameObject) Instantiate(TripDust,col.transform.position,new Quaternion());
				// Parented so the dust moves with the mine and goes when it is destroyed.
				go.transform.parent=transform;
				GetComponent<AudioSource>().clip = TripClip;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.rigidbody2D!=null && Primed && !Tripped && col.tag!="Shot" && col.tag!="Mine")
		{
			Vector2 mospeed = col.rigidbody2D.velocity;
			mospeed.Normalize();
			// A Spiker's MoveVector overrides the body's velocity direction.
			Spiker s = col.GetComponent<Spiker>();
			if(s!=null)
			{
				mospeed = s.MoveVector;
			}
			Tripped=true;
			// Motion (0.6,-0.8) has the larger |y| and a negative y, so it gives (0,-1); ties go
			// to the vertical axis.
			if(Mathf.Abs(mospeed.x) > Mathf.Abs(mospeed.y))
			{
				
				if (mospeed.x>0)
				{
					TripVector = new Vector2(1,0);
				}else
				{
					TripVector = new Vector2(-1,0);
				}
			}else 
			{
				
				if (mospeed.y>0)
				{
					TripVector = new Vector2(0,1);
				}else
				{
					TripVector = new Vector2(0,-1);
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(Tripped && !Going)
		{

			DelayedSoFar += Time.deltaTime;
			if(DelayedSoFar>DelayTime)
			{
				// Launch: a solid collider of radius .04 and the duster are turned on, and Going
				// stops the delay branch.
				rigidbody2D.velocity = TripVector*Speed;
				CircleCollider2D cc = GetComponent<CircleCollider2D>();
				cc.isTrigger=false;
				cc.radius=.04f;
				GetComponent<Duster>().enabled=true;
				GetComponent<Duster>().DustProg=100;
				Going=true;
			}
		}
		if(Going)
		{
			// DeathTime counts from launch, not from tripping.
			TimeSoFar += Time.deltaTime;
			if(TimeSoFar>DeathTime)
			{
				Destroy(gameObject);
			}
		}
	}
}
