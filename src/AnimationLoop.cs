/*
 * Cycles a SpriteRenderer through FlipThrough on the physics step, showing the next frame once
 * more than flipSpeed seconds have built up and wrapping to the first; Reset returns to frame 0.
 */
using UnityEngine;

public class AnimationLoop : MonoBehaviour {

public float flipSpeed = 0.06f;
private SpriteRenderer darendz;
public Sprite[] FlipThrough;
private int flipindex;
private float flipprog;
private bool notset;

public void Reset ()
{
flipindex = 0;
flipprog = 0;
if (FlipThrough.Length > 0)
{
darendz.sprite = FlipThrough[0];
}
}
	// Use this for initialization
	void Start () {
	darendz = GetComponent<SpriteRenderer>();
	}
	
	void FixedUpdate () {
	if (FlipThrough.Length > 0)
	{
	flipprog += Time.fixedDeltaTime;
	if (flipprog > flipSpeed)
	{
	flipprog = 0;
	flipindex ++;
	if (flipindex >= FlipThrough.Length)
	{
	flipindex = 0;}
	darendz.sprite = FlipThrough[flipindex];}}}
}
