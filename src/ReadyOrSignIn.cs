using UnityEngine;

public class ReadyOrSignIn : MonoBehaviour {

	public GameObject[] Selections;
	public GameObject Selector;
	
	public int Selected;
	
	/// <summary>
	/// Moves by i steps with wraparound; only a single step past either end wraps cleanly, so i
	/// should be ±1.
	/// </summary>
	public void MoveSelector(int i){
		Selected = Selected + i;
		if(Selected >= Selections.Length){
			Selected = 0;
		}
		if(Selected < 0){
			Selected = Selections.Length-1;
		}
		Selector.transform.position = Selections[Selected].transform.position;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
