using UnityEngine;

/// <summary>
/// Holds one reference per fighter class; it has no behaviour of its own.
/// </summary>
public class BetweenRounds : MonoBehaviour {

	public GameObject Builder;
	public GameObject Knight;
	public GameObject Mage;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
