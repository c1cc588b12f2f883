/*
 * Holds the arena settings as static fields shared across scenes, with defaults kept until a saved
 * file exists, and stores them as eight single bytes under the persistent data path.
 */
using UnityEngine;
using System.IO;

public static class YeAllMightyArenaOptions {
public static int VictoryPoints = 10;
public static int RoundLength = 45;
public static int Rounds = 99;
public static ScoringModes Mode;
public static int ArenaID;
public static bool QuickPick = false;
public static bool FriendlyFire = false;
public static SelectionModes SelMod;

	public static void Initialize ()
{
	FileStream rw = new FileStream(Application.persistentDataPath + "/ADN.cdn",FileMode.OpenOrCreate);
	BinaryReader binRed = new BinaryReader(rw);
	byte[] ReadRead;
		// OpenOrCreate makes an empty file on first run, and an empty file skips reading. Byte
		// order: victory points, round length, rounds, mode, arena, quick pick, friendly fire,
		// selection mode; any nonzero flag byte reads as true.
		if (binRed.BaseStream.Position != binRed.BaseStream.Length)
		{
		ReadRead = binRed.ReadBytes(8);
		VictoryPoints=ReadRead[0];
		RoundLength=ReadRead[1];
		Rounds=ReadRead[2];
		Mode = (ScoringModes)ReadRead[3];
		ArenaID=ReadRead[4];
		QuickPick=ReadRead[5]==0 ? false:true;
		FriendlyFire=ReadRead[6]==0 ? false:true;
		SelMod = (SelectionModes)ReadRead[7];
		}
	binRed.Close();
	rw.Close();
}

public static void SaveOrptions ()
{
	
	FileStream rw = new FileStream(Application.persistentDataPath + "/ADN.cdn",FileMode.Create);
	BinaryWriter binWrite = new BinaryWriter(rw);
	byte[] ReroadWrite = new byte[8];
	// Each value keeps only its low eight bits, so a Rounds of 300 saves and reloads as 44.
	ReroadWrite[0]=(byte)VictoryPoints;
	ReroadWrite[1]=(byte)RoundLength;
	ReroadWrite[2]=(byte)Rounds;
	ReroadWrite[3]=(byte)Mode;
	ReroadWrite[4]=(byte)ArenaID;
	ReroadWrite[5]= QuickPick==true ? (byte)1:(byte)0;
	ReroadWrite[6]= FriendlyFire==true ? (byte)1:(byte)0;
	ReroadWrite[7] = (byte)SelMod;
	for (int i = 0; i < ReroadWrite.Length; i++)
	{
		binWrite.Write(ReroadWrite[i]);
	}
	binWrite.Close();
	rw.Close();
}
}
