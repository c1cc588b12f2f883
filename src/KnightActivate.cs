using UnityEngine;

public class KnightActivate : MonoBehaviour {
	public GameObject[] Knights;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Any object tagged Shot entering this trigger fires the HitOG animation trigger on every
	/// listed knight.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Shot") {
						for (int i = 0; i < Knights.Length; i++) {
								Knights [i].GetComponent <Animator> ().SetTrigger ("HitOG");
						}
				}
	}
}
