/*
 * A projectile that fades in, then speeds up along ShotVelocity up to MaxSpeed, moving itself by
 * ActiveVelocity on every physics step. FixedUpdate runs a timeline on fadein: the Wagglers'
 * wobble shrinks during the fade, and when the fade ends a clip plays and the wobble is fixed
 * small. OnTriggerEnter2D picks an outcome from the collider's tag. Walls, shields, targets, bombs
 * and shells burst and destroy the shot, while letters are counted and the fifth one ends it. A
 * character on layer 8 is killed unless a sword or shield overlaps the shot. After a kill the shot
 * hides and sets deathtime, so FixedUpdate destroys it half a second later.
 */
using UnityEngine;

[RequireComponent (typeof(DustBurster))]
public class MagicShot : MonoBehaviour {

	/// <summary>
	/// Displacement per physics step in world units; FixedUpdate adds it straight to the position
	/// with no time scaling.
	/// </summary>
	public Vector2 ActiveVelocity = Vector2.zero;
	public Vector2 ShotVelocity;
	public float FadeInTime = 0.2f;
	public float LifeTime = 2.0f;
	public float PrimeDelay = 0.25f;
	/// <summary>
	/// Seconds since spawn, summed in FixedUpdate; it is the clock for PrimeDelay, FadeInTime,
	/// LifeTime and deathtime.
	/// </summary>
	private float fadein;
	public Transform ShotParent; //Keep track of who shot me.
	public AudioClip GOGOGClip;//Exiciting Clip
	public AudioClip ReboundClip; //Can't touch this clip. 
	public AudioClip MagicHitClip;//Magic is happening clip
	public GameObject KillDust;//Particle that appears when someone is magically killed. 
	private bool AudioPlayed=false;
	private bool OkYouCanStopNow=false;
	public GameObject[] Wagglers;//Things to shake
	public Teams OwningTeam;
	private int lettersdestroyed;
	/// <summary>
	/// Starts at float.MaxValue so the deathtime check cannot fire until a kill sets it to fadein +
	/// 0.5.
	/// </summary>
	private float deathtime=float.MaxValue;
	private bool ToppedOut;
	public float MaxSpeed = 1.0f;
	public bool CanHitTargets = true;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Returns true only for the Shield tag, after charging the KnightCode two parents up. Charges
	/// is read after AddCharge, so with 1 charge the pitch is .843 + .157 = 1.0.
	/// </summary>
	private bool ShieldReaction(Collider2D col)
	{
		if(col.tag=="Shield")//Are you going to hit the Knight's shield? Because it blocks stuff and pings things.
		{
			col.transform.parent.parent.GetComponent<KnightCode>().AddCharge();
			col.GetComponent<AudioSource>().pitch = .843f + (col.transform.parent.parent.GetComponent<KnightCode>().Charges * .157f);
			col.GetComponent<AudioSource>().Play();
			return true;
		}
		return false;
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag=="Wall" || col.tag=="Shield")
		{
			// A layer 11 collider reaching this branch must carry a BlowUpAble.
			if(col.gameObject.layer==11)
			{
				col.GetComponent<BlowUpAble>().Smack(2);
			}
			// Called here only for its side effects; a Wall returns false and nothing happens.
			ShieldReaction(col);
			GetComponent<DustBurster>().Burst();
			Destroy(gameObject);
		}else if(col.tag=="Target" && CanHitTargets){
			GameObject sh=null; 
				if(ShotParent!=null)
				{
					sh=ShotParent.gameObject;
				}
			col.GetComponent<Target>().GetHit(2,sh);
			GetComponent<DustBurster>().Burst();
			Destroy(gameObject);
		}else if(col.tag=="SploddieLetter" ){
			col.GetComponent<LetterMover>().GetHit();
			lettersdestroyed++;
			if(lettersdestroyed >= 5)
			{
				GetComponent<DustBurster>().Burst();
				Destroy(gameObject);
			}
		}else if(col.tag=="Bomb"  ){
			Bomb c = col.GetComponent<Bomb>();
			if(c!=null)
			{
				c.ExplodeEarly();
			}
			GetComponent<DustBurster>().Burst();
			Destroy(gameObject);
		}else if(col.tag=="Shell"  ){
			// The shell gets a push of length .66 in the shot's direction, whatever the shot's
			// current speed.
			Vector2 dir=ShotVelocity;
			dir.Normalize();
			col.GetComponent<Shell>().HitMe(dir*.66f);
			GetComponent<DustBurster>().Burst();
			Destroy(gameObject);
		}else
		if(col.transform.parent!=ShotParent || ShotParent==null )//No self inflicted ouches
		{
				if(col.gameObject.layer==8 && fadein>PrimeDelay && col.tag!="Sword" )//Are you going to hit a character?
				{

					// With FriendlyFire off, a teammate is ignored and the shot flies on.
					if(TimeWar.FriendlyFire || (!TimeWar.FriendlyFire && col.GetComponent<CharacterStats>().MahTeam!=OwningTeam))//Check for friendly fire and stuff. 
					{
						bool shieldhit=false;
						bool swordhit=false;

		// A sword anywhere inside the shot's radius blocks the kill.
		foreach (Collider2D cc in Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius))
		{
			if(cc.tag=="Sword")
			{
				swordhit=true;
				break;
			}
		}
		// Stops at the first shield, and ShieldReaction also charges that knight and plays its
		// ping.
		Collider2D[] cols=Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius);

		for(int i =0; i<cols.Length;i++)
		{
			if(ShieldReaction(cols[i]))
			{
				shieldhit=true;
				break;
			}
		}
						
						if(!shieldhit && !swordhit)
						{
							// Three dust copies break the victim apart. d1 flies away from the
							// shot at length 2 and plays audio. d2 and d3 take random fractions of
							// each component; a victim straight to the right gives (2,0), so they
							// get (r*2,0).
							GameObject d1 = (GameObject)Instantiate(KillDust,col.transform.position, new Quaternion());
							GameObject d2 = (GameObject)Instantiate(KillDust,col.transform.position, new Quaternion());
							GameObject d3 = (GameObject)Instantiate(KillDust,col.transform.position, new Quaternion());
							Vector2 move = col.transform.position - transform.position;
							move.Normalize();
							move*=2f;
							// The death sprite is picked by the victim's current animation frame,
							// cast to an int index.
							d1.GetComponent<SpriteRenderer>().sprite = col.GetComponent<ScriptController>().DeathSprites[(int)col.GetComponent<AnimationAssist>().CurFrame];
							d1.GetComponent<PixelDust>().move = move;//break him down with pixels. 
							d1.GetComponent<AudioSource>().enabled=true;
							d2.GetComponent<SpriteRenderer>().sprite = col.GetComponent<ScriptController>().DeathSprites[(int)col.GetComponent<AnimationAssist>().CurFrame];
							d2.GetComponent<PixelDust>().move = new Vector3(Random.value*move.x,Random.value*move.y,0);
							d3.GetComponent<SpriteRenderer>().sprite = col.GetComponent<ScriptController>().DeathSprites[(int)col.GetComponent<AnimationAssist>().CurFrame];
							d3.GetComponent<PixelDust>().move = new Vector3(Random.value*move.x,Random.value*move.y,0);
							// The shot is not destroyed yet. It stops, hides, and turns off its
							// Duster and collider, and FixedUpdate removes it once fadein passes
							// deathtime.
							ActiveVelocity=Vector2.zero;
							GetComponent<SpriteRenderer>().enabled=false;
		
							// The Duster may sit on this object or on a child.
							Duster d = GetComponent<Duster>();
							if(d==null)
							{
								d=GetComponentInChildren<Duster>();
							}
							d.enabled=false;
							collider2D.enabled=false;
							deathtime = fadein+.5f;
							GameObject sh=null; 
							if(ShotParent!=null)
							{
								sh=ShotParent.gameObject;
							}
							col.GetComponent<CharacterStats>().GetHit(OwningTeam,sh);

						}else
						{
							GetComponent<DustBurster>().Burst();
							Destroy(gameObject);
						}
					}
				}
		}
	}
	/// <summary>
	/// Halts further acceleration; the shot keeps its current ActiveVelocity.
	/// </summary>
	public void Rebound()
	{
		GetComponent<DustBurster>().Burst();
		GetComponent<AudioSource>().clip = ReboundClip;
		GetComponent<AudioSource>().Play();
		OkYouCanStopNow=true;
	}
	void FixedUpdate () {
		fadein+=Time.fixedDeltaTime;
		// Not clamped: alpha reaches 1 at FadeInTime and keeps growing past it.
		float alpha = fadein/FadeInTime;
		// During the fade the wobble shrinks from .4 to .04 (.4 - .36) as alpha nears 1; even
		// indices are mirrored by -1.
		if(!AudioPlayed){
		for(int i =0;i<Wagglers.Length;i++)
		{
			float left=1;
			if(i%2==0)
			{
				left=-1;
			}
			Wagglers[i].GetComponent<Waggles>().WaggleSize.x=.4f - (alpha*.36f);
			Wagglers[i].GetComponent<Waggles>().WaggleSize.x*=left;
			Wagglers[i].GetComponent<Waggles>().WaggleSize.y=.4f - (alpha*.36f);
			Wagglers[i].GetComponent<Waggles>().WaggleSize.y*=left;
			Wagglers[i].GetComponent<Waggles>().WaggleRate=10.0f;
		}}
		if(fadein>=FadeInTime)
		{
			if(!AudioPlayed)
			{
				GetComponent<AudioSource>().clip = GOGOGClip;
				GetComponent<AudioSource>().Play();
				AudioPlayed=true;
				for(int i =0;i<Wagglers.Length;i++)
				{
					
					float left=1;
					if(i%2==0)
					{
						left=-1;
					}
					Wagglers[i].GetComponent<Waggles>().WaggleSize.x=.04f;
					Wagglers[i].GetComponent<Waggles>().WaggleSize.x*=left;
					Wagglers[i].GetComponent<Waggles>().WaggleSize.y=.04f;
					Wagglers[i].GetComponent<Waggles>().WaggleSize.y*=left;
					Wagglers[i].GetComponent<Waggles>().WaggleRate=10.0f;
				}//And then redo the waggles!
			}
			 // Each step adds ShotVelocity*fixedDeltaTime*.01; with (10,0) and a 0.02 step that is
			 // +0.002. The first step at or over MaxSpeed rescales the velocity once to exactly
			 // MaxSpeed.
			 if(ActiveVelocity.magnitude<MaxSpeed && !OkYouCanStopNow)
			{
				ActiveVelocity += ShotVelocity*Time.fixedDeltaTime*.01f;
			}else if(!ToppedOut && ActiveVelocity.magnitude>=MaxSpeed)
			{
				Vector2 dir = ActiveVelocity;
				ToppedOut=true;
				dir.Normalize();
				ActiveVelocity = dir*MaxSpeed;
			}//Speed her up

			transform.position+=(Vector3) ActiveVelocity;
			GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		}
		// Ends at LifeTime, or half a second after a kill.
		if(fadein>LifeTime || fadein>deathtime)
		{
			Destroy(gameObject);
		}
		// Replaces the opaque colour set above on every step; after the fade, alpha is above 1.
		GetComponent<SpriteRenderer>().color = new Color(1,1,1,alpha);
	
	}
}
