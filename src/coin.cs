using UnityEngine;

public class coin : MonoBehaviour {
	public float totalTime;
	public float t;
	void Start () {
		// t counts down from totalTime; coin_message reads what is left of it when the coin is
		// picked up.
		t = totalTime;
	}

	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;
		//empty after total time
		if (t <= 0f) {
			// Runs every frame once t reaches zero, so Destroy is called again each frame during
			// the 0.2 second delay.
			Destroy(this.gameObject,0.2f);
		}
	}
    
}
