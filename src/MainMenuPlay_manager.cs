/*
 * Button handlers for the main menu. They turn BaseAnimation to a chosen face, or, for the two
 * game modes, play the tap, store the scene name under sc and load that scene; sc is reset to n on
 * start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * for scene base animation
 */
public class MainMenuPlay_manager : MonoBehaviour {
	
	private BaseAnimation ba;


	void Start () {
		ba = GetComponent<BaseAnimation> ();
		PlayerPrefs.SetString ("sc","n");
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape here only returns from up to front; BaseAnimation handles the front and down
			// toggle itself.
			if (ba.isSide (ba.up)) {
				ba.setTo (ba.front);
			}
		}
	}

	public void onFrontToUp()
    {
		ba.setTo (ba.up);
	}
	public void onUpToFront()
	{
		ba.setTo (ba.front);
	}
	public void onFrontToLeft()
	{
		ba.setTo (ba.left);
	}
	public void onFrontToRight()
	{
		ba.setTo (ba.right);
	}
	public void onFrontToDown()
	{
		ba.setTo (ba.down);
	}
	public void onRandom()
	{
		ba.playTap ();
		PlayerPrefs.SetString ("sc","Trap_Game");
		SceneManager.LoadScene ("Trap_Game");
	}
	public void onLinear()
	{
		ba.playTap ();
		PlayerPrefs.SetString ("sc", "Linear");
		SceneManager.LoadScene ("Linear");
	}

	
}
