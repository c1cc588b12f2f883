/*
 * Awake pairs TeamArray[i] with ScoreArray[i]; a repeated team makes Dictionary.Add throw. Score
 * spawns the team's point here and sets its parent before the point's Start reports it. An
 * unmapped team throws on lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreChooser : MonoBehaviour {
	public Teams[] TeamArray;
	public GameObject[] ScoreArray;
	
	Dictionary<Teams,GameObject> Hookups;
	void Awake(){
	Hookups = new Dictionary<Teams, GameObject>();
	for(int i = 0;i<TeamArray.Length;i++){
		Hookups.Add(TeamArray[i],ScoreArray[i]);
		}
	}
	
	public void Score(Teams t,GameObject par){
		GameObject point = Instantiate(Hookups[t],transform.position,new Quaternion()) as GameObject;
		point.GetComponent<PointScore>().MahParent = par;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
