using UnityEngine;

/// <summary>
/// Public GameObject fields are set in the Unity inspector; unassigned ones stay null.
/// </summary>
public class ScoreBox : MonoBehaviour {
	public GameObject Shard;
	public GameObject AbilityBox;
	public GameObject ConditionText;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
