/*
 * Holds the data and look of one cell in the select grid: panel fields, prerequisite IDs,
 * neighbour links that cursor moves follow, and icon swaps. Reset shows the normal icon with
 * Enabled false, and SetAsEnabled and SetAsDisabled pair Enabled with the matching icon. For stubs
 * flagged Exceeded, SetSelected shows Icon while Unselect shows IconExceeded.
 */
using UnityEngine;

public class ChallengeStub : MonoBehaviour
{
    public float RoundLength;
    public BattleClasses[] BattleClasses;
    public string Conditions;
    public string ExceedConditions;
    public string ExceededNow;
    public Sprite arenalooks;
    public int SceneID;//the level the SceneID loads.
    public string Title;
    public Sprite Icon;
    public Sprite IconDisabled;
    public Sprite IconExceeded;
    /// <summary>
    /// Scene IDs that must each be at Succeeded or above for this stub to unlock; an empty array
    /// leaves it unlocked.
    /// </summary>
    public int[] Prereqs;

    public bool Enabled;


    public GameObject Passed;
    public GameObject FailNum;
    public bool Exceeded;

    public GameObject Up;
    public GameObject Down;
    public GameObject Left;
    public GameObject Right;
    public void Reset()
    {
        this.GetComponent<SpriteRenderer>().sprite = Icon;
        Enabled = false;
        Exceeded = false;
    }
    public void SetAsEnabled()
    {
        Enabled = true;
        this.GetComponent<SpriteRenderer>().sprite = Icon;
    }
    public void SetSelected()
    {
        if (Exceeded)
        {
            this.GetComponent<SpriteRenderer>().sprite = Icon;
        }
    }
    public void Unselect()
    {
        if (Exceeded)
        {
            this.GetComponent<SpriteRenderer>().sprite = IconExceeded;
        }
    }
    public void SetAsDisabled()
    {
        Enabled = false;
        this.GetComponent<SpriteRenderer>().sprite = IconDisabled;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
