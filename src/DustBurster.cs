/*
 * Burst spawns TotalBursted copies of ToCreate spread evenly around a circle and sends each
 * outward at Speed. The spread turns over time by Rotate degrees per second.
 */
using UnityEngine;

public class DustBurster : MonoBehaviour {

	public GameObject ToCreate;

	public int TotalBursted;

	public float Speed;

	public Sprite WithThis;

	public Color AndThisColor = Color.white;

	public float Rotate = 0;
	float amntrottied = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update()
	{
		amntrottied += Rotate*Time.deltaTime;
	}

	public void Burst()
	{
		Vector3 dir = Vector3.zero;
		for(int i = 0; i < TotalBursted; i++)
		{
			// With 4 copies and 10 accumulated degrees, the angles are 10, 100, 190 and 280; with
			// 0 copies the loop never runs.
			float deg = 360f*i/TotalBursted + amntrottied;
			dir = new Vector3(Mathf.Cos(deg*Mathf.Deg2Rad),Mathf.Sin(deg*Mathf.Deg2Rad),0);

			GameObject goo = Instantiate(ToCreate,transform.position,Quaternion.Euler(new Vector3(0,0,deg))) as GameObject;

			goo.GetComponent<PixelDust>().move = (Vector3)(Vector2)dir*Speed;
			goo.GetComponent<SpriteRenderer>().sprite = WithThis;
			goo.GetComponent<SpriteRenderer>().color = AndThisColor;


		}
	}
}
