using UnityEngine;

public class Grow : MonoBehaviour {

	private float ShrinkTim;
	public float GrowTime = 0.5f;
	public float GrowFactor = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ShrinkTim += Time.deltaTime;
		// The object is destroyed once GrowTime passes, but this frame still updates colour and
		// scale.
		if (ShrinkTim > GrowTime)
			Destroy(this.gameObject);
		//WHATTA POLYNOMINA
		GetComponent<SpriteRenderer>().color = new Color(1,1,1, 1-0.5f*(ShrinkTim/GrowTime));
		transform.localScale = new Vector3(GrowFactor*(1-(ShrinkTim/GrowTime)*(ShrinkTim/GrowTime)), GrowFactor*(1-(ShrinkTim/GrowTime)*(ShrinkTim/GrowTime)), 1);
	}
}
