using UnityEngine;

public class TripEye : MonoBehaviour
{
	public Sprite Trip;									// Sprite used when it is tripped
	public Sprite NotTrip;								// Sprite used when it is not tripped

	public float TripLength = 1;						// The time that it stays activated
	private bool Tripped;								// Whether or not it's activated
	private float tripprog;								// How tripped it is (Time it's been active)

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Tripped)
		{
			tripprog += Time.deltaTime;
			// Each new trip resets tripprog, so the eye stays lit TripLength seconds after the
			// last layer 8 contact, not the first.
			if(tripprog >= TripLength)
			{
				Tripped = false;
				GetComponent<SpriteRenderer>().sprite = NotTrip;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// Only objects on layer 8, the character layer, trip the eye.
		if(col.gameObject.layer == 8)
		{
			tripprog = 0;
			GetComponent<SpriteRenderer>().sprite = Trip;
			Tripped = true;
		}
	}
}
