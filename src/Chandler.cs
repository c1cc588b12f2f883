/*
 * Moves toward a tracker object that it spawns in Start and links back to itself. Each frame a
 * PointNavigator aims at the tracker, but it is enabled only while CanChangeDirection is true.
 * Once TheyTookMyThing makes it hostile, it triggers its fall when its projected position is
 * within 0.066 units of the tracker. AttheTop allows steering again, and ReleaseMah resets the
 * tracker and calms it.
 */
using UnityEngine;

public class Chandler : MonoBehaviour {
    public bool CanChangeDirection = false;
    public bool AttackInProg = false;
    public GameObject KillDust;
    public GameObject TrackTemplate;
    public GameObject Track;
    public AudioClip Thud;
    public AudioClip Dissolve;
    public AudioClip Rise;
    public AudioClip Fall;
    public bool Hostile = false;
    Vector3 startpos;
	public void PlayFall()
	{
         this.GetComponent<AudioSource>().clip=Fall;
         this.GetComponent<AudioSource>().Play();
	}
	public void PlayThud()
	{   this.GetComponent<AudioSource>().clip=Thud;
      this.GetComponent<AudioSource>().Play();
	}
	public void PlayRise()
	{   this.GetComponent<AudioSource>().clip=Rise;
      this.GetComponent<AudioSource>().Play();
	}
	public void PlayDissolve()
	{   this.GetComponent<AudioSource>().clip=Dissolve;
      this.GetComponent<AudioSource>().Play();
	}
	void Start () {
        startpos = this.transform.position;
        Track = Instantiate(TrackTemplate,this.transform.position,transform.rotation) as GameObject;
        Track.GetComponent<HauntedPickup>().MahChandler = this.gameObject;
        // Small initial drift; steering stays off until CanChangeDirection is set.
        this.rigidbody2D.velocity = new Vector2(-.1f, -.1f);
	}
    public void DestroyTrackerToo()
    {
        Destroy(Track);
    }
	// Update is called once per frame
	void Update () {
        if(Hostile && !AttackInProg)
        {
            // Projects half a second ahead by velocity: at velocity (0.2, 0) that is 0.1 units
            // ahead, so the fall starts while the tracker is still about that far in front.
            float dist = ((Vector2)Track.transform.position - ((Vector2)this.transform.position + this.rigidbody2D.velocity * .5f)).magnitude;
            if (dist < .066f)
            {
                this.GetComponent<Animator>().SetTrigger("OkFall");
                this.CanChangeDirection = false;
                // Blocks re-triggering until AttheTop or ReleaseMah clears it.
                AttackInProg = true;

            }
        }
        this.GetComponent<PointNavigator>().Point = Track.transform.position;
        this.GetComponent<PointNavigator>().enabled = CanChangeDirection;
        
	}
    public void TheyTookMyThing()
    {
        if(!Hostile)
        {
            Hostile = true;
            this.GetComponent<Animator>().SetBool("IHaveIt", false);
        }
    }
    /// <summary>
    /// Called from the fall animation. Hurts every layer-8 collider within 0.1 units; if
    /// the track's current owner is crushed, the chandelier calms down and the track resets.
    /// </summary>
    public void Squish()
    {
        PlayThud();
        bool ownerhurt = false;
        Collider2D[] OO = Physics2D.OverlapCircleAll(this.transform.position, .1f);
        for(int i = 0; i < OO.Length; i++)
        {
            if (OO[i].gameObject.layer == 8)
            {
                if (OO[i].gameObject.transform == Track.GetComponent<HauntedPickup>().CurrentOwner.transform)
                {
                    ownerhurt = true;
                }
                // The dust takes the victim's sprite at the moment of impact.
                GameObject G =(GameObject)Instantiate(KillDust, OO[i].transform.position, new Quaternion());
                G.GetComponent<SpriteRenderer>().sprite = OO[i].GetComponent<SpriteRenderer>().sprite;
                OO[i].GetComponent<CharacterStats>().GetHit(Teams.None, this.gameObject);
            }
        }
        if (ownerhurt)
        {
            ReleaseMah();
        }
    }
    public void ReleaseMah()
    {
        Track.GetComponent<HauntedPickup>().Reset();
        this.GetComponent<Animator>().SetBool("IHaveIt", true);
        Hostile = false;
        AttackInProg = false;
    }
    public void AttheTop()
    {
        this.GetComponent<Animator>().SetTrigger("MaxHeight");
        CanChangeDirection = true;
        AttackInProg = false;
        
    }
}
