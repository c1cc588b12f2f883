// All the big enums that were used at some point.

using UnityEngine;

public enum ArenaOptionType
{
	Number,
	Toggle,
	List,
	Button,
}
public enum BattleClasses
{
	WHOCAREZ = 0,
	Mage = 1,
	Builder = 2,
	Knight = 3,
}

public enum BattleStages
{
	Begin = 0,
	SelectClass = 1,
	Spawn = 2,
	Battle = 3,
	CountPoints = 4,
	Reset = 5,
	End = 6,
	Pause = 7,
	NoSelectWait = 8,
	Finish = 9,
	Objective = 10,
}

public enum ChallengeStates {
	NeverTried,
	Failed,
	Succeeded,
	Exceeded,
}

/// <summary>
/// No zero member, so a default CharacterClass value matches none of the named classes.
/// </summary>
public enum CharacterClass
{
	Mage = 1,
	Builder = 2,
	Knight = 3,
}

/// <summary>
/// Values are single bits, so directions can be combined as flags.
/// </summary>
public enum Directional
{
	None = 0,                                   // If i could think of another potentially useful direction I would put that in as well, honestly a True 9-Way directional , whoop.  :P
	North = 1,
	NorthWest = 2,
	West = 4,
	SouthWest = 8,
	South = 16,
	SouthEast = 32,
	East = 64,
	NorthEast = 128,
}

public enum KeyMapping
{
	Up = 0,
	Down = 1,
	Left = 2,
	Right = 3,
	Act1 = 4,											// Forgot this, hehehehehehhehe
	Act2 = 5,
	Dead = 6,
	Survived = 7,
	Spawn = 8,
}

public enum OrbEffects {
	OnOff = 0,
	ColorChange,
}

public enum PlayerStatus
{
	// Holds where the player is at with class selection
	NotIn,
	Choosing,
	Pending,
	Waiting,
	Naming,
}

/// <summary>
/// Numbers are not in declaration order; Woarn is 0.
/// </summary>
public enum Players
{
	Tuer = 1,
	Shree = 2,
	Nern = 4,
	Woarn = 0,
	Fuor = 3,
}

/// <summary>
/// CTF and KoH numbers are swapped relative to declaration order; casts depend on the numbers, not
/// the order.
/// </summary>
public enum ScoringModes
{
	Survival = 0,
	Stock = 1,
	DeathMatch = 2,
	CTF = 4,
	KoH = 3,
	Crown = 5,
	Randomz = 6,
}

public enum SelectionModes
{
	OpenPick = 1,
	/// <summary>
	/// BlindPick is 0, so it is the default value of SelectionModes.
	/// </summary>
	BlindPick = 0,
	AlternatePick = 2,
	AllRandom = 3,
}

public enum Teams
{
	None = 0,
	Red = 1,
	Blue = 2,
	Purple = 3,
	Yellow = 4,
}

public enum TextFlags {
	None,
	Left,
	Right,
	Center
}

public enum TimeModes {
	None,
	Arena,
	Puzzle,
	Record,
	About,
	Training
}
