/*
 * Obstacle registered with TimeWar at Start; a Charged knight colliding with it turns the collider
 * into a trigger, hides the sprite and plays a sound until Reset.
 */
using UnityEngine;

public class Boulder : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		TimeWar.PickupAdd(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		KnightCode kck = col.gameObject.GetComponent<KnightCode>();
		if(kck!=null)
		{
			if(kck.Charged)
			{
				collider2D.isTrigger = true;
				GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<AudioSource>().Play();
			}
		}

	}
	public void Reset()
	{
		collider2D.isTrigger = false;
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
