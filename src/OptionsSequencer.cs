/*
 * Drives an options menu through an Animator's "Mode" integer and "Proceed" trigger; the chosen
 * mode is kept in GlobalTimeWar.LastMode so that Awake restores it on reload.
 */
using UnityEngine;

public class OptionsSequencer : MonoBehaviour {

    public GameObject[] ZaPlayers;


    void Awake()
    {
        GetComponent<Animator>().SetInteger("Mode", (int)GlobalTimeWar.LastMode);
    }
    void Start()
    {
        PlayerzDataManag.Initialize();
    }
    public void ModeSelect(TimeModes m)
    {
        GetComponent<Animator>().SetInteger("Mode", (int)m);
        GetComponent<Animator>().SetTrigger("Proceed");
        GlobalTimeWar.LastMode = m;
        // Training records the same id as LastChallengeID that it then loads as a scene index.
        if (m == TimeModes.Training)
        {
            GlobalChallenge.LastChallengeID = 19;
            Application.LoadLevel(19);
        }
    }

    public void PlayerReady()
    {
        int removed = 0;
        int readied = 0;
        PlayerStatus[] stat = PlayerResources.TheStatusesRetty();
        for (int i = 0; i < stat.Length; ++i)
        {
            if (stat[i] == PlayerStatus.NotIn) removed++;
            else if(stat[i] == PlayerStatus.Waiting) readied++;
        }

        // Proceeds only when every joined player is Waiting: with one NotIn and three Waiting, 3
        // == 4 - 1.
        if (readied == 4 - removed)
        {
            GetComponent<Animator>().SetTrigger("Proceed");
        }
        
    }

    public bool IPickedMahTeam(Players thisguydid)
    {
        return true;
    }
	// Update is called once per frame
	void Update () {
        
	}
}
