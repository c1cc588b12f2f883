/*
 * Implements a timed bomb. Update runs the fuse and sets the Explode trigger once FuseLength is
 * reached; a FuseLength of zero or less never fires on its own. The Explode animation calls
 * ExplodeCheck, which handles every collider within ExplosionRatty and then spawns ExplodeDust.
 * Other bombs in range are chained through ExplodeEarly.
 */
using UnityEngine;

public class Bomb : MonoBehaviour 
{
	public GameObject ExplodeDust;
	public Teams MahTeam = Teams.None;
	public GameObject CreatedBy;
	public GameObject KillDust;
	float fuseprogress = 0;
	public float FuseLength = 2.5f;
	public float ExplosionRatty = .32f;
	// Use this for initialization
	void Start () 
	{
		Collider2D[] cols = Physics2D.OverlapPointAll(transform.position);
		for(int i=0; i<cols.Length; i++)
		{
			if(cols[i].tag == "Wall")
			{
			}
			else if(cols[i].tag == "Block")
			{
			}
		}
	}
	public void ExplodeCheck()//Called on Explode animation
	{
		Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position,ExplosionRatty);
		for(int i=0; i<cols.Length; i++)
		{
			BlowUpAble bua = cols[i].GetComponent<BlowUpAble>();
			Bomb b = cols[i].GetComponent<Bomb>();
			if(b != null)
			{
				b.ExplodeEarly();
			}
			if(cols[i].gameObject.layer == 8)
			{
				// With friendly fire on, every character is hit; with it off, only characters
				// whose team differs from MahTeam.
				if(TimeWar.FriendlyFire || (!TimeWar.FriendlyFire && cols[i].GetComponent<CharacterStats>().MahTeam!=MahTeam))
				{
					GameObject go = Instantiate(KillDust,cols[i].transform.position,new Quaternion()) as GameObject;
					Vector2 Normal = (cols[i].transform.position - transform.position);
					Normal.Normalize();
					// The kill dust copies the death sprite for the victim's current animation
					// frame and drifts away from the blast at speed 3.
					go.GetComponent<SpriteRenderer>().sprite = cols[i].GetComponent<ScriptController>().DeathSprites[(int)cols[i].GetComponent<AnimationAssist>().CurFrame];
					go.GetComponent<PixelDust>().move = Normal*3;
					cols[i].GetComponent<CharacterStats>().GetHit(MahTeam,CreatedBy);
				}
			}
			else if(cols[i].tag == "Target")
			{
				cols[i].GetComponent<Target>().GetHit(4,CreatedBy);
			}
			else if(cols[i].tag == "SploddieLetter")
			{
				cols[i].GetComponent<LetterMover>().GetHit();
			}
			else if(cols[i].tag == "OrangeEye" || cols[i].tag == "PurpleEye")
			{
				cols[i].GetComponent<SpinedEye>().OiWhatWasThat();
			}
			else if(cols[i].tag == "Shell")
			{
				Vector2 direc = (cols[i].transform.position - transform.position);
				// Shells are knocked along the dominant axis; an offset of (0.1, -0.3) becomes (0,
				// -3), and ties go to the y axis.
				if(Mathf.Abs(direc.x) > Mathf.Abs(direc.y))
				{
					if(direc.x > 0)
					{
						direc = new Vector2(3,0);
					}
					else
					{
						direc = new Vector2(-3,0);
					}
				}
				else
				{
					if(direc.y > 0)
					{
						direc = new Vector2(0,3);
					}
					else
					{
						direc = new Vector2(0,-3);
					}
				}
				cols[i].GetComponent<Shell>().HitMe(direc);
			}
			else if(bua!= null)
			{
				bua.InitExplode();
			}
		}
		Object.Instantiate(ExplodeDust, transform.position, new Quaternion());
	}
	public void ExplodeEarly()
	{
		GetComponent<Animator>().SetTrigger("Explode");
	}
	public void GoAway()
	{
		Destroy(this.gameObject);
	}
	// Update is called once per frame
	void Update () 
	{
		fuseprogress+=Time.deltaTime;
		// Once the fuse has run out, the trigger is set again every frame.
		if(fuseprogress>=FuseLength && FuseLength>0)
		{
			GetComponent<Animator>().SetTrigger("Explode");
		}
	}
}
