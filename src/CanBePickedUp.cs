/*
 * Implements a carryable item. A layer-8 character touching it while unowned picks it up, unless
 * that character's team equals ExcludePickup, which instead sends the item back to its start
 * position. While held, it follows the owner at OffSetAmnt and, with ScoreOnHold, scores through
 * ScoreChooser after ScoreLength seconds. Drop leaves the item at the owner's position.
 */
using UnityEngine;

public class CanBePickedUp : MonoBehaviour 
{
	public Teams ExcludePickup = Teams.None;
	public Teams LastOwner = Teams.None;
	public GameObject CurrentOwner;
	public GameObject Shado;
	public bool owned = false;
	public Vector3 OffSetAmnt = new Vector3();
	public float ScoreLength = 0;
	public bool ScoreOnHold = false;
	float HoldLength=0;
	public bool NoScore = false;
	public bool PositionSet = false;
	public Vector3 StartPosition;
	// Use this for initialization
	void Start ()
	{
		// When PositionSet is already true, both the recorded start position and the TimeWar
		// registration are skipped.
		if(!PositionSet)
		{
			StartPosition = transform.position;
			PositionSet = true;
			TimeWar.PickupAdd(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CurrentOwner != null)
		{
			transform.position = CurrentOwner.transform.position+OffSetAmnt;
			HoldLength += Time.deltaTime;
			if(HoldLength > ScoreLength && ScoreOnHold)
			{
				// With ScoreLength 3, it scores on the first frame past 3 seconds held, then again
				// 3 seconds later while still held.
				GetComponent<ScoreChooser>().Score(LastOwner,CurrentOwner);
				TimeWar.RoundGoalMet = true;
				HoldLength = 0;
			}
		}
		// Cleared every frame, so a true value lasts only until the next Update.
		NoScore = false;
	}
	public void Reset()
	{
		owned = false;
		CurrentOwner = null;
		transform.position = StartPosition;
		Shado.SetActive(true);
		gameObject.SetActive(true);
	}
	public void Drop()
	{
		if(CurrentOwner != null)
		{
			transform.position = CurrentOwner.transform.position;
		}
		owned = false;
		CurrentOwner = null;
		Shado.SetActive(true);
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.layer == 8 && !owned)
		{
			CharacterStats cstat = col.gameObject.GetComponent<CharacterStats>();
			if(cstat.MyPlayer.MahTeam != ExcludePickup)
			{
				CurrentOwner = col.gameObject;
				HoldLength = 0;
				owned = true;
				Shado.SetActive(false);
				cstat.AddCarrying(gameObject);
				LastOwner = cstat.MyPlayer.MahTeam;
			}
			else
			{
				Reset();
			}
		}
	}
}
