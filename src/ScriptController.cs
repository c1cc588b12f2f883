/*
 * Replays a character's recorded key events against TimeWar.MasterTime, and records new ones while
 * the character is not in replay. Each KeyEvent carries a timestamp, a key with its pressed state,
 * a frozen flag, a position and a velocity. EventPop applies the event at ScriptIndex to
 * CharacterMovement and advances the index; both EventCheck (replay) and RecordEvent (recording)
 * go through it. From its second call on, Reset switches the component into Live replay, rewinds
 * to the first event and disables HumanController. The script can be written to and rebuilt from a
 * binary stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// This keeps all keypresses, and allows for the destroyed character to "ghost" around.
/// </summary>
public class ScriptController : MonoBehaviour 
{
    public int ScriptIndex;

    public List<KeyEvent> ThaScript;

    public bool Live;

    private float NextEvent;

    private CharacterMovement IAMINCONTROLNOW;
    private CharacterStats MahStats;

    public Vector3 StartPosition;

    public int ResetCount;

    public Sprite[] DeathSprites;

    public GameObject LostSoulz;
    public GameObject MahSoul;
    private AnimationAssist AA;

    public bool MadeSpirit = false;

    /// <summary>
    /// Writes class, team and event count as three ints ahead of the events. InitFromByteArray
    /// expects its caller to have read those three values and passes the count in as num.
    /// </summary>
    public void ToByteArray(BinaryWriter bw)
    {
        bw.Write(System.Convert.ToInt32(MahStats.MahClass));
        bw.Write(System.Convert.ToInt32(MahStats.MahTeam));
        bw.Write(ThaScript.Count);
        for (int i = 0; i < ThaScript.Count; i++)
        {
            ThaScript[i].ToByteArray(bw);
        }
    }
    /// <summary>
    /// init must run first so that ThaScript exists before it is cleared. The loop then reads
    /// exactly num events from the stream.
    /// </summary>
    public void InitFromByteArray(int clss, int team, int num, BinaryReader br)
    {
        init();
        ThaScript.Clear();
        for (int i = 0; i < num; i++)
        {
            ThaScript.Add(new KeyEvent(br));
        }
    }

    /// <summary>
    /// True only while the character is alive and has not scored this round.
    /// </summary>
    public bool RecordEvents
    {
        get { return ((!MahStats.Deceased) && (!IAMINCONTROLNOW.ScoredThisRound)); }
    }

    /// <summary>
    /// Caches sibling components and records the current position as the point Reset returns to. An
    /// existing ThaScript is kept, not replaced.
    /// </summary>
    public void init()
    {
        AA = GetComponent<AnimationAssist>();
        if (ThaScript == null)
            ThaScript = new List<KeyEvent>();
        MahStats = GetComponent<CharacterStats>();
        IAMINCONTROLNOW = GetComponent<CharacterMovement>();
        StartPosition = transform.position;
    }
	// Use this for initialization
    void Start()
    {
        init();
        if (ThaScript.Count > 0)
        {
            NextEvent = ThaScript[0].TimeStamp;
            ScriptIndex = 0;
        }
	}

    /// <summary>
    /// Precondition: ScriptIndex is below ThaScript.Count. Each key event overwrites the matching
    /// CharacterMovement flag, so a release event sets that flag back to false.
    /// </summary>
    private void EventPop()
    {
        switch (ThaScript[ScriptIndex].KeyMap)
        {
            case KeyMapping.Up:
                {
                    IAMINCONTROLNOW.Up = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            case KeyMapping.Down:
                {
                    IAMINCONTROLNOW.Down = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            case KeyMapping.Left:
                {
                    IAMINCONTROLNOW.Left = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            case KeyMapping.Right:
                {
                    IAMINCONTROLNOW.Right = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            case KeyMapping.Act1:
                {
                    IAMINCONTROLNOW.AttackOne = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            case KeyMapping.Act2:
                {
                    IAMINCONTROLNOW.AttackTwo = ThaScript[ScriptIndex].BeingPressed;
                    break;
                }
            // Survived spawns the soul even while recording. Only a Live replay scores and is
            // parked far off at (1000, 1000, 1000).
            case KeyMapping.Survived:
                {
                    makedSoul();

                    if (Live)
                    {
                        IAMINCONTROLNOW.CharacterSurviveScore();
                        GameObject om = GameObject.Find("TimeWar");
                        if (om != null)
                            TimeWar.CheckCombatantNumber();
                        transform.position = new Vector3(1000f, 1000f, 1000f);
                    }
                    break;
                }

        }
        IAMINCONTROLNOW.Frozen = ThaScript[ScriptIndex].Frozen;

        // Recorded position and velocity are forced onto the body only while the character can
        // still act. Dead, scored or admin-frozen characters keep their own physics state.
        if (!MahStats.Deceased && !IAMINCONTROLNOW.ScoredThisRound && !IAMINCONTROLNOW.AdminFreeze)
        {
            transform.position = ThaScript[ScriptIndex].pos;
            rigidbody2D.velocity = ThaScript[ScriptIndex].Vel;
        }

        ScriptIndex++;

        // After the last event NextEvent keeps its old value; the index guard in EventCheck stops
        // any further pops.
        if (ScriptIndex < ThaScript.Count)
        {
             NextEvent = ThaScript[ScriptIndex].TimeStamp;
        }
    }

	// Update is called once per frame
	void Update () 
    {
        if (Live)
        {
            EventCheck();
            // makedSoul is guarded by MadeSpirit, so this spawns one soul on the first Live frame
            // and nothing afterwards.
            makedSoul();
        }
	}
    public void makedSoul()
    {
            if (MadeSpirit == false)
            {
                GameObject g = Instantiate(LostSoulz, transform.position, transform.rotation) as GameObject;
                MadeSpirit = true;
                g.GetComponent<LostSoul>().Appear(this.gameObject);
                MahSoul = g;
            }

    }

    /// <summary>
    /// Pops at most one event per call. Several events that fall due in the same frame are
    /// therefore applied over consecutive frames.
    /// </summary>
    public void EventCheck()
    {
        if ((NextEvent <= TimeWar.MasterTime) && (ScriptIndex < ThaScript.Count))
        {
            EventPop();
        }
    }

    /// <summary>
    /// The first call only counts; from the second call on, the replay rewinds. Example: with
    /// ResetCount 0 the counter becomes 1 and nothing rewinds; the next call rewinds to event 0 and
    /// StartPosition.
    /// </summary>
    public void Reset()
    {
        if (ResetCount > 0)
        {
            if (ThaScript.Count > 0)
            {
                NextEvent = ThaScript[0].TimeStamp;
                ScriptIndex = 0;
                transform.position = StartPosition;
            }
            // Happens only on the switch from recording to replay: the animation frames become
            // DeathSprites and the sprite draws at sorting order 2.
            if (!Live)
            {
                AA.Frames = DeathSprites;
                GetComponent<SpriteRenderer>().sortingOrder = 2;
            }
            Live = true;

            // Disabling human input leaves the replay as the only thing driving CharacterMovement.
            HumanController hc = GetComponent<HumanController>();
            if (hc != null)
                hc.enabled = false;
        }
        ResetCount++;
    }

    /// <summary>
    /// Runs only while not Live. Appending and then popping relies on ScriptIndex equalling
    /// ThaScript.Count before the add, so EventPop applies exactly the event just added. Survived
    /// events are still accepted under AdminFreeze.
    /// </summary>
    public void RecordEvent(KeyEvent ev)
    {
        if (Live == false && (GetComponent<CharacterMovement>().AdminFreeze == false || ev.KeyMap == KeyMapping.Survived))
        {
            {
                ThaScript.Add(ev);
                EventPop();
            }
        }
    }
}
