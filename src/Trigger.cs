using UnityEngine;

/// <summary>
/// Fires the spikes that sit inside this trigger; the linear spike manager moves it after the
/// player.
/// </summary>
public class Trigger : MonoBehaviour
{
    private void OnTriggerStay(Collider c)
    {
        if (c.tag == "spike" && !c.GetComponent<SpikeAnimation>().isPlaying)
        {
            c.GetComponent<SpikeAnimation>().play = true;
        }
    }
}
