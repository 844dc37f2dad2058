using UnityEngine;
using TMPro;

public class coin_message : MonoBehaviour {
	public TextMeshProUGUI message;		//print message what you pick coins

	public bool isShowing=false;
	RectTransform rt;
	Color _clr;
	// Use this for initialization
	void Start () {
		// Text colour is the inverse of this object's material colour, so it stays readable
		// against it.
		rt = message.gameObject.GetComponent<RectTransform>();
		_clr = GetComponent<Renderer>().material.color;
		_clr = new Color(1-_clr.r,1-_clr.g,1-_clr.b,1f);
		// The starting greeting fades like a pickup message without any coin touched.
		if(message.text == "GOOD\nLUCK")
		{
			isShowing = true;
		}
	}
	
	void FixedUpdate () {
		//if it shows message move for upper side and disappear
		if(isShowing)
		{
			// This always evaluates to -0.01; the text is set to that bottom inset each step.
			float n = Mathf.Lerp(0f,-0.1f,0.1f);
			// Fades 0.01 per physics step, so a full fade takes 100 steps.
			_clr.a -=0.01f;
			message.color = _clr;
			rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,n,0.1f);
			if(_clr.a <= 0)
			{
				isShowing=false;
			}
		}
	}

	void OnTriggerEnter(Collider cld)
	{	//when collide with coin
		if(cld.tag == "coin")
		{
			isShowing = true;
			// Shows the coin's remaining whole seconds, at least 1, as the coins gained.
			message.text = "Coin(s)\n+"+((int)Mathf.Floor(cld.GetComponent<coin>().t) <= 0?1:(int)Mathf.Floor(cld.GetComponent<coin>().t));
			_clr.a =1;
			message.color = _clr;
			rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,0f,0.1f);
		}
	}
}
