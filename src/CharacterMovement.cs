/*
 * Turns the direction and action flags (set from outside) into rigidbody forces, animator
 * parameters and action triggers gated by cooldown. Update fires an action when its cooldown has
 * run out and the button was let go since the last use. FixedUpdate advances the cooldown timers,
 * pushes the body along each pressed axis up to a speed cap, and keeps the animator in step. Reset
 * puts the character back to its start-of-round state. CharacterSurviveScore reports survival to
 * the TimeWar object and sets StopTime, which Update uses to deactivate the object later.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {


	public bool Frozen = false;
	public bool AdminFreeze = false;

	public bool Up = false;
	public bool Down = false;
	public bool Left = false;
	public bool Right = false;
	/// <summary>
	/// 0 up, 1 right, 2 down, 3 left, as assigned in FixedUpdate and passed to the animator.
	/// </summary>
	public int CardinalDirection;

	public bool AttackOne = false;
	public bool AttackingOner = false;
	public bool AttackTwo = false;

	bool AttackTwoHold = false;		//so it doesn't try to repeat an action by holding the button lol
	bool AttackOneHold = false;

	/// <summary>
	/// Latches that go false when an action fires and true again once Update sees the flag off, so
	/// holding the button fires only once.
	/// </summary>
	bool Act1BeenReleased = true;
	bool Act2BeenReleased = true;

	bool LastFrameClear = false;	//these two let us know when state changed into idle
	bool FrozenPrimed = false;

	/// <summary>
	/// Seconds since the action last fired, advanced in fixed steps; the action is available once
	/// this reaches the matching cooldown in CharacterStats.
	/// </summary>
	public float Act1Cool = 0.0f;
	public float Act2Cool = 0.0f;
	/// <summary>
	/// True from firing until the cooldown elapses, so the ready sound plays once per cooldown.
	/// </summary>
	bool Act1OnCool = false;
	bool Act2OnCool = false;

	CharacterStats ThaStats;
	Animator Anim;

	public AudioSource AS;
	public AudioClip Act1Cooled;
	public AudioClip Act2Cooled;

	/// <summary>
	/// True only while the character has not scored this round, is alive and has scoring enabled.
	/// </summary>
	public bool Participating
	{
		get{
			return(!ScoredThisRound && !GetComponent<CharacterStats>().Deceased && GetComponent<CharacterStats>().ScoringEnabled);

		}
		
	}

	public bool ScoredThisRound = false;

	void Awake()
	{
		if(Anim == null)
		{
			Anim = GetComponent<Animator>();
		}
		Anim.SetTrigger("Reset");
	}

	void Start()
	{
		ThaStats = GetComponent<CharacterStats>();
		// Starting one second below the cooldown makes the first use available after one second of
		// fixed steps; with a cooldown of 1.0 the timer starts at 0 and is ready at 1.0.
		Act1Cool = -1.0f + ThaStats.Act1CoolDown;
		Act2Cool = -1.0f + ThaStats.Act2CoolDown;
	}

	public int StartDirection;

	float StopTime = float.MaxValue;

	public void Reset()	//called by gamemanager upon reset of game T-minus sudden death
	{
		// Reactivates the object first and fetches components that may not be cached yet if this
		// runs before Awake or Start.
		gameObject.SetActive(true);
		if(Anim == null)
		{
			Anim = GetComponent<Animator>();
		}
		if(ThaStats == null)
		{
			ThaStats = GetComponent<CharacterStats>();
		}

		Act1BeenReleased = true;
		Act2BeenReleased = true;

		AdminFreeze = false;

		Act1Cool = -1.0f + ThaStats.Act1CoolDown;
		Act2Cool = -1.0f + ThaStats.Act2CoolDown;


		// Clears leftover momentum so the character does not drift from where it was put back.
		rigidbody2D.velocity = new Vector2();
		Anim.SetInteger("CardinalDirection",StartDirection);
		Anim.ResetTrigger("Moved");
		Anim.ResetTrigger("Action1");
		Anim.ResetTrigger("Action2");
		Anim.SetBool("Released",false);
		Anim.ResetTrigger("Action1Cascade");
		

		AttackingOner = false;
		LastFrameClear = false;
		FrozenPrimed = false;

		Up = Down = Left = Right = false;
		AttackOne = AttackTwo = false;
		ThaStats.Reset();
		Frozen = false;

		Anim.ResetTrigger("Scored");
		Anim.SetTrigger("Reset");

		// Cancels any deactivation scheduled by CharacterSurviveScore.
		StopTime = float.MaxValue;


		ScoredThisRound = false;

		transform.rotation = new Quaternion();

	}

	public void CharacterSurviveScore()
	{
		// Acts only for a living character that has not scored this round; with no object named
		// TimeWar nothing changes, so a later call can still score.
		if(!ThaStats.Deceased)
		{
			if(!ScoredThisRound)
			{
				GameObject tw = GameObject.Find("TimeWar");

				if(tw != null)
				{
					tw.GetComponent<TimeWar>().ISurvived(gameObject);
					GetComponent<CharacterStats>().DropAll();
					// Update deactivates the object once level time passes this point, 2.5 seconds
					// after scoring.
					StopTime = Time.timeSinceLevelLoad + 2.5f;
					ScoredThisRound = true;
				}
			}
		}
	}

	void SetMovementByMapping()
	{



	}

	void Update () {
		// StopTime stays at float.MaxValue unless a survival score was made, so normally this
		// never fires.
		if(Time.timeSinceLevelLoad >= StopTime)
		{
			gameObject.SetActive(false);
		}

		if(ScoredThisRound)
		{

		}
		
		if(!AttackOne)
		{
			Act1BeenReleased = true;
		}

		if(!AttackTwo)
		{
			Act2BeenReleased = true;
		}

		if(!Frozen && !AdminFreeze)
		{
			// The ready sound plays on the first frame the cooldown is over and the button is up,
			// even without a press; a press then fires both Action1 triggers and restarts the
			// timer.
			if(Act1Cool >= ThaStats.Act1CoolDown && Act1BeenReleased)
			{
				if(Act1OnCool)
				{
					if(Act1Cooled != null)
					{

						AS.clip = Act1Cooled;
						AS.Play();
					}
					Act1OnCool = false;
				}

				if(AttackOne)
				{
					Act1BeenReleased = false;
					Anim.SetTrigger("Action1");
					
					Anim.SetTrigger("Action1Cascade");
					Act1Cool = 0;
					Act1OnCool = true;

				}
			}
			
			// Action two needs the button held, the cooldown finished and a release since the last
			// use; firing restarts its timer at zero.
			if(AttackTwo)
			{
				if(Act2Cool >= ThaStats.Act2CoolDown)
				{
					if(Act2BeenReleased)
					{
						Act2BeenReleased = false;
						Anim.SetTrigger("Action2");
						
						
						Act2Cool = 0;
						
						if(Act2OnCool)
						{
							if(Act2Cooled != null)
							{

								AS.clip = Act2Cooled;
								AS.Play();
							}
							Act2OnCool = false;
						}
						Act2OnCool = true;
					}
				}
			}
		}




	}

	void FixedUpdate()
	{
		// Cooldowns keep counting even while frozen.
		Act1Cool += Time.fixedDeltaTime;
		Act2Cool += Time.fixedDeltaTime;

		Anim.SetBool("Act1Released",!AttackOne);

		if(!Frozen && !AdminFreeze)
		{
			if(Up)
			{
				// Force goes in only while velocity on that axis is below Speed in that direction,
				// so Speed works as a soft cap. Keys are checked in the order Up, Down, Left,
				// Right, so with Up and Right held the last direction written is 1.
				if(rigidbody2D.velocity.y < ThaStats.Speed)
				{
					rigidbody2D.AddForce(Vector2.up*ThaStats.Acceleration*Time.fixedDeltaTime);
					CardinalDirection = 0;
					Anim.SetInteger("CardinalDirection",CardinalDirection);
				}
			}
			if(Down)
			{
				if(rigidbody2D.velocity.y > ThaStats.Speed*-1)
				{
					rigidbody2D.AddForce(Vector2.up*ThaStats.Acceleration*-1*Time.fixedDeltaTime);
					CardinalDirection = 2;
					Anim.SetInteger("CardinalDirection",CardinalDirection);
				}
			}
			if(Left)
			{
				if(rigidbody2D.velocity.x > ThaStats.Speed*-1)
				{
					rigidbody2D.AddForce(Vector2.right*ThaStats.Acceleration*-1*Time.fixedDeltaTime);
					CardinalDirection = 3;
					Anim.SetInteger("CardinalDirection",CardinalDirection);
				}
			}
			if(Right)
			{
				if(rigidbody2D.velocity.x < ThaStats.Speed)
				{
					rigidbody2D.AddForce(Vector2.right*ThaStats.Acceleration*Time.fixedDeltaTime);
					CardinalDirection = 1;
					Anim.SetInteger("CardinalDirection",CardinalDirection);
				}
			}

			// With movement allowed, priming is cleared here, so the Moved trigger below only
			// fires while Frozen is set and AdminFreeze is not.
			AttackingOner = false;
			FrozenPrimed = false;

			Anim.ResetTrigger("Moved");


		}

		// Tells the animator whether action two is up; AdminFreeze overrides this to true just
		// below.
		Anim.SetBool("Released",!AttackTwo);

		if(AdminFreeze)
		{
			FrozenPrimed = false;
			Anim.SetBool("Released",true);

		}

		if(Up || Down || Right || Left)
		{
			if(FrozenPrimed)
			{
				// Fires on the first fixed step with a direction after a step that had none.
				Anim.SetTrigger("Moved");	//player moved, so break out
			}
		}

		Anim.SetFloat("VelocityMagnitude",rigidbody2D.velocity.magnitude);

		// Set after the Moved check, so a step with no input primes the next one.
		LastFrameClear = !Up && !Down && !Left && !Right;
		if(LastFrameClear)
		{
			FrozenPrimed = true;
		}

		//hacky shit
		if(AdminFreeze)
		{
			// Under AdminFreeze the animator is forced to face down (2), and the speed value sent
			// above is replaced with 2.0.
			GetComponent<Animator>().SetInteger("CardinalDirection",2);
			if(GetComponent<Animator>().GetFloat("VelocityMagnitude") > 1.5f)
			{
			}
			GetComponent<Animator>().SetFloat("VelocityMagnitude",2.0f);


		}
	}



}
