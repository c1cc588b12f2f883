/*
 * Keeps one live copy of TemplateObjie at this transform. Reset destroys the old copy, and its
 * tracker if it has a Chandler, then spawns anew. Start registers with TimeWar only once.
 */
using UnityEngine;

public class ResetSpawner : MonoBehaviour {
	public GameObject TemplateObjie;
	GameObject instance;
	bool Registered;
	public void Reset(){
		if (instance != null) {
				Chandler c = instance.GetComponent<Chandler>();
				if(c!= null){
					c.DestroyTrackerToo();
				}
				Destroy (instance);
		}
		instance = Instantiate (TemplateObjie, transform.position, transform.rotation) as GameObject;
	}
	
	// Use this for initialization
	void Start () {
		if(!Registered)
		{
		Registered = true;
		TimeWar.PickupAdd(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
