/*
 * Holds one profile's stats and challenge results, keyed by a four-character name code, and reads
 * or writes it as a binary record. The record holds the four code chars, then the ints Knights,
 * Mages, Builders, Games and Wins, then a result count and that many ChallengeResults.
 * SaveMeDartaz and the BinaryReader constructor must keep this order in step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class PlayerzData
{
    //The data that gets saved out to the file
    public string Name;
    public char[] NameCode;
    public int Knights = 0, Mages = 0, Builders = 0;
    public int Games = 0, Wins = 0;
    /// <summary>
    /// Not saved; both constructors set Nern, so no one is signed in after a load.
    /// </summary>
    public Players CurrentPlays;
    public Dictionary<int, ChallengeResults> Results;

    private int ChallyNumber = 0;

    public PlayerzData(string n, char[] code)
    {
        Name = n;
        NameCode = code;
        Knights = 0;
        Mages = 0;
        Builders = 0;

        Games = 0;
        Wins = 0;

        ChallyNumber = 0;

        CurrentPlays = Players.Nern;

        Results = new Dictionary<int, ChallengeResults>();
    }
    public PlayerzData(BinaryReader br)
    {
        NameCode = new char[4];
        NameCode[0] = br.ReadChar();
        NameCode[1] = br.ReadChar();
        NameCode[2] = br.ReadChar();
        NameCode[3] = br.ReadChar();
        Name = new string(NameCode);

        Knights = br.ReadInt32();
        Mages = br.ReadInt32();
        Builders = br.ReadInt32();

        Games = br.ReadInt32();
        Wins = br.ReadInt32();

        ChallyNumber = br.ReadInt32();

        CurrentPlays = Players.Nern;

        Results = new Dictionary<int, ChallengeResults>();
        for (int dem = 0; dem < ChallyNumber; ++dem)
        {
            ChallengeResults fresh = new ChallengeResults(br);
            // Results are keyed by ChallengeID, so two records with the same ID in the file make
            // Add throw.
            Results.Add(fresh.ChallengeID, fresh);
        }
    }

    public void UpdateResult()
    {

    }

    public void EraseResults()
    {
        Results = new Dictionary<int, ChallengeResults>();
    }

    public void OIDoYouAveDisChallenge(ChallengeResults cr)
    {
        // A later result for a ChallengeID that is already stored is ignored, and the first one
        // stays.
        if (!Results.ContainsKey(cr.ChallengeID))
        {
            Results.Add(cr.ChallengeID, cr);
        }   
    }
    public void SaveMeDartaz(BinaryWriter bw)
    {
        bw.Write(NameCode[0]);
        bw.Write(NameCode[1]);
        bw.Write(NameCode[2]);
        bw.Write(NameCode[3]);

        bw.Write(Knights);
        bw.Write(Mages);
        bw.Write(Builders);

        bw.Write(Games);
        bw.Write(Wins);

        // The count is taken from Results here, while ChallyNumber is only read on load.
        bw.Write(Results.Keys.Count);
        for (int i = 0; i < Results.Keys.Count; ++i)
        {
            Results.Values.ElementAt(i).ToBinary(bw);
        }
    }
}
