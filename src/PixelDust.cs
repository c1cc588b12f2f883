/*
 * Animates one dust particle at each fixed step: it drifts, grows, fades, cycles through the
 * FlipThrough sprites and counts down Timers. When Timers runs out, it either destroys itself or
 * goes back to its MasterDuster's Duster through Queme. Reset restores the values captured in
 * Start, so a pooled particle begins each reuse from the same state.
 */
using UnityEngine;

public class PixelDust : MonoBehaviour {
    
    public Vector3 move; //Get this from the direction of the knights/mages
    public Vector3 Grow; //change the scale
    private SpriteRenderer darendz;

    public GameObject MasterDuster;

    public Sprite[] FlipThrough;
    private int flipindex = 0;
    private float flipprog = 0;

	public float SpeedAdj = 1f;
	public float TimeAdj = 1f;
	public float Timers = 1f;
	public float ArlphaDecayRate = 1f;
	public float arlpha = 1f;

    public float flipSpeed = 0.06f;
    private bool inited = false;
    private Vector3 initScale;
    private Vector3 initMove;
    private float initArlpha;
    private float initTimers;
	// Use this for initialization
	void Start () {
        darendz = GetComponent<SpriteRenderer>();
        darendz.color = new Color(darendz.color.r, darendz.color.g, darendz.color.b, arlpha);
        // Initial values are captured only on the first Start.
        if(!inited)
        {
            initTimers = Timers;
            initArlpha = arlpha;
            initMove = move;
            initScale = transform.localScale;
        }
        inited = true;
	}

    /// <summary>
    /// Uses darendz, so it expects Start to have run.
    /// </summary>
    public void Reset()
    {
        Timers = initTimers;
        arlpha = initArlpha;
        move = initMove;
        transform.localScale = initScale;
        flipindex = 0;
        flipprog = 0;
        if (FlipThrough.Length > 0)
        {
            darendz.sprite = FlipThrough[0];
        }

    }
	// Called at a fixed timestep
	void FixedUpdate () {
        // Movement is scaled by arlpha, so the particle slows as it fades.
        transform.position += (move * arlpha * .05f);
        transform.localScale += Grow;
        move = move * SpeedAdj;
        darendz.color = new Color(darendz.color.r,  darendz.color.g, darendz.color.b, arlpha);
        Timers -= .02f * TimeAdj;
		// The net drain per step is 0.01 to 0.02 times TimeAdj; with Timers 1 and TimeAdj 1, the
		// particle lasts 50 to 100 steps.
		Timers += .01f * Random.value *  TimeAdj;
        arlpha -= .02f * ArlphaDecayRate;

        if (FlipThrough.Length > 0)
        {
            flipprog += Time.fixedDeltaTime;
            if (flipprog > flipSpeed)
            {
                flipprog = 0;
                flipindex++;
                if (flipindex >= FlipThrough.Length)
                {
                    flipindex = 0;
                }
                darendz.sprite = FlipThrough[flipindex];
            }
        }
        // Without a MasterDuster the particle is destroyed; with one, it is handed back for reuse.
        if (Timers < 0f)
        {
            if (MasterDuster == null)
            {
                Destroy(this.gameObject);
            }
            else
            {
                MasterDuster.GetComponent<Duster>().Queme(this.gameObject);
            }
        }
	}
}
