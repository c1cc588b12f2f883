/*
 * Spike tile that kills characters on it while Spiking is set, crediting the team and object given
 * by SpikeButton. While spiking, each frame it scans a small circle around itself. Layer-8
 * characters that are not frozen are killed, subject to the friendly-fire setting, and each kill
 * leaves dust showing the victim's death frame. Objects tagged Target are hit once per spiking
 * stretch.
 */
using UnityEngine;

public class SpikeTrap : MonoBehaviour {
    public bool Spiking;
    public AudioClip SpikeJut;
    public AudioClip SpikeKill;
    public GameObject KillDust;
    public Teams ActivatingTeam; 
    public GameObject Activator;
    /// <summary>
    /// Set after the first spiking frame, so each activation hits a target only once; cleared when
    /// Spiking turns off.
    /// </summary>
    private bool TargetCheck;

    public void SetSpikeColor(Color c)
    {
        // Moves the team color three quarters of the way toward white: pure red (1, 0, 0) becomes
        // (1, 0.75, 0.75).
        transform.FindChild("Spikes").GetComponent<SpriteRenderer>().color = new Color(c.r * (.75f / 3f) + 3 / 4f, c.g * (.75f / 3f) + 3 / 4f, c.b * (.75f / 3f) + 3 / 4f, 1);
    
    
    }


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Spiking)
        {
        Collider2D[] hit = Physics2D.OverlapCircleAll(transform.position, 0.12f);
        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].gameObject.layer == 8 && !hit[i].GetComponent<CharacterMovement>().AdminFreeze)
            {
                // With friendly fire off, members of the activating team are spared.
                if ((TimeWar.FriendlyFire) || (!TimeWar.FriendlyFire && hit[i].GetComponent<CharacterStats>().MahTeam != ActivatingTeam))
                {//KILLTHEMDOT

                    GameObject x = Instantiate(KillDust, hit[i].transform.position, new Quaternion()) as GameObject;
                    // The dust takes the death sprite that matches the victim's current animation
                    // frame.
                    x.GetComponent<SpriteRenderer>().sprite = hit[i].GetComponent<ScriptController>().DeathSprites[(int)hit[i].GetComponent<AnimationAssist>().CurFrame];
                    this.GetComponent<AudioSource>().PlayOneShot(SpikeKill);
                    hit[i].GetComponent<CharacterStats>().GetHit(ActivatingTeam, Activator);
                }
            }
            else if(hit[i].tag == "Target" && !TargetCheck ){
                hit[i].GetComponent<Target>().GetHit(4, this.Activator);
                hit[i].GetComponent<AudioSource>().PlayOneShot(SpikeKill);
            }
        }
        TargetCheck = true;
    }
        else
        {
            TargetCheck = false;
        }
	
	}
}
