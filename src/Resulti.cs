/*
 * Builds the match-end screen from ArenaBattleResults. With a winner, it tints the background,
 * sign, burst and dust effects from the winner's colour and shows their logo and name. With none,
 * it greys the background, shows the no-contest sprite and tells the animator to skip results.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resulti : MonoBehaviour {
	public GameObject WinnerDisplay;
	public GameObject Background;
	public GameObject VicSign;
	
	public GameObject ResultsScren;
	public GameObject Namez;
	public GameObject Burster;
	public bool MoveOn;
	
	Dictionary<Players,string> LazyFuckingLookup;
	
	public Sprite NoContestSprite;
	
	public GameObject[] VictoryDusters;
	
	public void ShuffleOnMate(){
		Application.LoadLevel("OptionsReggie");
		
	}
	// Use this for initialization
	void Start () {
	LazyFuckingLookup = new Dictionary<Players, string>();
	LazyFuckingLookup.Add(Players.Woarn,"One");
	LazyFuckingLookup.Add(Players.Tuer,"Two");
	LazyFuckingLookup.Add(Players.Shree,"Three");
	LazyFuckingLookup.Add(Players.Fuor,"Four");
	
		if(ArenaBattleResults.TheWinnarIs!= Players.Nern){
		Color wincolor = PlayerResources.GetColor(ArenaBattleResults.TheWinnarIs);
		// Background keeps a third of each channel; pure red (1,0,0) gives (0.33,0,0). The burst
		// colours are 0.9+0.1·c and 0.3+0.7·c, and the dusters 0.33+0.66·c at 0.8 alpha.
		Background.GetComponent<SpriteRenderer>().color = new Color(wincolor.r*.33f, wincolor.g*.33f, wincolor.b*.33f,1);
		VicSign.GetComponent<SpriteRenderer>().color = wincolor;
		WinnerDisplay.GetComponent<SpriteRenderer>().sprite = PlayerResources.GetWinningLogo( ArenaBattleResults.TheWinnarIs);
		Namez.GetComponent<TextBox>().MahString = PlayerResources.ThePlayNames[ ArenaBattleResults.TheWinnarIs];
		Burster.SetActive(true);
		Burster.GetComponent<JumpnBurst>().BurstColor = new Color[2];
			Burster.GetComponent<JumpnBurst>().BurstColor[0] = new Color(
				(.9f+wincolor.r*.1f), (.9f+wincolor.g*.1f), (.9f+wincolor.b*.1f), 1);
			Burster.GetComponent<JumpnBurst>().BurstColor[1] = new Color(
				(.3f+wincolor.r*.7f), (.3f+wincolor.g*.7f), (.3f+wincolor.b*.7f), 1);
		for(int i = 0;i<VictoryDusters.Length;i++){
		VictoryDusters[i].GetComponent<Duster>().ChangeColor = new Color(
			(.33f+wincolor.r*.66f), (.33f+wincolor.g*.66f), (.33f+wincolor.b*.66f), .8f);
		}
		
		}
		else{
		Background.GetComponent<SpriteRenderer>().color = new Color(.66f,.66f,.66f,1);
		VicSign.GetComponent<SpriteRenderer>().sprite = NoContestSprite;
		GetComponent<Animator>().SetBool("SkipResults",true);
		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// All four players' buttons count, but only once MoveOn is set.
		if( Input.GetButtonDown("PlayerOneAct1") || Input.GetButtonDown("PlayerTwoAct1") || Input.GetButtonDown("PlayerThreeAct1") || Input.GetButtonDown("PlayerFourAct1") ){
			if(MoveOn){
				Burster.SetActive(false);
				GetComponent<Animator>().SetTrigger("Proceed");
			}
		}
	}
	
	public void BeginResults(){
		ResultsScren.GetComponent<ResultGraph>().Begin();
	}
}
