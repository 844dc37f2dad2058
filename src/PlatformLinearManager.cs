/*
 * Grows a square tile grid over timed rounds and widens the player's movement bounds to match.
 * Start lays out the first four tiles, each with a spike hidden below it. Update counts elapsed
 * time, and each time a round's deadline passes, idx advances and changes adds the next ring of
 * tiles and passes the new stage to the camera manager and the player. Progression halts after
 * stage 3, or once the player has died. Positions come from the children of pos, taken in order.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlatformLinearManager : MonoBehaviour
{
    public GameObject TILES;
    public GameObject SPIKES;
    public GameObject pos;
    public GameObject cam;
    public GameObject player;
    public Transform[] tiles;
    public Transform[] traps;

    public float roundTime;
    /// <summary>
    /// Elapsed seconds summed from frame deltas and compared against roundTimer.
    /// </summary>
    private float t;
    private float roundTimer;

    /// <summary>
    /// Picks the prefab from both tiles and traps, so it must be a valid index into each before
    /// Start calls createObjects.
    /// </summary>
    public int ttIDX = -1;
    /// <summary>
    /// Current stage; it starts at -1 so that the first elapsed round brings it to 0.
    /// </summary>
    public int idx = -1;

    private bool isMaxLvl;

    private CamManager cm;
    private PlayerMovementManager p;

    private void Awake()
    {
      
    }

    void Start()
    {
        createObjects(1, 4);
        roundTimer = roundTime;
        cm = cam.GetComponent<CamManager>();
        p = player.GetComponent<PlayerMovementManager>();
    }

    void Update()
    {
        t += Time.deltaTime;

        if (t >= roundTimer && !isMaxLvl)
        {
            idx++;
            changes();
            // The next deadline counts from the current time, so at most one stage advances per
            // frame.
            roundTimer = t + roundTime;
        }

        if (p.isDie)
        {
            isMaxLvl = true;
        }
    }

    public void createObjects(int min, int max)
    {
        float delay = 0;

        // min and max are 1-based and inclusive: createObjects(5, 9) reads children 4 through 8,
        // which is five tiles.
        for (int i = min - 1; i < max; i++)
        {
            Vector3 tmp = pos.transform.GetChild(i).position;

            // Tiles spawn at y -1 and spikes at y -5. The delay grows by 0.2 s per tile, so the
            // fourth tile in a batch waits 0.6 s.
            Transform tile = Instantiate(tiles[ttIDX], new Vector3(tmp.x, -1, tmp.z), Quaternion.identity);
            tile.transform.GetComponent<TileShowUpAnimation>().delay = delay;
            tile.name = "tile";
            tile.tag = "tile";
            tile.SetParent(TILES.transform);

            Transform spike = Instantiate(traps[ttIDX], new Vector3(tmp.x, -5, tmp.z), Quaternion.identity);
            spike.GetComponent<SpikeAnimation>().play = false;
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
            // The grid and bounds stay square: 4, 9, 16 and 25 tiles give 2x2 up to 5x5, and
            // MaxMovement 1 to 4 allows x and z from 0 to that value.
            case 0:
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                break;
            case 1:
                createObjects(5, 9);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                break;
            case 2:
                createObjects(10, 16);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                break;
            case 3:
                createObjects(17, 25);
                cm.idx = idx;
                p.MaxMovement = idx + 1;
                // This is the last stage, so no later round advances idx.
                isMaxLvl = true;
                break;
        }
    }

    public bool getIsDie()
    {
        return p.isDie;
    }
}
