/*
 * Sets up the static main menu labels. Awake shows onlyFirstTime only while the tutorial counter
 * is 0, bumps the counter so later loads hide it, and resets timeScale to 1. Start loads both high
 * scores, defaulting them to 0, and writes them into the labels. It then scales fonts and insets
 * to the screen against a 720-pixel-wide reference. cheatMoney adds to the stored money and
 * refreshes the money label.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class can_static_manager : MonoBehaviour {
	
	public TextMeshProUGUI RHighScore;
	public TextMeshProUGUI LHighScore;
	public TextMeshProUGUI title;
	public TextMeshProUGUI bestScore;
	public TextMeshProUGUI dollorTxt;
    public GameObject onlyFirstTime;
	public Image dollor;
	private int rHScore;
	private int lHScore;
    private int isTutorial = 0;

    private void Awake()
    {
        if(PlayerPrefs.HasKey("tutorial"))
        {
            isTutorial = PlayerPrefs.GetInt("tutorial");
        }
        else
        {
            PlayerPrefs.SetInt("tutorial",0);
            isTutorial = PlayerPrefs.GetInt("tutorial");
        }
        chkTutorial();
        Time.timeScale = 1f;
    }

    void Start () {
		if(PlayerPrefs.HasKey("rHScore"))
        {
			rHScore = PlayerPrefs.GetInt("rHScore");
        }else
        {
			PlayerPrefs.SetInt ("rHScore", 0);
			rHScore = PlayerPrefs.GetInt ("rHScore");
        }
		if(PlayerPrefs.HasKey("lHScore"))
        {
			lHScore = PlayerPrefs.GetInt("lHScore");
        }else
        {
			PlayerPrefs.SetInt ("lHScore", 0);
			lHScore = PlayerPrefs.GetInt ("lHScore");
        }
        
		setScores ();
		int w = Screen.width;
		int h = Screen.height;
		// Insets are fractions of screen height. On a 1280-high screen the best score sits about
		// 395 px above the bottom and the high scores about 450 px, each 70 tall.
		bestScore.gameObject.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,h*30.86f/100,70);
		RHighScore.gameObject.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,h*35.16f/100,70);
		LHighScore.gameObject.GetComponent<RectTransform> ().SetInsetAndSizeFromParentEdge (RectTransform.Edge.Bottom, h * 35.16f / 100, 70);
		// Integer division truncates: a 1080-wide screen gives 75, and a 1000-wide one gives 69
		// (50000/720).
		RHighScore.fontSize = w*50/720;
		LHighScore.fontSize = w * 50 / 720;
		bestScore.fontSize = w*70/720;
		title.fontSize = w * 100/720;
		dollorTxt.fontSize = w*70/720;
		dollor.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(w*100/720,w*100/720);
		// The money text starts at -w-10 plus the icon size from the left and is w minus the icon
		// size wide; at w 720 the icon is 100, which gives an inset of -630 and a width of 620.
		dollorTxt.gameObject.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left,-w-10+dollor.gameObject.GetComponent<RectTransform>().sizeDelta.x,(-w+dollor.gameObject.GetComponent<RectTransform>().sizeDelta.x)*-1);
	}

	void setScores()
    {
		RHighScore.text = "Random : "+rHScore.ToString();
		LHighScore.text = "Linear : "+ lHScore.ToString();
    }

    void chkTutorial()
    {
        
        if(isTutorial == 0)
        {
            PlayerPrefs.SetInt("tutorial",isTutorial+1);
            onlyFirstTime.SetActive(true);
        }
        else
        {
            onlyFirstTime.SetActive(false);
        }
    }

    public void cheatMoney(int money)
    {
        // GetInt returns 0 for an unset key, so the first call simply stores the given amount.
        PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+money);
        dollorTxt.text = PlayerPrefs.GetInt("money")+"";
    }
}
