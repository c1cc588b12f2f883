/*
 * Drives a two-slot ability cooldown display for one tracked character. NewTracker picks the slot
 * sprites by the character's class and caches its stats and movement components, and Update then
 * polls the cooldown timers every frame. Each slot runs its own cycle. While the timer is below
 * the full cooldown, a dark overlay fades as the timer rises. When the timer reaches the cooldown,
 * the overlay is hidden, a flash sprite shows fully opaque, a sound plays, and the flash fades out
 * over 0.2 seconds. Nothing runs until NewTracker has been called.
 */
using UnityEngine;

public class AbilityBox : MonoBehaviour {

 public CharacterClass[] ClassOrder;
 public Sprite[] FirstAbilities;
 public Sprite[] SecondAbilities;
 public Sprite[] FirstAbilitiesDark;
 public Sprite[] SecondAbilitiesDark;
 public Sprite[] FirstAbilitiesFlash;
 public Sprite[] SecondAbilitiesFlash;
 public GameObject FirstAbility;
 public GameObject SecondAbility;
 public GameObject FirstAbilityDark;
 public GameObject SecondAbilityDark;
 public GameObject FirstAbilityFlash;
 public GameObject SecondAbilityFlash;
 public GameObject TrackingCharacter;
 private CharacterStats TraxStats;
 private CharacterMovement TraxMove;
 
 /// <summary>
 /// True while a slot's cooldown is running and its dark overlay follows the timer; the Flashing
 /// flags cover the short fade after it ends.
 /// </summary>
 private bool TrackingOne;
 private bool TrackingTwo;
 private bool FlashingTwo;
 private bool FlashingOne;
 private float flashOneproggy;
 private float flashTwoproggy;
 
public void NewTracker (GameObject gg)
{
TrackingCharacter = gg;
TraxStats = gg.GetComponent<CharacterStats>();
TraxMove = gg.GetComponent<CharacterMovement>();
// Index 0, 1 and 2 of every sprite array belong to Knight, Mage and Builder; any other class
// leaves the sprites as they were.
if (TraxStats.MahClass == CharacterClass.Knight)
{
FirstAbility.GetComponent<SpriteRenderer>().sprite = FirstAbilities[0];
SecondAbility.GetComponent<SpriteRenderer>().sprite = SecondAbilities[0];
FirstAbilityDark.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesDark[0];
SecondAbilityDark.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesDark[0];
FirstAbilityFlash.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesFlash[0];
SecondAbilityFlash.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesFlash[0];}
if (TraxStats.MahClass == CharacterClass.Mage)
{
FirstAbility.GetComponent<SpriteRenderer>().sprite = FirstAbilities[1];
SecondAbility.GetComponent<SpriteRenderer>().sprite = SecondAbilities[1];
FirstAbilityDark.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesDark[1];
SecondAbilityDark.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesDark[1];
FirstAbilityFlash.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesFlash[1];
SecondAbilityFlash.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesFlash[1];}
if (TraxStats.MahClass == CharacterClass.Builder)
{
FirstAbility.GetComponent<SpriteRenderer>().sprite = FirstAbilities[2];
SecondAbility.GetComponent<SpriteRenderer>().sprite = SecondAbilities[2];
FirstAbilityDark.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesDark[2];
SecondAbilityDark.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesDark[2];
FirstAbilityFlash.GetComponent<SpriteRenderer>().sprite = FirstAbilitiesFlash[2];
SecondAbilityFlash.GetComponent<SpriteRenderer>().sprite = SecondAbilitiesFlash[2];}
}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	if (TrackingCharacter != null)
	{
	// A timer below the full cooldown means the ability was just used; this also cuts short any
	// flash still fading from the last cycle.
	if (TrackingOne == false && TraxMove.Act1Cool < TraxStats.Act1CoolDown)
	{
	TrackingOne = true;
	FlashingOne = false;
	FirstAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);
	}
	if (TrackingTwo == false && TraxMove.Act2Cool < TraxStats.Act2CoolDown)
	{
	TrackingTwo = true;
	FlashingTwo = false;
	SecondAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);
	}
	if (FlashingOne == true)
	{
	flashOneproggy += Time.deltaTime;
	// Alpha falls linearly over 0.2 seconds: after 0.1 s prog is 0.5 and alpha 0.5; once prog
	// reaches 1 the flash is set fully transparent.
	float prog = flashOneproggy/0.2f;
	FirstAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,1f-prog);
	if (prog >=1f)
	{
	FlashingOne = false;
   	FirstAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);}}
	if (FlashingTwo == true)
	{
	flashTwoproggy += Time.deltaTime;
	float prog = flashTwoproggy/0.2f;
	SecondAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,1f-prog);
	if (prog >=1f)
	{
	FlashingTwo = false;
   	SecondAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);}}
	if (TrackingOne == true)
	{
	// Overlay alpha runs from 1.0 at the start of the cooldown toward 0.6 near its end: at
	// progress 0.5 it is 0.6 + 0.4 × 0.5 = 0.8.
	float progress = TraxMove.Act1Cool/TraxStats.Act1CoolDown;
	FirstAbilityDark.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0.6f+ 0.4f*(1f-progress)
	);

	if (TraxMove.Act1Cool >= TraxStats.Act1CoolDown)
	{
	FlashingOne = true;
	TrackingOne = false;
	FirstAbilityDark.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);
	   	FirstAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,1f);
	// Slot one plays the shared clip at pitch 0.99 and slot two at 1.01, so the two ready sounds
	// differ slightly. The fade timer restarts here, and because the flash block above already ran
	// this frame, the fade begins next frame.
	GetComponent<AudioSource>().pitch = .99f;
	GetComponent<AudioSource>().Play ();
	flashOneproggy = 0f;
	}}
	if (TrackingTwo == true)
	{
	float progress = TraxMove.Act2Cool/TraxStats.Act2CoolDown;
	SecondAbilityDark.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0.6f+ 0.4f*(1f-progress)
	);
	if (TraxMove.Act2Cool >= TraxStats.Act2CoolDown)
	{
	FlashingTwo = true;
	TrackingTwo = false;
	SecondAbilityDark.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,0f);
	   	SecondAbilityFlash.GetComponent<SpriteRenderer>().color = new Color(
	1f,1f,1f,1f);
	GetComponent<AudioSource>().pitch = 1.01f;
	GetComponent<AudioSource>().Play ();
	flashTwoproggy  = 0f;
	}}}
	}
}
