using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the main scene once the time since startup reaches t.
/// </summary>
public class NextSceneToShow : MonoBehaviour {

    public float t;
	
	// Update is called once per frame
	void Update () {

        if (Time.time >= t)
        {
            SceneManager.LoadScene("main_2");
        }
    }
}
