/*
 * Tracks a challenge's statues and reports the result. IveBeenMade counts one destruction and
 * shows on the TargetCounter display how many statues have not yet begun dying. When none are left
 * alive, it reports success to the ChallengeManager, passing whether TimeWar.MasterTime is within
 * ExceedTime. HowdTheyDo grades by comparing the destruction count with SuccessCount.
 */
using UnityEngine;

public class StatueManager : MonoBehaviour {
	public GameObject[] StatuesToMonitor;

    public GameObject TargetCounter;
    private int Destroyed;
    public float ExceedTime = 20f;
    public int SuccessCount = 9;
	public void Reset(){
        Destroyed = 0;
        this.TargetCounter.GetComponent<NumberDisplay>().Number = this.StatuesToMonitor.Length;
	}

    public void IveBeenMade(){
        bool allDead = true;
        int aliveCount = 0;
        // Aliveness is read from each MageStatue's BeginDying flag, not from the Destroyed tally.
        for(int i = 0; i < this.StatuesToMonitor.Length; i++){
            if(this.StatuesToMonitor[i].GetComponent<MageStatue>().BeginDying == false){
                allDead = false;
                aliveCount++;
            }
        }
        Destroyed++;
        this.TargetCounter.GetComponent<NumberDisplay>().Number = aliveCount;
        if(allDead){
            // The manager is found by name on each call; the bool says whether the clear came
            // within ExceedTime, which defaults to 20.
            GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().Success(TimeWar.MasterTime <= this.ExceedTime);
        }
    }

    public ChallengeStates HowdTheyDo()
    {
        if (Destroyed >= SuccessCount) return ChallengeStates.Succeeded;
        else return ChallengeStates.Failed;
    }
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
