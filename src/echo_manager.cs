using UnityEngine;

public class echo_manager : MonoBehaviour {
    public GameObject sub_echo;		//echo sub
    private Renderer _r;    //renderer of echo
    private Color _c;   //color of echo

	// Use this for initialization
	void Start () {
		_r = transform.gameObject.GetComponent<Renderer> ();
        _c = _r.material.color;
	}
	
	// Update is called once per frame
    void LateUpdate()
    {
        // Fades by 0.03 per frame, so it becomes invisible after about 34 frames whatever the
        // frame rate.
        _c.a -= 0.03f;
		
        _r.material.color = _c;
        

    }

    void OnTriggerEnter(Collider c)
    {
		if (c.tag == "spike") {
			
			// Each spike hit spawns its own ripple, removed after 1.5 seconds.
			GameObject e = Instantiate(sub_echo,transform.position,Quaternion.identity);
			e.SetActive(true);
			Destroy(e,1.5f);
           
		}
    }
}
