/*
 * Runs a two-item pause menu for either an arena match or a challenge, chosen in Start by whether
 * an object named "TimeWar" exists. While Paused, up or down from any joined player moves the
 * selector between resume (0) and leave (1), and Act1 confirms; leaving needs Act1 held for over a
 * second while BackFlash flashes. Pause and Unpause relay to ChallengeManager or TimeWar and show
 * or hide the Elements, while dissipause only hides the menu. F10 toggles pausing in challenges
 * only.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {

    public GameObject[] Elements;
    public GameObject[] Buttons;
    public GameObject LeftSelector;
    public GameObject RightSelector;
    private bool IsArena = true;
    /// <summary>
    /// Holds either the TimeWar object or the ChallengeManager object, depending on IsArena.
    /// </summary>
    private GameObject TimeWarRef;

    public GameObject BackFlash;
    public bool Paused = false;

    private int Selection = 0;
    /// <summary>
    /// Seconds Act1 has been held on the leave option; it is reset on release or when the selector
    /// moves.
    /// </summary>
    private float backcool = 0;

    void Start()
    {
        GameObject GTmW = GameObject.Find("TimeWar");
        if (GTmW != null)
        {
            TimeWarRef = GTmW;
            IsArena = true;
            // In an arena the menu starts hidden without calling MoveToNextRound; a challenge
            // calls Unpause, which also resumes the ChallengeManager.
            dissipause();
        }
        else
        {
            TimeWarRef = GameObject.Find("ChallengeManager");
            IsArena = false;
            Unpause();
        }
    }
    private void MoveSelector()
    {
        backcool = 0f;
        // Wraps the two options: 2 becomes 0 and -1 becomes 1.
        if (Selection >= 2) Selection = 0;
        if (Selection < 0) Selection = 1;

        GetComponent<AudioSource>().Play();

        switch (Selection)
        {
            case 0: 
                LeftSelector.transform.position = Buttons[0].transform.position + new Vector3(-0.6f, 0, 0); 
                RightSelector.transform.position = Buttons[0].transform.position + new Vector3(0.6f, 0, 0);
                // Returning to resume cancels any leave flash.
                BackFlash.GetComponent<Flash>().enabled = false;
                BackFlash.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                break;
            case 1: 
                LeftSelector.transform.position = Buttons[1].transform.position + new Vector3(-0.5f, 0, 0);
                RightSelector.transform.position = Buttons[1].transform.position + new Vector3(0.5f, 0, 0);
                break;
        }

    }
	// Update is called once per frame
	void Update () {
	    if (Paused)
	    {
            if ((Input.GetButtonDown("PlayerOneUp") && PlayerResources.PlayerIsIn(Players.Woarn)) ||
                (Input.GetButtonDown("PlayerTwoUp") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButtonDown("PlayerThreeUp") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButtonDown("PlayerFourUp") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {
                Selection--;
                MoveSelector();
            }
            if ((Input.GetButtonDown("PlayerOneDown") && PlayerResources.PlayerIsIn(Players.Woarn)) ||
                (Input.GetButtonDown("PlayerTwoDown") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButtonDown("PlayerThreeDown") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButtonDown("PlayerFourDown") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {
                Selection++;
                MoveSelector();
            }

            // GetButton is true on every frame the button is held, which lets backcool build up
            // for the hold-to-leave timer.
            if ((Input.GetButton("PlayerOneAct1") && PlayerResources.PlayerIsIn(Players.Woarn)) ||
                (Input.GetButton("PlayerTwoAct1") && PlayerResources.PlayerIsIn(Players.Tuer)) ||
                (Input.GetButton("PlayerThreeAct1") && PlayerResources.PlayerIsIn(Players.Shree)) ||
                (Input.GetButton("PlayerFourAct1") && PlayerResources.PlayerIsIn(Players.Fuor)))
            {
                if (Selection == 0)
                {
                    Unpause();
                }
                else if (Selection == 1)
                {
                    backcool += Time.deltaTime;
                    // Example: at 60 frames per second, 61 held frames pass before backcool
                    // exceeds one second.
                    if (backcool > 1f)
                    {
                        if (!IsArena)
                        {
                            // In a challenge the menu is hidden before ChallengeManager handles
                            // the exit.
                            for (int i = 0; i < Elements.Length; ++i)
                            {
                                Elements[i].SetActive(false);
                            }
                            TimeWarRef.GetComponent<ChallengeManager>().ExitWithDishonors();
                        }
                        else
                        {
                            TimeWarRef.GetComponent<TimeWar>().ExitWithNoContest();
                        }
                    }
                }
            }
            else
            {
                backcool = 0f;
                BackFlash.GetComponent<Flash>().enabled = false;
                BackFlash.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            }
            // BackFlash flashes only while a hold is in progress.
            if (backcool > 0f && !BackFlash.GetComponent<Flash>().enabled)
            {
                BackFlash.GetComponent<Flash>().enabled = true;
            }
            if (!IsArena && Input.GetKeyDown(KeyCode.F10))
            {
                Unpause();
            }
	    }
        else
        {
            if (!IsArena && Input.GetKeyDown(KeyCode.F10))
            {
                Pause();
            }
        }
	}

    /// <summary>
    /// In a challenge the ChallengeManager can refuse through PauseNow; Paused is then set back and
    /// nothing is shown. An arena pause always shows the menu.
    /// </summary>
    public void Pause()
    {
        Paused = true;
        if (!IsArena)
        {
            if (!TimeWarRef.GetComponent<ChallengeManager>().PauseNow())
            {
                Paused = false;
            }
            else
            {
                for (int i = 0; i < Elements.Length; ++i)
                {
                    Elements[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < Elements.Length; ++i)
            {
                Elements[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Resuming an arena calls TimeWar.MoveToNextRound and resuming a challenge calls
    /// ChallengeManager.Unpause; both then hide the menu.
    /// </summary>
    public void Unpause()
    {
        if (!IsArena) TimeWarRef.GetComponent<ChallengeManager>().Unpause();
        else TimeWarRef.GetComponent<TimeWar>().MoveToNextRound();
        dissipause();
    }
    /// <summary>
    /// Hides the menu and clears the leave flash without notifying TimeWar or ChallengeManager.
    /// </summary>
    public void dissipause()
    {
        Paused = false;
        BackFlash.GetComponent<Flash>().enabled = false;
        BackFlash.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        for (int i = 0; i < Elements.Length; ++i)
        {
            Elements[i].SetActive(false);
        }
    }
}
