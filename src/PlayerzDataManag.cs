/*
 * Keeps all profiles in memory, keyed by name, and mirrors them to PDN.cdn under the persistent
 * data path. Initialize loads the file once per run, and AddPlayer rewrites the whole file after
 * each addition. Sign-in and sign-out only mark which Players slot uses a profile and are not
 * saved.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class PlayerzDataManag 
{
    //Static class so that data can be live
    public static Dictionary<string, PlayerzData> Playerz;
    public static List<string> SignedIn; //SignedIn
    public static List<string> Namez;

    static bool Init = false;

    public static void Initialize()
    {
        if (!Init) 
        {
            Namez = new List<string>();
            SignedIn = new List<string>();
            Playerz = new Dictionary<string, PlayerzData>();
            Init = true;
            LoadPlayerData();
        }
    }

    //Adding Player Data
    public static void AddPlayer(string N)
    {
        char[] chCode = new char[4];
        string NamerZ = string.Empty;
        for (int c = 0; c < chCode.Length; ++c)
        {
            // Only the first four characters of N are used, so "ABCDEF" becomes "ABCD"; a shorter
            // N throws IndexOutOfRangeException.
            chCode[c] = N[c];
            NamerZ += N[c];
        }

        if (!Playerz.ContainsKey(NamerZ))
        {
            PlayerzData pd = new PlayerzData(NamerZ, chCode);
            Playerz.Add(pd.Name, pd);
            Namez.Add(pd.Name);
        }
        // Saves even when the name already existed.
        SavePlayerData();
    }

    public static bool PlayerExists(string n)
    {
        if (Playerz.ContainsKey(n))
        {
            return true;
        }
        return false;
    }

    public static bool IsPlayerSignedIn(string nn)
    {
        if (!Playerz.ContainsKey(nn) || Playerz[nn].CurrentPlays == Players.Nern)
        {
            return false;
        }
        return true;
    }

    public static void PlayerSignIn(string n, Players t)
    {
        // A profile already in use by another slot is left as it is; an unknown name throws
        // KeyNotFoundException.
        if (Playerz[n].CurrentPlays == Players.Nern)
        {
            Playerz[n].CurrentPlays = t;
            SignedIn.Add(n);
        }
    }
    public static void PlayerSignOut(string n)
    {
        if (Playerz.ContainsKey(n))
        {
            Playerz[n].CurrentPlays = Players.Nern;
            for (int fg = 0; fg < SignedIn.Count; ++fg)
            {
                if (SignedIn[fg] == n)
                {
                    SignedIn.RemoveAt(fg);
                    break;
                }
            }
        }
    }

    //Save & Load
    public static void LoadPlayerData()
    {
        // OpenOrCreate turns a missing file into an empty one, so the loop reads nothing and no
        // profiles load.
        FileStream fs = new FileStream(Application.persistentDataPath + "/PDN.cdn", FileMode.OpenOrCreate);
        BinaryReader br = new BinaryReader(fs);

        Playerz = new Dictionary<string, PlayerzData>();
        Namez = new List<string>();

        // Records are read back to back until the stream ends; a record cut short makes the reader
        // throw.
        while (br.BaseStream.Position != br.BaseStream.Length)
        {
            PlayerzData pd = new PlayerzData(br);
            Playerz.Add(pd.Name, pd);
            Namez.Add(pd.Name);
        }
        br.Close();
        fs.Close();
    }
    public static void SavePlayerData()
    {
        // FileMode.Create truncates the file, so every save rewrites all profiles.
        FileStream fs = new FileStream(Application.persistentDataPath + "/PDN.cdn", FileMode.Create);
        BinaryWriter bw = new BinaryWriter(fs);

        for (int i = 0; i < Playerz.Keys.Count; ++i)
        {
            Playerz.Values.ElementAt(i).SaveMeDartaz(bw);
        }
        bw.Close();
        fs.Close();
    }
}
