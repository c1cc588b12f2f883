using UnityEngine;

public class Waggles : MonoBehaviour
{
	/// <summary>
	/// Offsets are absolute distances around LocalOffset, e.g. WaggleSize (0, .1) bobs up and down
	/// by .1.
	/// </summary>
	public Vector2 WaggleSize;											// The size (In coordinates. Don't use this as a percentage) of how much to waggle
	public float WaggleRate;											// How fast it is shifted in time to waggle
	public float AwkwardZWaggle;										// How much it's Z position shifts while waggling
	/// <summary>
	/// With ExternalWaggle set, another script must advance wagglestage and call UppieWag; Update
	/// then only redraws.
	/// </summary>
	public bool ExternalWaggle;											// Whether or not to use the outside timing to calculate the waggling
	public float WagglePreProgress;										// The WaggleTime seed
	public Vector3 LocalOffset = Vector3.zero;							// The local transform offset for the sprite to wag from
	public float wagglestage;											// The current WaggleTime
	private float startz;												// The original Z

	private Vector3 post;
	
	// Use this for initialization
	void Start()
	{
		post = transform.position + LocalOffset;
		wagglestage = WagglePreProgress;									// Sets the begining time for waggle
		startz = transform.position.z;										// Z most perculiar (Fake 3D, no perspective distortion)
	}
	
	// Update is called once per frame
	void Update()
	{
		if(!ExternalWaggle)													// If it's using its own internal timing then add in a frames worth of time
		{
			wagglestage += WaggleRate * Time.deltaTime;						// Uses draw frame timing instead of physics timing
		}
		UppieWag();															// Waggles the sprite
	}

	public void UppieWag()							// Waggles da sprite
	{
		// Sin on x and Cos on y trace an ellipse; z follows the same Cos so height and depth shift
		// together.
		transform.localPosition = new Vector3(Mathf.Sin(wagglestage)*WaggleSize.x,Mathf.Cos(wagglestage) * WaggleSize.y,startz + Mathf.Cos(wagglestage)*AwkwardZWaggle) + LocalOffset;
	}
	/// <summary>
	/// Leaves the sprite where it is until the next UppieWag call.
	/// </summary>
	public void Reset()								// Resets the progress, does not waggle it
	{
		wagglestage = WagglePreProgress;										// Resets the waggle progress
	}
}
