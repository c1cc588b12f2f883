/*
 * Sends out dust objects every DustRate seconds while DustAway is set, or on demand through
 * ManualDust. Spent objects handed back through Queme are kept inactive in a queue and reused
 * before new ones are instantiated. The queue is destroyed when this component is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Duster : MonoBehaviour {

	public GameObject DustObjie;
	public float DustRate = 0.2f;
	public float DustProg;

	public float Rotation;

	public Vector3 Offset = Vector3.zero;

	public bool SameSprite = true;

	public Color ChangeColor = Color.white;
	public bool DustAway = true;

	Queue<GameObject> Pool;

	// Use this for initialization
	void Start () {
		Pool = new Queue<GameObject>();
	}

	/// <summary>
	/// Deactivates a returned dust object and queues it for reuse.
	/// </summary>
	public void Queme(GameObject gg)
	{
		gg.SetActive(false);
		Pool.Enqueue(gg);
	}

	public void ManualDust(Vector2 v)
	{
		Dust(v);
	}

	void OnDisable()
	{
		if(Pool != null)
		{
			while(Pool.Count > 0)
			{
				Destroy(Pool.Dequeue());

			}

		}

	}

	void Dust(Vector2 v)
	{
		GameObject d = null;
		if(Pool.Count > 0) //if there are idled objects
		{
			d = Pool.Dequeue();
			d.GetComponent<PixelDust>().Reset();

			// A zero vector keeps the object's existing movement; otherwise x and y are replaced
			// and z is kept.
			if(v.magnitude != 0)
			{
				d.GetComponent<PixelDust>().move = new Vector3(v.x,v.y,d.GetComponent<PixelDust>().move.z);
			}
			d.SetActive(true);
			
			d.transform.position = transform.position + Offset;
			d.transform.rotation = Quaternion.Euler(0,0,transform.rotation.eulerAngles.z + Rotation);

			
		}
		else //if empty
		{
			d = Instantiate(DustObjie,transform.position + Offset,Quaternion.Euler(0,0,transform.rotation.eulerAngles.z + Rotation)) as GameObject;
			PixelDust p = d.GetComponent<PixelDust>();

			if(v.magnitude != 0)
			{
				p.move = new Vector3(v.x,v.y,p.move.z);
			}

			if(p != null)
			{
				p.MasterDuster = gameObject;
			}


		}


		if(SameSprite)
		{
			d.GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
		}
		d.GetComponent<SpriteRenderer>().color = ChangeColor;
		// Resetting the timer here means a manual dust also delays the next automatic one.
		DustProg = 0;
	}

	void Update () {
		DustProg += Time.deltaTime;
		if(DustAway && DustProg > DustRate)
		{
			Dust(Vector2.zero);
		}
	}
}
