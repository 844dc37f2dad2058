/*
 * Fires random waves of spikes chosen from the children of its own object, which PlatformManager
 * fills as the grid grows and tunes through setValues. Each round getTraps rescans the children
 * and builds one random on/off pattern per spike. The first round comes startTime seconds in, then
 * every roundTime plus one second. Every waitTime seconds, playRandomTraps picks one pattern and
 * starts each marked idle spike with the current warning and raised times.
 */
using TMPro;
using System.Collections.Generic;
using UnityEngine;

public class SpikesManager : MonoBehaviour {

    public GameObject plat;

    public float startTime = 3f;

    [Range(0.1f, 10f)]
    public float waitTime;
    public int min, max;
    public float gen;
    public float act;


    private List<GameObject> traps;
    /// <summary>
    /// Each row is one pattern with one bool per child in child order, so row and traps indexes
    /// line up.
    /// </summary>
    private List<List<bool>> randomPlay = new List<List<bool>>();

    private float t;
    private float tt;
    private float wt;

    private List<bool> row = new List<bool>();


    public bool isPlayRandomTraps;

    private PlatformManager pm;

    // Use this for initialization
    void Start () {

        tt = startTime;
        
        pm = plat.GetComponent<PlatformManager>();
	}
	
	// Update is called once per frame
	void Update () {

        t += Time.deltaTime;

        if (t >= tt)
        {
            getTraps();
            isPlayRandomTraps = true;
            // With startTime 3 and roundTime 10, rescans happen at 3, 14 and 25 s. Setting wt to
            // now makes the first wave fire at once.
            tt = t + pm.roundTime + 1;
            wt = t;
        }


        if (isPlayRandomTraps && t >= wt)
        {
            playRandomTraps();
            wt = t + waitTime;
        }
	}

    void getTraps()
    {
        traps = new List<GameObject>();

        for (int i = 0; i < transform.childCount; i++)
        {
            traps.Add(transform.GetChild(i).gameObject);

        }

        randomPlay.Clear();

        int num = 0;

        for (int i =0; i < traps.Count; i++)
        {
            // The int upper bound is exclusive, hence max+1; num above the trap count marks every
            // trap.
            num = Random.Range(min,max+1);
            row = new List<bool>();

            for (int j = 0; j < traps.Count; j++)
            {
                row.Add(false);
            }

            List<int> tempList = new List<int>();

            for(int j = 0; j < traps.Count; j++)
            {
                tempList.Add(j);
            }

            // Each pick is removed from the candidates, so num distinct spikes are marked; with 4
            // traps and a range of 1 to 3, a row marks 1, 2 or 3 spikes.
            for (; num != 0 && tempList.Count != 0; num--)
            {
                int idx = Random.Range(0, tempList.Count);

                row[tempList[idx]] = true;

                tempList.Remove(tempList[idx]);
            }

            randomPlay.Add(row);
        }
    }

    void playRandomTraps()
    {
        int num = Random.Range(0, randomPlay.Count);

        List<bool>[] tempList = new List<bool>[1];

        // Copies the chosen row into a one-element array, and the loop reads its flags by
        // position.
        randomPlay.CopyTo(num, tempList, 0, 1);
        int cnt = -1;

        foreach (bool b in tempList[0])
        {
            cnt++;

            if (b == true)
            {
                // Spikes already mid-cycle are skipped and keep the times from their earlier wave.
                if (!traps[cnt].gameObject.GetComponent<SpikeAnimation>().isPlaying)
                {
                    traps[cnt].gameObject.GetComponent<SpikeAnimation>().genratingTime = this.gen;

                    traps[cnt].gameObject.GetComponent<SpikeAnimation>().activateTime = this.act;

                    traps[cnt].gameObject.GetComponent<SpikeAnimation>().play = true;
                }


            }
        }
    }

    /// <summary>
    /// New min and max apply at the next rescan and new times at the next wave. The new waitTime
    /// sets the gap after the wave already scheduled.
    /// </summary>
    public void setValues(float wt, int mi, int ma, float g, float a)
    {
        waitTime = wt;
        max = ma;
        min = mi;
        gen = g;
        act = a;
    }
}
