/*
 * Tints the tile under a spike as a warning. During the spike's warning phase the tile fades from
 * its own color toward the color of the spike's first child, holds that color while the spike is
 * raised, and returns to its own color when idle. The tile is found by trigger contact, so nothing
 * is tinted before a tile collider is entered.
 */
using UnityEngine;

public class TileAnimation : MonoBehaviour {

    private Renderer rend;

    private SpikeAnimation sa;

    private Color cStart;
    private Color cEnd;

    private float t;

	// Use this for initialization
	void Start () {
        sa = transform.gameObject.GetComponent<SpikeAnimation>();
       
        cEnd = transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color;

    }

    // Update is called once per frame
    void LateUpdate () {

        if (sa.isGenerating && rend != null)
        {
            t += Time.deltaTime;

            // lerp rises from 0 to 1 over genratingTime, so the fade completes as the spike rises;
            // 1.5 s into a 3 s warning gives 0.5.
            float lerp = Mathf.PingPong(t, sa.genratingTime) / sa.genratingTime;
            rend.material.color = Color.Lerp(cStart, cEnd, lerp);
        }
        else if (!sa.isGenerating && sa.isActivate)
        {
            rend.material.color = cEnd;
        }
        else if(!sa.isActivate && !sa.isGenerating)
        {

            if (rend != null)
            {
                rend.material.color = cStart;
                // Resetting t makes the next warning start again from the tile's own color.
                t = 0;

            }

        }

    }

    private void OnTriggerEnter(Collider c)
    {
        if(c.tag == "tile")
        {
            rend = c.GetComponent<Renderer>();
            cStart = rend.material.color;
        }
    }
}
