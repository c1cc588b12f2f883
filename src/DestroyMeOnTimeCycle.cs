using UnityEngine;

public class DestroyMeOnTimeCycle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Registers this object with TimeWar so it can be cleared when the time cycle runs.
		TimeWar.INeedToBeCleared(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
