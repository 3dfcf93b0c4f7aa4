/*
 * Keeps six shop items' upgrade effects and wear state in PlayerPrefs and mirrors them on the shop
 * UI. Awake loads upgrade levels, display values and wear flags, then sets the wear/release
 * buttons, the green markers and the bubble texts. The ItemN_Perf methods turn an upgrade level
 * into an effect multiplier and a display value and store both. The wear and release methods
 * toggle an "ItemN" flag and move the shared "wearCount" key, and a wear only succeeds while that
 * stored count is below three. Image_Green rereads the flags from PlayerPrefs, while
 * Item_Wear_Manager works from the cached wearsave fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPer : MonoBehaviour
{
    /// <summary>
    /// Components looked up on the same GameObject in Awake; shopUI2 is the one the wear methods
    /// call when the limit is hit.
    /// </summary>
    private ShopUI shopUI;
    private ItemManager itemManager;
    private ShopUI2 shopUI2;

    /// <summary>
    /// Upgrade levels read from Upg1 to Upg6; in Awake, 0 selects the fixed bubble value instead of
    /// the stored one.
    /// </summary>
    int upG1;
    int upG2;
    int upG3;
    int upG4;
    int upG5;
    int upG6;

    /// <summary>
    /// Effect multipliers computed by the ItemN_Perf methods and written to PlayerPrefs; Item1_P2
    /// is item 1's mirrored value below one.
    /// </summary>
    private float Item1_P;
    private float Item1_P2;
    private float Item2_P;
    private float Item3_P;
    private float Item4_P;
    private float Item5_P;
    private float Item6_P;

    /// <summary>
    /// Bubble display values, stored under ItemN_T by the Perf methods.
    /// </summary>
    private float Item1_T;
    private float Item2_T;
    private float Item3_T;
    private float Item4_T;
    private float Item5_T;
    private float Item6_T;

    public ShopMultiLanguage bubbleText1;
    public ShopMultiLanguage bubbleText2;
    public ShopMultiLanguage bubbleText3;
    public ShopMultiLanguage bubbleText4;
    public ShopMultiLanguage bubbleText5;
    public ShopMultiLanguage bubbleText6;

    /// <summary>
    /// Item_Wear_Manager and each successful wear or release leave exactly one button of each pair
    /// active.
    /// </summary>
    public GameObject WearButton1;
    public GameObject releaseButton1;
    public GameObject WearButton2;
    public GameObject releaseButton2;
    public GameObject WearButton3;
    public GameObject releaseButton3;
    public GameObject WearButton4;
    public GameObject releaseButton4;
    public GameObject WearButton5;
    public GameObject releaseButton5;
    public GameObject WearButton6;
    public GameObject releaseButton6;

    /// <summary>
    /// Green markers that Image_Green shows for items whose flag is 1.
    /// </summary>
    public GameObject Gr1;
    public GameObject Gr2;
    public GameObject Gr3;
    public GameObject Gr4;
    public GameObject Gr5;
    public GameObject Gr6;

    /// <summary>
    /// Refreshed from the stored "wearCount" key at the start of every wear or release, so it never
    /// carries a stale value between calls.
    /// </summary>
    int wearCount;
    int savedCount;

    /// <summary>
    /// Cached ItemN flags; 1 means worn, and any other value is treated as not worn.
    /// </summary>
    int wearsave1;
    int wearsave2;
    int wearsave3;
    int wearsave4;
    int wearsave5;
    int wearsave6;

    private void Awake()
    {
        shopUI = GetComponent<ShopUI>();
        itemManager = GetComponent<ItemManager>();
        shopUI2 = GetComponent<ShopUI2>();

        upG1 = PlayerPrefs.GetInt("Upg1", 0);
        upG2 = PlayerPrefs.GetInt("Upg2", 0);
        upG3 = PlayerPrefs.GetInt("Upg3", 0);
        upG4 = PlayerPrefs.GetInt("Upg4", 0);
        upG5 = PlayerPrefs.GetInt("Upg5", 0);
        upG6 = PlayerPrefs.GetInt("Upg6", 0);

        // These defaults apply when nothing is stored yet and equal the fixed numbers used below
        // for level 0.
        Item1_T = PlayerPrefs.GetFloat("Item1_T", 20);
        Item2_T = PlayerPrefs.GetFloat("Item2_T", 23);
        Item3_T = PlayerPrefs.GetFloat("Item3_T", 25);
        Item4_T = PlayerPrefs.GetFloat("Item4_T", 20);
        Item5_T = PlayerPrefs.GetFloat("Item5_T", 8);
        Item6_T = PlayerPrefs.GetFloat("Item6_T", 1);

        // GetInt without a default yields 0 for a missing key, so a fresh install starts with
        // nothing worn and a count of zero.
        savedCount = PlayerPrefs.GetInt("wearCount");
        wearsave1 = PlayerPrefs.GetInt("Item1");
        wearsave2 = PlayerPrefs.GetInt("Item2");
        wearsave3 = PlayerPrefs.GetInt("Item3");
        wearsave4 = PlayerPrefs.GetInt("Item4");
        wearsave5 = PlayerPrefs.GetInt("Item5");
        wearsave6 = PlayerPrefs.GetInt("Item6");
        // Item_Wear_Manager must run after the wearsave fields above are loaded, because it reads
        // them rather than PlayerPrefs.
        Item_Wear_Manager();
        Image_Green();

        // Level 0 shows the base value; any other level shows the value last stored by the Perf
        // method, for example 40 for item 1 at level 4.
        if (upG1 == 0)
        {
            bubbleText1.Apply(20f);
        }
        else
        {
            bubbleText1.Apply(Item1_T);
        }
        if (upG2 == 0)
        {
            bubbleText2.Apply(23f);
        }
        else
        {
            bubbleText2.Apply(Item2_T);
        }
        if (upG3 == 0)
        {
            bubbleText3.Apply(25f);
        }
        else
        {
            bubbleText3.Apply(Item3_T);
        }
        if (upG4 == 0)
        {
            bubbleText4.Apply(20f);
        }
        else
        {
            bubbleText4.Apply(Item4_T);
        }
        if (upG5 == 0)
        {
            bubbleText5.Apply(8f);
        }
        else
        {
            bubbleText5.Apply(Item5_T);
        }
        if (upG6 == 0)
        {
            bubbleText6.Apply(1f);
        }
        else
        {
            bubbleText6.Apply(Item6_T);
        }
    }

    /// <summary>
    /// Rereads every flag so the markers match PlayerPrefs after any wear or release, and refreshes
    /// the cached fields as a side effect.
    /// </summary>
    public void Image_Green()
    {
        wearsave1 = PlayerPrefs.GetInt("Item1");
        wearsave2 = PlayerPrefs.GetInt("Item2");
        wearsave3 = PlayerPrefs.GetInt("Item3");
        wearsave4 = PlayerPrefs.GetInt("Item4");
        wearsave5 = PlayerPrefs.GetInt("Item5");
        wearsave6 = PlayerPrefs.GetInt("Item6");

        if (wearsave1 == 1)
        {
            Gr1.SetActive(true);
        }
        else
        {
            Gr1.SetActive(false);
        }

        if (wearsave2 == 1)
        {
            Gr2.SetActive(true);
        }
        else
        {
            Gr2.SetActive(false);
        }

        if (wearsave3 == 1)
        {
            Gr3.SetActive(true);
        }
        else
        {
            Gr3.SetActive(false);
        }

        if (wearsave4 == 1)
        {
            Gr4.SetActive(true);
        }
        else
        {
            Gr4.SetActive(false);
        }

        if (wearsave5 == 1)
        {
            Gr5.SetActive(true);
        }
        else
        {
            Gr5.SetActive(false);
        }

        if (wearsave6 == 1)
        {
            Gr6.SetActive(true);
        }
        else
        {
            Gr6.SetActive(false);
        }
    }

    /// <summary>
    /// Sets each button pair from the cached flags: a worn item shows its release button, any other
    /// shows its wear button.
    /// </summary>
    public void Item_Wear_Manager()
    {
        if (wearsave1 == 1)
        {
            releaseButton1.SetActive(true);
            WearButton1.SetActive(false);
        }
        else
        {
            releaseButton1.SetActive(false);
            WearButton1.SetActive(true);
        }

        if (wearsave2 == 1)
        {
            releaseButton2.SetActive(true);
            WearButton2.SetActive(false);
        }
        else
        {
            releaseButton2.SetActive(false);
            WearButton2.SetActive(true);
        }

        if (wearsave3 == 1)
        {
            releaseButton3.SetActive(true);
            WearButton3.SetActive(false);
        }
        else
        {
            releaseButton3.SetActive(false);
            WearButton3.SetActive(true);
        }
        if (wearsave4 == 1)
        {
            releaseButton4.SetActive(true);
            WearButton4.SetActive(false);
        }
        else
        {
            releaseButton4.SetActive(false);
            WearButton4.SetActive(true);
        }
        if (wearsave5 == 1)
        {
            releaseButton5.SetActive(true);
            WearButton5.SetActive(false);
        }
        else
        {
            releaseButton5.SetActive(false);
            WearButton5.SetActive(true);
        }
        if (wearsave6 == 1)
        {
            releaseButton6.SetActive(true);
            WearButton6.SetActive(false);
        }
        else
        {
            releaseButton6.SetActive(false);
            WearButton6.SetActive(true);
        }
    }

    /// <summary>
    /// The boost grows with the square root of the level: level 1 gives sqrt(100) = 10, so P is
    /// 1.2, P2 is 0.8 and the text shows 20; level 4 gives 20, so 1.4, 0.6 and 40. The default of 1
    /// is used only when Upg1 is missing.
    /// </summary>
    public void Item1_Perf()
    {
        upG1 = PlayerPrefs.GetInt("Upg1", 1);
        Item1_P = 1 + 0.02f * Mathf.Sqrt(upG1 * 100);
        PlayerPrefs.SetFloat("windDForceP", Item1_P);
        Item1_P2 = 1 - 0.02f * Mathf.Sqrt(upG1 * 100);
        PlayerPrefs.SetFloat("windDFoceM", Item1_P2);
        Item1_T = 0.02f * Mathf.Sqrt(upG1 * 100) * 100;
        PlayerPrefs.SetFloat("Item1_T", Item1_T);
        bubbleText1.Apply(Item1_T);
    }

    /// <summary>
    /// Same curve with 0.0225: level 1 stores 1.225 and shows 22.5, level 4 stores 1.45 and shows
    /// 45.
    /// </summary>
    public void Item2_Perf()
    {
        upG2 = PlayerPrefs.GetInt("Upg2", 1);
        Item2_P = 1 + 0.0225f * Mathf.Sqrt(upG2 * 100);
        PlayerPrefs.SetFloat("windRange", Item2_P);
        Item2_T = 0.0225f * Mathf.Sqrt(upG2 * 100) * 100;
        PlayerPrefs.SetFloat("Item2_T", Item2_T);
        bubbleText2.Apply(Item2_T);
    }

    /// <summary>
    /// This value decreases with the level: level 1 stores 0.75 and shows 25; level 16 gives
    /// sqrt(1600) = 40, storing 0 and showing 100, and higher levels store values below 0.
    /// </summary>
    public void Item3_Perf()
    {
        upG3 = PlayerPrefs.GetInt("Upg3", 1);
        Item3_P = 1 - 0.025f * Mathf.Sqrt(upG3 * 100);
        PlayerPrefs.SetFloat("circleWind", Item3_P);
        Item3_T = 0.025f * Mathf.Sqrt(upG3 * 100) * 100;
        PlayerPrefs.SetFloat("Item3_T", Item3_T);
        bubbleText3.Apply(Item3_T);
    }

    /// <summary>
    /// Same factor as item 1 but with no mirrored value: level 1 stores 1.2 and shows 20.
    /// </summary>
    public void Item4_Perf()
    {
        upG4 = PlayerPrefs.GetInt("Upg4", 1);
        Item4_P = 1 + 0.02f * Mathf.Sqrt(upG4 * 100);
        PlayerPrefs.SetFloat("windColoring", Item4_P);
        Item4_T = 0.02f * Mathf.Sqrt(upG4 * 100) * 100;
        PlayerPrefs.SetFloat("Item4_T", Item4_T);
        bubbleText4.Apply(Item4_T);
    }

    /// <summary>
    /// Smallest factor: level 1 stores 1.077 and shows 7.7, level 4 stores 1.154 and shows 15.4.
    /// </summary>
    public void Item5_Perf()
    {
        upG5 = PlayerPrefs.GetInt("Upg5", 1);
        Item5_P = 1 + 0.0077f * Mathf.Sqrt(upG5 * 100);
        PlayerPrefs.SetFloat("itemMultiplier", Item5_P);
        Item5_T = 0.0077f * Mathf.Sqrt(upG5 * 100) * 100;
        PlayerPrefs.SetFloat("Item5_T", Item5_T);
        bubbleText5.Apply(Item5_T);
    }

    /// <summary>
    /// Linear rather than square-root: both the stored value and the text equal the level.
    /// </summary>
    public void Item6_Perf()
    {
        upG6 = PlayerPrefs.GetInt("Upg6", 1);
        Item6_P = 1 * upG6;
        PlayerPrefs.SetFloat("noEnemy", Item6_P);
        Item6_T = 1 * upG6;
        PlayerPrefs.SetFloat("Item6_T", Item6_T);
        bubbleText6.Apply(Item6_T);
    }

    /// <summary>
    /// Wears item 1 only while fewer than three items are counted; otherwise it calls Overthree,
    /// forces the flag to 0 and leaves the buttons as they are. Because every wear method shares
    /// the count, a count of 3 blocks all six.
    /// </summary>
    public void Itme1_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item1", 1);
            wearCount += 1;
            saveWearCount(wearCount);

            WearButton1.SetActive(false);
            releaseButton1.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item1", 0);
            Image_Green();
        }
    }

    /// <summary>
    /// Clears item 1's flag and lowers the shared count by one, which lets a later wear succeed
    /// again.
    /// </summary>
    public void Item1_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item1", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton1.SetActive(false);
        WearButton1.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// Same flow as Itme1_Wear, applied to item 2.
    /// </summary>
    public void Itme2_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item2", 1);
            wearCount += 1;
            saveWearCount(wearCount);
            WearButton2.SetActive(false);
            releaseButton2.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item2", 0);
            Image_Green();
        }
    }

    /// <summary>
    /// Same flow as Item1_rel, applied to item 2.
    /// </summary>
    public void Item2_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item2", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton2.SetActive(false);
        WearButton2.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// Same flow as Itme1_Wear, applied to item 3.
    /// </summary>
    public void Itme3_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item3", 1);
            wearCount += 1;
            saveWearCount(wearCount);
            WearButton3.SetActive(false);
            releaseButton3.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item3", 0);
            Image_Green();
        }     
    }

    /// <summary>
    /// Same flow as Item1_rel, applied to item 3.
    /// </summary>
    public void Item3_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item3", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton3.SetActive(false);
        WearButton3.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// Same flow as Itme1_Wear, applied to item 4.
    /// </summary>
    public void Itme4_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item4", 1);
            wearCount += 1;
            saveWearCount(wearCount);
            WearButton4.SetActive(false);
            releaseButton4.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item4", 0);
            Image_Green();
        }
    }

    /// <summary>
    /// Same flow as Item1_rel, applied to item 4.
    /// </summary>
    public void Item4_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item4", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton4.SetActive(false);
        WearButton4.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// Same flow as Itme1_Wear, applied to item 5.
    /// </summary>
    public void Itme5_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item5", 1);
            wearCount += 1;
            saveWearCount(wearCount);
            WearButton5.SetActive(false);
            releaseButton5.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item5", 0);
            Image_Green();
        }
    }

    /// <summary>
    /// Same flow as Item1_rel, applied to item 5.
    /// </summary>
    public void Item5_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item5", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton5.SetActive(false);
        WearButton5.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// Same flow as Itme1_Wear, applied to item 6.
    /// </summary>
    public void Itme6_Wear()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        if (wearCount < 3)
        {
            PlayerPrefs.SetInt("Item6", 1);
            wearCount += 1;
            saveWearCount(wearCount);
            WearButton6.SetActive(false);
            releaseButton6.SetActive(true);
            Image_Green();
        }
        else
        {
            shopUI2.Overthree();
            PlayerPrefs.SetInt("Item6", 0);
            Image_Green();
        }
    }

    /// <summary>
    /// Same flow as Item1_rel, applied to item 6.
    /// </summary>
    public void Item6_rel()
    {
        wearCount = PlayerPrefs.GetInt("wearCount");
        PlayerPrefs.SetInt("Item6", 0);
        wearCount -= 1;
        saveWearCount(wearCount);
        releaseButton6.SetActive(false);
        WearButton6.SetActive(true);
        Image_Green();
    }

    /// <summary>
    /// The only place that writes the count; savedCount is reread from PlayerPrefs right after the
    /// write.
    /// </summary>
    public void saveWearCount(int wc)
    {
        PlayerPrefs.SetInt("wearCount", wc);
        savedCount = PlayerPrefs.GetInt("wearCount");
    }
}
