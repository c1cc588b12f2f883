using UnityEngine;

/// <summary>
/// Fades and shrinks its object to nothing over ShrinkTime seconds, then destroys it.
/// </summary>
public class Shrink : MonoBehaviour {
    private float ShrinkTim;
    public float ShrinkTime = .5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Destroy takes effect at the end of the frame, so the lines below still run once with a
        // slightly negative alpha and scale.
        ShrinkTim += Time.deltaTime;
        if (ShrinkTim > ShrinkTime) Destroy(this.gameObject);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1-ShrinkTim / ShrinkTime);
        transform.localScale = new Vector3(1 - ShrinkTim / ShrinkTime, 1 - ShrinkTim / ShrinkTime, 1);
	
	}
}
