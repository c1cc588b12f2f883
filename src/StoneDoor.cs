/*
 * Door that disappears on GoAwayNow, which plays a sound, hides its sprite and disables its
 * collider. It comes back Comebacktime seconds after BeginComeBack is called. Update counts only
 * while a return is pending, then calls Reset to restore the sprite and collider. Calling
 * GoAwayNow again cancels a pending return.
 */
using UnityEngine;

public class StoneDoor : MonoBehaviour {
	public AudioClip GoAway;
	public AudioClip ComeBack;
	private float comebackprog;
	private bool BeginComeback;
	public float Comebacktime = 2f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(BeginComeback){
			comebackprog+= Time.deltaTime;
			if(comebackprog >= Comebacktime){
				GetComponent<AudioSource>().clip = ComeBack;
				GetComponent<AudioSource>().Play();
                // Reset also clears the pending flag, so the return sound plays only once.
                this.Reset();
			}
			
		}
	}

    public void Reset()
    {
        this.BeginComeback = false;
        this.comebackprog = 0f;
        GetComponent<SpriteRenderer>().enabled = true;
        this.collider2D.enabled = true;
    }
	
	public void BeginComeBack(){
		this.BeginComeback = true;
	}
	
	public void GoAwayNow(){
		this.BeginComeback = false;
		this.comebackprog = 0f;
		GetComponent<AudioSource>().clip = GoAway;
		GetComponent<AudioSource>().Play();
		GetComponent<SpriteRenderer>().enabled = false;
		this.collider2D.enabled = false;
	}
}
