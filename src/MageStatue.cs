/*
 * A statue that fires shots on a sine cycle and dies after Hitz valid hits; Awake stores the
 * starting values that Reset restores. Update advances ShotProgress by ShotRate, which itself
 * grows by ShotRateAcceleration. When sin(ShotProgress) rises above 0.95 the statue fires once,
 * and it re-arms only after the sine goes negative. Each shot raises the next shot's pitch.
 * OnTriggerEnter2D takes hits from Shot colliders with a half-second cooldown and flashes a sprite
 * on each hit. The last hit plays DeathClip, stops firing, notifies the StatueManager and starts
 * stepping through DeathSprites.
 */
using UnityEngine;

public class MageStatue : MonoBehaviour {
	public int Hitz = 3;
	public GameObject StatueShot;
	public GameObject ShotSpot;
	public GameObject RedSpot;
	public float ShotProgress;
	private float StartShotProgress;
	public Vector2 ShotNormal= new Vector2(0f,-1f);
	private float ShotSpeed = 3f;
	public float ShotSpeedModifier = 1f;
	public float ShotRate = .1f;
	private float StartShotRate;
	public float Nurmber;
	public float ShotRateAcceleration;
	public bool Stop = true;
	/// <summary>
	/// Starting this as true means no shot fires until the sine has first dipped below zero.
	/// </summary>
	private bool ShotFired = true;

		public AudioClip HitClip;
		public AudioClip DeathClip;
		public GameObject Shardo;
		public bool CreateAbove = false;

		private float partch;
		public bool CanBeHit= false;
		public Sprite[] DeathSprites;
		private float deathlen = .075f;
		public bool BeginDying = false;
		private int deathIndex = 0;
		private float deathprog = 0f;

		private float cooldownnhitz = 0f;
		private float flash =3f;

		private float ShotBaseProg = 0f;

		public Sprite PurpleEye;
		public Sprite BlueEye;
		public Sprite GreyEye;

		private int needshitz;

	void OnTriggerEnter2D(Collider2D col){
		// The shot is destroyed even during the cooldown, but only a hit outside the cooldown
		// lowers Hitz.
		if(CanBeHit && col.tag == "Shot" && col.GetComponent <MagicShot>().CanHitTargets && !BeginDying){
						if (cooldownnhitz <= 0) {
								Hitz--;
								SetHitzSprite ();
						}
						Destroy (col.gameObject);
						// The death test runs on every valid shot, whether or not the cooldown
						// applied.
						if (Hitz <= 0) {

				GetComponent <AudioSource>().clip = DeathClip;
				GetComponent <AudioSource>().Play();
								collider2D.enabled = false;
								BeginDying = true;
								Stop = true;
								Shardo.SetActive (false);
								// The StatueManager is looked up by name, so an object with
								// exactly that name and component must exist.
								GameObject.Find ("StatueManager").GetComponent <StatueManager> ().IveBeenMade ();
								SetHitzSprite ();
						} else if (cooldownnhitz <= 0) {
								GetComponent <AudioSource> ().clip = HitClip;
								GetComponent <AudioSource> ().Play ();
								flash = 0f;
								// DeathSprites[2] serves as the hit flash, so the array needs at
								// least three sprites. Update restores the current death frame 0.1
								// seconds later.
								GetComponent <SpriteRenderer> ().sprite = DeathSprites [2];
								cooldownnhitz = .5f;
				}
		}
	}
	public void Reset(){

			ShotProgress = StartShotProgress;
			ShotRate = StartShotRate;
			ShotFired = true;
			Stop = false;
			partch = 0f;

			deathprog = 0f;
			collider2D.enabled = true;
			BeginDying = false;
			deathIndex = 0;
			GetComponent <SpriteRenderer>().sprite = DeathSprites[deathIndex];
			Shardo.SetActive (true);
			Hitz = needshitz;
			SetHitzSprite ();
			scl = 1f;
	}
		void SetHitzSprite(){
		// Only Hitz values 3 to 0 are handled; any other value leaves the eye sprite and colours
		// as they were.
		switch (Hitz) {
				case 3:
						ShotSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						RedSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						ShotSpot.GetComponent <SpriteRenderer> ().sprite = PurpleEye;
						break;
				case 2:
						ShotSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						RedSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						ShotSpot.GetComponent <SpriteRenderer> ().sprite = BlueEye;
				break;
				case 1:
						ShotSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						RedSpot.GetComponent <SpriteRenderer> ().color = Color.white;
						ShotSpot.GetComponent <SpriteRenderer> ().sprite = GreyEye;
				break;
				case 0:
						ShotSpot.GetComponent <SpriteRenderer> ().color = new Color (0, 0, 0, 0);
						RedSpot.GetComponent <SpriteRenderer> ().color = new Color (0, 0, 0, 0);
				break;
				}
				}
	// Use this for initialization
	void Awake () {
		StartShotProgress = ShotProgress;
		StartShotRate = ShotRate;
		// The starting Hitz is kept here so Reset can restore it.
		needshitz = Hitz;
		// This offset is added to ShotProgress when driving the eye's wagglestage.
		ShotBaseProg = ShotSpot.GetComponent <Waggles>().WagglePreProgress;
	}
	public void Shoot(){

		GameObject shot = (GameObject)Instantiate (StatueShot, ShotSpot.transform.position, new Quaternion ());
		MagicShot MS = shot.GetComponent <MagicShot>();
		MS.ShotVelocity = ShotNormal * ShotSpeed * ShotSpeedModifier;
		// The pitch is 1 + partch. Each shot adds a fixed step of about 0.021, capped at 3, so
		// after 10 shots the pitch is roughly 1.21 and it never passes 4.
		shot.GetComponent <AudioSource>().pitch = 1f + partch;
		scl = 1f;
	}
	private float scl = 1f;
	// Update is called once per frame
	void Update () {
				// The death animation advances one sprite every 0.075 seconds and stops on the
				// last one.
				if(BeginDying && deathIndex < DeathSprites.Length - 1){
						deathprog += Time.deltaTime;
						if(deathprog >= deathlen){
							deathIndex++;
							deathprog = 0f;
							GetComponent <SpriteRenderer>().sprite = DeathSprites[deathIndex];
						}
				}
		// flash starts at 3, so nothing happens here until a hit sets it to 0.
		if (flash < .1f) {
			flash += Time.deltaTime;
			if(flash >= .1f){
				GetComponent <SpriteRenderer> ().sprite = DeathSprites[deathIndex];
					}
		}
				if (cooldownnhitz > 0) {
						cooldownnhitz -= Time.deltaTime;
				}
				if (!Stop) {
						ShotProgress += ShotRate * Time.deltaTime;
						if (ShotProgress > 0) {
								// The eye grows while ShotProgress is positive, and Shoot snaps it
								// back to 1.
								scl+=(ShotRate*.16f)* Time.deltaTime;
						}
						ShotRate += ShotRateAcceleration * Time.deltaTime;
						Nurmber = Mathf.Sin (ShotProgress);
						// The sine exceeds 0.95 only within about 0.32 radians of its peak. The
						// ShotFired latch makes that window fire exactly one shot.
						if (Mathf.Sin (ShotProgress) > .95f && !ShotFired) {
								Shoot ();
								ShotFired = true;
								partch += 0.0211892f;
								if (partch > 3) {
										partch = 3;
								}
						}
			if(Hitz > 0){
						ShotSpot.transform.localScale = new Vector3(scl,scl,1);
						RedSpot.GetComponent <SpriteRenderer>().color =new Color(1f,1f,1f,Nurmber);
						ShotSpot.GetComponent <Waggles>().wagglestage = ShotProgress + ShotBaseProg;
					}
						if (Mathf.Sin (ShotProgress) < 0 && ShotFired) {
								ShotFired = false;
						}
				}
	}
}
