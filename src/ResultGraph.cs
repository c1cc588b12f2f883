/*
 * Builds and animates the results graph. Start takes the stored round results. Begin lays out
 * per-round player cells, one graph point per player per round chained to that player's next
 * point, and a bar per round sized by round time. Afterwards Update steps every point and sets
 * Done once all have arrived.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultGraph : MonoBehaviour {
		public GameObject PlayerRoundTemplate;
		public GameObject PlayerPointGraphTemplate;
		public GameObject PixelTemplate;
		public GameObject RoundDisplay;
		public bool Done;
		public bool Begun;
		public List<RoundResults> RounderResulter;
		List<GameObject> GraphStuff;
		public float YHeight = .72f;
	// Use this for initialization
	void Start () {
	RounderResulter = ArenaBattleResults.LastRoundResults;
	}
	
	// Update is called once per frame
	void Update () {
		// All dots are updated before any line. notdone records whether any point has not yet
		// arrived.
		bool notdone = false;
		if(Begun){
			if(!Done){
				for(int i = 0;i<GraphStuff.Count;i++){
					GraphStuff[i].GetComponent<GraphPoint>().UpdateDot();
				}
				
				for(int i = 0;i<GraphStuff.Count;i++){
					GraphStuff[i].GetComponent<GraphPoint>().UpdateLine();
					if(!GraphStuff[i].GetComponent<GraphPoint>().arrived){
						notdone = true;
					}
				}
				
				if(!notdone){
					Done = true;
				}
			}
			
		}
	}
	
	public void Begin(){
		Begun = true;
		int NumberOfRounds = RounderResulter.Count;
		Players[] playasses = PlayerResources.PlayingPlayers();
		// The origin moves 0.12 left per round, half the 0.24 column spacing; 5 rounds start at
		// −0.6, with the last column at 0.36.
		RoundDisplay.transform.position = new Vector3(NumberOfRounds*-.12f,.2f,0);
		float MaxScore = float.MinValue;
		float AvailRoundLader = YeAllMightyArenaOptions.RoundLength;
		int[] RunningTotal = new int[playasses.Length];
		List< List<GameObject>> carriedDots = new List< List<GameObject>>();
		
		for(int i = 0;i<playasses.Length;i++){
			carriedDots.Add(new List<GameObject>());
		}
		
		// The first pass finds the highest running total any player reaches after any round.
		for(int j = 0;j<NumberOfRounds;j++){
			for(int i = 0;i<playasses.Length;i++){
			RunningTotal[i]+= RounderResulter[j].ThisRoundPoints[i];
			if(RunningTotal[i]>MaxScore){
				MaxScore = RunningTotal[i];
			}
			}
		}
		// Rounds the graph top up to a multiple of 5: 12 becomes 15, while 10 stays 10.
		if(MaxScore % 5f != 0){
			MaxScore += 5 - MaxScore%5f;
		}
		
		GraphStuff = new List<GameObject>();
		// Totals restart so the second pass can give each point the running total up to its round.
		RunningTotal = new int[playasses.Length];
		for(int j = 0;j<NumberOfRounds;j++){
			for(int i = 0;i<playasses.Length;i++){
				Color colorr = PlayerResources.GetColor(playasses[i]);
				GameObject newdisplay = Instantiate(PlayerRoundTemplate) as GameObject;
				// Cells step 0.24 right per round and 0.44 down per player, starting 0.24 below
				// the origin.
				newdisplay.transform.position = new Vector3(
					RoundDisplay.transform.position.x + j*.24f,
					RoundDisplay.transform.position.y - .24f+ i*-.44f,
					RoundDisplay.transform.position.z);
				newdisplay.GetComponent<PlayerRound>().SetPlayer(RounderResulter[j],i,colorr);
				newdisplay.transform.parent = RoundDisplay.transform;
				
				GameObject newdisplay2 = Instantiate(PlayerPointGraphTemplate) as GameObject;
				RunningTotal[i]+= RounderResulter[j].ThisRoundPoints[i];
				newdisplay2.GetComponent<GraphPoint>().GraphMax = MaxScore;
				newdisplay2.GetComponent<GraphPoint>().Value = RunningTotal[i];
				newdisplay2.GetComponent<GraphPoint>().Last = j == NumberOfRounds-1;
				newdisplay2.GetComponent<GraphPoint>().YScale = YHeight;
				newdisplay2.GetComponent<GraphPoint>().SetColor(colorr);
				newdisplay2.transform.position = new Vector3(
					RoundDisplay.transform.position.x + j*.24f,
					0,RoundDisplay.transform.position.z);
				
				newdisplay2.transform.parent = RoundDisplay.transform;
				// Each point becomes the previous round's NextDot for the same player, chaining
				// one line per player.
				if(j > 0){
				carriedDots[i][j-1].GetComponent<GraphPoint>().NextDot = newdisplay2.GetComponent<GraphPoint>().Dot;
				}
				carriedDots[i].Add(newdisplay2);
				GraphStuff.Add(newdisplay2);
			}
			var newpix = Instantiate(PixelTemplate) as GameObject;
			// Round time as a fraction of round length sets the bar. A round lasting half the
			// length gives 0.5, so with YHeight 0.72 the bar is centred 0.18 above the origin with
			// y scale 36.
			float LengthVer = RounderResulter[j].RoundTime/AvailRoundLader;
			newpix.transform.position = new Vector3(
					RoundDisplay.transform.position.x + j*.24f,
					RoundDisplay.transform.position.y + YHeight*LengthVer*.5f,
					RoundDisplay.transform.position.z);
			newpix.transform.localScale = new Vector3(24,YHeight*LengthVer*100f,1);
			newpix.transform.parent = RoundDisplay.transform;
		}
	
	}
}
