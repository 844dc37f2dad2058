/*
 * Runs one spike through a cycle started by the play flag. The spike rests below the tile, shows a
 * slightly raised warning pose for genratingTime seconds, then rises fully for activateTime
 * seconds before sinking back. FixedUpdate advances the clock and picks up play requests.
 * LateUpdate moves the spike and switches state by comparing t with the deadlines G1 and G2.
 * isPlaying, isGenerating and isActivate expose the current stage to SpikesManager and
 * TileAnimation.
 */
using UnityEngine;

public class SpikeAnimation : MonoBehaviour
{
    public bool play;
    public bool isPlaying;
    public bool isGenerating;
    public bool isActivate;
    [Range(0.1f, 10f)]
    public float genratingTime = 0.1f;
    [Range(0.1f, 5f)]
    public float activateTime = 0.1f;
    public float lerpSpeed = 0.3f;

    enum Status
    {
        IDLE = 0,
        GEN = 1,
        ACTIVE = 2,
    }

    private Status state;

    private Vector3 IDL;
    private Vector3 GEN;
    private Vector3 ACT;

    /// <summary>
    /// Starts at Time.time and then grows by deltas in FixedUpdate, where Time.deltaTime gives the
    /// fixed step.
    /// </summary>
    private float t;

    private float G1;
    private float G2;

    private bool isSound;

    // Use this for initialization
    void Start()
    {
        t = Time.time;
        state = Status.IDLE;

        // Only the height differs between the poses: -1 idle, -0.8 warning and 0 raised. x and z
        // stay at the spawn spot.
        ACT = GEN = IDL = transform.position;

        IDL.y = -1f;

        GEN.y = -0.8f;

        ACT.y = 0;

        play = false;
        isPlaying = false;
        isActivate = false;
        isGenerating = false;

        isSound = PlayerPrefs.GetInt("sound") == 1 ? true : false;
    }

    private void FixedUpdate()
    {
        t += Time.deltaTime;

        // play is not checked against isPlaying here; SpikesManager only sets it on spikes that
        // are not playing.
        if (play)
        {
            state = Status.GEN;
            G1 = t + genratingTime;
            play = false;
            isPlaying = true;
        }
    }

    private void LateUpdate()
    {
        switch (state)
        {
            case Status.IDLE:
                // A fixed Lerp fraction moves 30% of the remaining distance each frame at
                // lerpSpeed 0.3, so the spike eases toward the target.
                transform.position = Vector3.Lerp(transform.position, IDL, lerpSpeed);

                break;
            case Status.GEN:
                isGenerating = true;
                // The warning pose is applied at once, with no easing.
                transform.position = GEN;

                if (t >= G1)
                {
                    playAudio1();
                    G2 = t + activateTime;
                    isGenerating = false;
                    state = Status.ACTIVE;

                }
                break;
            case Status.ACTIVE:
                isActivate = true;
                transform.position = Vector3.Lerp(transform.position, ACT, lerpSpeed);

                // From a request at t 10 with genratingTime 3 and activateTime 1, the spike rises
                // at 13 and sinks at 14.
                if (t >= G2)
                {
                    // The first AudioSource sounds as the spike rises and the second as it
                    // retracts.
                    playAudio2();
                    state = Status.IDLE;
                    isPlaying = false;
                    isActivate = false;

                }
                break;
        }
    }

    void playAudio1()
    {
        if (isSound)
        {
            gameObject.GetComponents<AudioSource>()[0].Play();
        }
    }

    void playAudio2()
    {
        if (isSound)
        {
            gameObject.GetComponents<AudioSource>()[1].Play();
        }
    }

}
