using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class coin_manager : MonoBehaviour {
    public float height;

    //shows at each round
    public int minCoinShow;

    //shows at each round
    public int maxcoinShow;

    //parent of coins
    public GameObject coinParent;

    //coin to spawn
    public GameObject coin;

	[Range(1,10)]
    //for coin to show in seconds
    public int minValue;

	[Range(1,10)]
    //for coin to show in seconds
    public int maxValue;

    //after this long to send new coins
    public float coinRoundTime;
	private float tt;

	private float t = 1.0f;

	private PlayerMovementManager p;

	void Start () {
		p = GetComponent<PlayerMovementManager> ();
		maxcoinShow = p.MaxMovement;
		// Start values are replaced on every createCoins call, so only tt and p from here last.
		minCoinShow = maxcoinShow / 2;
		tt = coinRoundTime;
	}
	void Update () {
		// t starts at 1 and tt at coinRoundTime, so the first batch comes coinRoundTime minus 1
		// seconds after start.
		t += Time.deltaTime;
		//create new coins after roundtime
		if(t >= tt)
		{
			createCoins();
			// The next deadline moves by a whole round instead of resetting t, so rounds keep a
			// fixed rhythm.
			tt += coinRoundTime;
		}
	}

	void createCoins()
	{
		// With MaxMovement 4: up to 5 coins, and grid positions 0 to 4 on x and z, since Range
		// with ints excludes the upper bound.
		maxcoinShow = p.MaxMovement+1;
		minCoinShow = 0;
		Transform c;
		// n may be 0, which gives an empty round; positions may repeat, so coins can overlap.
		int n = UnityEngine.Random.Range(minCoinShow,maxcoinShow+1);
		int[] x = new int[n];
		int[] z = new int[n];
		for(int i=0;i<x.Length;i++)
		{
			x[i] = UnityEngine.Random.Range(0,maxcoinShow);
		}
		for(int i=0;i<z.Length;i++)
		{
			z[i] = UnityEngine.Random.Range(0,maxcoinShow);
		}
		for(int i=0;i<x.Length;i++)
		{
			c = Instantiate(this.coin.transform,coinParent.transform);
			// The template coin may be inactive, so each copy is switched on explicitly.
			c.gameObject.SetActive(true);//make it works
			c.position = new Vector3(x[i],height,z[i]);
			int k = UnityEngine.Random.Range(minValue,maxValue+1);
			// minValue is at least 1 by its Range attribute, so the zero guard only matters if
			// that is bypassed.
			c.GetComponent<coin>().totalTime = k==0?1:k;
		}

	}
}
