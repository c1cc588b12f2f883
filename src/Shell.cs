/*
 * Implements a kickable shell that slides by MoveVector each frame once HitMe gives it a velocity.
 * It stops when its trigger meets blocking geometry, another shell, a player or a bomb. Hitting
 * another shell hands the motion and the LastTeam/LastSmacker credit to the struck shell. Hitting
 * an unshielded player calls GetHit with that credit. At Start it registers with TimeWar as a
 * pickup, and Reset returns it to its start position at rest.
 */
using UnityEngine;

public class Shell : MonoBehaviour 
{

    public AudioClip ShellKill;
    public AudioClip ShellThud;
    public AudioClip ShellHit;
    public Sprite ActiveSpr;
    public Sprite RestingSpr;
    public Vector2 MoveVector;
    private bool Active;
    /// <summary>
    /// Set on a shell just struck by another shell. Its trigger then ignores contacts until its own
    /// next Update clears the flag, so it does not react to the shell that hit it.
    /// </summary>
    public bool OkButNotThisTime = false;
    public GameObject ShellSmackDust;
    public GameObject LastSmacker;

    public Teams LastTeam;
    private Vector3 strpos;

	// Use this for initialization
	void Start () 
    {
        strpos = transform.position;
        TimeWar.PickupAdd(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Movement is applied by hand from MoveVector, scaled by frame time, not through a
        // rigidbody.
        transform.position += (Vector3)MoveVector * Time.deltaTime;
        OkButNotThisTime = false;
	}

    public void Reset()
    {
        MoveVector = Vector2.zero;
        transform.position = strpos;
        GetComponent<SpriteRenderer>().sprite = RestingSpr;
        Active = false;
    }

    /// <summary>
    /// Dust spawns 0.16 units behind the shell, rotated by the dominant axis of v: +x gives 180°,
    /// -x 0°, +y -90°, -y 90°. Example: v = (3, 1) is horizontal and positive, so 180°. Equal |x|
    /// and |y| take the vertical branch.
    /// </summary>
    public void HitMe(Vector2 v)
    {
        MoveVector = v;
        GetComponent<AudioSource>().clip = ShellHit;
        GetComponent<AudioSource>().Play();
        Active = true;
        GetComponent<SpriteRenderer>().sprite = ActiveSpr;
        Vector2 v2 = v;
        v2.Normalize();
        if (Mathf.Abs(v.x) > Mathf.Abs(v.y))
        {
            if (v.x > 0f)
            {
                Instantiate(ShellSmackDust, (Vector2)transform.position - v2 * 0.16f, Quaternion.Euler(new Vector3(0f, 0f, 180f)));
            }
            else
            {
                Instantiate(ShellSmackDust, (Vector2)transform.position - v2 * 0.16f, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            }
        }
        else
        {
            if (v.y > 0f)
            {
                Instantiate(ShellSmackDust, (Vector2)transform.position - v2 * 0.16f, Quaternion.Euler(new Vector3(0f, 0f, -90f)));
            }
            else
            {
                Instantiate(ShellSmackDust, (Vector2)transform.position - v2 * 0.16f, Quaternion.Euler(new Vector3(0f, 0f, 90f)));
            }
        }
    }

    /// <summary>
    /// Backing off 0.03 units along the travel direction leaves the shell just outside what it hit.
    /// Calls on an inactive shell do nothing.
    /// </summary>
    public void Stop()
    {
        if (Active)
        {
            Active = false;
            MoveVector.Normalize();
            transform.position -= (Vector3)MoveVector * 0.03f;
            MoveVector = Vector2.zero;
            GetComponent<SpriteRenderer>().sprite = RestingSpr;
            GetComponent<AudioSource>().clip = ShellThud;
            GetComponent<AudioSource>().Play();
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (Active)
        {
            if (OkButNotThisTime == false)
            {
                // Water blocks only through a solid collider; trigger water is passed over.
                if ((col.tag == "Water" && col.isTrigger == false) || col.tag == "Shield" || col.tag == "Wall" || col.tag == "Block" || col.tag == "SwapGate")
                {
                    MoveVector.Normalize();
                    transform.position -= (Vector3)MoveVector * 0.03f;
                    MoveVector = Vector2.zero;
                    GetComponent<AudioSource>().clip = ShellThud;
                    GetComponent<AudioSource>().Play();
                    Active = false;
                }
                else if (col.tag == "Shell")
                {
                    // The struck shell is pushed 0.03 forward and sent off along the normalized
                    // direction, so it travels at one unit per second whatever this shell's speed
                    // was. This shell backs off, stops and gives up its credit.
                    MoveVector.Normalize();
                    col.transform.position += (Vector3)MoveVector * 0.03f;
                    col.GetComponent<Shell>().HitMe(MoveVector);
                    col.GetComponent<Shell>().LastTeam = LastTeam;
                    col.GetComponent<Shell>().LastSmacker = LastSmacker;
                    col.GetComponent<Shell>().OkButNotThisTime = true;
                    transform.position -= (Vector3)MoveVector * 0.03f;
                    MoveVector = Vector2.zero;
                    GetComponent<AudioSource>().clip = ShellThud;
                    GetComponent<AudioSource>().Play();
                    Active = false;
                    LastTeam = Teams.None;
                    LastSmacker = null;
                }
                else if (col.gameObject.layer == 8)
                {
                    // A Shield collider within 0.11 units of the shell blocks the hit, and the
                    // shielding player takes over the credit for the next kick. Otherwise the
                    // player is hit on behalf of LastTeam and LastSmacker.
                    Active = false;
                    Collider2D[] hay = Physics2D.OverlapCircleAll(transform.position, 0.11f);
                    bool shielded = false;
                    MoveVector = Vector2.zero;
                    for (int i = 0; i < hay.Length; i++)
                    {
                        if (hay[i].tag == "Shield")
                        {
                            shielded = true;
                            LastTeam = col.GetComponent<CharacterStats>().MahTeam;
                            LastSmacker = col.gameObject;
                            GetComponent<AudioSource>().clip = ShellThud;
                            GetComponent<AudioSource>().Play();
                            break;
                        }
                    }
                    if (shielded == false)
                    {
                        col.GetComponent<CharacterStats>().GetHit(LastTeam, LastSmacker);
                        GetComponent<AudioSource>().clip = ShellKill;
                        GetComponent<AudioSource>().Play();
                        LastTeam = Teams.None;
                    }
                }
                else if (col.tag == "Bomb")
                {
                    // The shell stops either way. ExplodeEarly is called only if the tagged object
                    // has a Bomb component.
                    Bomb b = col.GetComponent<Bomb>();
                    MoveVector = Vector2.zero;
                    LastTeam = Teams.None;
                    GetComponent<AudioSource>().clip = ShellThud;
                    GetComponent<AudioSource>().Play();
                    Active = false;
                    if (b != null)
                        b.ExplodeEarly();
                }
            }
        }
        // Runs after every trigger contact, including contacts while the shell is already at rest.
        if (Active == false)
        {
            GetComponent<SpriteRenderer>().sprite = RestingSpr;
        }
    }
}
