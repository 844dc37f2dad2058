/*
 * Turns a mouse or touch drag into one grid move for the player. While the primary button is held,
 * each frame's pointer position is recorded. On release the first and last points are compared,
 * the larger axis of travel picks the direction, and the matching PlayerMovementManager move is
 * called. The hint images shown at Start are hidden after the first release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class swipe : MonoBehaviour {

    public Transform player;

    public float TimeOfInputReapeted;

    public Image fingure;
    public Image arrows; 

    private PointerEventData m_PointerEventData;
    private EventSystem m_EventSystem;

    private List<Vector2> mousePos = new List<Vector2>();

    

    private PlayerMovementManager p;

    private echoEffect ef;


    // Use this for initialization
    void Start () {

        p = player.gameObject.GetComponent<PlayerMovementManager>();
        ef = player.gameObject.GetComponent<echoEffect>();
        m_EventSystem = GetComponent<EventSystem>();

        fingure.gameObject.SetActive(true);
        arrows.gameObject.SetActive(true);
    }


    void movePlayer()
    {
        // A tap pressed and released between two frames leaves no position.
        if (mousePos.Count == 0) return;

        Vector2 st = mousePos[0];
        Vector2 end = mousePos[mousePos.Count - 1];

        // Start minus end, so a positive x means the pointer moved left: going from (500,300) to
        // (350,320) gives x 150 and y -20, a left move.
        float x = st.x - end.x;
        float y = st.y - end.y;

        // When x equals y, including a tap with no travel, no move is made.
        if(x != y)
        {
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                if (x > 0)
                {
                    // createEcho runs here and again inside the move method when the move
                    // succeeds.
                    ef.createEcho();
                    p.onL();
                }
                else
                {
                    ef.createEcho();
                    p.onR();
                }

            }
            else
            {
                if (y > 0)
                {
                    ef.createEcho();
                    p.onD();
                }
                else
                {
                    ef.createEcho();
                    p.onU();
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKey(KeyCode.Mouse0))
        {
            // Only the position is used; the event data just carries it.
            m_PointerEventData = new PointerEventData(m_EventSystem);


            m_PointerEventData.position = Input.mousePosition;

            mousePos.Add(m_PointerEventData.position);

        }
        else if (Input.GetKeyUp(KeyCode.Mouse0))
        {

            // GetKey is false on the release frame, so this runs once per release, using positions
            // recorded on earlier frames.
            movePlayer();

            mousePos.Clear();

            fingure.gameObject.SetActive(false);
            arrows.gameObject.SetActive(false);
        }
    }
}
