using UnityEngine;

/// <summary>
/// Either picks an existing free name from the saved list or builds a new four-letter name one slot
/// at a time.
/// </summary>
public class NameSignIn : MonoBehaviour {

	// Use this for initialization
	public GameObject Coordinator;
	public GameObject Text;
	public string Key;
	public string CurName;
	public Players MahPlayer;
	public bool CreateNew;
	public int SelIndex;
	public bool GoToCreateNew;
	public GameObject Selector;
	public GameObject LetterSelector;
	/// <summary>
	/// Each slot starts at index 26 into Key, and the value wraps at both ends of Key.
	/// </summary>
	private int[] Lookup = {26,26,26,26};
	public char[] WorkinName = { ' ',' ',' ',' '};
	public void ChangeLetter(int i) {

		if(CreateNew)
		{
			Lookup[SelIndex]+=i;
			if(Lookup[SelIndex]>=Key.Length)
			{
				Lookup[SelIndex]=0;
			}
			if(Lookup[SelIndex]<0)
			{
				Lookup[SelIndex]=Key.Length-1;
			}
			WorkinName[SelIndex] = Key[Lookup[SelIndex]];
			Text.GetComponent<TextBox>().TextCOl=Color.white;
			Text.GetComponent<TextBox>().MahString=new string(WorkinName);//Update the text to account for the name changes.
		}
		

	}
	public void MoveSelector(int i)
	{
		int movement=i;
		GoToCreateNew=false;
		
		if(CreateNew)
		{
			
			SelIndex+=movement;
			if(SelIndex>=Lookup.Length)
			{
				SelIndex=0;
			}
			if(SelIndex<0)
			{
				SelIndex=Lookup.Length-1;
			}
			// Each letter slot is .1 units to the right of the previous one.
			LetterSelector.transform.position = Text.transform.position + new Vector3(SelIndex*.1f,0,0);
		}else
		{
			bool found=false;
			// Skips names already signed in by other players; the position one past the list end
			// means NEW.
			while(!GoToCreateNew && !found)
			{
				SelIndex+=movement;
				if(SelIndex<0)
				{
					SelIndex = PlayerzDataManag.Namez.Count;
				}
				if(SelIndex>=PlayerzDataManag.Namez.Count)
				{
					// With no saved names it always lands on NEW and never wraps to zero.
					if(PlayerzDataManag.Namez.Count>0 && SelIndex>=PlayerzDataManag.Namez.Count+1)
					{
						SelIndex=0;
					}else
					{
						GoToCreateNew=true;
					}
				}
				if(GoToCreateNew)
				{
					Text.GetComponent<TextBox>().TextCOl=new Color(.98f,.8f,.2f);
					Text.GetComponent<TextBox>().MahString="NEW";
				}
				else if(!PlayerzDataManag.IsPlayerSignedIn(PlayerzDataManag.Namez[SelIndex]))
				{
					found=true;
					CurName=PlayerzDataManag.Namez[SelIndex];
					Text.GetComponent<TextBox>().TextCOl=Color.white;
					Text.GetComponent<TextBox>().MahString=CurName;
				}else
				{
					// A zero step would never move past a taken name, so it switches to stepping
					// forward.
					if(movement==0)
					{
						movement=1;
					}
				}
			}
		}
	}
	void AcceptedLetsGo()
	{
		PlayerResources.PlayerUnRegName(MahPlayer);
		PlayerResources.PlayerRegName(MahPlayer,CurName);
		Coordinator.GetComponent<CharacterRegister>().SetStatus(PlayerStatus.Waiting);
	}
	void WaitBackUp()
	{
		Coordinator.GetComponent<CharacterRegister>().SetStatus(PlayerStatus.Pending);
	}
	public void Accept()//Woo hoo, sign in we're gettin' yer name signed in
	{
		if(CreateNew)
		{
			string work = new string(WorkinName);
			// A new name is only saved from the last slot and only if it isn't blank or already
			// taken; earlier slots just move right.
			if(SelIndex==3 && !string.IsNullOrEmpty(work.Trim()) && !PlayerzDataManag.PlayerExists(work))
			{
				PlayerzDataManag.AddPlayer(work);
				CreateNew=false;
				DisableCreateNew();
				CurName=work;
				AcceptedLetsGo();
			}else
			if(SelIndex<3)
			{
				ChangeLetter(0);
				MoveSelector(1);
			}
		}else if(!GoToCreateNew)//If we're not switchin' to create mode, move on.
		{
			if(!PlayerzDataManag.IsPlayerSignedIn(CurName))//check to see if someone else is already signed in with this name
			{
				AcceptedLetsGo();
			}else
			{
				MoveSelector(1);//iterate
			}
		}else
		{
			EnableCreateNew();
		}
		
	}
	void EnableCreateNew()
	{
		GoToCreateNew=false;
		CreateNew=true;
		SelIndex=0;
		LetterSelector.SetActive(true);
		Selector.SetActive(false);
		MoveSelector(0);
		ChangeLetter(0);
		Text.GetComponent<TextBox>().MahString="    ";
	}
	void DisableCreateNew()
	{
		SelIndex=0;
		LetterSelector.SetActive(false);
		Selector.SetActive(true);
		GoToCreateNew=false;
		CreateNew=false;
		MoveSelector(0);
	}
	public void Back()
	{
		if(CreateNew)
		{
			if(SelIndex==0)
			{
				// Backing out of the first letter returns to the name list.
				CreateNew=false;DisableCreateNew();
			}else
			{
				MoveSelector(-1);
			}
		}else
		{
		
			WaitBackUp();
		}
	}
	void Start () {
		MoveSelector(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
