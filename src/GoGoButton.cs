using UnityEngine;

public class GoGoButton : MonoBehaviour {
	
	public GameObject TheThingThatMakesItGo; //The button thing
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//Go the things
	public void Googogogog(){
		// Forwards the button press to the ArenaOptions on the assigned object.
		TheThingThatMakesItGo.GetComponent<ArenaOptions>().ZHULIDOTHETHING();
	}
}
