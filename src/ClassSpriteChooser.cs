using UnityEngine;

public class ClassSpriteChooser : MonoBehaviour {

	public Teams ChosenTeam;
	public CharacterClass ChosenClass;

	public Teams[] MahTeams;
	public CharacterClass[] MahClasses;

	public Sprite[] MahSprites;

	// Use this for initialization
	void Start () {

		int WhichTeam = 0;	//defaults to zero lol
		int WhichClass = 0;

		// A team or class not found in its list falls back to index 0.
		for(int i = 0; i < MahTeams.Length; i++)		//whatever team is at index 0 is both the default showure and the index of the default team color
		{
			if(ChosenTeam == MahTeams[i])
			{
				WhichTeam = i;
				break;
			}
		}

		for(int i = 0; i < MahClasses.Length; i++)
		{
			if(ChosenClass == MahClasses[i])
			{
				WhichClass = i;
				break;
			}
		}

		// Sprites are stored team-major: with 3 classes, team 2 and class 1 use index 2*3+1=7.
		// MahSprites needs Teams×Classes entries.
		int DesiredIndex = WhichTeam*MahClasses.Length + WhichClass;

		GetComponent<SpriteRenderer>().sprite = MahSprites[DesiredIndex];



	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
