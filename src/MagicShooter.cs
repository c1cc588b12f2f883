/*
 * Spawns a MagicShot when CreateShot is set and CoolDown has elapsed, aimed along the
 * grandparent's Animator CardinalDirection. The shot's speed and maximum speed rise with the
 * grandparent MageCode's ChargeAmnt.
 */
using UnityEngine;

public class MagicShooter : MonoBehaviour {
	public GameObject Shot;
	public bool CreateShot;
	private float cools;
	public float CoolDown = .2f;
	private float ShotSpeed = 6f;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		cools += Time.deltaTime;
		if (cools > CoolDown && CreateShot) {
						cools = 0;
						CreateShot = false;
			// The grandparent must carry both an Animator and a MageCode. A direction outside 0 to
			// 3 leaves the velocity at zero.
			int Cardi = transform.parent.parent.GetComponent <Animator>().GetInteger("CardinalDirection");
			Vector3 ShotVe = Vector3.zero;
			switch(Cardi){
			case 0://Up
				ShotVe = new Vector3(0,1,0);
				break;
			case 1://Right
				ShotVe = new Vector3(1,0,0);
				break;
			case 2://Down
				ShotVe = new Vector3(0,-1,0);
				break;
			case 3://Left
				ShotVe = new Vector3(-1,0,0);
				break;
			}
			MagicShot MS = ((GameObject)Instantiate(Shot, transform.position, new Quaternion())).GetComponent <MagicShot>();
			MS.ShotParent = transform.parent.parent;
			float charge = transform.parent.parent.GetComponent <MageCode>().ChargeAmnt;
			// For example, a charge of 1 gives a speed of 9 and a MaxSpeed of 5.5.
			MS.ShotVelocity = ShotVe * (ShotSpeed+charge*3f);
			MS.MaxSpeed = 4f+charge*1.5f;
				} else {
			// A request made during the cooldown is dropped, not queued.
			CreateShot = false;
				}
	}
}
