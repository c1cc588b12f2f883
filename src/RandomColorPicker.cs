using UnityEngine;

/// <summary>
/// Gives the sprite one random colour from PickFrom on first Start; PickFrom must not be empty.
/// </summary>
public class RandomColorPicker : MonoBehaviour {
	public Color[] PickFrom;
	public bool picked;
	// Use this for initialization
	void Start () {
		if(!picked)
		{
		int CoolIndex = Random.Range(0,PickFrom.Length);
		GetComponent<SpriteRenderer>().color = PickFrom[CoolIndex];
		picked = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
