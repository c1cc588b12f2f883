/*
 * Holds a character's tuning values (speed, acceleration, health, cooldowns), its team, its
 * carried objects and a unique ID. Spawn, death and survival are recorded as KeyEvents in the
 * ScriptController. GetHit takes one health per hit. On the first fatal hit outside invincibility
 * it records events, reports the death to whichever manager the scene has, freezes the character,
 * drops its items, moves it away and schedules deactivation. Reset restores health and cancels
 * that deactivation.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterStats : MonoBehaviour {

	public PlayerManager MyPlayer;
	public List<GameObject> Carrying;

	public int RoundCreated = 0;	//basically just record the round when this object comes into play


	public int ReallyLazyPlayerIntegerRef;	//argh facepalm, im not ready to implement keycode based controller pluggin

	public Teams MahTeam;

	/// <summary>
	/// Counter shared by all instances; each Awake takes the next value, so the first character
	/// gets 0.
	/// </summary>
	public static int RollingID = 0;
	public int RolledID = -1;	//ID assigned upon first creation of character object - "guid"
	void Awake()
	{
		RolledID = RollingID++;
	}

	public float Speed = 1.0f;
	public float Acceleration = 1.0f;

	public float MaxHealth = 1.0f;

	public CharacterClass MahClass;

	ScriptController Scrippy;

	public float Health;
	public bool Deceased = false;

	public float Act1CoolDown = 1.0f;
	public float Act2CoolDown = 1.0f;

	public bool ScoringEnabled = true;	//if they are currently playing or had ceased

	float TimeToDeactivate = float.MaxValue;

	public bool Holding = false;	//updated by picking and dropping

	void Start()
	{
		Health = MaxHealth;
		Scrippy = GetComponent<ScriptController>();
		if(Carrying == null)
		{
			Carrying = new List<GameObject>();
		}
		// Records the spawn at the current TimeWar.MasterTime and position, with zero velocity.
		Scrippy.RecordEvent(new KeyEvent(KeyMapping.Spawn, true,TimeWar.MasterTime,transform.position,new Vector2(), GetComponent<CharacterMovement>().Frozen));
	}

	void Update()
	{
		if(Time.timeSinceLevelLoad >= TimeToDeactivate)
		{
			gameObject.SetActive(false);
		}
	}

	public void DropAll()
	{
		// Calls Drop on each carried object that has CanBePickedUp and skips the rest; the list
		// itself is not cleared here.
		for(int i = 0; i < Carrying.Count; i++)
		{
			CanBePickedUp c = Carrying[i].GetComponent<CanBePickedUp>();
			if(c != null)
			{
				c.Drop();
			}

		}



	}

	public void AddCarrying(GameObject ggg)
	{
		Carrying.Add(ggg);
	}

	public void Reset()
	{
		Health = MaxHealth;
		Deceased = false;
		TimeToDeactivate = float.MaxValue;
	}

	public void SetScore()
	{
		// The Survived event is stamped one second after the current master time.
		Scrippy.RecordEvent(new KeyEvent(KeyMapping.Survived, true,TimeWar.MasterTime + 1.0f,transform.position,new Vector2(), GetComponent<CharacterMovement>().Frozen));
	}

	public void GetHit(Teams t,GameObject Originator)
	{
		// Each hit takes exactly 1 whatever the team, so MaxHealth 3 dies on the third hit; later
		// hits push Health below zero, but Deceased stops a second death.
		Health -= 1;
		
		if(Health <= 0 && !Deceased && !TimeWar.IsInvincible)
		{
			Scrippy.RecordEvent(new KeyEvent(KeyMapping.Dead, true,TimeWar.MasterTime,transform.position,rigidbody2D.velocity, GetComponent<CharacterMovement>().Frozen));
			Scrippy.RecordEvent(new KeyEvent(KeyMapping.Survived, true,TimeWar.MasterTime + 1.0f,transform.position,new Vector2(), GetComponent<CharacterMovement>().Frozen));


			Deceased = true;
			// Death is reported to the TimeWar object if present, otherwise to the
			// ChallengeManager, otherwise to the Sequencer's BeginningSequence.
			GameObject timerz = GameObject.Find("TimeWar");
			if(timerz != null)
			{
				TimeWar.IFuckinSnuffedIt(gameObject,t,!GetComponent<ScriptController>().Live,Originator);

			}
			else
			{
				GameObject chally = GameObject.Find("ChallengeManager");
				if(chally != null)
				{
					ChallengeManager cm = chally.GetComponent<ChallengeManager>();
					cm.CharacterDied(gameObject);
				}
				else
				{
					BeginningSequence bs = GameObject.Find("Sequencer").GetComponent<BeginningSequence>();
					if(bs != null)
					{
						if(!Scrippy.Live)
						{
							bs.GOGO();
						}

					}

				}

			}
			// Deactivation happens in Update three seconds from now; the move away takes the body
			// out of play at once.
			TimeToDeactivate = Time.timeSinceLevelLoad + 3.0f;
			GetComponent<CharacterMovement>().AdminFreeze = true;
			GetComponent<Animator>().SetTrigger("Moved");
			DropAll();
			transform.position = new Vector3(1000,1000,1000);
			
		}

		
	}
}
