/*
 * Runs a target round. Reset hides and resets every target in TargetList with the given
 * combatants, activates the first Active of them and sets the counter. Each break calls OneDown,
 * which activates the next target, counts the break and updates the NumberDisplay with either the
 * number remaining or the number destroyed. In count-down mode, breaking every target reports
 * success to ChallengeManager, along with whether MasterTime is within ExcelTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetManager : MonoBehaviour {
    public GameObject[] TargetList;
    public GameObject TargetCounter;
    public int Active = 2;
    public float ExcelTime = 5;
    public int SuccessCount = 99;
    private int ActiveIndex;
    private int Destroyed;
    public bool CountUp;
    private int Coll;
    public bool MusicalTargets;

    public ChallengeStates HowdTheyDo() {
        // Strictly greater, so the default of 99 needs 100 breaks.
        if (Destroyed > SuccessCount) {
            return ChallengeStates.Succeeded;
        } else {
            return ChallengeStates.Failed;
        }
    }

    public void Reset(List<GameObject> objies) {
        ActiveIndex = Active;
        Destroyed = 0;
        for (int i = 0; i < TargetList.Length; i++) {
            TargetList[i].GetComponent<Target>().Reset(objies);
            TargetList[i].SetActive(false);
        }
        for (int i = 0; i < ActiveIndex; i++) {
            TargetList[i].GetComponent<Target>().MakeMeActive();
        }
        if (!CountUp) {
            TargetCounter.GetComponent<NumberDisplay>().Number = TargetList.Length;
        } else {
            TargetCounter.GetComponent<NumberDisplay>().Number = 0;
        }
    }

    public void OneDown(GameObject gg) {
        if (ActiveIndex < TargetList.Length) {
            if (MusicalTargets) {
                // The broken target is still active during this call, so the scan needs some other
                // inactive target or it does not end.
                while (TargetList[ActiveIndex].activeSelf) {
                    ++ActiveIndex;
                    if (ActiveIndex >= TargetList.Length) { ActiveIndex = 0; }
                }
                // The new target takes the broken one's sprites and break effect.
                TargetList[ActiveIndex].GetComponent<Target>().BecomeTargetType(gg);
            }
            TargetList[ActiveIndex].SetActive(true);
            ActiveIndex++;
            // In musical mode ActiveIndex wraps and stays below Length, so a target is brought in
            // on every break; otherwise new targets stop once the list is used up.
            if (MusicalTargets && ActiveIndex >= TargetList.Length) { ActiveIndex = 0; }
        }
        Destroyed++;
        if (!CountUp) {
            TargetCounter.GetComponent<NumberDisplay>().Number = TargetList.Length - Destroyed;
            // E.g. 10 targets with Active 2: the counter goes 9, 8 and so on, and the tenth break
            // reports success.
            if (Destroyed >= TargetList.Length) {
                GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().Success(TimeWar.MasterTime <= ExcelTime);
            }
        } else {
            TargetCounter.GetComponent<NumberDisplay>().Number= Destroyed;
        }
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
