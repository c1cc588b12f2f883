/*
 * Fires the "Receed" trigger on the Anims animator when any player who is in presses Act1 or Act2;
 * presses from players not in are ignored.
 */
using UnityEngine;

public class CheckForBack : MonoBehaviour {

	public GameObject Anims;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each && pairs a button with its player's check before the || chains are joined.
		if((Input.GetButtonDown("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn) ||
		   Input.GetButtonDown("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		    Input.GetButtonDown("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree) ||
		    Input.GetButtonDown("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor))
		   )
		{
			Anims.GetComponent<Animator>().SetTrigger("Receed");

		}
		if((Input.GetButtonDown("PlayerOneAct2") && PlayerResources.PlayerIsIn(Players.Woarn) ||
		    Input.GetButtonDown("PlayerTwoAct2") && PlayerResources.PlayerIsIn(Players.Tuer) ||
		    Input.GetButtonDown("PlayerThreeAct2") && PlayerResources.PlayerIsIn(Players.Shree) ||
		    Input.GetButtonDown("PlayerFourAct2") && PlayerResources.PlayerIsIn(Players.Fuor))
		   )
		{
			Anims.GetComponent<Animator>().SetTrigger("Receed");
		}
	}
}
