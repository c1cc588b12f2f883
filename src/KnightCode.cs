/*
 * Runs a knight's charge attack. AddCharge stacks charges up to MaxCharges and speeds up the
 * ChargeWaggler's dust and waggle. While GOGOGOG is set, FixedUpdate pushes the body along the
 * Animator's CardinalDirection with force proportional to the charges, arms the sword collider and
 * moves the object to layer 10. Once GOGOGOG clears, it returns to layer 8, disarms the sword and
 * asks any Water under it to check for drowning. Charged marks a release at full charge and lapses
 * in Update after ChargeResidualTime.
 */
using UnityEngine;

public class KnightCode : MonoBehaviour {
	public bool GOGOGOG = false;
	public int MaxCharges = 3;
	public int Charges = 0;
	public float ChargeForce = 1f;
	public float ChargeResidualTime = .4f;
	public bool Charged = false;
	private float chargeprog = 0f;
	public GameObject ChargeWaggler;
	public Sprite AfterDeathSword;
	public GameObject MahSword;
	// Use this for initialization
	void Start () {
		MahSword.GetComponent <CircleCollider2D>().radius = .1f;
		if (GetComponent <CharacterStats>().MyPlayer != null) {
			GetComponent <Duster> ().ChangeColor = GetComponent <CharacterStats> ().MyPlayer.MahColor;
				} else {
						GetComponent <Duster> ().ChangeColor = Color.white;
				}
		GetComponent <Animator>().SetBool("Released",false);
	}
	public void Reset(){
		Charged = false;
		Charges = 0;
		chargeprog = 0f;
		GetComponent <Duster> ().DustAway = false;
		ChargeWaggler.GetComponent <Duster> ().enabled = false;
		MahSword.GetComponent <CircleCollider2D>().enabled =false;
		// The sword sprite is swapped to AfterDeathSword only when the ScriptController reports
		// Live.
		if (GetComponent <ScriptController>().Live) {
						MahSword.GetComponent <SpriteRenderer>().sprite = AfterDeathSword;
				}
	}
	public void AddCharge(){
		Charges++;
		if (Charges > MaxCharges) {
			Charges = MaxCharges;
				}
		if (Charges > 0) {
            ChargeWaggler.GetComponent<Duster>().enabled = true;
			// More charges mean faster dust and waggle. One charge gives a rate of 0.33 and a
			// waggle of 8; three charges give 0.11 and 24.
			ChargeWaggler.GetComponent <Duster>().DustRate =  .33f / Charges;
			ChargeWaggler.GetComponent <Waggles>().WaggleRate = Charges * 8;
				}
	}
	// Update is called once per frame
	void Update () {
		if (Charged) {
			chargeprog += Time.deltaTime;
				
				if(chargeprog > ChargeResidualTime){
					Charged = false;
				}
		}
}
	void FixedUpdate(){
		if (GOGOGOG) {
						// Charged is set only when the release happens at exactly MaxCharges.
						// Resetting chargeprog lets Update clear it ChargeResidualTime later.
						if (Charges == MaxCharges) {
								Charged = true;
								chargeprog = 0f;
										}
			int Cardi = GetComponent <Animator> ().GetInteger ("CardinalDirection");
			Vector3 ChargeDir = Vector3.zero;
			// 0 is up, 1 is right, 2 is down and 3 is left; any other value leaves a zero force.
			// For example, with ChargeForce 1, three charges and direction 1, the force is (3, 0,
			// 0).
			switch(Cardi){
			case 0:
				ChargeDir = new Vector3(0f, ChargeForce*Charges, 0f);
				break;
			case 1:
				ChargeDir = new Vector3(ChargeForce*Charges, 0f, 0f);
				break;
			case 2:
				ChargeDir = new Vector3(0f,-1f*ChargeForce*Charges, 0f);
				break;
			case 3:
				ChargeDir = new Vector3(-1f*ChargeForce*Charges, 0f, 0f);
				break;
			}
			// The layer test makes this setup run once per release. A release with no charges
			// neither arms the sword nor changes the layer.
			if(Charges > 0 && gameObject.layer != 10){
				GetComponent <Duster>().DustAway = true;
				MahSword.GetComponent <CircleCollider2D>().enabled =true;
				gameObject.layer = 10;
			}
			rigidbody2D.AddForce(ChargeDir);
			
			// Charges is cleared on the first physics step, so later steps while GOGOGOG stays
			// true add zero force.
			Charges = 0;
			ChargeWaggler.GetComponent <Duster>().enabled = false;
					} else if (gameObject.layer != 8) {
			MahSword.GetComponent <CircleCollider2D>().enabled =false;
						GetComponent <Duster> ().DustAway = false;
						GetComponent <Duster> ().DustRate = 0f;
						gameObject.layer = 8;
						Collider2D[] hi = Physics2D.OverlapPointAll (transform.position);
						for (int i = 0; i < hi.Length; i++) {
								if (hi [i].tag == "Water") {
										hi [i].GetComponent <WaterSection> ().CheckDrowning ();
								}
						}
				}
	}
}
