/*
 * Polls six named input buttons every frame and, while Recording is on, passes the sibling
 * ScriptController a KeyEvent each time a button's pressed state changes. Each event is stamped
 * with TimeWar.MasterTime and carries the character's position, its Rigidbody2D velocity and the
 * CharacterMovement Frozen flag. The Last* fields keep the previous frame's states, so only
 * presses and releases are recorded and held buttons are not. KeyEvent is a value type holding one
 * such change, and it can write itself to a binary stream and be rebuilt from one in the same
 * field order.
 */
using UnityEngine;

public class HumanController : MonoBehaviour {
	public bool Recording = true;
	public string UpKey;
	public string DownKey;
	public string LeftKey;
	public string RightKey;
	public string AttackOne;
	public string AttackTwo;
	/// <summary>
	/// Set in Start. Update reads it whenever Recording is on and a button changes, so a
	/// ScriptController must sit on the same object.
	/// </summary>
	private ScriptController Scrippy;
	// Use this for initialization
	void Start () {
		Scrippy = GetComponent <ScriptController>();
	}

	private bool CmUp;
	private bool CmDown;
	private bool CmLeft;
	private bool CmRight;
	private bool CmAttackOne;
	private bool CmAttackTwo;

	/// <summary>
	/// These are copied from the current states even while Recording is off. If recording is
	/// switched on while a button is held, that button's Last and Cm values already match, so no
	/// press event is emitted for it.
	/// </summary>
	private bool LastUp;
	private bool LastDown;
	private bool LastLeft;
	private bool LastRight;
	private bool LastAct1;
	private bool LastAct2;

	private float holdReleaseWait;
	private float holdRelease1Wait;
		// Update is called once per frame
	void Update () {
	// Only UpKey is checked: an object whose UpKey is empty polls nothing. The other five names go
	// to Input.GetButton unchecked.
	if (UpKey != string.Empty) {
				CmUp = Input.GetButton (UpKey);
				CmDown = Input.GetButton (DownKey);
				CmLeft = Input.GetButton (LeftKey);
				CmRight = Input.GetButton (RightKey);
				CmAttackOne = Input.GetButton (AttackOne);
				CmAttackTwo = Input.GetButton (AttackTwo);
				if (Recording) {
						// Only a change is recorded. For example, if Up is held on frames 1 to 3
						// and released on frame 4, this records one press on frame 1 and one
						// release on frame 4.
						if (LastUp != CmUp) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Up, CmUp, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
						if (LastDown != CmDown) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Down, CmDown, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
						if (LastLeft != CmLeft) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Left, CmLeft, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
						if (LastRight != CmRight) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Right, CmRight, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
						if (LastAct1 != CmAttackOne) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Act1, CmAttackOne, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
						if (LastAct2 != CmAttackTwo) {
								Scrippy.RecordEvent (new KeyEvent (KeyMapping.Act2, CmAttackTwo, TimeWar.MasterTime, transform.position, rigidbody2D.velocity, GetComponent <CharacterMovement> ().Frozen));
						}
				}
				// This copy must come after the comparisons above, or no change would ever be
				// seen.
				LastUp = CmUp;
				LastDown = CmDown;
				LastLeft = CmLeft;
				LastRight = CmRight;
				LastAct1 = CmAttackOne;
				LastAct2 = CmAttackTwo;
		}
	}
}
public struct KeyEvent{
	public bool BeingPressed;
	public float TimeStamp;
	public KeyMapping KeyMap;
	public Vector3 pos;
	public Vector2 Vel;
	public bool Frozen;
	public KeyEvent(KeyMapping km, bool P, float tm, Vector3 ps, Vector2 vl, bool f){
		BeingPressed = P;
		TimeStamp = tm;
		KeyMap = km;
		Vel = vl;
		pos = ps;
		Frozen = f;
	}

	/// <summary>
	/// Reads the fields in the order ToByteArray writes them, which differs from the constructor's
	/// parameter order. The order is: a bool, the timestamp, the key as an Int32, two velocity
	/// floats, three position floats, then a bool. With BinaryWriter's fixed sizes, that makes 30
	/// bytes per event.
	/// </summary>
	public KeyEvent(System.IO.BinaryReader br){
		BeingPressed = br.ReadBoolean ();
		TimeStamp = br.ReadSingle ();
		KeyMap = (KeyMapping)br.ReadInt32 ();
		Vel = new Vector2 (br.ReadSingle (), br.ReadSingle ());
		pos = new Vector3 (br.ReadSingle (), br.ReadSingle (), br.ReadSingle ());
		Frozen = br.ReadBoolean ();
	}

	public void ToByteArray(System.IO.BinaryWriter bw){
		bw.Write (BeingPressed);
		bw.Write (TimeStamp);
		// The key is stored as its numeric enum value and cast back on read, so renumbering
		// KeyMapping would change what saved data decodes to.
		bw.Write (System.Convert.ToInt32(KeyMap));
		bw.Write (Vel.x);
		bw.Write (Vel.y);
		bw.Write (pos.x);
		bw.Write (pos.y);
		bw.Write (pos.z);
		bw.Write (Frozen);
	}
}
