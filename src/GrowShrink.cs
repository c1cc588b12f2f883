using UnityEngine;

//This is used for the gun that zap's thingys all away-er and a-ha.
public class GrowShrink : MonoBehaviour {
	private float spenttime; //How long they've existed. this is short.
	public float TotalTime; //How long until total elimination

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.spenttime += Time.deltaTime; //Baby it's getting hot
		// Over TotalTime the sine argument runs 0 to pi, so scale goes 0 to 1 and back to 0,
		// peaking at half time.
		float halfsin = Mathf.Sin((this.spenttime/this.TotalTime)*Mathf.PI); //Because it starts bigger, will go back down
		this.transform.localScale = new Vector3(halfsin,halfsin,1); //Yup set yer scale, go down
		// Alpha dips to 0.8 at full size and is back at 1 at the ends.
		this.GetComponent<SpriteRenderer>().color = new Color(1,1,1, 1-(halfsin*0.2f)); //Fade away, but cool like soemthing
		if (this.spenttime > this.TotalTime) //Death by time
			Destroy(this.gameObject);
	}
}
