/*
 * Creature that crawls in one of four facings (0 up, 1 right, 2 down, 3 left). When blocked, it
 * turns left if that side is clear, otherwise right, otherwise back. While neither freeze flag is
 * set, FixedUpdate pushes the rigidbody toward Speed along its facing. Every floattime seconds it
 * also checks the point it stands on: solid water drowns it, and layer-8 characters there are
 * killed. A collision with something directly ahead sets the Collide animation trigger, and the
 * animation then calls Switcher to make the turn. Until then, IndicateDirection makes each check
 * emit dust pointing at the coming turn.
 */
using UnityEngine;


public class SpinedEye : MonoBehaviour {
	
	public float Speed = 1f;
	public float Acceleration = 1f;
	public int FacingDirection;
	public bool Freeze;
	/// <summary>
	/// The field default is true, but Start and Reset both clear it.
	/// </summary>
	public bool OtherFreeze = true;
	private float floatprog;
	/// <summary>
	/// Interval between ground checks and direction dust, 0.1 seconds.
	/// </summary>
	private float floattime = .1f;
    public GameObject KillDust;
    public GameObject DrownDust;
    private float prog;
	public GameObject IndicatorTemplate;
	private Animator Anim;
    private Vector3 beginPos;
    private int begindir;
    private bool IndicateDirection;


    public void Reset()
    {
        this.transform.position = this.beginPos;
        this.FacingDirection = this.begindir;
        this.OtherFreeze = false;
    }
	void Start () {
		Anim = GetComponent<Animator>();
        this.beginPos = this.transform.position;
        this.begindir = this.FacingDirection;
        this.OtherFreeze = false;
	}
    
    
    private void Drown(Vector3 pos)
    {
        Instantiate(this.DrownDust, pos, this.transform.rotation);
        Destroy(this.gameObject);
    }

	void FixedUpdate () {
		floatprog+= Time.fixedDeltaTime;
		if(floatprog >= floattime){
            if(this.IndicateDirection){
                // The dust rotation comes from the direction SwitchDirection would pick right now,
                // so it previews the turn Switcher will make.
                GetComponent<Duster>().Rotation = RotFromFacing(SwitchDirection());
                GetComponent<Duster>().ManualDust(Vector2.zero);
            }
			floatprog = 0;
            // Only colliders covering the exact center point count, so a character must overlap
            // the eye's position to be killed.
            Collider2D[] col = Physics2D.OverlapPointAll(this.transform.position);
            for (int i = 0; i < col.Length; i++)
            {
                if (col[i].gameObject.tag == "Water" && !col[i].collider2D.isTrigger)
                {
                    // Drown destroys the eye, so nothing else found this tick is touched.
                    Drown(col[i].transform.position);
                    break;
                }
                else if (col[i].gameObject.layer == 8)
                {//KILLTHEMDOT
                    GameObject x = Instantiate(this.KillDust, col[i].transform.position, new Quaternion()) as GameObject;
                    x.GetComponent<SpriteRenderer>().sprite = col[i].gameObject.GetComponent<ScriptController>().DeathSprites[(int)col[i].gameObject.GetComponent<AnimationAssist>().CurFrame];
                    this.GetComponent<AudioSource>().Play();
                    col[i].gameObject.GetComponent<CharacterStats>().GetHit(Teams.None, this.gameObject);
                }
            }
            
		}
		// Each branch adds force only while the velocity along that axis is below Speed, which
		// limits speed without clamping it; the force is scaled by fixedDeltaTime.
		if(!Freeze && !this.OtherFreeze){
			if(FacingDirection == 0){
				if(rigidbody2D.velocity.y < Speed){
					rigidbody2D.AddForce(Vector2.up*Acceleration * Time.fixedDeltaTime);
					Anim.SetInteger("Direction",0);
				}
			}
			
			if(FacingDirection == 2){
				if(rigidbody2D.velocity.y > Speed*-1){
					rigidbody2D.AddForce(Vector2.up*Acceleration * -1f * Time.fixedDeltaTime);
					Anim.SetInteger("Direction",2);
				}
			}
			if(FacingDirection == 3){
				if(rigidbody2D.velocity.x > Speed*-1){
					rigidbody2D.AddForce(Vector2.right*Acceleration * -1f * Time.fixedDeltaTime);
					Anim.SetInteger("Direction",3);
				}
			}
			if(FacingDirection == 1){
				if(rigidbody2D.velocity.x < Speed){
					rigidbody2D.AddForce(Vector2.right*Acceleration * Time.fixedDeltaTime);
					Anim.SetInteger("Direction",1);
				}
			}
			
		}
	}


    /// <summary>
    /// Unit vector for a facing code; any value outside 0–3 gives zero, so a probe would then
    /// sample the eye's own position.
    /// </summary>
    private Vector2 DirectionVector(int ff)
    {
        switch (ff)
        {
            case 0:
                return Vector2.up;
            case 1:
                return Vector2.right;
            case 2:
                return Vector2.up * -1;
            case 3:
                return Vector2.right * -1;
            default:
                return Vector2.zero;
        }
    }

    /// <summary>
    /// Angle in degrees for a facing code, matching DirectionVector: up 90, right 0, down -90, left
    /// 180.
    /// </summary>
    private float RotFromFacing(int facin){
        switch (facin)
        {
            case 0:
                return 90f;
            case 1:
                return 0f;
            case 2:
                return -90f;
            case 3:
                return 180f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Chooses the next direction: first the left turn, then the right turn, and reverses only
    /// when both sides are blocked.
    /// </summary>
    private int SwitchDirection()
    {
        switch (FacingDirection)
        {
                //so this here means left! like all the others!
            case 0:
                // Facing up, it tries 3 and then 1, and returns 2 without probing whether the
                // reverse side is also blocked.
                if (!IsThereSomethingHere(3)) return 3;
                else if (!this.IsThereSomethingHere(1)) return 1;
                else return 2;
            case 1:
                if (!IsThereSomethingHere(0)) return 0;
                else if (!this.IsThereSomethingHere(2)) return 2;
                else return 3;
            case 2:
                if (!IsThereSomethingHere(1)) return 1;
                else if (!this.IsThereSomethingHere(3)) return 3;
                else return 0;
            case 3:
                if (!IsThereSomethingHere(2)) return 2;
                else if (!this.IsThereSomethingHere(0)) return 0;
                else return 1;
            default:
                return 0;
        }
    }

    private bool IsThereSomethingHere(int dor)
    {
        // Probes a circle of radius 0.06 centered 0.12 units away; for direction 1 that is around
        // position + (0.12, 0).
        Collider2D[] col = Physics2D.OverlapCircleAll((Vector2)this.transform.position + (this.DirectionVector(dor) * .12f), .06f);
        for (int i = 0; i < col.Length; i++)
        {
            // Skips the eye's own transform and any trigger colliders, so only solid colliders
            // block a direction.
            if (col[i].transform != this.transform && !col[i].gameObject.collider2D.isTrigger)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Applies the turn; the animation calls it after the Collide trigger.
    /// </summary>
    public void Switcher()
    {
        this.FacingDirection = SwitchDirection();
        Anim.SetInteger("Direction", this.FacingDirection);
        // Clears any Collide trigger still pending, so one bump produces a single turn.
        Anim.ResetTrigger("Collide");
        // Stops the direction dust until the next blocked collision.
        this.IndicateDirection = false;
    }

    public void OiWhatWasThat()
    {
        Anim.SetTrigger("OiWhatWasThat");
    }

    void OnCollisionEnter2D(Collision2D col)
    {
		// Only a blocker directly ahead starts a turn; contacts at the sides or behind are
		// ignored.
		if (IsThereSomethingHere(FacingDirection))
        {
            this.IndicateDirection = true;
            Anim.SetTrigger("Collide");
            
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // A bomb it touches explodes early, and the eye keeps moving.
        if (col.tag == "Bomb")
        {
            Bomb b = col.GetComponent<Bomb>();
            if (b != null)
            {
                b.ExplodeEarly();
                
            }
        }
    }
}
