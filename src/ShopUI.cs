/*
 * Runs a shop screen whose gold balance, per-item upgrade levels and next-upgrade prices live in
 * PlayerPrefs under "gold", "UpgN" and "CostN". Awake loads them into cached fields and labels.
 * Each Buy button charges a fixed price, saves level 1 and lets CostupN compute the first upgrade
 * price. Each EnrichUp charges the stored price, raises the level and recomputes the price.
 * savedEnrich turns saved levels into visible bought and max states, and ShopUI2 supplies the
 * shortfall sound. Purchase and upgrade methods re-read the stored balance or level before
 * changing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour
{
    /// <summary>
    /// Sibling component, used here only for the not-enough-gold feedback.
    /// </summary>
    private ShopUI2 shopUI2; 
    /// <summary>
    /// Sibling component; its bubbleText1 is applied only when item 1's purchase fails.
    /// </summary>
    private ItemPer itemPer;
    /// <summary>
    /// Static scratch value that AddGold and the Buy buttons use to hold the stored balance before
    /// saving; affordability checks compare against saveGold, not this.
    /// </summary>
    public static int gold =0;
    [SerializeField] private Fade fade;

    public InputField Coupon; 
    /// <summary>
    /// ok, no and more are Couponcheck's result popups: accepted, unknown code, and a one-time code
    /// already redeemed.
    /// </summary>
    public GameObject ok;
    public GameObject no;
    public GameObject more;
    private string coupon;
    /// <summary>
    /// For each item N, ItemN_buybefor shows until the item is bought and ItemN_buyafter after
    /// that; savedEnrich switches them once the saved level is above 0.
    /// </summary>
    public GameObject Item1_buyafter;
    public GameObject Item1_buybefor;
    
    public GameObject Item2_buyafter;
    public GameObject Item2_buybefor;
    
    public GameObject Item3_buyafter;
    public GameObject Item3_buybefor;
    
    
    public GameObject Item4_buyafter;
    public GameObject Item4_buybefor;
    
    public GameObject Item5_buyafter;
    public GameObject Item5_buybefor;
    
    public GameObject Item6_buyafter;
    public GameObject Item6_buybefor;

    public Text goldText;


    /// <summary>
    /// Each item has a cost label, two level labels, a box shown once bought, the cached
    /// next-upgrade price, the price read back before charging, and the cached level.
    /// </summary>
    public Text costText1;
    public Text upGText1;
    public Text ItemupGText1;
    public GameObject item1Box;
    /// <summary>
    /// Price of the next upgrade; it reads as 0 until a Buy or upgrade has run Costup1 and saved
    /// "Cost1".
    /// </summary>
    private float item1Cost;
    private float olditem1Cost;
    private int upG1;
    
    public Text costText2;
    public Text upGText2;
    public Text ItemupGText2;
    public GameObject item2Box;
    private float item2Cost;
    private float olditem2Cost;
    private int upG2;
    
    public Text costText3;
    public Text upGText3;
    public Text ItemupGText3;
    public GameObject item3Box;
    private float item3Cost;
    private float olditem3Cost;
    private int upG3;
    
    public Text costText4;
    public Text upGText4;
    public Text ItemupGText4;
    public GameObject item4Box;
    private float item4Cost;
    private float olditem4Cost;
    private int upG4;
    
    public Text costText5;
    public Text upGText5;
    public Text ItemupGText5;
    public GameObject item5Box;
    private float item5Cost;
    private float olditem5Cost;
    private int upG5;
    
    public Text costText6;
    public Text upGText6;
    public Text ItemupGText6;
    public GameObject item6Box;
    private float item6Cost;
    private float olditem6Cost;
    private int upG6;

    /// <summary>
    /// Cached copy of the stored "gold" value that every affordability check compares against, so
    /// it must be refreshed after each write, which savedGold and Update do.
    /// </summary>
    private int saveGold;

    /// <summary>
    /// Max badges; savedEnrich activates one when its item reaches its top level.
    /// </summary>
    public GameObject max1;
    public GameObject max2;
    public GameObject max3;
    public GameObject max4;
    public GameObject max5;
    public GameObject max6;
    /// <summary>
    /// Set in Awake to the last ShopUI to wake, giving other code static access.
    /// </summary>
    public static ShopUI Instance { get; private set; }
    /// <summary>
    /// Awake must call savedEnrich before costs are shown, so owned items swap to their bought
    /// state and max badges appear before the first frame.
    /// </summary>
    void Awake()
    {
        Instance = this;
        this.itemPer = GetComponent<ItemPer>();
        this.shopUI2 = GetComponent<ShopUI2>();
        // The balance must be cached before any button can check affordability; a missing key
        // reads as 0.
        saveGold = PlayerPrefs.GetInt("gold", 0);
        //상점 시작시 인리치 불러오기
        savedEnrich();
        //상점 시작시 골드 불러오기
        goldText.text = saveGold.ToString("0");
        //상점 시작시 아이템 1의 가격 불러오기
        item1Cost = PlayerPrefs.GetFloat("Cost1", 0);
        upG1 = PlayerPrefs.GetInt("Upg1", 0);
        upGText1.text = upG1.ToString("0");
        ItemupGText1.text = upG1.ToString("0");
        // Format "00" rounds to a whole number and pads to two digits, so an unsaved cost of 0
        // shows "00 Gold" and 203.84 shows "204 Gold".
        costText1.text = item1Cost.ToString("00") +" Gold";
        //상점 시작시 아이템 2의 가격 불러오기
        item2Cost = PlayerPrefs.GetFloat("Cost2", 0);
        upG2 = PlayerPrefs.GetInt("Upg2", 0);
        upGText2.text = upG2.ToString("0");
        ItemupGText2.text = upG2.ToString("0");
        costText2.text = item2Cost.ToString("00") +" Gold";
        //상점 시작시 아이템 3의 가격 불러오기
        item3Cost = PlayerPrefs.GetFloat("Cost3", 0);
        upG3 = PlayerPrefs.GetInt("Upg3", 0);
        upGText3.text = upG3.ToString("0");
        ItemupGText3.text = upG3.ToString("0");
        costText3.text = item3Cost.ToString("00") +" Gold";
        //상점 시작시 아이템 4의 가격 불러오기
        item4Cost = PlayerPrefs.GetFloat("Cost4", 0);
        upG4 = PlayerPrefs.GetInt("Upg4", 0);
        upGText4.text = upG4.ToString("0");
        ItemupGText4.text = upG4.ToString("0");
        costText4.text = item4Cost.ToString("00") +" Gold";
        //상점 시작시 아이템 5의 가격 불러오기
        item5Cost = PlayerPrefs.GetFloat("Cost5", 0);
        upG5 = PlayerPrefs.GetInt("Upg5", 0);
        upGText5.text = upG5.ToString("0");
        ItemupGText5.text = upG5.ToString("0");
        costText5.text = item5Cost.ToString("00") +" Gold";
        //상점 시작시 아이템 6의 가격 불러오기
        item6Cost = PlayerPrefs.GetFloat("Cost6", 0);
        upG6 = PlayerPrefs.GetInt("Upg6", 0);
        upGText6.text = upG6.ToString("0");
        ItemupGText6.text = upG6.ToString("0");
        costText6.text = item6Cost.ToString("00 Gold");
    }

    private void Start()
    {
        // The coroutine is started on the Fade component, so it runs under that object rather than
        // this one.
        fade.StartCoroutine(fade.FadeIn());
    }
    void Update()
    {
        // Re-reads the stored balance every frame so checks see gold written by other code;
        // goldText is not refreshed here.
        saveGold = PlayerPrefs.GetInt("gold", 0);
    }

    /// <summary>
    /// Compares the input exactly, case included, against fixed codes, and the first match decides.
    /// The first two codes pay out once each, each guarded by its own flag key. The third code has
    /// no flag and grants gold every time it is entered.
    /// </summary>
    public void Couponcheck(){
        coupon = Coupon.text;
        if(coupon == "FreeFreeGold")
        {
            // A missing flag reads as 0, so the first attempt succeeds; setting it to 1 afterwards
            // makes later attempts show the already-used popup.
            if(PlayerPrefs.GetInt("coupon") == 0)
            {
                ok.SetActive(true);
                savedGold(saveGold + 150);
                // savedGold has already refreshed saveGold, so the label shows the new total; 40
                // becomes 190.
                goldText.text = saveGold.ToString("0");
                PlayerPrefs.SetInt("coupon",1);
            }
            else{
                more.SetActive(true);
            }
        }else if(coupon == "FacebookGold")
        {
            if(PlayerPrefs.GetInt("coupon1") == 0)
            {
                ok.SetActive(true);
                savedGold(saveGold + 100);
                goldText.text = saveGold.ToString("0");
                PlayerPrefs.SetInt("coupon1", 1);
            }
            else
            {
                more.SetActive(true);
            }
        }else if(coupon == "YOUR_GOLD_COUPON_CODE")
        {
            ok.SetActive(true);
            savedGold(saveGold + 5000);
            goldText.text = saveGold.ToString("0");
        }
         else if(coupon == "YOUR_RESET_COUPON_CODE")
        {
            ok.SetActive(true);
            // Clears every stored key, including gold, levels, costs and coupon flags; the cached
            // fields and on-screen labels keep their old values until they are reloaded.
            PlayerPrefs.DeleteAll();
        }
        else if(coupon == "YOUR_TUTORIAL_COUPON_CODE")
        {
            // Marks the tutorial as finished without touching gold.
            PlayerPrefs.SetInt("DoneTutorial", 1);
            ok.SetActive(true);
        }
        else{
            no.SetActive(true);
        }

    }
    /// <summary>
    /// Hides all three result popups at once, whichever one was shown.
    /// </summary>
    public void ColsecouponPopup(){
        more.SetActive(false);
        ok.SetActive(false);
        no.SetActive(false);
    }

    /// <summary>
    /// Writes the balance and reads it back, keeping saveGold equal to the stored value; callers
    /// update goldText themselves.
    /// </summary>
    public void savedGold(int g)
    {
        PlayerPrefs.SetInt("gold", g);
        saveGold = PlayerPrefs.GetInt("gold", 0);
    }

    /// <summary>
    /// Adds 100 to the stored balance, not the cached one, so a stored 40 becomes 140 before it is
    /// shown.
    /// </summary>
    public void AddGold()
    {
        gold = PlayerPrefs.GetInt("gold", 0);
        gold += 100;
        savedGold(gold);
        goldText.text = saveGold.ToString("0");
        
    }

    /// <summary>
    /// Reloads all six levels and moves each item's UI forward. A level above 0 swaps the pre-buy
    /// object for the bought one and shows its box. The top level, 7 for items 1 to 5 and 3 for
    /// item 6, also shows the max badge and hides the cost label.
    /// </summary>
    public void savedEnrich()
    {
        upG1 = PlayerPrefs.GetInt("Upg1", 0);
        upG2 = PlayerPrefs.GetInt("Upg2", 0);
        upG3 = PlayerPrefs.GetInt("Upg3", 0);
        upG4 = PlayerPrefs.GetInt("Upg4", 0);
        upG5 = PlayerPrefs.GetInt("Upg5", 0);
        upG6 = PlayerPrefs.GetInt("Upg6", 0);

        if(upG1 >0){
            Item1_buybefor.SetActive(false);
            Item1_buyafter.SetActive(true);
            item1Box.SetActive(true);
            // The upgrade methods never save a level above 7, so this holds exactly at the cap.
            if(upG1 > 6)
            {
                max1.SetActive(true);
                costText1.enabled = false;
            }
        }
        if(upG2 >0){
            Item2_buybefor.SetActive(false);
            Item2_buyafter.SetActive(true);
            item2Box.SetActive(true);
            if(upG2 > 6)
            {
                max2.SetActive(true);
                costText2.enabled = false;
            }
        }
        if(upG3 >0){
            Item3_buybefor.SetActive(false);
            Item3_buyafter.SetActive(true);
            item3Box.SetActive(true);
            if(upG3 > 6)
            {
                max3.SetActive(true);
                costText3.enabled = false;
            }
        }
        if(upG4 >0){
            Item4_buybefor.SetActive(false);
            Item4_buyafter.SetActive(true);
            item4Box.SetActive(true);
            if(upG4 > 6)
            {
                max4.SetActive(true);
                costText4.enabled = false;
            }
        }
        if(upG5 >0){
            Item5_buybefor.SetActive(false);
            Item5_buyafter.SetActive(true);
            item5Box.SetActive(true);
            if(upG5 > 6)
            {
                max5.SetActive(true);
                costText5.enabled = false;
            }
        }
        if(upG6 >0){
            Item6_buybefor.SetActive(false);
            Item6_buyafter.SetActive(true);
            item6Box.SetActive(true);
            // Item 6 caps at 3 rather than 7, matching the limit in Item6_EnrichUp.
            if(upG6 > 2)
            {
                max6.SetActive(true);
                costText6.enabled = false;
            }
        }
    }

    /// <summary>
    /// Prices the next upgrade from the saved level L as (1 + (L+1)*4.7) * (9.6 + (L+1)*5), saves
    /// it as "Cost1" and updates the labels. With L = 1 that is 10.4 * 19.6 = 203.84, shown as "204
    /// Gold". It reads the level from PlayerPrefs, so it must run after the new level is saved.
    /// </summary>
    public void Costup1()
    {
        upG1 = PlayerPrefs.GetInt("Upg1", 0);
        item1Cost =(1 + (upG1+1)*4.7f) * (9.6f + (upG1+1)*5f) * 1f ;
        PlayerPrefs.SetFloat("Cost1", item1Cost);
        costText1.text = item1Cost.ToString("00") +" Gold";
        upGText1.text = upG1.ToString("0");
        ItemupGText1.text = upG1.ToString("0");
    }
    /// <summary>
    /// Item 1's base price scaled by 1 + (L+1)*0.08; at L = 1 that gives 203.84 * 1.16 ≈ 236.45.
    /// </summary>
    public void Costup2()
    {
        upG2 = PlayerPrefs.GetInt("Upg2", 0);
        item2Cost =(1 + (upG2+1)*4.7f) * (9.6f + (upG2+1)*5f)* (1 + (upG2+1)*.08f) ;
        PlayerPrefs.SetFloat("Cost2", item2Cost);
        costText2.text = item2Cost.ToString("00") +" Gold";
        upGText2.text = upG2.ToString("0");
        ItemupGText2.text = upG2.ToString("0");
    }
    /// <summary>
    /// Base price scaled by 0.6 + (L+1)*0.07, so item 3 is cheaper than item 1 while L is 4 or
    /// less; at L = 1 that gives 203.84 * 0.74 ≈ 150.84.
    /// </summary>
    public void Costup3()
    {
        upG3 = PlayerPrefs.GetInt("Upg3", 0);
        item3Cost =(1 + (upG3+1)*4.7f) * (9.6f + (upG3+1)*5f)* (.6f + (upG3+1)*0.07f);
        PlayerPrefs.SetFloat("Cost3", item3Cost);
        costText3.text = item3Cost.ToString("00") +" Gold";
        upGText3.text = upG3.ToString("0");
        ItemupGText3.text = upG3.ToString("0");
    }
    /// <summary>
    /// Same formula as item 2, so items 2 and 4 cost the same at equal levels.
    /// </summary>
    public void Costup4()
    {
        upG4 = PlayerPrefs.GetInt("Upg4", 0);
        item4Cost =(1 + (upG4+1)*4.7f) * (9.6f + (upG4+1)*5f)*(1 + (upG4+1)*0.08f);
        PlayerPrefs.SetFloat("Cost4", item4Cost);
        costText4.text = item4Cost.ToString("00") +" Gold";
        upGText4.text = upG4.ToString("0");
        ItemupGText4.text = upG4.ToString("0");
    }
    /// <summary>
    /// Same formula as item 1.
    /// </summary>
    public void Costup5()
    {
        upG5 = PlayerPrefs.GetInt("Upg5", 0);
        item5Cost =(1 + (upG5+1)*4.7f) * (9.6f + (upG5+1)*5f) * 1f;
        PlayerPrefs.SetFloat("Cost5", item5Cost);
        costText5.text = item5Cost.ToString("00") +" Gold";
        upGText5.text = upG5.ToString("0");
        ItemupGText5.text = upG5.ToString("0");
    }
    /// <summary>
    /// Six times the base price; at L = 1 that is 203.84 * 6 = 1223.04.
    /// </summary>
    public void Costup6()
    {
        upG6 = PlayerPrefs.GetInt("Upg6", 0);
        item6Cost =(1 + (upG6+1)*4.7f) * (9.6f + (upG6+1)*5f) * 6f;
        PlayerPrefs.SetFloat("Cost6", item6Cost);
        costText6.text = item6Cost.ToString("00") +" Gold";
        upGText6.text = upG6.ToString("0");
        ItemupGText6.text = upG6.ToString("0");
    }

    /// <summary>
    /// Compares the cached balance with the cached price, then raises the stored level by one.
    /// Within the cap it charges the price stored in "Cost1", truncated to int, so 203.84 charges
    /// 203. Only then does it call Costup1, because Costup1 overwrites "Cost1" with the next
    /// level's price; reading the price after that call would charge the wrong amount.
    /// </summary>
    public void Item1_EnrichUp()
    {
        //아이템1 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item1Cost) {
            upG1 = PlayerPrefs.GetInt("Upg1", 0);
            upG1 +=1;
            // Levels stop at 7; past that nothing is charged or saved, and savedEnrich only
            // refreshes the max display.
            if(upG1 <= 7){
            PlayerPrefs.SetInt("Upg1", upG1); 
            olditem1Cost = PlayerPrefs.GetFloat("Cost1", 0);
            savedGold(saveGold - (int)olditem1Cost);
            Costup1();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            // With too little gold it only plays the shortfall sound and stores nothing.
            shopUI2.Lackmoney();
        }
    }
    /// <summary>
    /// Items 2 to 5 repeat item 1's upgrade steps with their own keys and cost formulas.
    /// </summary>
    public void Item2_EnrichUp()
    {
        //아이템2 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item2Cost) {
            upG2 = PlayerPrefs.GetInt("Upg2", 0);
            upG2 +=1;
            if(upG2 <= 7){
            PlayerPrefs.SetInt("Upg2", upG2); 
            olditem2Cost = PlayerPrefs.GetFloat("Cost2", 0);
            savedGold(saveGold - (int)olditem2Cost);
            Costup2();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            shopUI2.Lackmoney();
        }
    }
    public void Item3_EnrichUp()
    {
        //아이템3 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item3Cost) {
            upG3 = PlayerPrefs.GetInt("Upg3", 0);
            upG3 +=1;
            if(upG3 <= 7){
            PlayerPrefs.SetInt("Upg3", upG3); 
            olditem3Cost = PlayerPrefs.GetFloat("Cost3", 0);
            savedGold(saveGold - (int)olditem3Cost);
            Costup3();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            shopUI2.Lackmoney();
        }
    }
    public void Item4_EnrichUp()
    {
        //아이템4 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item4Cost) {
            upG4 = PlayerPrefs.GetInt("Upg4", 0);
            upG4 +=1;
            if(upG4 <= 7){
            PlayerPrefs.SetInt("Upg4", upG4); 
            olditem4Cost = PlayerPrefs.GetFloat("Cost4", 0);
            savedGold(saveGold - (int)olditem4Cost);
            Costup4();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            shopUI2.Lackmoney();
        }
    }
    public void Item5_EnrichUp()
    {
        //아이템5 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item5Cost) {
            upG5 = PlayerPrefs.GetInt("Upg5", 0);
            upG5 +=1;
            if(upG5 <= 7){
            PlayerPrefs.SetInt("Upg5", upG5); 
            olditem5Cost = PlayerPrefs.GetFloat("Cost5", 0);
            savedGold(saveGold - (int)olditem5Cost);
            Costup5();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            shopUI2.Lackmoney();
        }
    }
    /// <summary>
    /// Same steps, but item 6 caps at level 3, so its third upgrade is the last one charged.
    /// </summary>
    public void Item6_EnrichUp()
    {
        //아이템6 인릿치 업그레이드한다(재화를 확인하고 재화를 뺀다)
        if(saveGold >= item6Cost) {
            upG6 = PlayerPrefs.GetInt("Upg6", 0);
            upG6 +=1;
            if(upG6 <= 3){
            PlayerPrefs.SetInt("Upg6", upG6); 
            olditem6Cost = PlayerPrefs.GetFloat("Cost6", 0);
            savedGold(saveGold - (int)olditem6Cost);
            Costup6();
            goldText.text = saveGold.ToString("0");
            savedEnrich();
            }
            else{
                savedEnrich();
            }
        }
        else {
            shopUI2.Lackmoney();
        }
    }


    

    /// <summary>
    /// Buys item 1 for a fixed 80 gold. The check uses the cached saveGold, but the deduction
    /// starts from the stored balance. Level 1 is saved before savedEnrich and Costup1 so that both
    /// see it, and Costup1 then sets the first upgrade price to 203.84.
    /// </summary>
    public void Item1_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 80)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold-80);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg1", 1); 
            savedEnrich();
            Costup1();
        }else
        {
            shopUI2.Lackmoney();
            // Only item 1's failed purchase also triggers itemPer's bubble text.
            this.itemPer.bubbleText1.Apply(20f);
        }
    }
        /// <summary>
        /// Items 2 to 6 repeat this purchase at fixed prices of 90, 60, 90, 80 and 500 gold.
        /// </summary>
        public void Item2_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 90)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold- 90);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg2", 1); 
            savedEnrich();
            Costup2();
        }else
        {
            shopUI2.Lackmoney();
        }
    }
        public void Item3_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 60)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold-60);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg3", 1); 
            savedEnrich();
            Costup3();
        }else
        {
            shopUI2.Lackmoney();
        }
    }
        public void Item4_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 90)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold-90);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg4", 1); 
            savedEnrich();
            Costup4();
        }else
        {
            shopUI2.Lackmoney();
        }
    }
        public void Item5_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 80)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold-80);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg5", 1); 
            savedEnrich();
            Costup5();
        }else
        {
            shopUI2.Lackmoney();
        }
    }
        /// <summary>
        /// Once bought at 500 gold, item 6's first upgrade is priced at 1223.04.
        /// </summary>
        public void Item6_Buy_Button()
    {
        //재화 차감과 아이템 구매
        if(saveGold >= 500)
        {
            gold = PlayerPrefs.GetInt("gold", 0);
            savedGold(gold-500);
            goldText.text = saveGold.ToString("0");
            PlayerPrefs.SetInt("Upg6", 1); 
            savedEnrich();
            Costup6();
        }else
        {
            shopUI2.Lackmoney();
        }
    }

    /// <summary>
    /// Erases all stored data and reloads only the balance and item 1's cost and level, which all
    /// read back as 0; the other cached levels, costs and labels keep their values.
    /// </summary>
    public void reButton(){
        PlayerPrefs.DeleteAll();
        saveGold = PlayerPrefs.GetInt("gold", 0);
        item1Cost = PlayerPrefs.GetFloat("Cost1", 0);
        upG1 = PlayerPrefs.GetInt("Upg1", 0);
    }
}
