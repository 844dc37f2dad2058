/*
 * Turns this object each frame toward one of six target transforms, easing the rotation with Lerp
 * scaled by speed; the other menu scripts pick the target through setTo and test it with isSide.
 * Escape flips between front and down when either is the target, filling the quit text from
 * QuitMsgCreator on the way to down. The sound and music flags are reread from PlayerPrefs every
 * frame, and playTap and playTheme use the first and second AudioSource on the object.
 */
using UnityEngine;
using TMPro;

public class BaseAnimation : MonoBehaviour {
    
	public float speed;
	public Transform front,back,left,right,up,down;

	private Transform to;

	private Quaternion target;
	private Vector3 relativePos;
	private bool isSound;
	private bool isMusic;

	public TextMeshProUGUI txt_quit_message;

	QuitMsgCreator qmc;

	void Start () {
		to = front;
		playTheme ();
		qmc = GetComponent<QuitMsgCreator> ();
	}
	
	void Update () {
		relativePos = to.position - transform.position;
		target = Quaternion.LookRotation (relativePos);
		transform.rotation = Quaternion.Lerp (transform.rotation,target,Time.deltaTime*speed);

		if(Input.GetKeyDown (KeyCode.Escape)) {
			//quit
			if (isSide(front) || isSide(down))
            {
                if (to == front)
                {
					txt_quit_message.text = qmc.setQuitMessage();
					to = down;
				} else if (to == down) {
					to = front;
				}
            }
        }
		if(PlayerPrefs.HasKey("sound"))
        {
			isSound = PlayerPrefs.GetInt("sound")==1?true:false;
        }
		if(PlayerPrefs.HasKey("music"))
        {
			isMusic = PlayerPrefs.GetInt("music")==1?true:false;
        } 
    }

	public void setTo(Transform t)
	{
		playTap ();
		to = t;
	}

	public void quitYes()
	{
		playTap ();
		Application.Quit ();
	}

	public void quitNo()
	{
		playTap ();
		to = front;
	}

	public void playTap()
	{
		if (isSound) {
			// Index 0 is the tap sound; playTheme uses index 1, so the object needs at least two
			// AudioSources.
			GetComponents<AudioSource> () [0].Play ();
		}
	}
	public void playTheme()
	{
		isMusic = PlayerPrefs.GetInt ("music") == 1 ? true : false;
		if (isMusic) {
			GetComponents<AudioSource> () [1].Play ();
		} else {
			GetComponents<AudioSource> () [1].Pause ();
		}
	}

	public bool isSide(Transform t)
	{
		if(to == t)
		{
			return true;
		}
		return false;
	}
}
