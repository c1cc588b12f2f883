using UnityEngine;

/// <summary>
/// Only holds a dust prefab reference.
/// </summary>
public class Objective : MonoBehaviour {
	public GameObject ObjectiveDust;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
