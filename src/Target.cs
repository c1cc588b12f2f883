/*
 * A breakable target that takes hits, steps through damage sprites and, once broken, spawns its
 * break effect, records the breaker's player number, reports to the object named "TargetManager"
 * and deactivates itself. Reset restores the first sprite set and break effect. When GoGrey is
 * set, it also looks for the last breaker among the given combatants, so that target shows
 * AlreadyDestroyedSprites while that player lives. Update switches back to the normal sprites once
 * that player is gone or Deceased. BecomeTargetType copies another target's sprites and break
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class Target : MonoBehaviour {
    public int Hitz;
    private int MaxHitz = 3;
    public Sprite[] HitSprites;
    public Sprite[] AlreadyDestroyedSprites;
    public GameObject TargetBreak;
    public GameObject TargetSprite;
    public bool GoGrey = true;
    /// <summary>
    /// -100 means no breaker is recorded; Reset searches only when the value is above it.
    /// </summary>
    private int GotMeLastRound = -100;
    private GameObject TrackFromLast;
    private bool trackingisgo;
    private Sprite[] InitSprites;
    private GameObject InitBreak;
    void OnTriggerEnter2D(Collider2D col) {
    }
    public void MakeMeActive() {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Tracking is left as it is, so a target that is tracking keeps showing
    /// AlreadyDestroyedSprites.
    /// </summary>
    public void BecomeTargetType(GameObject TargetBefore) {
        HitSprites = TargetBefore.GetComponent<Target>().HitSprites;
        TargetBreak = TargetBefore.GetComponent<Target>().TargetBreak;
        Hitz = 0;
        SetSprite();
        GetComponent<AudioSource>().pitch = 1;
        Waggles puggles = GetComponent<Waggles>();
        if (puggles != null) {
            puggles.Reset();
        }
        PointNavigator nooggle = GetComponent<PointNavigator>();
        if (nooggle != null) {
            nooggle.GetComponent<PointNavigator>().Reset();
        }
    }

    public void Reset(List<GameObject> Combs) {
        // The originals are captured once, by whichever of Start or Reset runs first, so a later
        // Reset undoes any BecomeTargetType swap.
        if (InitSprites == null) { InitSprites = HitSprites; InitBreak = TargetBreak; }
        //find gottener guy
        if (GotMeLastRound > -100 && Combs != null && GoGrey) {
            for (int i = 0; i < Combs.Count; i++) {
                // The first combatant with a matching player number is the one tracked.
                if (Combs[i].GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef == GotMeLastRound) {
                    TrackFromLast = Combs[i];
                    trackingisgo = true;
                    break;
                }
            }
        }
        HitSprites = InitSprites;
        TargetBreak = InitBreak;
        Hitz = 0;
        SetSprite();
        GetComponent<AudioSource>().pitch = 1;
        Waggles puggles = GetComponent<Waggles>();
        if (puggles != null) {
            puggles.Reset();
        }
        PointNavigator nooggle = GetComponent<PointNavigator>();
        if (nooggle != null) {
            nooggle.GetComponent<PointNavigator>().Reset();
        }
    }
    void SetSprite() {
        if (trackingisgo) {
            // Both sprite arrays need entries for Hitz 0 through 3, the values SetSprite sees
            // after a Reset or a hit that does not break.
            TargetSprite.GetComponent<SpriteRenderer>().sprite = AlreadyDestroyedSprites[Hitz];
        } else {
            TargetSprite.GetComponent<SpriteRenderer>().sprite = HitSprites[Hitz];
        }
    }
    public void GetHit(int s, GameObject perp) {
        Hitz += s;
        // Hits of 1 show sprites 1, 2 and 3, with pitch falling to 0.85, 0.7 and 0.55; the fourth
        // hit breaks the target.
        if (Hitz <= MaxHitz) {
            SetSprite();
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().pitch -= 0.15f;
        } else {
            Instantiate(TargetBreak, TargetSprite.transform.position, transform.rotation);
            if (perp != null) {
                GotMeLastRound = perp.GetComponent<CharacterStats>().ReallyLazyPlayerIntegerRef;
            }
            // OneDown runs while this target is still active, before the next line hides it.
            GameObject.Find("TargetManager").GetComponent<TargetManager>().OneDown(gameObject);
            gameObject.SetActive(false);
        }
    }
    void Start() {
        if (InitSprites == null) { InitSprites = HitSprites; InitBreak = TargetBreak; }
    }
    void Update() {
        if (trackingisgo) {
            // A null reference covers a tracked player that has been destroyed.
            if (TrackFromLast == null || TrackFromLast.GetComponent<CharacterStats>().Deceased) {
                trackingisgo = false;
                SetSprite();
            }
        }
    }
}
