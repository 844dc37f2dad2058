/*
 * Grows the tile grid in stages like the linear variant, and also retunes the SpikesManager on
 * SPIKES at each stage. The settings are how often random spike waves fire, how many spikes each
 * pattern marks, and how long a spike warns and stays raised. From 150 s on, normal stage changes
 * stop. While isMaxLvl is set, by the final stage or by death, each round instead applies random
 * settings through changesHard. Death sets isMaxLvl.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlatformManager : MonoBehaviour
{
    public GameObject TILES;
    public GameObject SPIKES;
    public GameObject pos;
    public GameObject cam;
    public GameObject player;
    public Transform[] tiles;
    public Transform[] traps;
    public float roundTime;
    private float t;
    private float roundTimer;

    public int ttIDX = -1;
    public int idx = -1;

    private bool isMaxLvl;
    private bool isHard;

    private CamManager cm;
    private PlayerMovementManager p;
    private SpikesManager sm;

    void Start()
    {
        createObjects(1, 4);
        roundTimer = roundTime;
        cm = cam.GetComponent<CamManager>();
        p = player.GetComponent<PlayerMovementManager>();
        sm = SPIKES.GetComponent<SpikesManager>();
        // setValues takes wait time, min, max, warning time and raised time: here a wave every 4
        // s, 1 to 3 spikes, a 3 s warning and 1 s raised.
        sm.setValues(4f, 1, 3, 3, 1f);
    }

    void Update()
    {
        t += Time.deltaTime;

        if (t >= roundTimer && !isMaxLvl && !isHard)
        {
            idx++;
            changes();
            roundTimer = t + roundTime;
        }

        // From 150 s the normal stage branch is shut off, whether or not every stage was reached.
        if (t >= 150 && !isHard) isHard = true;

        // Hard rounds also require isMaxLvl, so they begin only after the last stage or after
        // death.
        if (t >= roundTimer && isHard && isMaxLvl)
        {
            changesHard();
            roundTimer = t + roundTime;
        }

        if (p.isDie)
        {
            isMaxLvl = true;
        }
    }

    void createObjects(int min, int max)
    {
        float delay = 0;

        for (int i = min - 1; i < max; i++)
        {
            Vector3 tmp = pos.transform.GetChild(i).position;

            Transform tile = Instantiate(tiles[ttIDX], new Vector3(tmp.x, -1, tmp.z), Quaternion.identity);
            tile.transform.GetComponent<TileShowUpAnimation>().delay = delay;
            tile.name = "tile";
            tile.tag = "tile";
            tile.SetParent(TILES.transform);

            Transform spike = Instantiate(traps[ttIDX], new Vector3(tmp.x, -5, tmp.z), Quaternion.identity);
            spike.SetParent(SPIKES.transform);
            spike.name = "spike";
            spike.tag = "spike";
            delay += 0.2f;
        }
    }

    void changes()
    {
        switch (idx)
        {
            case 0:
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                // Spike counts track the tile count below the maximum: 4 tiles allow 1 to 3, 9
                // allow 4 to 8, 16 allow 11 to 15 and 25 allow 18 to 24.
                sm.setValues(3, 1, 3, 3, 1);
                break;
            case 1:

                createObjects(5, 9);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                sm.setValues(3, 4, 8, 3, 1.5f);
                break;
            case 2:
                createObjects(10, 16);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                sm.setValues(2, 11, 15, 2, 1);
                break;
            case 3:
                createObjects(17, 25);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                sm.setValues(1.5f, 18, 24, 2, 1);
                isMaxLvl = true;
                break;
        }
    }

    void changesHard()
    {
        // The float Range includes its upper bound and the int Range excludes it. This gives waves
        // every 1 to 1.5 s, a min of 20 or 21 and a max of 23 or 24, with a 1 s warning and 0.5 s
        // raised.
        sm.setValues(Random.Range(1, 1.5f), Random.Range(20, 22),Random.Range(23,25), 1, 0.5f);
    }
}
