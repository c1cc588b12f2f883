/*
 * Shows a ghost marker that fades in and then follows a character's recorded script. Appear or
 * FollowIM bind it to a character's ScriptController, CharacterStats and CharacterMovement,
 * starting at the current ScriptIndex. After a one-second fade, Update blends the position from
 * Cur to Des over GoalTime. While the character is alive and has not scored, it tracks the live
 * ScriptIndex; otherwise it walks backward through the recorded positions one entry per segment.
 */
using UnityEngine;

public class LostSoul : MonoBehaviour {
	public GameObject Followin;
	private bool Forward = false;
	public int StartAction;
	/// <summary>
	/// These are set only by Appear or FollowIM, and Update reads them once AperTim reaches 1.
	/// </summary>
	private ScriptController CC;
	private CharacterStats CS;
	private CharacterMovement CM;
	public float AperTim = 0f;
	public Vector2 Cur;
	public Vector2 Des;
	public float DepartTime;
	public float GoalTime;

	public GameObject LostSoulSprite;
	public void Appear(GameObject gg){
		AperTim = 0f;
		CC = gg.GetComponent <ScriptController>();
		CS = gg.GetComponent <CharacterStats>();
		CM = gg.GetComponent <CharacterMovement>();
		StartAction = CC.ScriptIndex;
	}

	public void FollowIM(GameObject gg){
		CC = gg.GetComponent <ScriptController>();
		CS = gg.GetComponent <CharacterStats>();
		CM = gg.GetComponent <CharacterMovement>();
		StartAction = CC.ScriptIndex;
	}
	void MoveIndexBack(){
		if (CC.ThaScript.Count > 0 && StartAction > 0) {
			if (StartAction < CC.ThaScript.Count && StartAction > 0) {
				Cur = CC.ThaScript [StartAction].pos;
			}
			StartAction--;
			if (StartAction >= 0 && StartAction < CC.ThaScript.Count - 1) {
				Des = CC.ThaScript [StartAction].pos;
				DepartTime = Time.timeSinceLevelLoad;
				// Backward segments last 55% of the recorded gap. For example, entries stamped 4.0
				// and 5.0 give 0.55 seconds.
				GoalTime = (CC.ThaScript [StartAction + 1].TimeStamp - CC.ThaScript [StartAction].TimeStamp) * .55f;
								fptime = 0f;
						} else {
				// At the start of the script the marker stays put, and the index is held at zero.
				Des = Cur;
				GoalTime = 1;
				if(StartAction < 0){
					StartAction = 0;
				}
						}
				}
		}
	void MoveIndexForward(){
		if (CC.ThaScript.Count > 0 ) {
			if (StartAction < CC.ThaScript.Count && StartAction > 0) {
								Cur = CC.ThaScript [StartAction].pos;
						}
			// Forward mode jumps straight to the live index and uses the real recorded gap to the
			// previous entry as the segment length.
			StartAction = CC.ScriptIndex;
			if (StartAction < CC.ThaScript.Count - 1 && StartAction > 0) {
				Des = CC.ThaScript [StartAction].pos;
				DepartTime = Time.timeSinceLevelLoad;
				GoalTime = CC.ThaScript[StartAction].TimeStamp- CC.ThaScript[StartAction-1].TimeStamp;
								fptime = 0f;
						} else {
				Des = Cur;
				GoalTime = .1f;
						}
				}
		}
	float fptime = 0f;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (AperTim < 1f) {
			AperTim += Time.deltaTime;
			LostSoulSprite.GetComponent <SpriteRenderer>().color = new Color(1,1,1,AperTim * .5f);
				} else {
			if(GoalTime > 0){
				// fptime/GoalTime runs from 0 at Cur to 1 at Des.
				transform.position = Des * (fptime/GoalTime) + Cur * (1 - (fptime/GoalTime));
						}
			if (Forward) {
					// A score or a death flips the marker into backward mode.
					if (CM.ScoredThisRound || CS.Deceased) {
							Forward = false;
							StartAction = CC.ScriptIndex - 1;
						}
					if (StartAction != CC.ScriptIndex) {
							MoveIndexForward ();
						}
			} else {
					if (!CM.ScoredThisRound && !CS.Deceased) {
							Forward = true;
							StartAction = CC.ScriptIndex;
						}
					// Each backward step starts only once the current segment's time has run out.
					if (fptime >= GoalTime) {
						MoveIndexBack ();
						}
				}
				}
			fptime += Time.deltaTime;
	}
}
