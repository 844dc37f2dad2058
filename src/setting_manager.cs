/*
 * Drives the settings face of the menu. Start loads sound, music and control from PlayerPrefs,
 * writing defaults of 1, 1 and 2 for missing keys, and applies each through its setter, which
 * updates the buttons and saves the value back. Escape from back or right returns to front and
 * hides every panel. The other handlers move between faces, show one panel at a time, wipe all
 * prefs and reload main_2, or open the tutorial scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class setting_manager : MonoBehaviour {
	
	public GameObject music;		//music button	
	public GameObject sound;
	public GameObject noMusic;		//unmusic button
	public GameObject noSound;
	public GameObject[] pan;
	public GameObject[] controls;

	private int control;
	BaseAnimation ba;
	bool isMusic;
	bool isSound;

	void Start (){
		ba = GetComponent<BaseAnimation> ();
		//set and get variable that sound turn on or not
		if (PlayerPrefs.HasKey ("sound")) {
			isSound = PlayerPrefs.GetInt ("sound")==1?true:false;
		} else {
			PlayerPrefs.SetInt("sound",1);
			isSound = PlayerPrefs.GetInt ("sound")==1?true:false;
		}
		setSound (isSound);
		//set and get variable that music turn on or not
		if (PlayerPrefs.HasKey ("music")) {
			isMusic = PlayerPrefs.GetInt ("music")==1?true:false;
		} else {
			PlayerPrefs.SetInt("music",1);
			isMusic = PlayerPrefs.GetInt ("music")==1?true:false;
		}
		setMusic (isMusic);
		//set and get control, only for linear
		if(PlayerPrefs.HasKey("control"))
        {
			control = PlayerPrefs.GetInt ("control");
		}
        else
        {
			PlayerPrefs.SetInt ("control", 2);
			control = PlayerPrefs.GetInt ("control");
		}
        
		setControl (control);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (ba.isSide (ba.back) || ba.isSide (ba.right)) {
				ba.setTo (ba.front);
                //deactive all pan that we opend
				for(int i=0;i<pan.Length;i++)
				{
					pan [i].SetActive (false);
				}
                
			}
		}
	}

	public void setSound(bool b)
	{
		ba.playTap ();
		if (b) {
			noSound.SetActive (false);
			sound.SetActive (true);
		} else {
			noSound.SetActive (true);
			sound.SetActive (false);
		}
		PlayerPrefs.SetInt ("sound",b==true?1:0);
	}

	public void setMusic(bool b)
	{
		ba.playTap ();
		if (b) {
			noMusic.SetActive (false);
			music.SetActive (true);
		} else {
			noMusic.SetActive (true);
			music.SetActive (false);
		}
		PlayerPrefs.SetInt ("music",b==true?1:0);
		// playTheme rereads music from PlayerPrefs, so it must come after the SetInt above to
		// start or pause the theme with the new value.
		ba.playTheme ();
	}

	public void setControl(int i)
	{
		ba.playTap ();
		Color c = Color.white;
		for (int t = 0; t < controls.Length; t++) {
			// i is 1-based while controls is 0-based: i 2 marks controls[1] at alpha 0.5 and dims
			// the rest to 0.15.
			if (i-1 == t) {
				c.a = 0.5f;
				controls [t].GetComponent<Image> ().color = c;
			} else {
				c.a = 0.15f;
				controls [t].GetComponent<Image> ().color = c;
			}
		}

		PlayerPrefs.SetInt ("control",i);
	}

	public void onBaseBack(int n)
	{
		ba.setTo (ba.back);
		for(int i=0;i<pan.Length;i++)
        {
			// Only pan[n] is shown; an n outside the array hides them all.
			if(n==i)
			{
				pan[i].SetActive (true);
			}else{
				pan[i].SetActive (false);
			}
        }
	}

	public void onBackToRight()		//this for info
	{
		ba.setTo (ba.right);
	}

	public void onRightToFront()
	{
		ba.setTo (ba.front);
	}

	public void onResetYes()
	{
		ba.playTap ();
		// Clears every key, including money, shoplist and scores, so the reloaded scene falls back
		// to the defaults the other scripts write on start.
		PlayerPrefs.DeleteAll ();
		SceneManager.LoadScene ("main_2");
	}

    public void onHelp()
    {
        ba.playTap();
        ba.setTo(ba.back);
        for (int i = 0; i < pan.Length; i++)
        {
            pan[i].SetActive(false);
        }
    }
    public void onHelpMainMenu()
    {
        SceneManager.LoadScene("TutorialMainMenu");
    }

    public void onHelpGameplay()
    {
        SceneManager.LoadScene("TutorialGameplay");
    }
}
