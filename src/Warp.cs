using System;
using UnityEngine;

public class Warp : MonoBehaviour
{
	public Teams MahTeam = Teams.None;											// Team requirements, Teams.None lets all through
	public GameObject WarpOrb;													// The fancypants warporb to instantiate when warping
	public GameObject WarpDustern;												// Dust warp effect that is displayed while the warp is active
	public GameObject WarpLocation;												// Where the destination is
	public bool Disabled;														// Whether or not this warp is functional

	private Teams initTeam;														// Team seed data
	private Color initColor;													// Color seed data
	private Animator Anim;
	private bool BaseDis;
	private Color mahteamcolor = Color.white;

	// Use this for initialization
	void Start()
	{
		Anim = GetComponent<Animator>();
		Anim.SetBool("Disabled",Disabled);
		BaseDis = Disabled;
		// Registering with TimeWar lets Reset restore this warp to its starting team, colour and
		// enabled state.
		TimeWar.PickupAdd(gameObject);
		initTeam = MahTeam;
		initColor = GetComponent<SpriteRenderer>().color;
		if(Disabled)
		{
			WarpDustern.SetActive(false);
		}else{
			WarpDustern.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update()
	{}

	public void WarpMe(GameObject gg)
	{
		if(!Disabled)																// Disabled warps are disabled
		{
			// The team check is skipped for Teams.None, so a character's team is only read for
			// team-locked warps.
			if(MahTeam == Teams.None || gg.GetComponent<CharacterStats>().MyPlayer.MahTeam == MahTeam)				// Team checking
			{
				// Teleport!
				gg.transform.position = WarpLocation.transform.position;
				GameObject OW = Instantiate(WarpOrb,transform.position,transform.rotation) as GameObject;				// Instantiate the warporb
				Vector3 DIR = WarpLocation.transform.position - transform.position;										// Get the direction to come out of the scale first
				DIR.Normalize();												// Normalize direction
				OW.GetComponent<PixelDust>().move = DIR;						// Send out from direction
				OW.GetComponent<SetDusterColors>().TheColor = PlayerResources.GetColor(gg.GetComponent<CharacterStats>().MyPlayer.MahPlayer);	// Set color
				OW.GetComponent<SpriteRenderer>().color = PlayerResources.GetColor(gg.GetComponent<CharacterStats>().MyPlayer.MahPlayer);		// Set orb color
				GetComponent<AudioSource>().Play();								// Play warp sound
			}
		}
	}

	public void Reset()
	{
		Disabled = BaseDis;
		Anim.SetBool("Disabled",Disabled);
		// SetTeam rewrites the sprite colour as well, so initColor must be read in Start before
		// anything changes it.
		SetTeam(initTeam,initColor);
		if(Disabled)
		{
			WarpDustern.SetActive(false);
		}else{
			WarpDustern.SetActive(true);
		}
	}
	
	public void Activate()
	{
		Disabled = false;
		Anim.SetBool("Disabled",Disabled);
		WarpDustern.SetActive(true);
	}

	public void Deactivate()
	{
		Disabled = true;
		Anim.SetBool("Disabled",Disabled);
		WarpDustern.SetActive(false);
	}
	
	public void SetTeam(Teams t, Color c)
	{
		MahTeam = t;
		GetComponent<SpriteRenderer>().color = c;
		mahteamcolor = c;
	}

}
