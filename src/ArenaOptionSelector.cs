/*
 * Acts as the menu cursor: it holds the selected ArenaOption, forwards each input call to it with
 * its own GameObject, and places pairs of side markers around it. LeftSelectors and RightSelectors
 * run parallel to SelectorKey, one marker pair per option type, and must be at least as long.
 */
using UnityEngine;

public class ArenaOptionSelector : MonoBehaviour {

public GameObject[] LeftSelectors;
public GameObject[] RightSelectors;
public ArenaOptionType[] SelectorKey;
public GameObject TextOut;
public GameObject Selected;
private int sel;
	// Use this for initialization
	void Start () {
	// Selected must be assigned before the scene starts, since the cursor is placed on it here.
	MoveToPosition(Selected.transform.position,Selected.GetComponent<ArenaOption>().Width,0f);
	Selected.GetComponent<ArenaOption>().SetText(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateSelected (GameObject s)
	{
	Selected = s;
	}
	
	public void UpdateText (string s)
	{
	TextOut.GetComponent<TextBox>().MahString = s;
	}
	
	public void LockIn (ArenaOptionType po)
	{
	for (int c = 0; c < SelectorKey.Length; c++)
	{
	LeftSelectors[c].SetActive(false);
	RightSelectors[c].SetActive(false);}
	for (int c = 0; c < SelectorKey.Length; c++)
	{
	// Only the first pair whose key matches is shown; every other pair stays hidden from the first
	// loop.
	LeftSelectors[c].SetActive(SelectorKey[c]==po);
	RightSelectors[c].SetActive(SelectorKey[c]==po);
	if (SelectorKey[c]==po)
	{
	sel = c;
	break;}}
	}
	public void MoveToPosition (Vector3 pos,float w,float h)
	{
	transform.position = pos;
	for (int c = 0; c < SelectorKey.Length; c++)
	{
	LeftSelectors[c].transform.localPosition = new Vector3(-w,h,0f);
	RightSelectors[c].transform.localPosition = new Vector3(w,-h,0f);
	}
	}

	public void LockOut ()
	{
	// The unlocked look is the marker pair keyed to Toggle.
	LockIn (ArenaOptionType.Toggle);
	}
	
	public void Urp ()
	{
	Selected.GetComponent<ArenaOption>().Up(gameObject);
	}
	public void Dern () 
	{
	Selected.GetComponent<ArenaOption>().Down(gameObject);
	}
	public void Lerft ()
	{
	Selected.GetComponent<ArenaOption>().Left(gameObject);
	}
	public void Rert ()
	{
	Selected.GetComponent<ArenaOption>().Right(gameObject);
	}
	public void Arct1 ()
	{
	Selected.GetComponent<ArenaOption>().Act1(gameObject);
	}
	public void Arct2 ()
	{
	Selected.GetComponent<ArenaOption>().Act2(gameObject);
	}
}
