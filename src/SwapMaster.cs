/*
 * Alternates two gates so that one is down and the other solid. When a gate is hit, IveBeenHit
 * locks both gates, plays a sound and starts a frame animation. Update moves down one frame per
 * SpriteStageLength. When the count reaches zero, it flips which gate is Down, swaps their box
 * colliders and unlocks both. Reset restores the starting layout: SwapOne up with the first
 * sprite, SwapTwo down with the last.
 */
using UnityEngine;

public class SwapMaster : MonoBehaviour {
    public Sprite[] SwapSprites;
    public GameObject SwapOne;
    public GameObject SwapTwo;
    private float SpriteProg;
    /// <summary>
    /// Seconds per animation frame; progress resets to zero at each step, so at most one frame
    /// advances per Update.
    /// </summary>
    public float SpriteStageLength = .016f;
    private int SpriteIndex;
    private bool Swapping;


    public void Reset(){
        this.SwapOne.GetComponent<SwapGate>().Down = false;
        this.SwapTwo.GetComponent<SwapGate>().Down = true;
        this.SwapOne.GetComponent<BoxCollider2D>().enabled = true;
        this.SwapTwo.GetComponent<BoxCollider2D>().enabled = false;
        this.SwapOne.GetComponent<SwapGate>().Unswappable = false;
        this.SwapTwo.GetComponent<SwapGate>().Unswappable = false;
        this.Swapping = false;
        this.SwapOne.GetComponent<SpriteRenderer>().sprite = SwapSprites[0];
        // SwapOne starts up with the first sprite; SwapTwo starts down with the last.
        this.SwapTwo.GetComponent<SpriteRenderer>().sprite = this.SwapSprites[SwapSprites.Length -1];
        this.SpriteProg = 0f;
        this.SpriteIndex = 0;
    }

	// Use this for initialization
	void Awake () {
        TimeWar.PickupAdd(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        if (this.Swapping)
        {
            this.SpriteProg += Time.deltaTime;
            if (this.SpriteProg > this.SpriteStageLength)
            {
                this.SpriteProg = 0;
                this.SpriteIndex--;
                // At zero the animation ends without drawing index 0, and the gates' states flip
                // instead.
                if (this.SpriteIndex <= 0)
                {
                    // Both Down flags and both colliders are toggled together, so after the flip
                    // one gate is solid and the other open.
                    if (this.SwapOne.GetComponent<SwapGate>().Down)
                    {
                        this.SwapOne.GetComponent<SwapGate>().Down = false;
                        this.SwapTwo.GetComponent<SwapGate>().Down = true;
                        this.SwapOne.GetComponent<BoxCollider2D>().enabled = true;
                        this.SwapTwo.GetComponent<BoxCollider2D>().enabled = false;
                    }
                    else
                    {
                        this.SwapOne.GetComponent<SwapGate>().Down = true;
                        this.SwapTwo.GetComponent<SwapGate>().Down = false;
                        this.SwapOne.GetComponent<BoxCollider2D>().enabled = false;
                        this.SwapTwo.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    this.SwapOne.GetComponent<SwapGate>().Unswappable = false;
                    this.SwapTwo.GetComponent<SwapGate>().Unswappable = false;
                    this.Swapping = false;
                }
                else if (this.SwapOne.GetComponent<SwapGate>().Down)
                {
                    this.SwapOne.GetComponent<SpriteRenderer>().sprite = this.SwapSprites[this.SpriteIndex];

                }
                else
                {
                    this.SwapTwo.GetComponent<SpriteRenderer>().sprite = this.SwapSprites[this.SpriteIndex];

                }
            }
        }
	}
    
    public void IveBeenHit(GameObject Imme)
    {
        // With 5 sprites, the swap shows frames 4 to 1, then switches after about 4 ×
        // SpriteStageLength.
        this.SpriteIndex = this.SwapSprites.Length - 1;
        this.GetComponent<AudioSource>().Play();
        // The hit gate shows the last sprite right away, and SpriteIndex counts down from that
        // same value.
        if(Imme.transform == this.SwapOne.transform)
        {
            this.Swapping = true;
            this.SwapOne.GetComponent<SpriteRenderer>().sprite = this.SwapSprites[this.SwapSprites.Length - 1];

        }
        else
        {
            this.Swapping = true;
            this.SwapTwo.GetComponent<SpriteRenderer>().sprite = this.SwapSprites[this.SwapSprites.Length - 1];
        }
        // Both gates stay locked until Update finishes the swap, so Smack ignores hits during the
        // animation.
        this.SwapOne.GetComponent<SwapGate>().Unswappable = true;
        this.SwapTwo.GetComponent<SwapGate>().Unswappable = true;
    }
}
