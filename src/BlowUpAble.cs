/*
 * Implements a destructible object with health and a hurt flash. Smack applies damage at most once
 * per SmackLength seconds and shows sprite 2 until Update's timer restores sprite 0. When health
 * reaches zero, or on InitExplode, Update steps through DyingSprites every SpriteStageLength
 * seconds and disables the collider after the last one. Start stores the health that Reset
 * restores.
 */
using UnityEngine;

public class BlowUpAble : MonoBehaviour 
{
	
	public Sprite[] DyingSprites;
	public int Health = 10;
	public AudioClip SmackSound;
	public AudioClip ExplodeSound;
	bool Exploding = false;

	int SpriteIndex = 0;
	float SpriteProg = 0;
	public float SpriteStageLength;
	float SmackLength = 0.2f;
	/// <summary>
	/// Starts at 0, below SmackLength, so Smack is ignored until 0.2 seconds of Update have passed.
	/// </summary>
	float smackprog = 0;
	int StartHealth = 0;
	public void Reset()
	{
		Health = StartHealth;
		SpriteIndex = 0;
		SpriteProg = 0;
		Exploding = false;
		// Reset needs DyingSprites to be non-empty, and Smack needs at least three sprites.
		GetComponent<SpriteRenderer>().sprite = DyingSprites[SpriteIndex];
		collider2D.enabled = true;
	}

	public void Smack(int m)
	{
		if(smackprog >= SmackLength)
		{
			smackprog = 0;
			// For example, Health 10 smacked for 4 drops to 6; a third hit reaches -2 and
			// explodes.
			Health -= m;
			if(Health <= 0)
			{
				InitExplode();
			}
			else
			{
				GetComponent<AudioSource>().clip = SmackSound;
				GetComponent<AudioSource>().Play();
				GetComponent<SpriteRenderer>().sprite = DyingSprites[2];
			}
		}
	}
	public void InitExplode()
	{
		// Guards the sound so repeated calls play it once.
		if(!Exploding)
		{
			GetComponent<AudioSource>().clip = ExplodeSound;
			GetComponent<AudioSource>().Play();
		}
		Exploding = true;
	}
	void Start ()
	{
		StartHealth = Health;
		TimeWar.PickupAdd(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Exploding && SpriteIndex<DyingSprites.Length)
		{
			SpriteProg+=Time.deltaTime;
			if(SpriteProg > SpriteStageLength)
			{
				SpriteProg = 0;
				SpriteIndex++;
				if(SpriteIndex < DyingSprites.Length)
				{
					GetComponent<SpriteRenderer>().sprite = DyingSprites[SpriteIndex];
				}
				else
				{
					collider2D.enabled = false;
				}
			}
		}
		else if(!Exploding && smackprog < SmackLength)
		{
			smackprog+=Time.deltaTime;
			if(smackprog >= SmackLength)
			{
				GetComponent<SpriteRenderer>().sprite = DyingSprites[0];
			}
		}
	}
}
