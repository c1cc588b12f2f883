using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A one-time trip per character: each RolledID of the required class can trip it once for the
/// component's lifetime, then it re-arms after cleartime.
/// </summary>
public class TripOnceClassSpecific : MonoBehaviour
{
	public AudioClip TripClip;							// Sound for tripping
	public AudioClip ReturnClip;						// Sound for re-arming
	
	public GameObject Clearn;							// Visual sprite game object
	public CharacterClass BC;							// Class required to trigger
	
	private float cleartime = .5f;						// Time delay
	private float clearprog;							// Time delay (Using this as a counter)
	
	private Dictionary<int, bool> Checker;				// A checker, unfortunately it has to go through a bit of validation first

	// Use this for initialization
	void Start()
	{
		// Creates checker dictionary and sets progress to max
		Checker = new Dictionary<int, bool>();
		// Starting at cleartime leaves it armed without playing the return sound on the first
		// frame.
		clearprog = cleartime;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(clearprog < cleartime)
		{
			// Setting the progress up to the maximum
			clearprog += Time.deltaTime;
			// The return sound and sprite fire once, on the frame the delay crosses cleartime.
			if(clearprog >= cleartime)
			{
				// Resets when it has spend enough time shut off
				Clearn.SetActive(true);
				GetComponent<AudioSource>().clip = ReturnClip;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// Character Layer, is armed, character id isn't recognized
		if(clearprog >= cleartime && col.gameObject.layer == 8 && col.GetComponent<CharacterStats>().MahClass == BC && !Checker.ContainsKey(col.GetComponent<CharacterStats>().RolledID))
		{
			Checker.Add(col.GetComponent<CharacterStats>().RolledID,true);
			// Remember this character's ID so it only trips once
			clearprog = 0;
			Clearn.SetActive(false);
			GetComponent<AudioSource>().clip = TripClip;
			GetComponent<AudioSource>().Play();
		}
	}
}
