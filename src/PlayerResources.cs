/*
 * Keeps game-wide player and team data in static fields that outlive scene loads. ResourcesTeams
 * copies the per-team asset arrays from a PermaPlayerOptions and builds TheIndexes, which maps
 * each team to its position in TheTeams. The team-resource getters then go from player to
 * ThePlayTeams to TheIndexes to an array slot. Names, teams and statuses get defaults only on the
 * first call and are kept afterwards, while input names and team indexes are rebuilt each time.
 * Sign-in and sign-out of names pass through to PlayerzDataManag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/*PlayerResources stores variables concerning player objects as a static class.
 * Essentially global variables thingies, put into one place, cause, yNOT
 */
public static class PlayerResources {
	
	public static  Teams [] TheTeams;
		
	public static  GameObject[] TheKnights;
	public static  GameObject[] TheMages;
	public static  GameObject[] TheBuilders;
	
	public static  GameObject[] ThePoints;
    public static GameObject[] TheActualFlags;

    public static Color[] TeamColors;
    public static Sprite[] TheFlags;
    public static Sprite[] TheSpawns;

    public static Sprite[] VictorySprats;
    public static Sprite[] AbilityBoxSprites;

    public static Dictionary<Players, PlayerStatus> TheStatuses; //Is a player used at all?
    public static Dictionary<Players, Teams> ThePlayTeams;
    /// <summary>
    /// For each player, six Input button names in the order Up, Down, Left, Right, Act1, Act2.
    /// </summary>
    public static Dictionary<Players, string[]> ThePlayInputs;
    public static Dictionary<Players, string> ThePlayNames;

    /// <summary>
    /// Maps a team to an array index; every per-team array must follow TheTeams' order for lookups
    /// to match.
    /// </summary>
    private static Dictionary<Teams, int> TheIndexes;

    public static void ResourcesTeams(PermaPlayerOptions PPLO)
    {
        // Arrays are assigned by reference, so PermaPlayerOptions and these fields share the same
        // arrays.
        TheTeams = PPLO.TheTeams;
        TheKnights = PPLO.TheKnights;
        TheMages = PPLO.TheMages;
        TheBuilders = PPLO.TheBuilders;
        ThePoints = PPLO.ThePoints;
        TheFlags = PPLO.TheFlags;
        TheSpawns = PPLO.TheSpawns;
        TeamColors = PPLO.TeamColors;
        VictorySprats = PPLO.VictorySprats;
        AbilityBoxSprites = PPLO.AbilityBoxSprites;
        TheActualFlags = PPLO.TheActualFlags;
        
        //Setup the Input dictionaries

        ThePlayInputs = new Dictionary<Players, string[]>();
        // Names, teams and statuses are created only while still null, so choices made earlier
        // survive later calls.
        if (ThePlayNames == null)
        {
            ThePlayNames = new Dictionary<Players, string>();
            ThePlayNames.Add(Players.Woarn, string.Empty);
            ThePlayNames.Add(Players.Tuer, string.Empty);
            ThePlayNames.Add(Players.Shree, string.Empty);
            ThePlayNames.Add(Players.Fuor, string.Empty);
        }
        ThePlayInputs.Add(Players.Woarn, new string[] { "PlayerOneUp", "PlayerOneDown", "PlayerOneLeft", "PlayerOneRight", "PlayerOneAct1", "PlayerOneAct2" });
        ThePlayInputs.Add(Players.Tuer, new string[] { "PlayerTwoUp", "PlayerTwoDown", "PlayerTwoLeft", "PlayerTwoRight", "PlayerTwoAct1", "PlayerTwoAct2" });
        ThePlayInputs.Add(Players.Shree, new string[] { "PlayerThreeUp", "PlayerThreeDown", "PlayerThreeLeft", "PlayerThreeRight", "PlayerThreeAct1", "PlayerThreeAct2" });
        ThePlayInputs.Add(Players.Fuor, new string[] { "PlayerFourUp", "PlayerFourDown", "PlayerFourLeft", "PlayerFourRight", "PlayerFourAct1", "PlayerFourAct2" });

        TheIndexes = new Dictionary<Teams, int>();

        //Setup the Team dictionary
        if (ThePlayTeams == null)
        {//Assume this is the first time booting up
            ThePlayTeams = new Dictionary<Players, Teams>();
            ThePlayTeams.Add(Players.Woarn, Teams.Blue);
            ThePlayTeams.Add(Players.Tuer, Teams.Purple);
            ThePlayTeams.Add(Players.Shree, Teams.Red);
            ThePlayTeams.Add(Players.Fuor, Teams.Yellow);
        }

        //Setup en Status
        if (TheStatuses == null)
        {
            TheStatuses = new Dictionary<Players, PlayerStatus>();
            TheStatuses.Add(Players.Woarn, PlayerStatus.NotIn);
            TheStatuses.Add(Players.Tuer, PlayerStatus.NotIn);
            TheStatuses.Add(Players.Shree, PlayerStatus.NotIn);
            TheStatuses.Add(Players.Fuor, PlayerStatus.NotIn);
        }

        //Setup Inderzes
        for (int i = 0; i < TheTeams.Length; ++i)
        {
            // Dictionary.Add throws if TheTeams lists a team twice.
            TheIndexes.Add(TheTeams[i], i);
        }
    }
    public static void PlayerRegName(Players p, string n)
    {//Do Name Logic
        // PlayerSignIn indexes PlayerzDataManag's store by n, so the name should already exist
        // there.
        ThePlayNames[p] = n;
        PlayerzDataManag.PlayerSignIn(n, p);
    }

    public static void PlayerUnRegName(Players p)
    {
        // Only a player with a stored name is signed out; the name is then cleared.
        if (!String.IsNullOrEmpty(ThePlayNames[p]))
        {
            PlayerzDataManag.PlayerSignOut(ThePlayNames[p]);
            ThePlayNames[p] = String.Empty;
        }
    }

    public static PlayerStatus[] TheStatusesRetty()
    {
        // Always four entries, in the fixed order Woarn, Tuer, Shree, Fuor.
        PlayerStatus[] ghunkzorz = new PlayerStatus[4];
        ghunkzorz[0] = TheStatuses[Players.Woarn];
        ghunkzorz[1] = TheStatuses[Players.Tuer];
        ghunkzorz[2] = TheStatuses[Players.Shree];
        ghunkzorz[3] = TheStatuses[Players.Fuor];
        return ghunkzorz;
    }

    public static bool PlayerIsIn(Players p)
    {
        if (GetPlayerStatus(p) != PlayerStatus.NotIn)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static Players PlayerFromTeam(Teams t)
    {
        // Keys and Values of one dictionary enumerate in matching order, so index i pairs a player
        // with its team. The first player on team t is returned, or Nern if there is none.
        for (int i = 0; i < ThePlayTeams.Keys.Count; ++i)
        {
            if (ThePlayTeams.Values.ElementAt(i) == t)
            {
                return ThePlayTeams.Keys.ElementAt(i);
            }
        }
        return Players.Nern;
    }

    public static Players[] PlayingPlayers()
    {
        // Uses the same fixed order as TheStatusesRetty, skipping players whose status is NotIn.
        List<Players> pyers = new List<Players>();
        if (TheStatuses[Players.Woarn] != PlayerStatus.NotIn)
            pyers.Add(Players.Woarn);
        if (TheStatuses[Players.Tuer] != PlayerStatus.NotIn)
            pyers.Add(Players.Tuer);
        if (TheStatuses[Players.Shree] != PlayerStatus.NotIn)
            pyers.Add(Players.Shree);
        if (TheStatuses[Players.Fuor] != PlayerStatus.NotIn)
            pyers.Add(Players.Fuor);
        return pyers.ToArray();
    }

    public static string[] GetButtons(Players p)
    {
        // Returns the stored array itself, so changes made by a caller affect later lookups.
        return ThePlayInputs[p];
    }

    public static Sprite GetWinningLogo(Players p)
    {
        // Example: with the default teams Shree is Red; if TheTeams is Blue then Red,
        // GetWinningLogo(Shree) returns VictorySprats[1].
        return VictorySprats[TheIndexes[ThePlayTeams[p]]];
    }

    public static Teams GetPlayerTeam(Players p)
    {
        return ThePlayTeams[p];
    }

    public static PlayerStatus GetPlayerStatus(Players p)
    {
        return TheStatuses[p];
    }

    //Set
    public static void SetPlayerTeam(Players p, Teams t)
    {
        // Assigning to a player key that is not yet present adds an entry instead of throwing.
        ThePlayTeams[p] = t;
    }

    public static void SetPlayerStatus(Players p, PlayerStatus ps)
    {
        TheStatuses[p] = ps;
    }

    //Other Resourcerz
    public static GameObject GetKnight(Players tha)
    {
        // Throws KeyNotFoundException if the player has no team or the team is missing from
        // TheTeams.
        return (TheKnights[TheIndexes[ThePlayTeams[tha]]]);
    }
    public static GameObject GetActualFlag(Players tha)
    {
        return (TheActualFlags[TheIndexes[ThePlayTeams[tha]]]);
    }
    public static GameObject GetMage(Players tha)
    {
        return (TheMages[TheIndexes[ThePlayTeams[tha]]]);
    }

    public static GameObject GetBuilder(Players tha)
    {
        return (TheBuilders[TheIndexes[ThePlayTeams[tha]]]);
    }

    public static GameObject GetPoint(Players tha)
    {
        return (ThePoints[TheIndexes[ThePlayTeams[tha]]]);
    }

    public static Color GetColor(Players tha)
    {
        // Nern is answered with white without consulting ThePlayTeams.
        if (tha != Players.Nern)
        {
            return TeamColors[TheIndexes[ThePlayTeams[tha]]];
        }
        else
        {
            return Color.white;
        }
    }

    public static Sprite GetFlag(Players tha)
    {
        return TheFlags[TheIndexes[ThePlayTeams[tha]]];
    }

    public static Sprite GetAbilityBox(Players tha)
    {
        return AbilityBoxSprites[TheIndexes[ThePlayTeams[tha]]];
    }

    public static Sprite GetSpawn(Players tha)
    {
        return TheSpawns[TheIndexes[ThePlayTeams[tha]]];
    }
}
