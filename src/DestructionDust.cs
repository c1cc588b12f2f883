/*
 * Shows DyingSprites in turn, changing every SpriteStageLength seconds, then destroys the object
 * after the last one.
 */
using UnityEngine;

public class DestructionDust : MonoBehaviour {

	public Sprite[] DyingSprites;

	int SpriteIndex = 0;
	float SpriteProg = 0;
	public float SpriteStageLength = 0.066f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(SpriteIndex < DyingSprites.Length)
		{
			SpriteProg += Time.deltaTime;
			if(SpriteProg > SpriteStageLength)
			{
				// The timer restarts at zero rather than carrying the excess, so each stage lasts
				// at least SpriteStageLength.
				SpriteProg = 0;
				SpriteIndex++;
				if(SpriteIndex < DyingSprites.Length)
				{
					GetComponent<SpriteRenderer>().sprite = DyingSprites[SpriteIndex];

				}
				else
				{
					Destroy(gameObject);
				}

			}
		}
	}
}
