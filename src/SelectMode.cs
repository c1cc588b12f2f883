/*
 * Drives a vertical menu for all joined players. Up or Down moves a cyclic Selection across
 * Orptions and repositions two selector markers; Act1 turns the selection into a TimeModes value
 * and reports it to OptionsSequencer. Input is read only while Enarbled is true.
 */
using UnityEngine;

public class SelectMode : MonoBehaviour 
{
    public GameObject LeftSelector;
    public GameObject RightSelector;
    public GameObject[] Orptions;
    public float[] OrptionsWidth;
    public bool Enarbled;
    public GameObject ReportTo;
    public GameObject SucDust;
    private int Selection;
    /// <summary>
    /// Wraps Selection before indexing: with six options, -1 becomes 5 and 6 becomes 0. The
    /// selectors sit OrptionsWidth to either side of the option's world position, written as local
    /// positions. Orptions and OrptionsWidth must be the same length.
    /// </summary>
    private void MoveSelectors()
    {
        if (Selection >= Orptions.Length)
            Selection = 0;
        if (Selection < 0)
            Selection = Orptions.Length - 1;

        GetComponent<AudioSource>().Play();

        LeftSelector.transform.localPosition = Orptions[Selection].transform.position + new Vector3(-OrptionsWidth[Selection], 0f, 0f);
        RightSelector.transform.localPosition = Orptions[Selection].transform.position + new Vector3(OrptionsWidth[Selection], 0f, 0f);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Enarbled == true)
        {
            if((Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn)) || 
                (Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {
                   // Up and Down are checked independently. Pressing both in one frame leaves the
                   // selection where it was, but the sound plays twice.
                   Selection -= 1;
                   MoveSelectors();
            }
            if((Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn)) || 
                (Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {
                   Selection += 1;
                   MoveSelectors();
            }
            if((Input.GetButtonDown("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn)) || 
                (Input.GetButtonDown("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButtonDown("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButtonDown("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {

                TimeModes mode = TimeModes.None;
                // Indices 0 to 4 map to modes in menu order. Index 5 quits and leaves mode as
                // None, which is still passed to ModeSelect below.
                switch (Selection)
                {
                    case 0: { mode = TimeModes.Arena; break; }
                    case 1: { mode = TimeModes.Puzzle; break; }
                    case 2: { mode = TimeModes.Training; break; }
                    case 3: { mode = TimeModes.Record; break; }
                    case 4: { mode = TimeModes.About; break; }
                    case 5: { Application.Quit(); break; }
                }
                ReportTo.GetComponent<OptionsSequencer>().ModeSelect(mode);
                // SucDust is spawned at the prefab's own position and rotation.
                Instantiate(SucDust);
            }
        }
	}
}
