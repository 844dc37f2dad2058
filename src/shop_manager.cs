/*
 * Runs the theme shop. shoplist holds one price per theme, parsed from a comma-separated
 * PlayerPrefs string, with 0 marking an owned theme. Start restores the chosen theme, the money
 * and the list, seeding defaults on the first run. setTheme copies an owned theme's child Image
 * colors into the shared materials in ele. onBuy remembers the index and opens pan[0]; onBuyYes
 * then checks money, zeroes the price, rewrites the string and refreshes the locks and money
 * label.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class shop_manager : MonoBehaviour {
	public Material[] ele;
	public GameObject[] themes;		//Themes in shop
	public GameObject[] lck;		//lock to show price and locked color to dark
	public GameObject[] pan;		//well, helps for is player want to buy
	public GameObject notEnough;
	public GameObject ClrSelect;
    public Sprite l;
    public Sprite ul;

	private int themeI;		//index of current theme

	public TextMeshProUGUI money;

	int m;
	int buyI;

	BaseAnimation ba;
    string shop = string.Empty;
	int[] shoplist;

    
    



	// Use this for initialization
	void Start () {
        // The array stays all zeros until setShopList fills it, so the first setTheme call below
        // treats every theme as owned and applies the saved index.
        shoplist = new int[themes.Length];

        ba = GetComponent<BaseAnimation> ();
		if (PlayerPrefs.HasKey ("theme")) {
			themeI = PlayerPrefs.GetInt ("theme");
		} else {
			PlayerPrefs.SetInt ("theme", 0);
			themeI = PlayerPrefs.GetInt ("theme");
		}
		setTheme (themeI);
		if (PlayerPrefs.HasKey ("money")) {
			m = PlayerPrefs.GetInt ("money");
		} else {
			PlayerPrefs.SetInt ("money", 0);
			m = PlayerPrefs.GetInt ("money");
		}
		setMoney ();
        if (PlayerPrefs.HasKey("shoplist"))
        {
            shop = PlayerPrefs.GetString("shoplist");
        }
        else
        {
            // Default prices: theme 0 is free and each later theme costs 10 more, up to 90.
            PlayerPrefs.SetString("shoplist", "0,10,20,30,40,50,60,70,80,90");
            shop = PlayerPrefs.GetString("shoplist");
            // shoplist is still all zeros here, so this applies theme 0 and saves it.
            setTheme(0);
        }
        setShopList();
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (ba.isSide (ba.back) || ba.isSide (ba.left)) {
				ba.setTo (ba.front);
				for(int i=0;i<pan.Length;i++)
				{
					pan [i].SetActive (false);
				}
				notEnough.SetActive (false);
				
			}
		}
	}

	public void setTheme(int themeI)
	{
		ba.playTap ();

        // A locked theme only plays the tap and changes nothing else.
        if (shoplist[themeI] == 0)
        {
            Color[] clr = new Color[(themes[themeI].transform.childCount)];

            for (int i = 0; i < themes[themeI].transform.childCount; i++)
            {
                clr[i] = themes[themeI].transform.GetChild(i).GetComponent<Image>().color;
            }
            for (int i = 0; i < clr.Length; i++)
            {
                // Child i feeds ele[i], so ele needs at least as many materials as the theme has
                // children.
                ele[i].color = clr[i];
            }
			// The last two materials are then set: the second-to-last takes child 0's color, and
			// the last takes the inverse of the final child's color, so (0.2, 0.4, 1) gives (0.8,
			// 0.6, 0).
			ele [ele.Length - 2].color = clr[0];
			Color b = new Color (1 - clr [clr.Length-1].r,1-clr[clr.Length-1].g,1-clr[clr.Length-1].b,1f);
			ele [ele.Length - 1].color = b;

            // The selector rises 2 units per index; for example, theme 3 sits 6 above the bottom
            // edge, with height 2.
            float h = 2f;
            h *= themeI;

			ClrSelect.GetComponent<RectTransform> ().SetInsetAndSizeFromParentEdge (RectTransform.Edge.Bottom,h,2);
			PlayerPrefs.SetInt ("theme",themeI);
		}
	}

	public void onBuy(int i)
	{
		ba.setTo(ba.back);
		// Only pan[0] is shown, and buyI holds the index until onBuyYes.
		for(int i1=0;i1<pan.Length;i1++)
		{
			if(i1 != 0)
			{
				pan [i1].SetActive (false);
			}
			else
			{
				pan[i1].SetActive (true);
			}
		}
		buyI = i;
	}

	public void onBuyYes()
	{
		ba.playTap ();
		// Money is reread from PlayerPrefs rather than taken from m, and a price equal to the
		// balance is accepted: a price of 30 with 50 stored leaves 20.
		if (shoplist [buyI] > PlayerPrefs.GetInt ("money")) {
			notEnough.SetActive (true);
		} else {
			m = PlayerPrefs.GetInt ("money")-shoplist[buyI];
			shoplist [buyI] = 0;
			string ss = string.Empty;
			// Rebuilds the string without a trailing comma; for example, buying theme 1 turns
			// 0,10,20,30 into 0,0,20,30.
			for (int i = 0; i < shoplist.Length; i++) {
				if (i == shoplist.Length - 1)
					ss = ss + shoplist [i];
				else
					ss = ss + shoplist [i] + ",";
			}
			
			Debug.Log (ss);
			pan[0].SetActive(false);
			PlayerPrefs.SetInt ("money",m);
			PlayerPrefs.SetString("shoplist",ss);
			shop = PlayerPrefs.GetString("shoplist");
			// Reparses the new string, which hides the bought theme's lock.
			setShopList ();
			setMoney ();
			ba.setTo (ba.left);
		}
	}

	public void onBackToLeft()
	{
		ba.playTap ();
		ba.setTo (ba.left);
		pan [0].SetActive (false);
		notEnough.SetActive(false);
	}
	public void onLeftToFront()
	{
		ba.playTap ();
		ba.setTo (ba.front);
	}

    /// <summary>
    /// The split list must not be longer than shoplist, and int.Parse throws on any non-numeric
    /// entry.
    /// </summary>
    void shoplistToArray()
    {
        char[] seperator = { ',' };
        string[] array = shop.Split(seperator);

        for (int i = 0; i < array.Length; i++)
        {
             shoplist[i] = int.Parse(array[i]);
        }
    }

    private void setShopList()
    {
        shoplistToArray();
        // Loops over lck, so lck must not be longer than shoplist. An owned theme's lock is hidden
        // with the ul sprite; a locked one shows its price and the l sprite.
        for (int i = 0; i < lck.Length; i++)
        {
            if (shoplist[i] != 0)
            {
                lck[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = shoplist[i] + "";
                lck[i].transform.GetChild(1).GetComponent<Image>().sprite = l;
            }
            else
            {
                lck[i].transform.GetChild(0).gameObject.SetActive(false);
                lck[i].transform.GetChild(1).GetComponent<Image>().sprite = ul;
                lck[i].transform.GetChild(1).GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left,0,2.3f);
                lck[i].SetActive(false);
            }
        }
    }

	private void setMoney ()
    {
		money.text = m + "";
    }
}
