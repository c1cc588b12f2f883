/*
 * Redirects Shot-tagged objects: dir 0–3 means up, right, down, left, and Awake passes it to the
 * parent's animator. A shot keeps 1.1× its speed, is placed 0.24 from the parent along the new
 * direction and is told to rebound.
 */
using UnityEngine;

public class RotateActivate : MonoBehaviour {
	public int dir = 2;
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag == "Shot") {
			Vector3 direction=Vector3.zero;
			switch(dir)
			{
			case 0:
				direction = new Vector3(0,1,0);
				break;
			case 1:
				direction = new Vector3(1,0,0);
				break;
			case 2:
				direction = new Vector3(0,-1,0);
				break;
			case 3:
				direction = new Vector3(-1,0,0);
				break;
			}
			float MagnitVel = col.GetComponent<MagicShot>().ActiveVelocity.magnitude;
			col.GetComponent<MagicShot>().ActiveVelocity = (Vector2)direction*MagnitVel*1.1f;
			col.transform.position = transform.parent.position+direction*.24f;
			col.GetComponent<MagicShot>().Rebound();
		}
	}
	
	void Awake(){
		transform.parent.GetComponent<Animator>().SetInteger("Direction",dir);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
