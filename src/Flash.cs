using UnityEngine;

public class Flash : MonoBehaviour {

	SpriteRenderer rendz;
	/// <summary>
	/// 1.57 is about pi/2, so alpha starts at the sine peak, 1+orf.
	/// </summary>
	float val = 1.57f;
	public float rate = 1f;
	public float orf = 1f;
	

	void OnEnable(){
		val = 1.57f;
	}

	// Use this for initialization
	void Start () {
		rendz = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		val += rate * Time.deltaTime;
		// Alpha swings between orf-1 and orf+1; with orf 1 it runs 0 to 2, clamped when drawn.
		rendz.color = new Color(1,1,1, Mathf.Sin(val)+orf);
	}
}
