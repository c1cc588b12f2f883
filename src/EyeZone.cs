using UnityEngine;

//This one checks for specific acties, or any character when a switch in sorting with bodies
public class EyeZone : MonoBehaviour {

	public bool Valid; //Whether this acty is present or not
	public string ActyTag = "";
	public GameObject ZoneMaster; //ZoneManager
	public bool OrCharacters;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		// && binds tighter than ||, so a matching tag always counts and the layer check only
		// counts when OrCharacters is set.
		if (col.tag == ActyTag || OrCharacters && col.gameObject.layer == 8){
			Valid = true; 
			ZoneMaster.GetComponent<ZoneManager>().GotsMine();
		}
	}
	/// <summary>
	/// Exit clears Valid without telling ZoneMaster; only entering triggers GotsMine.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (col.tag == ActyTag || OrCharacters && col.gameObject.layer == 8)
			Valid = false; //Dis shit right why
	}
}
