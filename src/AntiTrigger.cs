/*
 * Keeps its object active on wake, stops the animation of any object tagged spike that stays
 * inside its trigger, and switches itself off once the SpikesLinearManager on Spikes reports
 * isFollow.
 */
using UnityEngine;

public class AntiTrigger : MonoBehaviour
{
    public GameObject Spikes;

    void Awake()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if(Spikes.GetComponent<SpikesLinearManager>().isFollow)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerStay(Collider c)
    {
        if (c.tag == "spike")
        {
            c.GetComponent<SpikeAnimation>().play = false;
        }
    }
}
