/*
 * Lets one player pick a team colour. Available is static, so every chooser shares one table of
 * free colours; Start or OnEnable builds it once, with None marked taken. Update steps left or
 * right on that player's buttons until SelectionMade is set, and MoveTeam skips taken colours and
 * index 0. MakeSelection claims a colour when OptionsSequencer accepts the pick, and
 * RelinquishColorChoice gives it back.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamChooser : MonoBehaviour {
    public Sprite[] TeamSprites;
    public Teams[] TeamColor;
    /// <summary>
    /// Being static, the table outlives any one chooser and is not rebuilt once it exists.
    /// </summary>
    public static Dictionary<Teams, bool> Available;
    public Players MahPlayer;
    public int CurrentTeam;
    public bool SelectionMade;
    public GameObject ReportTo;
    public bool IGotToChoose;
    public GameObject SelectorLeft;
    public GameObject SelectorRight;

    private void CheckWithPlayerResources() {
        if (PlayerResources.GetPlayerStatus(MahPlayer) != PlayerStatus.NotIn) {
            // The Teams value is used directly as the index, which holds only when TeamColor lists
            // the teams in enum order.
            CurrentTeam = (int)PlayerResources.GetPlayerTeam(MahPlayer);
        }
    }

    public void HideSelector() {
        SelectorLeft.SetActive(false);
        SelectorRight.SetActive(false);
        // Greys the picker to a third of full brightness while its arrows are hidden.
        GetComponent<SpriteRenderer>().color = new Color(0.33f, 0.33f, 0.33f, 1f);
    }

    public void ShowSelector() {
        SelectorLeft.SetActive(true);
        SelectorRight.SetActive(true);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
    }

    void Start() {
        if (Available == null) {
            //set up availability!
            Available = new Dictionary<Teams, bool>();
            Available.Add(Teams.None, false);
            Available.Add(Teams.Red, true);
            Available.Add(Teams.Purple, true);
            Available.Add(Teams.Blue, true);
            Available.Add(Teams.Yellow, true);
        }
    }
    void OnEnable() {
        if (Available == null) {
            //set up availability!
            Available = new Dictionary<Teams, bool>();
            Available.Add(Teams.None, false);
            Available.Add(Teams.Red, true);
            Available.Add(Teams.Purple, true);
            Available.Add(Teams.Blue, true);
            Available.Add(Teams.Yellow, true);
        }
        RelinquishColorChoice();
        // The chooser's own claim is released first so its own colour counts as free; it moves on
        // only if another chooser holds that colour.
        if (!Available[TeamColor[CurrentTeam]]) {
            MoveTeam(1);
        }
    }

    void MoveTeam(int bythismuch) {
        bool found = false;
        // Needs at least one free colour at index 1 or above, or the loop never ends. E.g. with
        // five entries, stepping +1 from 4 wraps to 0, which is skipped, and then lands on 1 if
        // that colour is free.
        while (!found) {
            CurrentTeam += bythismuch;
            if (CurrentTeam >= TeamColor.Length) { CurrentTeam = 0; }
            if (CurrentTeam < 0) { CurrentTeam = TeamColor.Length - 1; }
            // Index 0 is never selectable, even when it is marked free.
            if (Available[TeamColor[CurrentTeam]] && CurrentTeam != 0) {
                found = true;
            }
        }
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().sprite = TeamSprites[CurrentTeam];
    }

    public void RelinquishColorChoice() {
        // Index 0 holds no claim, nor does a player still choosing, so there is nothing to give
        // back.
        if (CurrentTeam != 0 && PlayerResources.GetPlayerStatus(MahPlayer) != PlayerStatus.Choosing) {
            Available[TeamColor[CurrentTeam]] = true;
            IGotToChoose = false;
        }
    }

    public void MakeSelection() {
        // IPickedMahTeam is asked first; the colour is claimed only if it also returns true and
        // the colour is still free.
        if (ReportTo.GetComponent<OptionsSequencer>().IPickedMahTeam(MahPlayer) && Available[TeamColor[CurrentTeam]]) {
            Available[TeamColor[CurrentTeam]] = false;
            PlayerResources.SetPlayerTeam(MahPlayer, TeamColor[CurrentTeam]);
            IGotToChoose = true;
        }
    }

    void Update() {
        if (!SelectionMade) {
            // Each player slot reads its own left and right buttons; any other value ignores
            // input.
            switch (MahPlayer) {
                case Players.Woarn:
                    if (Input.GetButtonDown("PlayerOneLeft")) {
                        MoveTeam(-1);
                    }
                    if (Input.GetButtonDown("PlayerOneRight")) {
                        MoveTeam(1);
                    }
                    break;
                case Players.Tuer:
                    if (Input.GetButtonDown("PlayerTwoLeft")) {
                        MoveTeam(-1);
                    }
                    if (Input.GetButtonDown("PlayerTwoRight")) {
                        MoveTeam(1);
                    }
                    break;
                case Players.Shree:
                    if (Input.GetButtonDown("PlayerThreeLeft")) {
                        MoveTeam(-1);
                    }
                    if (Input.GetButtonDown("PlayerThreeRight")) {
                        MoveTeam(1);
                    }
                    break;
                case Players.Fuor:
                    if (Input.GetButtonDown("PlayerFourLeft")) {
                        MoveTeam(-1);
                    }
                    if (Input.GetButtonDown("PlayerFourRight")) {
                        MoveTeam(1);
                    }
                    break;
            }
        }
    }
}
