/*
 * On Start, plays its sound and reports a point for MahTeam to the TimeWar object, or a lost point
 * if SetAsAnti already swapped the clip and sprite. SetAsAnti must therefore run right after
 * spawning, before Start.
 */
using UnityEngine;

public class PointScore : MonoBehaviour {

	public Teams MahTeam;
	public GameObject MahParent;
	
	public Sprite Negapoint;
	public AudioClip Antipointclip;
	
	bool Antipoint;
	
	public void SetAsAnti () {
		Antipoint = true;
		GetComponent<AudioSource>().clip = Antipointclip;
		GetComponent<SpriteRenderer>().sprite = Negapoint;
	}
	void Awake(){
	}
	void Start () {
		GameObject TimerWarrior = GameObject.Find("TimeWar");
		if(TimerWarrior != null){
			if(!Antipoint){
				GetComponent<AudioSource>().Play();
				TimerWarrior.GetComponent<TimeWar>().TeamScored(MahTeam,MahParent);
			}
			else{
				GetComponent<AudioSource>().Play();
				TimerWarrior.GetComponent<TimeWar>().TeamLostPoint(MahTeam,MahParent);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
