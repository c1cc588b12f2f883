/*
 * Runs a pre-round sequence that loads saved combatants, lets player one add one new combatant,
 * and saves the list again. On Start it reads every saved combatant from a binary file in
 * Application.persistentDataPath. Each one is instantiated from the sample prefab for its class
 * and parked off-screen. While ZHULIDOTHETHING is set, player-one input may spawn one combatant.
 * GOGO then freezes everyone and writes the list back through SaveCombatants. Update turns the
 * public flags and GOGO's latch into Animator triggers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BeginningSequence : MonoBehaviour
{
	/// <summary>
	/// While true, Update fires CrystalRise every frame and enables the one-time spawn input.
	/// </summary>
	public bool ZHULIDOTHETHING = false;
	public bool OtherThing = false;
	public bool CanProceed = false;
	public List<GameObject> ParticipatingCombatants;
	public GameObject KnightPos;
	public GameObject MagePos;
	public GameObject BuilderPos;
	public GameObject SampleKnight;
	public GameObject SampleMage;
	public GameObject SampleBuilder;
	/// <summary>
	/// Set by SpawnCombatant; it blocks further spawns and decides whether GOGO saves.
	/// </summary>
	bool SpawnedAGuyThisTime;
	int combienum;
	Animator Anim;

	/// <summary>
	/// FileMode.Create truncates the file to zero length. LoadPastCombatants treats an empty file
	/// as no combatants because position equals length.
	/// </summary>
	public static void ClearCombatants()
	{
		FileStream f = new FileStream(Application.persistentDataPath + "/OPN.cdn", FileMode.Create);
		BinaryWriter WrFile = new BinaryWriter(f);
		WrFile.Close();
		f.Close();
	}
	public void LoadPastCombatants()
	{
		// OpenOrCreate makes a missing file on first run read as empty instead of throwing.
		FileStream f = new FileStream(Application.persistentDataPath + "/OPN.cdn", FileMode.OpenOrCreate);
		BinaryReader RdFile = new BinaryReader(f);
		ParticipatingCombatants = new List<GameObject>();
		if(RdFile.BaseStream.Position != RdFile.BaseStream.Length)
		{
			combienum = RdFile.ReadInt32();
			for(int i=0; i<combienum;i++)
			{
				// Each record begins with three ints (class, team, points). The layout
				// ScriptController.ToByteArray writes must start the same way for this loop to
				// stay aligned.
				BattleClasses bc = (BattleClasses)RdFile.ReadInt32();
				int team = RdFile.ReadInt32();
				int points = RdFile.ReadInt32();
				GameObject combat = null;
				if(bc == BattleClasses.Mage)
				{
					combat = Instantiate(SampleMage, MagePos.transform.position+new Vector3(0,-0.24f,0), new Quaternion()) as GameObject;
				}
				if(bc == BattleClasses.Knight)
				{
					combat = Instantiate(SampleKnight, KnightPos.transform.position+new Vector3(0,-0.24f,0), new Quaternion()) as GameObject;
				}
				if(bc == BattleClasses.Builder)
				{
					combat = Instantiate(SampleBuilder, BuilderPos.transform.position+new Vector3(0,-0.24f,0), new Quaternion()) as GameObject;
				}
				// InitFromByteArray consumes the rest of this record from RdFile, leaving the
				// reader at the next record's class int.
				combat.GetComponent<ScriptController>().InitFromByteArray((int)bc, team, points, RdFile);
				combat.GetComponent<ScriptController>().ResetCount++;
				combat.GetComponent<ScriptController>().Reset();
				if(bc == BattleClasses.Knight)
				{
					combat.GetComponent<KnightCode>().Reset();
				}
				// Loaded combatants wait far outside the play area rather than at their spawn
				// markers.
				combat.transform.position = new Vector3(1000,1000,1000);
				ParticipatingCombatants.Add(combat);
			}
		}
		RdFile.Close();
		f.Close();
	}
	public void SaveCombatants()
	{
		FileStream f = new FileStream(Application.persistentDataPath + "/OPN.cdn", FileMode.Create);
		BinaryWriter WrFile = new BinaryWriter(f);
		// The count header matches the first ReadInt32 in LoadPastCombatants.
		WrFile.Write(ParticipatingCombatants.Count);
		for(int i=0; i<ParticipatingCombatants.Count;i++)
		{
			ParticipatingCombatants[i].GetComponent<ScriptController>().ToByteArray(WrFile);
		}
		WrFile.Close();
		f.Close();
	}
	// Use this for initialization
	void Start ()
	{
		Anim = GetComponent<Animator>();
		// Loading replaces ParticipatingCombatants with a fresh list, so anything assigned in the
		// inspector is discarded.
		LoadPastCombatants();
	}

	void SpawnCombatant(BattleClasses bc)
	{
		SpawnedAGuyThisTime = true;
		BattleClasses combat = bc;
		// The int overload of Random.Range excludes its maximum, so this casts 1, 2 or 3 to
		// BattleClasses.
		if(combat == BattleClasses.WHOCAREZ)
			combat = (BattleClasses)(Random.Range(1,4));
		GameObject CombatObj = null;
		if(combat == BattleClasses.Mage)
		{
			CombatObj = Instantiate(SampleMage, MagePos.transform.position+new Vector3(0,-.24f,0), new Quaternion()) as GameObject;
		}
		if(combat == BattleClasses.Knight)
		{
			CombatObj = Instantiate(SampleKnight, KnightPos.transform.position+new Vector3(0,-.24f,0), new Quaternion()) as GameObject;
		}
		if(combat == BattleClasses.Builder)
		{
			CombatObj = Instantiate(SampleBuilder, BuilderPos.transform.position+new Vector3(0,-.24f,0), new Quaternion()) as GameObject;
		}
		// Both direction fields are set to 2 so the new combatant starts facing that way.
		CombatObj.GetComponent<CharacterMovement>().StartDirection = 2;
		CombatObj.GetComponent<CharacterMovement>().CardinalDirection = 2;
		GetComponent<AudioSource>().Play();
		HumanController hc = CombatObj.GetComponent<HumanController>();
		// Input axis names bind the new combatant to player one's controls.
		hc.UpKey = "PlayerOneUp";
		hc.DownKey = "PlayerOneDown";
		hc.LeftKey = "PlayerOneLeft";
		hc.RightKey = "PlayerOneRight";
		hc.AttackOne = "PlayerOneAct1";
		hc.AttackTwo = "PlayerOneAct2";
		if(CombatObj!= null)
			ParticipatingCombatants.Add(CombatObj);
	}
	/// <summary>
	/// Latch that makes GOGO's body run once; after it is set, Update fires Proceed every frame.
	/// </summary>
	bool alrightog = false;
	public void GOGO()
	{
		if(!alrightog)
		{
			for(int i=0; i<ParticipatingCombatants.Count; i++)
			{
				if(!ParticipatingCombatants[i].GetComponent<ScriptController>().Live)
				{
					// Records a Survived KeyEvent at TimeWar.MasterTime and the current position
					// for each combatant whose Live is false.
					ParticipatingCombatants[i].GetComponent<ScriptController>().RecordEvent(new KeyEvent(KeyMapping.Survived, true, TimeWar.MasterTime,ParticipatingCombatants[i].transform.position, new Vector2(),true));
				}
				ParticipatingCombatants[i].GetComponent<CharacterMovement>().AdminFreeze = true;
				ParticipatingCombatants[i].GetComponent<Animator>().SetTrigger("Moved");
			}
			if(SpawnedAGuyThisTime)
			{
				// With no spawn this round, the file keeps exactly what was loaded.
				SaveCombatants();
			}
			alrightog = true;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if(ZHULIDOTHETHING)
		{
			Anim.SetTrigger("CrystalRise");
		}
		if(OtherThing)
		{
			Anim.SetTrigger("FlashEnter");
			Anim.SetBool("Skippy",true);
		}
		if(Input.GetKeyDown(KeyCode.Return)||alrightog)
		{
			Anim.SetTrigger ("Proceed");
		}
		// Left spawns a Mage, right a Knight and down a Builder, and only before any spawn this
		// sequence.
		if(!SpawnedAGuyThisTime && ZHULIDOTHETHING)
		{
			if(Input.GetButtonDown("PlayerOneLeft"))
			{
				SpawnCombatant(BattleClasses.Mage);
			}
			if(Input.GetButtonDown("PlayerOneRight"))
			{
				SpawnCombatant(BattleClasses.Knight);
			}
			if(Input.GetButtonDown("PlayerOneDown"))
			{
				SpawnCombatant(BattleClasses.Builder);
			}
		}
	}

	public void GotoOptions()
	{
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
}
