/*
 * Runs the arena setup screen. On start it loads the saved settings into the static
 * YeAllMightyArenaOptions store and copies them into the menu widgets. Each frame it turns the
 * direction and action buttons of any player who is in into calls on the shared selector.
 * ZHULIDOTHETHING reads the widgets back into the store, saves it, and loads the chosen arena
 * scene.
 */
using UnityEngine;

public class ArenaOptions : MonoBehaviour {

public GameObject VictoryPoints;
public GameObject RoundLength;
public GameObject Rounds;
public GameObject ArenaListOption;
public GameObject ScoringModeListOption;
public GameObject RoundSelectionListOption;
public GameObject FriendFire;
public GameObject QuicknRound;
public GameObject Selector;
private float selectioncool;
public int Selection;
	// Use this for initialization
	void Start () {
	// Loading must come first, or the widgets would show the store's default values instead of the
	// saved ones.
	YeAllMightyArenaOptions.Initialize();
	
	CheckWithTheAllMighty();
	}
	
	void CheckWithTheAllMighty ()
	{
	RoundLength.GetComponent<NumberDisplay>().Number = YeAllMightyArenaOptions.RoundLength;
	Rounds.GetComponent<NumberDisplay>().Number = YeAllMightyArenaOptions.Rounds;
	VictoryPoints.GetComponent<NumberDisplay>().Number = YeAllMightyArenaOptions.VictoryPoints;
	// The list options hold enum values as plain integers in their value arrays, so the enums are
	// cast to int for the lookup and cast back when reading.
	ScoringModeListOption.GetComponent<ArenaOption>().SetSelectionFromValue((int)YeAllMightyArenaOptions.Mode);
	ArenaListOption.GetComponent<ArenaOption>().SetSelectionFromValue(YeAllMightyArenaOptions.ArenaID);
	RoundSelectionListOption.GetComponent<ArenaOption>().SetSelectionFromValue((int)YeAllMightyArenaOptions.SelMod);
	FriendFire.GetComponent<OptionEnableDisable>().OptionEnabled=YeAllMightyArenaOptions.FriendlyFire;
	QuicknRound.GetComponent<OptionEnableDisable>().OptionEnabled=YeAllMightyArenaOptions.QuickPick;
	}
	void SetOptions ()
	{
	// Each value lands in a field that is saved as one byte, so it should stay within 0 to 255 to
	// survive a save and reload.
	YeAllMightyArenaOptions.RoundLength = (int)RoundLength.GetComponent<NumberDisplay>().Number;
	YeAllMightyArenaOptions.Rounds = (int)Rounds.GetComponent<NumberDisplay>().Number;
	YeAllMightyArenaOptions.VictoryPoints = (int)VictoryPoints.GetComponent<NumberDisplay>().Number;
	YeAllMightyArenaOptions.Mode = (ScoringModes)ScoringModeListOption.GetComponent<ArenaOption>().SelectedValue();
	YeAllMightyArenaOptions.ArenaID = ArenaListOption.GetComponent<ArenaOption>().SelectedValue();
	YeAllMightyArenaOptions.SelMod = (SelectionModes)RoundSelectionListOption.GetComponent<ArenaOption>().SelectedValue();
	YeAllMightyArenaOptions.FriendlyFire = FriendFire.GetComponent<OptionEnableDisable>().OptionEnabled;
	YeAllMightyArenaOptions.QuickPick = QuicknRound.GetComponent<OptionEnableDisable>().OptionEnabled;
	}
	
	public void ZHULIDOTHETHING ()
	{
	SetOptions();
	YeAllMightyArenaOptions.SaveOrptions();
	// ArenaID is passed straight to Application.LoadLevel, so the arena list's values act as scene
	// indices.
	Application.LoadLevel(YeAllMightyArenaOptions.ArenaID);
	}
	// Update is called once per frame
	void Update () {
	// && binds tighter than ||, so each clause pairs one player's button with that player being
	// in; any match fires the action once per frame, even if several players press together.
	if (Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	// There is one selector, so all players share a single cursor.
	Selector.GetComponent<ArenaOptionSelector>().Urp();}
	if (Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	Selector.GetComponent<ArenaOptionSelector>().Dern();}
	if (Input.GetButtonDown("PlayerOneLeft") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoLeft") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeLeft") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourLeft") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	Selector.GetComponent<ArenaOptionSelector>().Lerft();}
	if (Input.GetButtonDown("PlayerOneRight") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoRight") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeRight") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourRight") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	Selector.GetComponent<ArenaOptionSelector>().Rert();}
	if (Input.GetButtonDown("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	Selector.GetComponent<ArenaOptionSelector>().Arct1();}
	if (Input.GetButtonDown("PlayerOneAct2") && PlayerResources.PlayerIsIn(Players.Woarn) ||
	Input.GetButtonDown("PlayerTwoAct2") && PlayerResources.PlayerIsIn(Players.Tuer)
	||  Input.GetButtonDown("PlayerThreeAct2") && PlayerResources.PlayerIsIn(Players.Shree)
	|| Input.GetButtonDown("PlayerFourAct2") && PlayerResources.PlayerIsIn(Players.Fuor))
	{
	Selector.GetComponent<ArenaOptionSelector>().Arct2();}
	selectioncool+=Time.deltaTime;
	}
}
