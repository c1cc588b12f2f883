/*
 * Handles a character's build action, found through its parent's parent. When CreateShot is set
 * and more than 0.2 seconds have passed, it either drops MyMine as a bomb at the character or acts
 * on the nearest Water or SpikeTrap collider within 0.015. Water becomes a bridge for the
 * character's team, and a spike trap is tripped with that player's colour and team.
 */
using UnityEngine;

public class BridgeBuilder : MonoBehaviour
{
	float cools = 0;
	float CoolDown = .2f;
	public GameObject MyMine;
	public bool CreateMine;
	public bool CreateShot = false;
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		cools += Time.deltaTime;
		// The cooldown keeps growing while idle, so the first request after a pause fires at once.
		if(cools > CoolDown && CreateShot)
		{
			cools = 0;
			CreateShot = false;
			if(!CreateMine)
			{
				Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position,.015f);
				if(cols.Length > 0)
				{
					// Among overlapping colliders, only Water and SpikeTrap tags compete for the
					// nearest one; other tags are ignored.
					float mindist = float.MaxValue;
					GameObject mincole = null;
					float dist;
					for(int i=0;i<cols.Length;i++)
					{
						if(cols[i].tag == "Water" || cols[i].tag == "SpikeTrap")
						{
							dist = (transform.position-cols[i].transform.position).magnitude;
							if(dist<mindist)
							{
								mincole = cols[i].gameObject;
								mindist = dist;
							}
						}
					}
					if(mincole != null)
					{
						if(mincole.tag == "Water")
						{
							WaterSection ws = mincole.GetComponent<WaterSection>();
							ws.BecomeBridge(transform.parent.parent.GetComponent<CharacterStats>().MahTeam, transform.parent.parent.gameObject);
						}
						else if(mincole.tag == "SpikeTrap")
						{
							mincole.GetComponent<SpikeButton>().TripTrap(transform.parent.parent.GetComponent<CharacterStats>().MyPlayer.MahColor,transform.parent.parent.GetComponent<CharacterStats>().MahTeam,transform.parent.parent.gameObject);
						}
					}
				}
			}
			else
			{
				GameObject go = Instantiate(MyMine,transform.parent.parent.position,new Quaternion()) as GameObject;
				go.GetComponent<Bomb>().CreatedBy = transform.parent.parent.gameObject;
			}
		}
		else
		{
			// A request made during cooldown is discarded, not queued.
			CreateShot = false;
		}
	}
}
