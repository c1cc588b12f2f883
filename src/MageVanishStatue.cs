/*
 * Fades the statue out or in over VanishLength seconds after Disappear or Reappear, playing a clip
 * for each. The BoxCollider2D is disabled only once the statue is fully faded out, and re-enabled
 * once it is fully back. Reset re-enables it at once and stops any fade, but leaves the sprite
 * colour unchanged.
 */
using UnityEngine;

public class MageVanishStatue : MonoBehaviour {
	public bool Vanish;
	public float VanishLength = .3f;
	private float VanProg ;
	private bool Trans = false;

		public AudioClip Van;
		public AudioClip Reap;
	public void Reset(){
		GetComponent <BoxCollider2D> ().enabled = true;
		Trans = false;
		Vanish = false;
		VanProg = 0f;
	}
	void Start () {
	}
	public void Disappear(){
		Trans = true;
		Vanish = true;
		VanProg = 0f;
		GetComponent <AudioSource>().clip = Van;
		GetComponent <AudioSource>().Play();
	}
	public void Reappear(){
		Trans = true;
		Vanish = false;
		VanProg = 0f;
		GetComponent <AudioSource>().clip = Reap;
		GetComponent <AudioSource>().Play();
	}
	void Update () {
		// Trans marks a fade in progress and is cleared when the fade ends. For example, with
		// VanishLength 0.3, a fade-out shows alpha 0.5 after 0.15 seconds.
		if (Trans) {
			VanProg += Time.deltaTime;
						if (Vanish) {
								GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1 - VanProg / VanishLength);
								// VanProg overshoots on the last frame, so the final alpha is set
								// exactly here.
								if (VanProg >= VanishLength) {
										GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 0);
										GetComponent <BoxCollider2D> ().enabled = false;
										Trans = false;
								}
						} else {
								GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, VanProg / VanishLength);
								if (VanProg >= VanishLength) {
										GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
										GetComponent <BoxCollider2D> ().enabled = true;
										Trans = false;
								}
						}
				}
	}
}
