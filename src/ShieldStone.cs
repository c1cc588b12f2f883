/*
 * Raises Protector while a Shot stays in the trigger and for 2 seconds after the last contact.
 * While up, it animates SwapSprites forward to the last frame; while down, back to frame 0. Each
 * frame step waits SpriteStageLength seconds, and leftover time is dropped at each step, so at
 * most one step happens per Update.
 */
using UnityEngine;

public class ShieldStone : MonoBehaviour 
{
    public Sprite[] SwapSprites;
    public GameObject Protector;
    public float SpriteStageLength = 0.016f;
    private float SpriteProg;
    private float UpCool;
    private int SpriteIndex;
    private bool Up;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Up == true)
        {
            UpCool += Time.deltaTime;
            if (SpriteIndex < (SwapSprites.Length-1))
            {
                SpriteProg += Time.deltaTime;
                if (SpriteProg > SpriteStageLength)
                {
                    SpriteProg = 0;
                    SpriteIndex += 1;
                    GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
                }
            }
            // Every OnTriggerStay2D contact zeroes UpCool, so the protector drops 2 seconds after
            // the shot leaves.
            if (UpCool > 2f)
            {
                Up = false;
                Protector.SetActive(false);
            }
        }
        else
        {
            if (SpriteIndex > 0)
            {
                SpriteProg += Time.deltaTime;
                if (SpriteProg > SpriteStageLength)
                {
                    SpriteProg = 0;
                    SpriteIndex -= 1;
                    GetComponent<SpriteRenderer>().sprite = SwapSprites[SpriteIndex];
                }
            }
        }
	}
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Shot")
        {
            UpCool = 0f;
            Up = true;
            Protector.SetActive(true);
        }
    }
}
