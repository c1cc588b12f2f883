/*
 * A toggle that animates through SwapSprites toward the last frame while enabled and toward the
 * first while disabled, one frame per SpriteStageLength.
 */
using UnityEngine;

public class OptionEnableDisable : MonoBehaviour {
	public bool OptionEnabled= false;
	public Sprite[] SwapSprites;
	private float SpriteProg;
	private int SpriteIndex;
	public float SpriteStageLength  = .016f;
	public void ToggleOption()
	{
		OptionEnabled = !OptionEnabled;
	}
	// Use this for initialization
	void Start () {
	// Start jumps straight to the end frame with no animation.
	if(OptionEnabled)
		{
			SpriteIndex=SwapSprites.Length-1; //that's the last most index
		}else
		{
			SpriteIndex = 0;
		}
	GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
	}
	
	// Update is called once per frame
	void Update () {
		
		if(OptionEnabled)
		{
			if(SpriteIndex<SwapSprites.Length-1)
			{
				SpriteProg+=Time.deltaTime;
				// Steps at most one frame per Update and resets progress to 0, dropping any
				// leftover time.
				if(SpriteProg>SpriteStageLength)
				{
					SpriteProg=0;
					SpriteIndex++;
					GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];

				}
			}
		}else
		{
			if(SpriteIndex>0)
			{
				SpriteProg+=Time.deltaTime;
				if(SpriteProg>SpriteStageLength)
				{
					SpriteProg=0;
					SpriteIndex--;
					GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
				}
			}
		}
	}
}
