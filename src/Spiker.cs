using UnityEngine;

/// <summary>
/// Hazard that moves at a constant velocity, bounces off solid things and kills characters it
/// touches. Start stores its starting velocity and position for Reset and registers it with
/// TimeWar.PickupAdd. Update moves it by MoveVector each frame and clears FlippedOnce, so it
/// reverses at most once until the next Update even if it enters several colliders at once.
/// OnTriggerEnter2D reverses it on walls, shields, blocks, swap gates, solid water and bombs, and
/// on characters it either tinks off a nearby shield or kills them. Tink spawns dust behind it,
/// facing back along its path.
/// </summary>
public class Spiker : MonoBehaviour {
    public Vector3 MoveVector;
    private Vector3 InitialMove;
    private Vector3 InitialPosition;
    public AudioClip SpikeKill;
    public AudioClip SpikeTink;
    public GameObject TinkDust;
    private bool FlippedOnce;
    private float basepitch;


    public void Reset(){
        this.MoveVector = this.InitialMove;
        this.transform.position = this.InitialPosition;
    }

	// Use this for initialization
	void Start () {
        TimeWar.PickupAdd(this.gameObject);
        this.InitialMove = this.MoveVector;
        this.InitialPosition = this.transform.position;
        basepitch = GetComponent<AudioSource>().pitch;
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.position += (this.MoveVector * Time.deltaTime);
        FlippedOnce = false;
	}

    private void Tink(){
        // movenorm is normalized to place the dust 0.16 units back along the path, while movewords
        // keeps the raw values to choose the axis and sign.
        Vector2 movenorm = this.MoveVector;
        Vector2 movewords = this.MoveVector;
        movenorm.Normalize();
        // The dominant axis picks the dust rotation: for MoveVector (2, 1), x dominates and the
        // spiker is moving right, so the dust is rotated 180 degrees.
        if (Mathf.Abs(movewords.x) > Mathf.Abs(movewords.y))
        {
            if (movewords.x > 0)
            {
                Instantiate(TinkDust, (Vector2)transform.position - movenorm * 0.16f, Quaternion.Euler(new Vector3(0, 0, 180)));
            }
            else
            {
                Instantiate(TinkDust, (Vector2)transform.position - movenorm * 0.16f, Quaternion.Euler(new Vector3(0, 0, 0)));
            }

        }
        else
        {
            if (movewords.y > 0)
            {
                Instantiate(TinkDust, (Vector2)transform.position - movenorm * 0.16f, Quaternion.Euler(new Vector3(0, 0, -90)));
            }
            else
            {
                Instantiate(TinkDust, (Vector2)transform.position - movenorm * 0.16f, Quaternion.Euler(new Vector3(0, 0, 90)));
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col){
        // Water counts only when its collider is not a trigger; the other tags count either way.
        if ((col.tag == "Water" && col.isTrigger == false) ||
           (col.tag == "Shield" || col.tag == "Wall" || col.tag == "Block" || col.tag == "SwapGate"))
        {
            if (!this.FlippedOnce)
            {
            
                this.MoveVector = this.MoveVector * -1;
                GetComponent<AudioSource>().clip = this.SpikeTink;
                // Random.value lies in [0, 1], so the pitch offset spans -0.01 to +0.01 and
                // repeated tinks sound slightly different.
                GetComponent<AudioSource>().pitch = this.basepitch + (-.01f + .02f*Random.value);
                GetComponent<AudioSource>().Play();
                Tink();
                this.FlippedOnce = true;
            }
        }
        else if (col.gameObject.layer == 8)
        {
            // Looks for a Shield within 0.11 units; a shield there turns the hit into a tink with
            // no kill. This branch never reverses the spiker.
            Collider2D[] hit = Physics2D.OverlapCircleAll(transform.position, 0.11f);
            bool ShieldUp = false;
            for (int i = 0; i < hit.Length; i++)
            {
                if (hit[i].tag == "Shield")
                {
                    ShieldUp = true;
                    GetComponent<AudioSource>().clip = this.SpikeTink;
                    this.GetComponent<AudioSource>().pitch = this.basepitch + (-.01f + .02f * Random.value);
                    GetComponent<AudioSource>().Play();
                    Tink();
                    break;
                }
            }
            if (!ShieldUp)
            {
                // The kill is credited to no team, with the spiker itself as the source.
                col.GetComponent<CharacterStats>().GetHit(Teams.None, this.gameObject);
                GetComponent<AudioSource>().clip = this.SpikeKill;
                GetComponent<AudioSource>().Play();
                Tink();
            }

        }
        else if (col.tag == "Bomb")
        {
            Bomb b = col.GetComponent<Bomb>();
            if (!this.FlippedOnce)
            {
                
                this.MoveVector = this.MoveVector * -1;
                GetComponent<AudioSource>().clip = this.SpikeTink;
                this.GetComponent<AudioSource>().pitch = this.basepitch + (-.01f + .02f * Random.value);
                GetComponent<AudioSource>().Play();
                Tink();
                this.FlippedOnce = true;
            }
            // The bomb is set off even when the flip guard has already blocked a reversal this
            // frame.
            if (b != null) b.ExplodeEarly();
            
        }
    }
}
