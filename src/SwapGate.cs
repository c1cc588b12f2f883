using UnityEngine;

/// <summary>
/// One half of a gate pair. A hit passes to its SwapMaster only when this gate is up and no swap is
/// running.
/// </summary>
public class SwapGate : MonoBehaviour {
    public bool Down;
    public bool Unswappable;
    public GameObject SwapParent;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Smack()
    {
        if (!this.Down && !this.Unswappable)
        {
            this.SwapParent.GetComponent<SwapMaster>().IveBeenHit(this.gameObject);
        }
    }
}
