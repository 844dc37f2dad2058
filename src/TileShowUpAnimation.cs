using UnityEngine;

/// <summary>
/// Keeps a new tile hidden until delay seconds after it was made, then grows it back to its own
/// scale.
/// </summary>
public class TileShowUpAnimation : MonoBehaviour {

    public float delay;
    public float lerpSpeed = 0.3f;

    private Vector3 scale;

    private float t;

	// Use this for initialization
	void Start () {
        scale = transform.localScale;
        transform.localScale = Vector3.zero;
	}

	// Update is called once per frame
	void Update () {
        t += Time.deltaTime;

        if (t >= delay)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, scale, lerpSpeed);
        }
	}
}
