/*
 * Counts collected shards by scanning every active object tagged Shard, and updates a
 * NumberDisplay with how many are left. When none remain it can end the challenge.
 */
using UnityEngine;

public class ShardManager : MonoBehaviour 
{
    public GameObject ShardCounter;
    public GameObject[] LastShards;

    private int Coll;
    public float ExcelTime = 15f;

    public int SuccessCount = 99;

    public bool ForceRoundEndWhenCollected = true;

    /// <summary>
    /// Returns Succeeded only when Coll is strictly above SuccessCount. With the default of 99, at
    /// least 100 shards are needed.
    /// </summary>
    public ChallengeStates HowdTheyDo()
    {
        if (Coll > SuccessCount)
            return ChallengeStates.Succeeded;
        return ChallengeStates.Failed;
    }
    public bool AllCollected()
    {
        GameObject[] shards = GameObject.FindGameObjectsWithTag("Shard");
        // Also returns true when no tagged shards are found.
        if (Coll >= shards.Length)
            return true;
        return false;
    }
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void Reset()
    {
        GameObject[] shards = GameObject.FindGameObjectsWithTag("Shard");
        ShardCounter.GetComponent<NumberDisplay>().Number = shards.Length;
        Coll = 0;
    }
    public void CollectedShard()
    {
        GameObject[] shards = GameObject.FindGameObjectsWithTag("Shard");
        bool anyleft = false;
        int leftcount = 0;
        LastShards = shards;
        for (int i = 0; i < shards.Length; i++)
        {
            if (shards[i].GetComponent<Shard>().Collected == false)
            {
                anyleft = true;
                leftcount += 1;
            }
        }
        ShardCounter.GetComponent<NumberDisplay>().Number = leftcount;
        // Coll is recounted from scratch each time: 5 shards with 2 left gives 3.
        Coll = shards.Length - leftcount;
        if ((anyleft == false) && (ForceRoundEndWhenCollected == true))
        {
            // Passes whether MasterTime is still within ExcelTime seconds.
            GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().Success(TimeWar.MasterTime <= ExcelTime);
        }
    }
}
