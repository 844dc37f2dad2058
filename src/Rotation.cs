/*
 * Spins the object each frame about whichever of x, y and z are enabled, at speed degrees per
 * second. isReset restores the rotation saved at Start and then stops. isStop clears all three
 * axis flags, so rotation stays off until an axis is switched on again. Both flags clear
 * themselves within the same frame.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

    public bool x;
    public bool y;
    public bool z;

    public float speed;

    public bool isStop;
    public bool isReset;

    private Vector3 r;

    Vector3 resetRotate;

	// Use this for initialization
	void Start () {
		// The starting rotation as Euler angles, restored when reset.
		resetRotate = transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void LateUpdate () {

        if (isReset)
        {
            // Reset sets isStop so that the stop branch below also clears the axis flags in this
            // same frame.
            isStop = true;
            transform.rotation = Quaternion.Euler(resetRotate);
            isReset = false;
            r = Vector3.zero;
        }

        if (isStop)
        {
            x = y = z = false;
            r = Vector3.zero;
            isStop = false;

        }

        // Each enabled axis turns by speed times the frame time: speed 90 at 0.02 s per frame
        // turns 1.8 degrees per axis. The chain covers each axis combination.
        if (x && y && z)
        {
            r = new Vector3(
                Time.deltaTime * speed,
                Time.deltaTime * speed,
                Time.deltaTime * speed
                );

        }else if(x && y)
        {
            r = new Vector3(
                Time.deltaTime * speed,
                Time.deltaTime * speed,
                0
                );

        }else if(x && z)
        {
            r = new Vector3(
              Time.deltaTime * speed,
                 0,
              Time.deltaTime * speed
              );
        }else if(y && z)
        {
            r = new Vector3(
              0,
              Time.deltaTime * speed,
               Time.deltaTime * speed
              );
        }else if (x)
        {
            r = new Vector3(
              Time.deltaTime * speed,
              0,
              0
              );
        }else if (y)
        {
            r = new Vector3(
              0,
              Time.deltaTime * speed,
              0
              );
        }else if (z)
        {
            r = new Vector3(
              0,
              0,
              Time.deltaTime * speed
              );
        }
        else
        {
            r = Vector3.zero;
        }
        

        // Rotate with a Vector3 turns in local space by default.
        transform.Rotate(r);

       

    }
}
