/*
 * One entry of a grid menu, driven by an ArenaOptionSelector that calls the direction and action
 * methods on whichever entry it has selected, passing itself. While unlocked, direction calls move
 * the selector to the linked neighbour entry and show that entry's text. Button and Toggle entries
 * act at once on Act1. List and Number entries are locked in by Act1; while locked, Left and Right
 * step through list items or digit places, and for numbers Up and Down change the chosen digit.
 * Act1 again, or Act2, from the same selector unlocks.
 */
using UnityEngine;

public class ArenaOption : MonoBehaviour {

public GameObject[] Subs;
public Sprite[] Spriz;
public ArenaOptionType Op;
/// <summary>
/// For List entries Terxts, Varlues and Spriz are parallel per item; other types use Terxts[0], and
/// Toggle also uses Terxts[1] for the disabled state.
/// </summary>
public string[] Terxts;
public int[] Varlues;
public float height;
private GameObject LockedInSel;
public GameObject UpOption;
public GameObject DownOption;
public GameObject LeftOption;
public GameObject RightOption;
public bool LockSelector;
public int Selection;
/// <summary>
/// Half the horizontal spread of the selector's side markers when it rests on this entry.
/// </summary>
public float Width = .4f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Looks up the item whose stored value equals sv; if none matches, Selection keeps its
	/// previous index and that item's sprite is shown.
	/// </summary>
	public void SetSelectionFromValue (int sv)
	{
	if (Op == ArenaOptionType.List)
	{
	for (int c = 0; c<Varlues.Length;c++)
	{
	if (Varlues[c]==sv)
	{
	Selection = c;
	break;}}

	Subs[0].GetComponent<SpriteRenderer>().sprite = Spriz[Selection];
	}
	}
	
	public int SelectedValue ()
	{
	return Varlues[Selection];
	}
	
	public void LockIn (GameObject sel)
	{
	LockedInSel = sel;
	LockSelector = true;
	sel.GetComponent<ArenaOptionSelector>().LockIn(Op);
	if (Op == ArenaOptionType.Number)
	{
    // While locked on a number, the markers sit on the selected digit, offset vertically by height
    // instead of spread sideways.
    sel.GetComponent<ArenaOptionSelector>().MoveToPosition( Subs[0].GetComponent<NumberDisplay>().Digits[Selection].transform.position,0f,height);}
	}
	
	public void LockOut ()
	{
	LockSelector =false;
	if (LockedInSel != null)
	{
	LockedInSel.GetComponent<ArenaOptionSelector>().LockOut();
	}
   if (Op == ArenaOptionType.Number)
	{
    LockedInSel.GetComponent<ArenaOptionSelector>().MoveToPosition( gameObject.transform.position,Width,0f);}
	LockedInSel = null;
	}
	
	public void UpdateSelection (GameObject sel)
	{
	if (Op == ArenaOptionType.Number)
	{
	// Selection wraps at both ends, over the digit count for numbers and the sprite count for
	// lists: one step past the last index returns to 0, and one step below 0 goes to the last.
	if (Selection >= Subs[0].GetComponent<NumberDisplay>().Digits.Length)
	{
	Selection = 0;}
	else if (Selection < 0)
	{
	Selection = Subs[0].GetComponent<NumberDisplay>().Digits.Length-1;}
	sel.GetComponent<ArenaOptionSelector>().MoveToPosition( Subs[0].GetComponent<NumberDisplay>().Digits[Selection].transform.position,0f,height);
	sel.GetComponent<AudioSource>().Play();}
	if (Op == ArenaOptionType.List)
	{
	if (Selection >= Spriz.Length)
	{
	Selection = 0;}
	if (Selection < 0)
	{
	Selection = Spriz.Length-1;}
		Subs[0].GetComponent<SpriteRenderer>().sprite = Spriz[Selection];
	sel.GetComponent<AudioSource>().Play();}
	}

	public void Right (GameObject sel)
	{
	if (LockSelector == false)
	{
	if (RightOption!=null)
	{
	sel.GetComponent<ArenaOptionSelector>().MoveToPosition(RightOption.transform.position,RightOption.GetComponent<ArenaOption>().Width,0f);
	sel.GetComponent<AudioSource>().Play();
	sel.GetComponent<ArenaOptionSelector>().UpdateSelected(RightOption);
	RightOption.GetComponent<ArenaOption>().SetText(sel);
	}}
	else
	{
	// Digit index 0 is the ones place, the rightmost digit, so moving right lowers the
	// index. List options step the opposite way.
	if (Op == ArenaOptionType.Number)
	{
	Selection -= 1;}
	else
	{
	Selection += 1;}
	UpdateSelection(sel);
	SetText(sel);}
	}
	public void Left (GameObject sel)
	{
	if (LockSelector == false)
	{
	if (LeftOption != null)
	{
	sel.GetComponent<ArenaOptionSelector>().MoveToPosition(LeftOption.transform.position,LeftOption.GetComponent<ArenaOption>().Width,0f);
	sel.GetComponent<AudioSource>().Play();
	sel.GetComponent<ArenaOptionSelector>().UpdateSelected(LeftOption);
	LeftOption.GetComponent<ArenaOption>().SetText(sel);}}
	else
	{
	// Mirror of Right: moving left raises the digit index toward higher places.
	if (Op == ArenaOptionType.Number)
	{
	Selection += 1;}
	else
	{
	Selection -= 1;}
	UpdateSelection(sel);
	SetText(sel);}
	}
	public void SetText (GameObject sel)
	{
	if (Op == ArenaOptionType.Button)
	{
	sel.GetComponent<ArenaOptionSelector>().UpdateText(Terxts[0]);}
	if (Op == ArenaOptionType.List)
	{
	sel.GetComponent<ArenaOptionSelector>().UpdateText(Terxts[Selection]);}
	if (Op == ArenaOptionType.Number)
	{
	sel.GetComponent<ArenaOptionSelector>().UpdateText(Terxts[0]);}
	if (Op == ArenaOptionType.Toggle)
	{
	if (Subs[0].GetComponent<OptionEnableDisable>().OptionEnabled == true)
	{
	sel.GetComponent<ArenaOptionSelector>().UpdateText(Terxts[0]);}
	else
	{
	sel.GetComponent<ArenaOptionSelector>().UpdateText(Terxts[1]);}}
	}
	public void Up (GameObject sel)
	{
	if (LockSelector == false)
	{
	if (UpOption != null)
	{
	sel.GetComponent<ArenaOptionSelector>().MoveToPosition(UpOption.transform.position,UpOption.GetComponent<ArenaOption>().Width,0f);
	sel.GetComponent<AudioSource>().Play();
	sel.GetComponent<ArenaOptionSelector>().UpdateSelected(UpOption);
	UpOption.GetComponent<ArenaOption>().SetText(sel);}}
	else
	{
	if (Op == ArenaOptionType.Number)
	{
	// Selection is the digit place, so Up adds 10 to that power: place 0 adds 1, place 2 adds 100.
	int place = Selection;
	Subs[0].GetComponent<NumberDisplay>().Number += Mathf.RoundToInt(Mathf.Pow(10,place));
	sel.GetComponent<AudioSource>().Play();}}
	}
	public void Down (GameObject sel)
	{
	if (LockSelector == false)
	{
	if (DownOption != null)
	{
	sel.GetComponent<ArenaOptionSelector>().MoveToPosition(DownOption.transform.position,DownOption.GetComponent<ArenaOption>().Width,0f);
	sel.GetComponent<AudioSource>().Play();
	sel.GetComponent<ArenaOptionSelector>().UpdateSelected(DownOption);
	DownOption.GetComponent<ArenaOption>().SetText(sel);}}
	else
	{
	if (Op == ArenaOptionType.Number)
	{
	int place = Selection;
	Subs[0].GetComponent<NumberDisplay>().Number -= Mathf.RoundToInt(Mathf.Pow(10,place));
	sel.GetComponent<AudioSource>().Play();}}
	}
	public void Act1 (GameObject sel)
	{
	if (Op == ArenaOptionType.Button)
	{
	Subs[0].GetComponent<GoGoButton>().Googogogog();}
	else if (Op == ArenaOptionType.Toggle)
	{
	Subs[0].GetComponent<OptionEnableDisable>().ToggleOption();
	sel.GetComponent<AudioSource>().Play();
	SetText(sel);}
	else
	{
	// Only List and Number entries reach here: Act1 toggles the lock, but unlocking needs the same
	// selector that locked in.
	if (LockSelector == false)
	{
	LockIn(sel);}
	else if (sel.transform == LockedInSel.transform)
	{
	LockOut();}}
	}
	public void Act2 (GameObject sel)
	{

	// Act2 only ever unlocks, and only for the selector that holds the lock.
	if (LockedInSel != null)
	{
	if (sel.transform == LockedInSel.transform)
	{
	LockOut();}}
	}
}
