/*
 * Handles what a sword's trigger collider does on contact, sorting each hit first by tag and then
 * by layer. Shots, spikers and shells are sent along the wielder's facing. The facing is read as 0
 * to 3 from the "CardinalDirection" integer on the Animator two parents up, and that object also
 * supplies the KnightCode, CharacterStats and CharacterMovement used here. One cool timer, counted
 * up in Update and zeroed by clashes and by hits on characters, gates shot deflection, character
 * hits and the sword's return to full colour after a clash hides it.
 */
using UnityEngine;

public class SwordCollider : MonoBehaviour {
    public GameObject SparkDust;
    public GameObject SparkSpot;
    public GameObject KillDust;
    /// <summary>
    /// Seconds since the last clash or character hit; 0.3 is the threshold for every check that
    /// reads it.
    /// </summary>
    private float cool;
    public bool Decoloured;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        cool += Time.deltaTime;
        // Decoloured is never cleared, so after the first clash this writes white every frame once
        // 0.3 s have passed.
        if (cool > 0.3f && Decoloured) {
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
    }
    void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Shot" && cool > 0.3f) {
            int aim = transform.parent.parent.GetComponent<Animator>().GetInteger("CardinalDirection");
            Vector3 bumper = Vector3.zero;
            // A value outside 0 to 3 leaves bumper at zero, so the shot's new velocity and its
            // minimum both come out as zero.
            switch (aim) {
                case 0: bumper = new Vector3(0f, 1f, 0f); break;
                case 1: bumper = new Vector3(1f, 0f, 0f); break;
                case 2: bumper = new Vector3(0f, -1f, 0f); break;
                case 3: bumper = new Vector3(-1f, 0f, 0f); break;
            }
            float sen = col.GetComponent<MagicShot>().ActiveVelocity.magnitude;
            // Distance from the sword's centre scaled by 0.22; a shot 0.11 away gives 0.5 and
            // halves its speed, one 0.44 away gives 2 and doubles it.
            float hitScale = ((Vector2)col.transform.position - (Vector2)transform.position).magnitude / 0.22f;
            col.GetComponent<MagicShot>().ActiveVelocity = (Vector2)bumper * sen * hitScale;
            // Minimum rebound speed is 0.03 + 0.1 × Charges, e.g. 2 charges give 0.23; a slower
            // rebound is raised to exactly that along the facing.
            if (col.GetComponent<MagicShot>().ActiveVelocity.magnitude < 0.03f + 0.1f * transform.parent.parent.GetComponent<KnightCode>().Charges) {
                col.GetComponent<MagicShot>().ActiveVelocity = bumper * (0.03f + 0.1f * transform.parent.parent.GetComponent<KnightCode>().Charges);
            }
            // Moves the shot 0.24 units from the sword along the facing.
            col.transform.position = transform.position + bumper * 0.24f;
            col.GetComponent<MagicShot>().CanHitTargets = true;
            // The shot is handed to the wielder's team and object before Rebound runs, so it now
            // counts as theirs.
            col.GetComponent<MagicShot>().OwningTeam = transform.parent.parent.GetComponent<CharacterStats>().MahTeam;
            col.GetComponent<MagicShot>().ShotParent = transform.parent.parent;
            col.GetComponent<MagicShot>().Rebound();
        } 
        else if (col.tag == "Target") {
            // Target breaks once Hitz passes 3, so this fixed 4 breaks a freshly reset target in
            // one hit.
            col.GetComponent<Target>().GetHit(4, transform.parent.parent.gameObject);
        } else if (col.tag == "SploddieLetter") {
            col.GetComponent<LetterMover>().GetHit();
        } else if (col.tag == "Sword" || col.tag == "Shield") {
            // With friendly fire off, only a sword or shield of another team causes a clash.
            if (TimeWar.FriendlyFire || (!TimeWar.FriendlyFire && col.transform.parent.parent.GetComponent<CharacterStats>().MahTeam != transform.parent.parent.GetComponent<CharacterStats>().MahTeam)) {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                Decoloured = true;
                // A clash also zeroes cool, which blocks shot deflection and character hits from
                // this sword for 0.3 s.
                transform.parent.parent.GetComponent<CharacterMovement>().Act1Cool -= 0.75f;
                cool = 0;
                Instantiate(SparkDust, SparkSpot.transform.position, new Quaternion());
            }
        } else if (col.tag == "Spiker") {
            int aim = transform.parent.parent.GetComponent<Animator>().GetInteger("CardinalDirection");
            Vector3 bumper = Vector3.zero;
            switch (aim) {
                case 0: bumper = new Vector3(0f, 1f, 0f); break;
                case 1: bumper = new Vector3(1f, 0f, 0f); break;
                case 2: bumper = new Vector3(0f, -1f, 0f); break;
                case 3: bumper = new Vector3(-1f, 0f, 0f); break;
            }
            float sen = col.GetComponent<Spiker>().MoveVector.magnitude;
            // The spiker keeps its speed; only its direction becomes the facing.
            col.GetComponent<Spiker>().MoveVector = (Vector2)bumper * sen;
        } else if (col.tag == "Shell") {
            int aim = transform.parent.parent.GetComponent<Animator>().GetInteger("CardinalDirection");
            Vector3 bumper = Vector3.zero;
            switch (aim) {
                case 0: bumper = new Vector3(0f, 1f, 0f); break;
                case 1: bumper = new Vector3(1f, 0f, 0f); break;
                case 2: bumper = new Vector3(0f, -1f, 0f); break;
                case 3: bumper = new Vector3(-1f, 0f, 0f); break;
            }
            col.GetComponent<Shell>().HitMe(bumper);
        } else if (col.tag == "Bomb") {
            Bomb b = col.GetComponent<Bomb>();
            if (b != null) {
                b.ExplodeEarly();
            }
        } else if (col.gameObject.layer == 8 && cool > 0.3f) {
            // Objects on layer 8 are expected to carry CharacterStats, ScriptController and
            // AnimationAssist.
            if (TimeWar.FriendlyFire || !TimeWar.FriendlyFire && col.GetComponent<CharacterStats>().MahTeam != transform.parent.parent.GetComponent<CharacterStats>().MahTeam) {
                GameObject splod = Instantiate(KillDust, col.transform.position, new Quaternion()) as GameObject;
                // Direction from the sword's parent to the victim, normalised, sent to the death
                // dust as its movement.
                Vector2 force = col.transform.position - transform.parent.position;
                force.Normalize();
                // The death sprite follows the victim's current animation frame, truncated to an
                // index.
                splod.GetComponent<SpriteRenderer>().sprite = col.GetComponent<ScriptController>().DeathSprites[(int)col.GetComponent<AnimationAssist>().CurFrame];
                splod.GetComponent<PixelDust>().move = force;
                col.GetComponent<CharacterStats>().GetHit(transform.parent.parent.GetComponent<CharacterStats>().MahTeam, transform.parent.parent.gameObject);
                // Zeroing cool stops a second character hit from this sword within 0.3 s.
                cool = 0;
            }
        } else if (col.gameObject.layer == 11) {
            // Objects on layer 11 are expected to carry BlowUpAble; they get the same 4 used
            // against targets.
            col.GetComponent<BlowUpAble>().Smack(4);
        }
    }
}
