/*
 * Shows a float as one sprite per digit on Digits, with Digits[0] the rightmost. Setting Number
 * clamps the value to Min/Max and redraws it. Clicking the display starts editing, which zeroes
 * the value and then appends typed characters.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(Collider2D))]
public class NumberDisplay : MonoBehaviour {//Don't Mess With Digits[] (Seriously Don't full dump, let editor mess this)
	public string InputString;//Match with Sprites
	public Sprite[] Sprites;
	public Color DisplayColor = Color.white;
	public bool DisplayLeadingZeros;
	public bool DisplayPositive;
	public int DecimalPoints;
	public Dictionary<char,Sprite> LookupSprites;
	public float Max =float.MaxValue;
	public float Min =float.MinValue;
	public bool HideIfEmpty;
	public GameObject[] Digits;//Make sure similar displays have their number of digits match, ugly if not.
	private bool Displaying=true;
	private float number;
	public bool CanEdit = false;
	public float Number { 
		get{return number;}
		set{
			number=value;
			UpdateNumber();
				}
	}
	private bool Editing=false;
	void OnMouseOver()
	{
		IsOver=true;
		if(Input.GetMouseButton(0))
		{
			Editing=true;
			Number=0;
		}
	}
	void OnMouseExit()
	{
		IsOver=false;
	}
	private bool IsOver;
	private void UpdateNumber()
	{
		// Built lazily, since Number may be set before this component's Start runs.
		if(LookupSprites==null)
		{//ensure initialized when called from a number allocating script. If the awake function for this script is called after the number changing AI goes online. 
			Initialize();
		}
		if(number>Max)
		{
			number=Max;
		}
		if(number<Min)
		{
			number=Min;
		}
		string num = number.ToString();
		bool belowzero = number<0;
		bool abovezero = number>0;
		// The minus sign is stripped; negative values are shown in red instead.
		if(belowzero)
		{
		num=num.TrimStart(new char[]{'-'});
		}
		int decimalindex=num.LastIndexOf(".");
		if(decimalindex>-1)
		{
			// Truncates without rounding: "3.14159" with DecimalPoints 2 gives index 1, and 2 < 5,
			// so Remove(4) leaves "3.14". With 0 the point itself stays.
			if(decimalindex+1 < num.Length -DecimalPoints)
			{
				num = num.Remove(decimalindex + 1 + DecimalPoints); 
			}

		}
		// Reversed so index 0 is the last character: "3.14" becomes "41.3", matching Digits[0] as
		// the rightmost digit.
		char[] re = new char[num.Length];
		for(int ii = 0; ii < num.Length; ii++)
		{
			re[re.Length-1-ii] = num[ii];
		}
		num = new string(re);
		for(int  i =0; i< Digits.Length; i++)
		{

			Digits[i].GetComponent<SpriteRenderer>().sprite=null;
			Digits[i].GetComponent<SpriteRenderer>().enabled=false;
			if(belowzero)
			{
				Digits[i].GetComponent<SpriteRenderer>().color = Color.red;
			}else if(abovezero && DisplayPositive)
			{
				Digits[i].GetComponent<SpriteRenderer>().color = Color.green;

			}else
			{
				Digits[i].GetComponent<SpriteRenderer>().color = DisplayColor;
			}
			if(i>=num.Length)
			{
				// Slots past the string are blank, or '0' sprites, which need '0' in InputString.
				if(DisplayLeadingZeros)
				{
					Digits[i].GetComponent<SpriteRenderer>().enabled=true;
					Digits[i].GetComponent<SpriteRenderer>().sprite=LookupSprites['0'];
				}
			}else if(LookupSprites.ContainsKey(num[i]))
			{
				Digits[i].GetComponent<SpriteRenderer>().enabled=true;
				Digits[i].GetComponent<SpriteRenderer>().sprite=LookupSprites[num[i]];
			}
		}
		if(number==0 && HideIfEmpty)
		{
			if(Displaying)
			{
				Displaying=false;
			}
		}else if(number!=0 && HideIfEmpty)
		{
			Displaying=true;
		}
		if(!Displaying)
		{
			GoAway();
		}else
		{
			ComeBack();
		}
	}

	private bool pendingdecimal=false;
	/// <summary>
	/// Sprites[k] pairs with InputString[k]; for a repeated character the first occurrence wins.
	/// </summary>
	private void Initialize()//Combines two arrays into a dictionary. Kind of.
	{
			LookupSprites = new Dictionary<char,Sprite>();
					for (int k = 0; k < InputString.Length; k++)
					{
						if (!LookupSprites.ContainsKey(InputString[k]))
						{
							LookupSprites.Add(InputString[k], Sprites[k]);
						}
					}
	}
	public void ComeBack()//Number Back Up
	{
		Displaying=true;
		for(int i =0; i<Digits.Length; i++)
		{
			
			Digits[i].GetComponent<SpriteRenderer>().enabled=true;
		}
	}
	public void GoAway()
	{
		Displaying=false;
		for(int i =0; i<Digits.Length; i++)
		{
			
			Digits[i].GetComponent<SpriteRenderer>().enabled=false;
		}
	}
	void Start () {//Heya, Display me somethin'

		UpdateNumber();
	}
	void Update () {
		// Clicking anywhere off the display ends editing.
		if(Input.GetMouseButton(0) && !IsOver)
		{
			Editing=false;
		}
		if(Editing)
		{
			string editnum=number.ToString();
			bool bak = Input.GetKeyDown(KeyCode.Backspace);
			bool er = Input.GetKeyDown(KeyCode.KeypadEnter);
			// Typed input counts only if it is a substring of InputString.
			bool type = InputString.Contains(Input.inputString) && Input.inputString.Length>0;
			if(!bak && !er)
			{
				if(type)
				{
					// A "." is held back until the next digit, so 5 then "." then "2" gives "5.2".
					if(Input.inputString==".")
					{
						pendingdecimal=true;
					}else
					{
					
						if(pendingdecimal)
						{
							editnum+="." + Input.inputString;
							pendingdecimal=false;
						}else
						{
							editnum+=Input.inputString;
						}
					}
					float setmamind = 0;
					// A failed parse leaves 0.
					float.TryParse(editnum, out setmamind);
					Number = setmamind;
				}
			}else if(er)
			{
				Editing=false;
			}else 
			{
				if(editnum.Length>0)
				{
					// Backspace cuts the last character of the number's string: 12.5 becomes "12."
					// and parses to 12.
					editnum = editnum.Remove(editnum.Length-1);
				
					float setmamind = 0;
					float.TryParse(editnum, out setmamind);
					Number = setmamind;
				}
			}
		
		}
	}
}
