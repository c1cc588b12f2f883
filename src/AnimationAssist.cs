using UnityEngine;

/// <summary>
/// CurFrame is set from outside, for example by an animation curve. The sprite is swapped only when
/// its integer part changes, and it must stay inside the Frames range.
/// </summary>
public class AnimationAssist : MonoBehaviour {

public Sprite[] Frames;
public float CurFrame;
private int ActFrame;
private SpriteRenderer ThaRendz;
	// Use this for initialization
	void Start () {
	ThaRendz = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// ActFrame starts at 0, so frame 0 is never assigned here; the renderer's starting sprite must
	// already be frame 0.
	if (ActFrame != (int)(CurFrame))
	{
	 ThaRendz.sprite = Frames[(int)(CurFrame)];
	ActFrame = (int)(CurFrame);
	}
	}
}
