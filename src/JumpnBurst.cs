/*
 * Teleports the object to random points inside a box of ±XBounds by ±YBounds around the world
 * origin, at randomized intervals. Each landing fires a burst from the sibling DustBurster, using
 * the next colour in BurstColor.
 */
using UnityEngine;

public class JumpnBurst : MonoBehaviour {
	public float XBounds = 2.4f;
	public float YBounds = .96f;
	public float JumpFreq = .3f;
	public float JumpVar = .1f;
	public float MinJumpDistance = .96f;
	public float BurstAmount = 8f;
	public float BurstVar = 3f;
	public float Speed = 2f;
	public float SpeedVar = 1.5f;
	public Color[] BurstColor;
	private int Colorindex = 0;
	// Use this for initialization
	void Start () {
		Jump ();
	}

	private float jumpprog = 0f;
	private float nextjump = 0f;
	private void Jump(){
		jumpprog = 0f;
		Vector2 ran = transform.position;
		// The sample starts at the current position, so its distance is zero and the loop runs at
		// least once when MinJumpDistance is positive.
		while ((ran - (Vector2)transform.position).magnitude < MinJumpDistance) {
			ran = new Vector2 (-XBounds + 2 * XBounds * Random.value, -YBounds + 2 * YBounds * Random.value);
				}
		// The wait is JumpFreq ± JumpVar, so the defaults give 0.2 to 0.4 seconds before Update
		// triggers the next jump.
		nextjump = JumpFreq + (-JumpVar + 2 * JumpVar * Random.value);
		transform.position = ran;
		GetComponent <DustBurster>().AndThisColor = BurstColor[Colorindex];
		// Casting to int truncates, so the defaults of 8 ± 3 give a particle count from 5 to 10
		// (11 only if Random.value is exactly 1).
		GetComponent <DustBurster>().TotalBursted = (int)(BurstAmount + (-BurstVar + 2 * BurstVar * Random.value));
		GetComponent <DustBurster>().Speed = Speed + (-SpeedVar + 2 * SpeedVar * Random.value);
		GetComponent <DustBurster>().Burst();
		Colorindex++;
		// BurstColor needs at least one entry, because index 0 is read on the very first jump from
		// Start.
		if (Colorindex >= BurstColor.Length) {
						Colorindex = 0;
				}
	}
	// Update is called once per frame
	void Update () {
		jumpprog += Time.deltaTime;
		if (jumpprog > nextjump) {
			Jump();
				}
	}
}
