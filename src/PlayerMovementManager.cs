/*
 * Moves the player one unit at a time on the tile grid and handles coin pickup and death. Each
 * frame Update checks the position against 0 and MaxMovement to work out which of the four
 * directions is open: index 0 is +z, 1 is -z, 2 is -x and 3 is +x. It then sends arrow keys to
 * onU, onD, onL and onR, which swipe also calls. A spike contact sets isDie; when the death delay
 * runs out, the player is hidden and the game-over panel is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class PlayerMovementManager : MonoBehaviour {

    public int MaxMovement;

    public GameObject afterDie;
    public GameObject pan_gameover;

    private bool[] isMove;
    public float groundHeight = 0.3f; 

    public bool isDie;

    /// <summary>
    /// Set as a delay in seconds. With 1.5 here and a death at 20 s, game over comes at 21.5 s.
    /// </summary>
    public float dieingTime;

    private echoEffect ef;

    public int coins;

    private bool isSound;

	// Use this for initialization
	void Start () {

        isMove = new bool[4];
        afterDie.SetActive(false);
        ef = gameObject.GetComponent<echoEffect>();
        pan_gameover.SetActive(false);

        isSound = PlayerPrefs.GetInt("sound") == 1 ? true : false;
    }
	
	// Update is called once per frame
	void Update () {

        // isDie gates this because, until death, dieingTime is still the short delay that
        // Time.time soon passes.
        if (Time.time >= dieingTime && isDie)
        {
            gameObject.SetActive(false);
            pan_gameover.SetActive(true);

        }

        // Exact float equality depends on positions staying whole numbers, which the unit steps
        // below keep as long as the start position is whole.
        if(transform.position.x == 0)
        {
          isMove[2] = false;

        }
        else
        {
    
            isMove[2] = true;
        }


        // When MaxMovement grows, a player standing on the old edge can move on again from the
        // next frame.
        if (transform.position.x == MaxMovement)
        {
            isMove[3] = false;
        }
        else
        {

            isMove[3] = true;
        }


        if (transform.position.z == 0)
        {
            isMove[1] = false;
        }
        else
        {

            isMove[1] = true;
        }


        if (transform.position.z == MaxMovement)
        {
            isMove[0] = false;
        }
        else
        {

            isMove[0] = true;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            onU();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            onD();
        }


        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            onL();
        }


        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            onR();
        }
    }

    private void OnTriggerEnter(Collider c)
    {
        // Only the first spike contact counts; dieingTime then holds the time of the game over.
        if(c.tag == "spike" && !isDie)
        {
            isDie = true;
            afterDie.SetActive(true);
            afterDie.transform.position = transform.position;
            dieingTime = Time.time + dieingTime;

        }

        if(c.tag == "coin")
        {
            playCoin();

            // A coin is worth the floor of its t, raised to 1 when that floor is 0: t 2.7 adds 2
            // and t 0.4 adds 1.
            coins += Mathf.FloorToInt(c.GetComponent<coin>().t) == 0?1:
                Mathf.FloorToInt(c.GetComponent<coin>().t);

            Destroy(c.gameObject);
        }
    }

    public void onU()
    {
        // The tap sound plays even when the move is blocked or the player is dead.
        playTap();

        if (isMove[0] && !isDie)
        {
            ef.createEcho();
            transform.position += Vector3.forward;
        }
    }

    public void onD()
    {
        playTap();

        if (isMove[1] && !isDie)
        {
            ef.createEcho();
            transform.position += Vector3.back;
        }
    }

    public void onL()
    {
        playTap();

        if (isMove[2] && !isDie)
        {
            ef.createEcho();
            transform.position += Vector3.left;
        }
    }

    public void onR()
    {
        playTap();

        if (isMove[3] && !isDie)
        {
            ef.createEcho();
            transform.position += Vector3.right;
        }
    }

    void playTap()
    {
        if (isSound)
        {
            // The tap sound is the first AudioSource and the coin sound the second, so the
            // component order matters.
            gameObject.GetComponents<AudioSource>()[0].Play();
        }
    }

    void playCoin()
    {
        if (isSound)
        {
            gameObject.GetComponents<AudioSource>()[1].Play();
        }
    }
}
