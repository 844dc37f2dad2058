/*
 * Runs the in-game HUD: a seconds counter, the pause button, the chosen on-screen control set, and
 * the pause and game-over panels. Update keeps these in step with the player's death and the
 * panels' visibility. On the first frame the game-over panel shows, it fills in the money, the
 * score and a high score kept in PlayerPrefs per scene. Leaving by home or restart adds the earned
 * money to the stored total. Pausing sets Time.timeScale to 0, and resume and pause-home set it
 * back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class UIManager : MonoBehaviour
{

    public GameObject player;
    public GameObject pan_pause;
    public GameObject pan_gameover;
    public GameObject btn_pause;
    public GameObject[] control;

    /// <summary>
    /// The stored control setting is 1-based; when unset it reads as 2, the menu's default.
    /// </summary>
    private int idxControl;

    public TextMeshProUGUI txt;
    public TextMeshProUGUI txt_money;
    public float t;

    public TextMeshProUGUI txt_score;
    public TextMeshProUGUI txt_h_Score;

    private PlayerMovementManager p;

    private bool isOnce = true;

    private bool isSound;
    private bool isMusic;

    private int h_score;

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so each game starts unpaused.
        Time.timeScale = 1;
        p = player.GetComponent<PlayerMovementManager>();

        idxControl = PlayerPrefs.GetInt("control", 2);

        setCotrols();

        pan_pause.SetActive(false);

        isSound = PlayerPrefs.GetInt("sound") == 1 ? true : false;

        isMusic = PlayerPrefs.GetInt("music") == 1 ? true : false;

        playTheme();
    }

    void Update()
    {
        if (!p.isDie)
        {
            // The timer stops at death, and its whole seconds become the score.
            t += Time.deltaTime;
            txt.text = ((int)t).ToString() + " s";
        }
        else
        {
            txt.gameObject.SetActive(false);
            btn_pause.SetActive(false);
            // Controls are indexed by idxControl - 1, so the stored setting must lie between 1 and
            // control.Length.
            control[idxControl - 1].SetActive(false);
        }

        // This runs after the death branch, so with neither panel open the pause button and
        // controls are shown again.
        if (pan_pause.activeSelf)
        {
            btn_pause.SetActive(false);
            control[idxControl - 1].SetActive(false);
        }
        else if (pan_gameover.activeSelf)
        {
            btn_pause.SetActive(false);
            control[idxControl - 1].SetActive(false);
        }
        else
        {
            btn_pause.SetActive(true);
            control[idxControl - 1].SetActive(true);
        }

        // isOnce limits the tally to the first frame the game-over panel is visible.
        if (pan_gameover.activeSelf && isOnce)
        {
            // Money is one per full 10 s plus coins: 47 s with 3 coins shows +7.
            int disMoney = (int)(t / 10);
            txt_money.text = "+" + (disMoney + p.coins);
            txt_score.text = "SCORE : " + (int)t;
            isOnce = false;
            txt.gameObject.SetActive(false);
            control[idxControl - 1].SetActive(false);
            btn_pause.SetActive(false);


            // for high score
            if (PlayerPrefs.GetString("sc") == "Trap_Game")
            {
                // The scene key "sc" chooses the key pair: r for Trap_Game and l for any other
                // scene. The best score is raised only when the new score exceeds it.
                PlayerPrefs.SetInt("rScore", (int)t);

                if(PlayerPrefs.GetInt("rScore")> PlayerPrefs.GetInt("rHScore"))
                {
                    PlayerPrefs.SetInt("rHScore", (int)t);
                }
            }
            else
            {
                PlayerPrefs.SetInt("lScore", (int)t);

                if (PlayerPrefs.GetInt("lScore") > PlayerPrefs.GetInt("lHScore"))
                {
                    PlayerPrefs.SetInt("lHScore", (int)t);
                }

            }

            if (PlayerPrefs.GetString("sc") == "Trap_Game")
            {
                h_score = PlayerPrefs.GetInt("rHScore");
            }else
            {
                h_score = PlayerPrefs.GetInt("lHScore");
            }

            txt_h_Score.text = "HIGH SCORE : " + h_score.ToString();
            

        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // When game over is showing, Escape only hides the pause panel.
            if (!pan_gameover.activeSelf)
            {
                onPause();
            }
            else
            {
                pan_pause.SetActive(false);
            }
        }

       
	}

    public void onResume()
    {
        playTap();

        Time.timeScale = 1;
        pan_pause.SetActive(false);

    }

    public void onPause()
    {
        playTap();

        // A time scale of 0 halts every Time.deltaTime-driven timer, including the spike and
        // platform clocks.
        Time.timeScale = 0;
        txt.gameObject.SetActive(true);
        pan_pause.SetActive(true);

    }

    public void onPauseHome()
    {
        playTap();

        Time.timeScale = 1;
        // Marking the player dead lets its Update bring up the game-over panel, where the run is
        // scored.
        p.isDie = true;
        pan_pause.SetActive(false);
    }

    public void onGameOverHome()
    {
        playTap();

        // LoadScene completes in a later frame, so the lines after it still run and the money is
        // saved.
        SceneManager.LoadScene("main_2");
        btn_pause.SetActive(true);
        int disMoney = (int)(t / 10);
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + disMoney + p.coins);
    }

    public void onRestart()
    {
        playTap();

        int disMoney = (int)(t / 10);
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + disMoney + p.coins);
        // Restarts whichever scene "sc" names.
        SceneManager.LoadScene(PlayerPrefs.GetString("sc"));
    }

    void setCotrols()
    {
        for(int i = 0; i < control.Length; i++)
        {
            // Enables only the control set chosen by the 1-based setting.
            if(i == idxControl - 1)
            {
                control[i].SetActive(true);
            }
            else
            {
                control[i].SetActive(false);
            }
        }


    }

    void playTap()
    {
        if (isSound)
        {
            // The first AudioSource is the tap sound and the second the theme.
            gameObject.GetComponents<AudioSource>()[0].Play();
        }
    }

    void playTheme()
    {
        if (isMusic)
        {
            gameObject.GetComponents<AudioSource>()[1].Play();
        }
    }

    /// <summary>
    /// Any application pause message opens the pause menu unless the game-over panel is showing.
    /// </summary>
    void OnApplicationPause()
    {
        if (!pan_gameover.activeSelf)
        {
            onPause();
        }

    }
}
