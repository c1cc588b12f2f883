/*
 * Holds team assets assigned in the inspector, as arrays kept parallel by team position in
 * TheTeams, and hands them to PlayerResources on Start.
 */
using UnityEngine;

public class PermaPlayerOptions : MonoBehaviour {

    public Teams[] TheTeams;
    public GameObject[] TheKnights;
    public GameObject[] TheMages;
    public GameObject[] TheBuilders;
    public GameObject[] ThePoints;
    public GameObject[] TheActualFlags;
    public Sprite[] TheFlags;
    public Sprite[] TheSpawns;
    public Color[] TeamColors;
    public Sprite[] VictorySprats;
    public Sprite[] AbilityBoxSprites;

    // Use this for initialization
    void Start()
    {
        // This also rebuilds PlayerResources' team-to-index table.
        PlayerResources.ResourcesTeams(this);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
