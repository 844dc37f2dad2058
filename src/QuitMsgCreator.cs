/*
 * Picks a quit prompt for BaseAnimation from the play time, the stored money and the number of
 * themes still locked. setQuitMessage reloads money and the comma-separated shoplist from
 * PlayerPrefs and counts the non-zero prices. Under 30 seconds it returns a random early-leave
 * line; otherwise it picks one of three branches at random, and each branch falls back to
 * bestWishes when its condition fails.
 */
using UnityEngine;

public class QuitMsgCreator : MonoBehaviour {
    
    private int money;
    private string shop;
    private float t;
    private int[] shoplist;
    private int countTheme = 0;
    private string[] sa;
    BaseAnimation b;

    private int oldrhs;
    private int oldlhs;
    private int oldls;
    private int oldrs;
    // Use this for initialization
    void Awake () {
        // The array is sized from shop_manager on the same object, so the stored list must not
        // have more entries than there are themes.
        shoplist = new int[GetComponent<shop_manager>().themes.Length];
        oldlhs = PlayerPrefs.GetInt("lHScore");
        oldrhs = PlayerPrefs.GetInt("rHScore");
        oldrs = PlayerPrefs.GetInt("rScore");
        oldls = PlayerPrefs.GetInt("lScore");
        b = GetComponent<BaseAnimation>();
    }

    public string setQuitMessage()
    {
        t = Time.time;
        money = PlayerPrefs.GetInt("money");
        shop = PlayerPrefs.GetString("shoplist");
        // countTheme starts from zero, so each call counts the themes locked now.
        countTheme = 0;
        shoplistToArray();

        // Time.time counts scaled seconds since the app started, not since the menu opened.
        if (t < 30)
        {
            sa = new string[]{ "WAIL !! YOU ARE LEAVING SO SOON, PLAY THE GAME.", "YOU ARE LEAVING SO SOON, LET'S PLAY MORE.", "DON'T LEAVE ME SO SOON, PLAY WITH ME.",
            "AM I NOT INTEREST YOU ??","THERE ARE MANY THEMES, TRY IT.", "LET'S PLAY SOME MORE BEFORE QUITING."};
            return sa[Random.Range(0, sa.Length)];
        }

            // The integer Random.Range excludes its max, so ran is 1, 2 or 3, and 3 always goes to
            // bestWishes.
            int ran = Random.Range(1, 4);
            Debug.Log(ran);
            switch(ran)
            {
                case 1:
                    // For example, money 80 with prices 0,0,20,30 counts two locked themes and
                    // returns a spending line; money 40 falls to bestWishes.
                    if (money != 0 && money >= 50 && countTheme != 0)
                    {
                        sa = new string[] {"OHH YOU HAVE LOTS OF MONEY, LET'S SPEND IT.","THERE ARE THEMES TO UNLOCK, LET'S BUY IT.",
                        "HMMM, YOU HAVE LOTS OF MONEY, LET'S BUY NEW THEMES." };
                        return sa[Random.Range(0, sa.Length)];
                    }
                    return bestWishes();
                case 2:
                    // The checks run in order. Money of exactly 50 matches none of them and falls
                    // through to bestWishes, and money above 300 only reaches its line when no
                    // theme is locked.
                    if (money == 0)
                    {
                        sa = new string[] {"YOU DON'T HAVE ANY MONEY, LET'S PLAY AND GATHER MONEY.","LET'S GATHER MONEY.","MONEY MONEY MONEY !! LET'S PLAY FOR MONEY.",
                        "NOT ENOUGH MONEY, LET'S PLAY.","LET'S PLAY FOR MONEY."};
                        return sa[Random.Range(0, sa.Length)];
                    }
                    else if (money < 50)
                    {
                        sa = new string[] {"MONEY MONEY MONEY !! LET'S GATHER MORE MONEY.","LET'S GATHER MORE MONEY.",
                        "MONEY MONEY MONEY !! LET'S PLAY FOR MONEY.","NOT ENOUGH MONEY, LET'S GATHER SOME.","MONEY MONEY MONEY !! NEED MORE MONEY.","LET'S PLAY MORE"};
                        return sa[Random.Range(0, sa.Length)];
                    }
                    else if (money > 50 && countTheme != 0)
                    {
                        sa = new string[] { "THERE IS THEMS TO UNLOCK, LET'S BUY IT.", "LET'S PLAY MORE", "LET'S GATHER MORE MONEY." };
                        return "THERE IS THEMS TO UNLOCK, LET'S BUY IT.";
                    }
                    else if(money > 300)
                    {
                        return "WOW, YOU HAVE LOTS OF MONEY";
                    }
                    return bestWishes();
                default:
                    return bestWishes();
            }
    }

    /// <summary>
    /// A zero price marks an owned theme. int.Parse throws on an empty or non-numeric entry, which
    /// includes the empty string PlayerPrefs returns when shoplist is unset.
    /// </summary>
    private void shoplistToArray()
    {
        char[] seperator = { ',' };
        string[] array = shop.Split(seperator);

        for (int i = 0; i < array.Length; i++)
        {
            shoplist[i] = int.Parse(array[i]);
            if (shoplist[i] != 0)
            {
                countTheme++;
            }
        }
    }

    /// <summary>
    /// The fallback line, chosen uniformly from the list.
    /// </summary>
    private string bestWishes()
    {
            sa = new string[] { "LEAVING ALREADY ??", "PLAY WITH ME MORE ...", "DID YOU CHECK ALL THEMES ??","WHY DON'T WE PLAY SOME MORE.",
                "DON'T LEAVE ME. PLAY WITH ME", "TRY TO PLAY DIFFRENT MODE.","OTHER SAY THAT LINEAR MODE IS BEST TO PLAY.",
                "THERE ARE MANY DIFFRENT THEMES TO TRY."};
            return sa[Random.Range(0, sa.Length)];
    }
}
