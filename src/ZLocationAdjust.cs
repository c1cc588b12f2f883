using UnityEngine;

public class ZLocationAdjust : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		// Adjust z-coordinate to be relative to the y-coordinate, gives illusion of 3D
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.y*.01f);
	}
}
