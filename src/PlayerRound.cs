/*
 * Fills one player's cell in a round's results: round and total points in the player's colour, a
 * marker when the class was randomised, and the class sprite.
 */
using UnityEngine;

public class PlayerRound : MonoBehaviour {
		public Sprite[] BattleClass;
		public GameObject THISRND;
		public GameObject TTLRND;
		public GameObject Clarss;
		public GameObject Random;
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetPlayer(RoundResults rr,int i,Color c){
		THISRND.GetComponent<NumberDisplay>().DisplayColor = c;
		TTLRND.GetComponent<NumberDisplay>().DisplayColor = c;
		THISRND.GetComponent<NumberDisplay>().Number = rr.ThisRoundPoints[i];
		TTLRND.GetComponent<NumberDisplay>().Number = rr.TotalRoundPoints[i];
		if(rr.Randomed[i]){
			Random.SetActive(true);
		}
		else{
			Random.SetActive(false);
		}
		// BattleClass is ordered Knight, Mage, Builder; any other class keeps the previous sprite.
		switch(rr.ClassSelected[i]){
		case BattleClasses.Knight:
			Clarss.GetComponent<SpriteRenderer>().sprite=BattleClass[0];
			break;
		case BattleClasses.Mage:
			Clarss.GetComponent<SpriteRenderer>().sprite=BattleClass[1];
			break;
		case BattleClasses.Builder:
			Clarss.GetComponent<SpriteRenderer>().sprite=BattleClass[2];
			break;
		}
	}
}
