/*
 * Holds a mage's abilities. DoAWarpCheck steps the mage 0.48 units toward the first held
 * direction, unless a Wall or Block collider lies at the target, and drowns it in any Water found
 * there. With no direction held, it instead uses the first Warp found under the mage.
 * MahDrownCheck drowns a living mage standing on Water. Update grows ChargeAmnt while Chargins is
 * set, and MagicShooter reads that value to size its shots.
 */
using UnityEngine;

public class MageCode : MonoBehaviour {
	public bool WarpCheck = false;
	public bool DrownCheck = false;
	private bool OopsDrowned = false;
	public float ChargeAmnt;
	public GameObject ChargeEffect;
	public bool Chargins = false;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Resets the charge and shows the effect, but does not set Chargins, which is what makes
	/// Update accumulate.
	/// </summary>
	void StartChargin(){
		ChargeAmnt = 0f;
		ChargeEffect.SetActive (true);
	}
	void DoAWarpCheck(){
		WarpCheck = false;

		bool found = false;
		Vector2 Dir = new Vector2 (0, 0);
		CharacterMovement CM = GetComponent <CharacterMovement> ();
		// When several directions are held, Up wins, then Left, then Right, then Down.
		if (CM.Up) {
						Dir = Vector2.up;
						found = true;
				} else if (CM.Left) {
						Dir = Vector2.right * -1f;
						found = true;
				} else if (CM.Right) {
						Dir = Vector2.right;
						found = true;
				} else if (CM.Down) {
						Dir = Vector2.up * -1f;
						found = true;
				}
		if (found) {
						Dir = Dir.normalized * .48f;
				// A circle of radius 0.02 around the target catches walls sitting right on that
				// point.
				Collider2D[] hi = Physics2D.OverlapCircleAll ((Vector2)transform.position + Dir, .02f);
			bool move = true;
						for (int i = 0; i < hi.Length; i++) {
								if (hi [i].tag == "Wall" || hi [i].tag == "Block") {
										move = false;
										break;
								}
						}
						if (move) {
					// Any Water at the target is told to drown the mage before the position
					// actually moves.
					Collider2D[] spk = Physics2D.OverlapPointAll((Vector2)transform.position + Dir);
					for (int i = 0;i < spk.Length; i++){
						if (spk[i].tag == "Water"){
							spk[i].GetComponent <WaterSection>().DrownMe(gameObject);
							    }
					}
								transform.position = transform.position + (Vector3)Dir;
							} 
				} else {
						Collider2D[] hi = Physics2D.OverlapPointAll (transform.position);
						for (int i = 0; i < hi.Length; i++) {
								if (hi [i].tag == "Warp") {
										hi [i].GetComponent <Warp> ().WarpMe (gameObject);
										found = true;
										break;
								}
						}
				}
	}
	public void MahDrownCheck(){
		if (!GetComponent <CharacterStats> ().Deceased) {
						Collider2D[] spk = Physics2D.OverlapPointAll (transform.position);
						for (int i = 0; i < spk.Length; i++) {
								if (spk [i].tag == "Water") {
										spk [i].GetComponent <WaterSection> ().DrownMe (gameObject);
								}
						}
				}
	}
	// Update is called once per frame
	void Update () {
		if (Chargins) {
			ChargeAmnt+=Time.deltaTime;
				}
	}
}
