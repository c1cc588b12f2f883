/*
 * Holding the Act2 button of any signed-in player for neededhold seconds fires "Receed" on the
 * parent Animator. A flashing sprite shows while the button is held, and letting go resets the
 * count.
 */
using UnityEngine;

public class MoveBack : MonoBehaviour {

	// Use this for initialization
	private float totalhold;
	public float neededhold = 3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if((Input.GetButton("PlayerOneAct2") && PlayerResources.PlayerIsIn(Players.Woarn) || 
			Input.GetButton("PlayerTwoAct2") && 			   PlayerResources.PlayerIsIn(Players.Tuer) ||
			Input.GetButton("PlayerThreeAct2") && 			   PlayerResources.PlayerIsIn(Players.Shree) ||
			Input.GetButton("PlayerFourAct2") && 			   PlayerResources.PlayerIsIn(Players.Fuor))
			          )
		{
			// The count resets to 0 on reaching the threshold, so the check below hides the sprite
			// in that same frame; if the button stays held, counting starts again.
			if(totalhold >= neededhold)
			{
				totalhold=0;
				transform.parent.GetComponent<Animator>().SetTrigger("Receed");
				GetComponent<Flash>().enabled=false;
				GetComponent<SpriteRenderer>().enabled=false;
			}else
			{
				totalhold+= Time.deltaTime;
			}
					}else
		{
			totalhold=0;
		}
		if(totalhold>0)
		{
			GetComponent<Flash>().enabled=true;
			GetComponent<SpriteRenderer>().enabled=true;
		}
		else
		{
			GetComponent<Flash>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
		}
		
	
	}
}
