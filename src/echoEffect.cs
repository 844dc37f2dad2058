/*
 * createEcho spawns a copy of echo at this position, tints it with Mecho's color and destroys it
 * after lifeTime seconds.
 */
using UnityEngine;

public class echoEffect : MonoBehaviour {
	public float lifeTime;
	public GameObject echo;
	public GameObject sub_echo;
	public Material Mecho;
    
	public void createEcho()
    {
		GameObject b= Instantiate(echo,transform.position,Quaternion.identity);
		b.GetComponent<Renderer> ().material.color = Mecho.color;
		Destroy(b,lifeTime);
    }
    
}
