/*
 * Moves the camera in FixedUpdate. While the player is alive, it eases toward child idx of pos.
 * Once PlayerMovementManager reports isDie, it orbits the world up axis around a point chosen by
 * idx, at speed degrees per second. Only idx 0 to 3 do anything; any other value leaves the camera
 * still.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {
    public int idx;	//position of camera
	public Transform pos;
	public GameObject player;

	public float lerpSpeed = 0.16f;

    //rotation camera when player died
    private float speed = 20f;

	void FixedUpdate () {
		//when player died rotation camera
		if (!player.GetComponent<PlayerMovementManager>().isDie) {
			switch (idx) {
			case 0:
				// With the default lerpSpeed of 0.16, each physics step covers 16% of the
				// remaining gap, so the approach slows as the camera nears the target.
				transform.position = Vector3.Lerp (transform.position, pos.GetChild (idx).position, lerpSpeed);
				break;
			case 1:
				transform.position = Vector3.Lerp (transform.position, pos.GetChild (idx).position, lerpSpeed);
				break;
			case 2:
				transform.position = Vector3.Lerp (transform.position, pos.GetChild (idx).position, lerpSpeed);
				break;
			case 3:
				transform.position = Vector3.Lerp (transform.position, pos.GetChild (idx).position, lerpSpeed);
				break;
			}
		} else {
			switch (idx) {
			case 0:
				// The pivot moves 0.5 along x and z for each idx step; for example, idx 2 orbits
				// (1.5, 0, 1.5).
				transform.RotateAround (new Vector3 (0.5f, 0f, 0.5f), Vector3.up, speed * Time.deltaTime);
				break;
			case 1:
				transform.RotateAround (new Vector3 (1f, 0f, 1f), Vector3.up, speed * Time.deltaTime);
				break;
			case 2:
				transform.RotateAround (new Vector3 (1.5f, 0f, 1.5f), Vector3.up, speed * Time.deltaTime);
				break;
			case 3:
				transform.RotateAround (new Vector3 (2f, 0f, 2f), Vector3.up, speed * Time.deltaTime);
				break;

			}
		}
	}
}
