/*
 * Implements a collectible. The first player-layer object to enter it records its player number,
 * spawns dust, hides body and shadow, and tells ShardManager. On Reset the shard reappears. If the
 * previous collector is among the given objects, it shows the PrevCollected sprite while that
 * character stays alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shard : MonoBehaviour 
{
    public GameObject ShardDust;
    public bool Collected;

    public GameObject Body;
    public GameObject Shado;

    public Sprite NotCollected;
    public Sprite PrevCollected;

    /// <summary>
    /// -100 means no one has collected this shard yet. The value persists across resets.
    /// </summary>
    private int GotMeLastRound = -100;
    private GameObject TrackFromLast;
    private bool trackingisgo = false;
	// Use this for initialization
	public void Reset (List<GameObject> objies) 
    {
        Collected = false;
        trackingisgo = false;
        Body.SetActive(true);
        Shado.SetActive(true);
        // Matches the last collector by ReallyLazyPlayerIntegerRef, so every object in objies
        // needs a CharacterStats.
        if (GotMeLastRound > -100)
        {
            for (int i = 0; i < objies.Count; i++)
            {
                if (objies[i].GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef == GotMeLastRound)
                {
                    TrackFromLast = objies[i];
                    trackingisgo = true;
                    break;
                }
            }
        }
        if (trackingisgo == true)
        {
            Body.GetComponent<SpriteRenderer>().sprite = PrevCollected;
        }
        else
        {
            Body.GetComponent<SpriteRenderer>().sprite = NotCollected;
        }
	}

    void Start()
    {

    }
	// Update is called once per frame
	void Update () 
    {
        if (trackingisgo == true)
        {
            // A destroyed tracked object compares equal to null in Unity, so either death or
            // removal reverts the sprite.
            if ((TrackFromLast == null) || (TrackFromLast.GetComponent<CharacterStats>().Deceased == true))
            {
                trackingisgo = false;
                Body.GetComponent<SpriteRenderer>().sprite = NotCollected;
            }
        }
	}
   
    void OnTriggerEnter2D(Collider2D col)
    {
        // Objects on layer 8 are expected to carry CharacterStats.
        if (col.gameObject.layer == 8)
        {
            if (Collected == false)
            {
                GotMeLastRound = col.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef;
                Instantiate(ShardDust, transform.position, transform.rotation);
                Body.SetActive(false);
                Shado.SetActive(false);
                Collected = true;
                GameObject.Find("ShardManager").GetComponent<ShardManager>().CollectedShard();
            }
        }
    }
}
