/*
 * Button that arms a linked set of spike traps, then locks itself for BusyLength seconds. TripTrap
 * sets the Tripped animation trigger on each linked trap and gives it the team, the triggering
 * object and a color. It then shows the Down sprite and plays a sound. Update shows the Up sprite
 * again once the lockout has passed.
 */
using UnityEngine;

public class SpikeButton : MonoBehaviour {
    public GameObject[] MahTrap;
    public Sprite Up;
    public Sprite Down;
    public bool Busy;
    private float waitedbusy;
    public float BusyLength = 1.5f;

    
	public void TripTrap(Color c, Teams t, GameObject tripper)
    {
        if (!Busy)
        {
            for (int i = 0; i < MahTrap.Length; i++)
            {
                // Null slots in MahTrap are skipped, so an emptied entry does not stop the loop.
                if (MahTrap[i] != null)
                {
                    MahTrap[i].GetComponent<Animator>().SetTrigger("Tripped");
                    MahTrap[i].GetComponent<SpikeTrap>().ActivatingTeam = t;
                    MahTrap[i].GetComponent<SpikeTrap>().Activator = tripper;
                    MahTrap[i].GetComponent<SpikeTrap>().SetSpikeColor(c);
                }
            }
            Busy = true;
            waitedbusy = 0f;
            GetComponent<SpriteRenderer>().sprite = Down;
            GetComponent<AudioSource>().Play();
        }
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        waitedbusy += Time.deltaTime;
        if (Busy && waitedbusy > BusyLength)
        {
            Busy = false;
            GetComponent<SpriteRenderer>().sprite = Up;
        }
	
	}
}
