/*
 * Drives hazards that chase the player on the PlatformLinearManager's grid. After startTime
 * seconds they start following, and each round changes reconfigures them by the platform's current
 * stage. t_follow grows at each stage. From stage 2, edge hazards at x 0 and x MaxMovement track
 * the player's row, and stage 3 adds hazards at z 0 and z MaxMovement tracking the column. While
 * following, t_follow heads for the player's cell at speed units per second and the edge hazards
 * slide at half that speed.
 */
using UnityEngine;
using TMPro;

public class SpikesLinearManager : MonoBehaviour {
    public Transform player;
    public GameObject plat;
    public float startTime = 3f;
    

    public float speed;

    private float t;
    private float tt;


    public bool isFollow;

    public Transform t_follow;
    public Transform t_h_left;
    public Transform t_h_right;
    public Transform t_v_down;
    public Transform t_v_up;

    public TextMeshProUGUI txt_message;

    private PlatformLinearManager p;

    // Use this for initialization
    void Start () {
        // t is still zero here, so tt is simply startTime.
        tt = t + startTime;
        p = plat.GetComponent<PlatformLinearManager>();

        t_h_left.gameObject.SetActive(false);
        t_h_right.gameObject.SetActive(false);
        t_v_down.gameObject.SetActive(false);
        t_v_up.gameObject.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {

        t += Time.deltaTime;

        if(t >= tt && !isFollow)
        {
            isFollow = true;
            changes();
            // Pulling tt back lets the next block fire in the same frame. With startTime 3 and
            // roundTime 10, changes runs twice at 3 s and the next check falls at 10 s, then at 20
            // s.
            tt -= startTime;

        }

        if(t >= tt && isFollow)
        {

            changes();
            tt += p.roundTime;

        }

        if (isFollow)
        {

            // y -1 keeps the hazards at tile height, so only x and z follow the player.
            Vector3 p1 = new Vector3(player.position.x, -1, player.position.z);
            t_follow.position = Vector3.MoveTowards(t_follow.position, p1, speed * Time.deltaTime);

            p1 = new Vector3(0, -1, player.position.z);

            // The limits 0 and 4 are fixed, so at MaxMovement 4 the edge hazards hold still while
            // the player is on an outer row.
            if (p1.z != 0 && p1.z != 4)
            {
                t_h_left.position = Vector3.MoveTowards(t_h_left.position, p1, (speed / 2) * Time.deltaTime);
            }

            // The right and top edges use the player's current MaxMovement, so they move outward
            // as the grid grows.
            p1 = new Vector3(player.gameObject.GetComponent<PlayerMovementManager>().MaxMovement,-1, player.position.z);

            if (p1.z != 0 && p1.z != 4)
            {
                t_h_right.position = Vector3.MoveTowards(t_h_right.position, p1, (speed / 2) * Time.deltaTime);
            }

            p1 = new Vector3(player.position.x, -1, 0);

            if (p1.x != 0 && p1.x != 4)
            {
                t_v_down.position = Vector3.MoveTowards(t_v_down.position, p1, (speed / 2) * Time.deltaTime);
            }

            p1 = new Vector3(player.position.x, -1, player.gameObject.GetComponent<PlayerMovementManager>().MaxMovement);

            if (p1.x != 0 && p1.x != 4)
            {
                t_v_up.position = Vector3.MoveTowards(t_v_up.position, p1, (speed / 2) * Time.deltaTime);
            }
        }


    }

    void changes()
    {
        switch (p.idx)
        {
            // Only stage 0 sets speed, to 2, with a 0.5 follower. Later stages only enlarge the
            // follower, to 1.5, 2 and 2.2.
            case 0:
                t_follow.gameObject.SetActive(true);
                t_h_left.gameObject.SetActive(false);
                t_h_right.gameObject.SetActive(false);
                t_v_down.gameObject.SetActive(false);
                t_v_up.gameObject.SetActive(false);
                float s = 0.5f;
                speed = 2f;
                t_follow.transform.localScale = new Vector3(s, s, s);

                break;
            case 1:
                t_h_left.gameObject.SetActive(false);
                t_h_right.gameObject.SetActive(false);
                t_v_down.gameObject.SetActive(false);
                t_v_up.gameObject.SetActive(false);
                s = 1.5f;
                t_follow.transform.localScale = new Vector3(s, s, s);
                break;
            case 2:
                t_h_left.gameObject.SetActive(true);
                t_h_right.gameObject.SetActive(true);
                t_v_down.gameObject.SetActive(false);
                t_v_up.gameObject.SetActive(false);
                s = 2f;
                t_follow.transform.localScale = new Vector3(s, s, s);
                break;
            case 3:
                t_h_left.gameObject.SetActive(true);
                t_h_right.gameObject.SetActive(true);
                t_v_down.gameObject.SetActive(true);
                t_v_up.gameObject.SetActive(true);
                s = 2.2f;
                t_follow.transform.localScale = new Vector3(s, s, s);
                break;
                
        }

    }
}
