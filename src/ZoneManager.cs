using System;
using UnityEngine;

public class ZoneManager : MonoBehaviour
{
	public GameObject[] Zones;					// Challenge zones
	public float ExcelTime = 10;				// Excel time
	public GameObject ChallengeManager;			// Challenge Manager
	public GameObject ShardManager;				// Shard Manager, added onto for Progress Puzzles
	public int SuccessCount = 1;				// How many eyes need to be switched on? (YAH)
	
	private int validnumber;					// How many are correct right now
	
	public void Reset()
	{
		validnumber = 0;						// Nun are valid
		for(int i = 0; i < Zones.Length; i++)
		{
			Zones[i].GetComponent<EyeZone>().Valid = false;
		}
	}
	
	/// <summary>
	/// Only Succeeded or Failed come out here; validnumber is the count from the last GotsMine
	/// call.
	/// </summary>
	public ChallengeStates HowdTheyDo()			// Did we win?
	{
		if(validnumber >= SuccessCount)
		{
			return ChallengeStates.Succeeded;	// Yah we did
		}else{
			return ChallengeStates.Failed;		// boo
		}
	}
	
	public void GotsMine()
	{
		// Debes: Are all . . . they correct? Or at least do any have the same value as needed?
		bool Debes = true;
		// Recounted from scratch each call so repeated calls never double count.
		validnumber = 0;						// Nun still valid
		for(int i = 0; i < Zones.Length; i++)	
		{
			// Looking for contradictory values (Looking for debes)
			if(!Zones[i].GetComponent<EyeZone>().Valid)
			{
				// Debes is far
				Debes = false;
			}else{
				// Another bullet has been captured!
				validnumber++;
			}
		}
		// Nothing is reported on failure; an empty Zones array counts as all valid.
		if(Debes)
		{
			// Debes close, check for shards and write to record
			if(ShardManager == null)
			{
				// No shards to collect, so just do a standard success write
				ChallengeManager.GetComponent<ChallengeManager>().Success(TimeWar.MasterTime <= ExcelTime);
			}else{
				// Shards to collect, set the record around whether or not all were collected fast enough
				ChallengeManager.GetComponent<ChallengeManager>().Success(ShardManager.GetComponent<ShardManager>().AllCollected() && TimeWar.MasterTime <= ExcelTime);
			}
		}

	}
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
