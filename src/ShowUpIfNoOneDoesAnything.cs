/*
 * Fades the attached sprite in after a stretch with no input, and hides it again as soon as any
 * player who is in presses a direction or action button. Each frame, Update adds the frame time to
 * an idle timer. Once LengthOfTimeToWait has passed, it ramps the sprite's alpha from 0 to 1 over
 * FadeInTime, then sets full opacity one time. Each of the six button checks pairs every player's
 * matching button with that player's PlayerResources presence, and resets the timer, the latch and
 * the alpha to zero.
 */
using UnityEngine;


public class ShowUpIfNoOneDoesAnything : MonoBehaviour {
	
	
	/// <summary>
	/// Latch so the final full-opacity write runs only once per idle stretch; it is cleared
	/// whenever input restarts the timer.
	/// </summary>
	private bool JustTouch;
	private float TimeWaited;
	public float LengthOfTimeToWait = 3f;
	public float FadeInTime = 1f;


	void Start(){

	}
	
	void Update () {
		TimeWaited += Time.deltaTime;
		
		// Fade window: with the defaults 3 and 1, at TimeWaited 3.5 the alpha is (3.5 - 3) / 1 =
		// 0.5.
		if(TimeWaited >= LengthOfTimeToWait && TimeWaited < LengthOfTimeToWait + FadeInTime){
			
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,(TimeWaited - LengthOfTimeToWait)/FadeInTime);
			
		}
		
		else if(TimeWaited >= LengthOfTimeToWait + FadeInTime && !JustTouch){JustTouch = true;
			// Sets alpha to exactly 1, because the last fade frame can leave it below full when a
			// frame step jumps past the end of the window.
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			
		}
		
		// && binds tighter than ||, so each line pairs one player's button with that same player's
		// presence check, and any single pair is enough.
		if(Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			// Starting again from zero puts the sprite back into the wait period, and the alpha
			// set below keeps it fully transparent until the wait ends again.
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
						}
		if(Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
			
						}
		if(Input.GetButtonDown("PlayerOneLeft") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoLeft") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeLeft") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourLeft") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
			
						}
		if(Input.GetButtonDown("PlayerOneRight") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoRight") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeRight") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourRight") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
			}
		if(Input.GetButtonDown("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
			
						}
		if(Input.GetButtonDown("PlayerOneAct2") && PlayerResources.PlayerIsIn(Players.Woarn) || 
		   Input.GetButtonDown("PlayerTwoAct2") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		   Input.GetButtonDown("PlayerThreeAct2") && PlayerResources.PlayerIsIn(Players.Shree) ||
		   Input.GetButtonDown("PlayerFourAct2") && PlayerResources.PlayerIsIn(Players.Fuor))
			{
			TimeWaited = 0f;
			JustTouch = false;
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			
			
						}
		
		
	}
}
