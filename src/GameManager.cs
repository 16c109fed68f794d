/*
 * Runs a fishing game scene from launch to the ending. Start rebuilds the saved session from
 * PlayerPrefs: review and ending flags, offline stamina, tutorial UI, level and score, catch
 * counts, the current bait and its remaining time, the equipped tool and twenty inventory cells.
 * Update runs every frame. It drains bait and refills stamina on a roughly one-second tick, levels
 * up when totalscore passes nextscore, reveals and saves catalogue entries, and stages the ending.
 * Bait changes go through SetCurrentState, which stores STATE_NO and calls a FishLevel method to
 * switch the spawners under Place/Coast/FishsAppear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using DG.Tweening;

//ゲーム開始から終了まで使うスクリプト
//オブジェクトの出現、ニュートラル状態、ゲーム更新

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// While this is at least one, Update calls SlotMachine.Roll on every frame where canRoll
    /// allows it. Nothing in this component lowers the value.
    /// </summary>
    public int stockcount;
    /// <summary>
    /// Score that totalscore must strictly exceed to level up. Start loads it from NEXTSCORE with a
    /// default of 10, and the level-up sequence in Update recomputes and saves it.
    /// </summary>
    public int nextscore;
    /// <summary>
    /// Running score compared with nextscore for level-ups and used in the next-threshold formula.
    /// Start loads it from TOTAL_SCORE; this component never writes it back.
    /// </summary>
    public int totalscore;
    /// <summary>
    /// The three level labels always get the same text, both in Start and on every level-up, so any
    /// change to one should be made to all three.
    /// </summary>
    public Text levelText;
    public Text levelText2;
    public Text levelText3;
    /// <summary>
    /// Loaded from SCORE and shown in scoreText after a fixed prefix of spaces and a colon.
    /// </summary>
    public int score;
    public Text scoreText;
    /// <summary>
    /// Scratch values for the next threshold. cc_a is twice totalscore, cc_b is twenty times the
    /// level before the increment, and cc_total is their integer mean.
    /// </summary>
    int cc_total = 10;
    int cc_a;
    int cc_b;
    /// <summary>
    /// Current level, persisted as LEVEL, starting at 1 on a fresh save. Book pages and the food
    /// glass unlock at fixed values of it.
    /// </summary>
    public int level;
    /// <summary>
    /// Working count behind InvCount. Start sets it to 18 and adds one for each inventory cell
    /// whose first child is named Item_non(Clone).
    /// </summary>
    int _invcount;
    /// <summary>
    /// Lets FishLevel_0 show the bait prompt only once. It is cleared when the prompt appears, and
    /// nothing here sets it back to true.
    /// </summary>
    public bool _alart = true;
    /// <summary>
    /// The _newalart flags are only ever set to true here: 4 together with the food glass, 5 and 5B
    /// together with new book pages. Each is set next to activating the matching NewAlart object.
    /// </summary>
    public bool _newalart2 = false;
    public bool _newalart4 = false;
    public bool _newalart5 = false;
    public bool _newalart5B = false;
    /// <summary>
    /// While true, Update recolours all twenty ITEM_GET cells every frame. They turn dark when the
    /// mix cell Cell_3_Mix holds an item, and bright blue when it holds the Item_non placeholder.
    /// </summary>
    public bool _inv;
    public bool _coast = true;
    /// <summary>
    /// Guards the food-glass spawn in the level-up sequence. Once one FoodGlass has been created it
    /// stays true, so later qualifying levels add no second glass while this component exists.
    /// </summary>
    public bool _glass = false;

    //プレイヤーの装着アイテム・餌アイテム
    public string FisherTool;
    /// <summary>
    /// Name of the bait object currently in the food cell. It is set at the end of Start from
    /// STATE_NO.
    /// </summary>
    public string Pre_FoodTool;

    //捕獲活動アイテム
    public int Kill_Blow;
    /// <summary>
    /// Catch counters per species, from Kill_Blow through Kill_FishL. Start loads them from KILL_*
    /// keys, and Update saves each non-zero one back every frame. The FishLevel methods use several
    /// of them as unlock thresholds, and the ending checks Kill_FishK, Kill_BlowYellow and
    /// Kill_FishL.
    /// </summary>
    public int Kill_BlowRed;
    public int Kill_BlowYellow;
    public int Kill_Shark;
    public int Kill_Uni;
    public int Kill_FishA;
    public int Kill_FishB;
    public int Kill_FishC;
    public int Kill_FishD;
    public int Kill_FishE;
    public int Kill_FishF;
    public int Kill_FishG;
    public int Kill_FishH;
    public int Kill_FishI;
    public int Kill_FishJ;
    public int Kill_FishK;
    public int Kill_FishL;

    [SerializeField]
    public AudioMixer mixer;

    //GAME STATE使って魚だす
    public static GameManager Instance;
    /// <summary>
    /// Bait state last passed to SetCurrentState. The Update tick uses it to pick the drain rate;
    /// FOOD_NONE and FOOD_MAX have no drain case and leave tick_time alone.
    /// </summary>
    public GameState currentGameState;
    /// <summary>
    /// Public copy of _invcount, computed once at the very end of Start.
    /// </summary>
    public int InvCount;

    /// <summary>
    /// Seconds added up from Time.deltaTime since the last reset, compared with timeout to decide
    /// when a tick happens.
    /// </summary>
    float tick_time;
    /// <summary>
    /// Tick length in seconds. Update writes 1 to it every frame just before comparing, so a change
    /// made elsewhere does not last past the next frame.
    /// </summary>
    float timeout;
    /// <summary>
    /// Ticks counted while stamina is below full. It starts at 1 and goes back to 1 after each
    /// quarter refill.
    /// </summary>
    int hp_ticks = 1;

    /// <summary>
    /// Number of unlocked book pages, loaded from MAXPAGE. Any value above 1 shows the book's next
    /// and previous buttons, and each qualifying level-up adds 2 and saves it.
    /// </summary>
    public int _MaxBookPage = 1;

    /// <summary>
    /// True while TUTO_SWITCH is 0, meaning the tutorial is still pending. In that state Update
    /// darkens the screen and hides the level buttons every frame, and FishLevel_0 holds back the
    /// bait prompt.
    /// </summary>
    public bool _tutoswitch = true;
    public bool _tuto1 = true;
    public bool _tuto2;
    public bool _tuto3;
    public bool _tuto4 = true;
    public int _tutomode = 1;

    /// <summary>
    /// Whether the reward is available. While it is false, each Update tick counts _rewardcount up
    /// until the wait ends and this turns true again.
    /// </summary>
    public bool _reward = true;
    /// <summary>
    /// Ticks counted while _reward is false. At about one tick per second, 300 ticks make the
    /// five-minute wait and 86400 ticks the one-day wait.
    /// </summary>
    public int _rewardcount;
    public bool _rewardwindow;
    /// <summary>
    /// Once this reaches 4, the reward wait grows from 300 to 86400 ticks. The count drops back to
    /// 0 when that long wait ends.
    /// </summary>
    public int _videoshowcount;

    /// <summary>
    /// Loaded from ReviewQ at start. Within this component the two review fields are only read in
    /// Start.
    /// </summary>
    public int _ReviewQ;
    public bool _ReviewComp;

    /// <summary>
    /// True until the ending has played. Start sets it false when ENDINGSWITCH is non-zero; the
    /// FishL branch at the end of Update clears it and stores ENDINGSWITCH as 1.
    /// </summary>
    public bool _ending = true;

    /// <summary>
    /// Restores the scene in a fixed order. Instance is assigned before the ad requests and before
    /// SetCurrentState runs, so everything reached from here can already use GameManager.Instance.
    /// Every food and tool branch destroys GetChild(0) of its cell before adding the new object, so
    /// each cell must already hold a child when the scene loads.
    /// </summary>
    void Start()
    {
        /////////////////////////////電池セッティング
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        _ReviewQ = PlayerPrefs.GetInt("ReviewQ", 0);
        // ReviewComp is stored as an int: 0 gives false and any other value gives true.
        int _ReviewCompSW = PlayerPrefs.GetInt("ReviewComp", 0);
        if (_ReviewCompSW == 0)
        {
            _ReviewComp = false;
        }
        else
        {
            _ReviewComp = true;
        }

        // ENDINGSWITCH works the other way round. 0, which is also the value when nothing is
        // saved, keeps the ending pending; any other value marks it as already played.
        int _endingSW = PlayerPrefs.GetInt("ENDINGSWITCH", 0);
        if (_endingSW == 0)
        {
            _ending = true;
        }
        else
        {
            _ending = false;
        }



        // Static handle used by other scripts. It is reassigned on every Start, so a later
        // instance replaces an earlier one.
        Instance = this;

        // Asks BannerControl's singleton for an interstitial and a banner. BannerControl.instance
        // must already be set when this Start runs.
        BannerControl.instance.RequestInterstitial();
        BannerControl.instance.RequestBanner();

        ////////////////経過時間計測////////////////
        string str = DateTime.Now.ToBinary().ToString();
        // Reads the pause time that OnApplicationPause saves under "key" as a DateTime.ToBinary
        // string. When nothing is saved, the default is the current time, so the elapsed time is
        // near zero and almost no stamina is added.
        DateTime dt = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("key", str)));
        TimeSpan ts = DateTime.Now - dt;


        double seconds = ts.TotalSeconds;

        // Offline stamina refill, where a full gauge takes 600 seconds. For example, a saved
        // FISHER_HP of 0.5 and 300 seconds away give 0.5 + 300/600 = 1.0. Any absence longer than
        // 600 seconds fills the gauge outright.
        Image hp_gage = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
        float now_hp = PlayerPrefs.GetFloat("FISHER_HP", 1.0f);
        float offline_hp = (float)seconds / 600.0f;

        if (seconds > 600.0)
        {
            hp_gage.fillAmount = 1.0f;
        }
        else
        {
            now_hp = now_hp + offline_hp;

            // Image.fillAmount is clamped to the 0 to 1 range, so a sum above 1 simply shows a
            // full gauge. The refilled value is shown here but not written back to FISHER_HP.
            hp_gage.fillAmount = now_hp;
        }

        // Shows stamina as fillAmount times 10000 plus one. A full gauge reads 10001, half reads
        // 5001 and an empty one reads 1.
        Text hp = GameObject.Find("FisherHP/Hp").GetComponent<Text>();
        Image gage = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
        float f = gage.fillAmount * 10000;
        int n2 = (int)f + 1;
        hp.text = n2.ToString();

        /////////////////////////////////////////////////////////////////////////////////



        int Tutorial_SW = PlayerPrefs.GetInt("TUTO_SWITCH", 0);
        // A TUTO_SWITCH of 0 leaves the tutorial running. Any other value hides tuto0, reveals the
        // normal buttons, fades the overlay out and starts the music.
        if (Tutorial_SW == 0)
        {
            _tutoswitch = true;
        }
        else
        {
            _tutoswitch = false;

            // Canvas children are fetched with transform.Find because, unlike GameObject.Find, it
            // also returns inactive objects, and these are inactive until the SetActive(true)
            // calls.
            GameObject tuto0 = GameObject.Find("Canvas").transform.Find("tuto0").gameObject;
            tuto0.SetActive(false);

            _tuto4 = false;

            // FisherManLevel and NextLevel are the two objects that Update keeps hiding while
            // _tutoswitch is true, so they are only shown here on the non-tutorial path.
            GameObject Placebtn = GameObject.Find("Canvas").transform.Find("FisherManLevel").gameObject;
            Placebtn.SetActive(true);

            GameObject levelbtn = GameObject.Find("Canvas").transform.Find("NextLevel").gameObject;
            levelbtn.SetActive(true);


            GameObject Configbtn = GameObject.Find("Canvas").transform.Find("Config").gameObject;
            Configbtn.SetActive(true);

            // Fades the FadeBlack overlay to fully transparent over 0.5 seconds. The tutorial path
            // in Update instead keeps pushing it to 0.8.
            Image _alfa = GameObject.Find("FadeBlack").GetComponent<Image>();
            DOTween.ToAlpha(
                () => _alfa.color, color => _alfa.color = color, 0.0f, 0.5f);

            SoundManager.Instance.PlayBGM_FadeIn(0, 5);
            SoundManager.Instance.PlaySea_FadeIn(0, 5);
            SoundManager.Instance.StopSea_FadeOut(1, 5);

            // Node02B in the Food list and the four buttons under Canvas/Button are made visible
            // only for players who are past the tutorial.
            GameObject node = GameObject.Find("Canvas").transform.Find("Food").transform.Find("Content").transform.Find("Node02B").gameObject;
            node.SetActive(true);

            GameObject rare_btn = GameObject.Find("Canvas").transform.Find("Button").transform.Find("List_Button").gameObject;
            rare_btn.SetActive(true);

            GameObject Item_btn = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Item_Button").gameObject;
            Item_btn.SetActive(true);

            GameObject Zukan_btn = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Zukan_Button").gameObject;
            Zukan_btn.SetActive(true);

            GameObject Place_btn = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Place_Button").gameObject;
            Place_btn.SetActive(true);
        }

        // The book's page buttons appear only when more than one page is unlocked. With the
        // default of 1 they keep their scene state.
        _MaxBookPage = PlayerPrefs.GetInt("MAXPAGE", 1);
        if (_MaxBookPage > 1)
        {
            GameObject btn_Next = GameObject.Find("Canvas").transform.Find("Book").transform.Find("btn_next").gameObject;
            btn_Next.SetActive(true);

            GameObject btn_Prev = GameObject.Find("Canvas").transform.Find("Book").transform.Find("btn_prev").gameObject;
            btn_Prev.SetActive(true);

        }

        score = PlayerPrefs.GetInt("SCORE", 0);
        scoreText.text = "     :" + score.ToString();

        totalscore = PlayerPrefs.GetInt("TOTAL_SCORE", 0);
        // Default values for a fresh save: level 1 and a first threshold of 10.
        level = PlayerPrefs.GetInt("LEVEL", 1);
        nextscore = PlayerPrefs.GetInt("NEXTSCORE", 10);
        levelText.text = level.ToString();
        levelText2.text = level.ToString();
        levelText3.text = level.ToString();

        // The NextLevel label shows how much score is still missing. For example, nextscore 21
        // with totalscore 15 shows 6.
        int level_No = nextscore - totalscore;
        Text LD = GameObject.Find("NextLevel/level").GetComponent<Text>();
        LD.text = level_No.ToString();

        //捕獲　ローディング
        Kill_Blow = PlayerPrefs.GetInt("KILL_BLOW", 0);
        Kill_BlowRed = PlayerPrefs.GetInt("KILL_BLOWRED", 0);
        // Unlike its neighbours, KILL_BLOWYELLOW is read without an explicit default, so GetInt's
        // own default of 0 applies.
        Kill_BlowYellow = PlayerPrefs.GetInt("KILL_BLOWYELLOW");
        Kill_Shark = PlayerPrefs.GetInt("KILL_SHARK", 0);
        Kill_Uni = PlayerPrefs.GetInt("KILL_UNI", 0);
        Kill_FishA = PlayerPrefs.GetInt("KILL_FISHA", 0);
        Kill_FishB = PlayerPrefs.GetInt("KILL_FISHB", 0);
        Kill_FishC = PlayerPrefs.GetInt("KILL_FISHC", 0);
        Kill_FishD = PlayerPrefs.GetInt("KILL_FISHD", 0);
        Kill_FishE = PlayerPrefs.GetInt("KILL_FISHE", 0);
        Kill_FishF = PlayerPrefs.GetInt("KILL_FISHF", 0);
        Kill_FishG = PlayerPrefs.GetInt("KILL_FISHG", 0);
        Kill_FishH = PlayerPrefs.GetInt("KILL_FISHH", 0);
        Kill_FishI = PlayerPrefs.GetInt("KILL_FISHI", 0);
        Kill_FishJ = PlayerPrefs.GetInt("KILL_FISHJ", 0);
        Kill_FishK = PlayerPrefs.GetInt("KILL_FISHK", 0);
        Kill_FishL = PlayerPrefs.GetInt("KILL_FISHL", 0);

        // STATE_NO holds the saved bait: 0 for none, 1 to 5 for the bait types. Each case calls
        // SetCurrentState first, which writes the number back and sets up the spawners. It then
        // puts the matching ItemFood prefab in the food cell and calls foodtime with that bait's
        // full duration. A value outside 0 to 5 matches no case and leaves currentGameState at its
        // default.
        int FoodNo = PlayerPrefs.GetInt("STATE_NO");
        switch (FoodNo)
        {
            // No bait: FOOD_NONE runs FishLevel_0, and the cell then gets the same dark olive tint
            // that Update applies whenever a bait runs out.
            case 0:
                SetCurrentState(GameState.FOOD_NONE);
                GameObject food_cell0 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                Destroy(food_cell0.transform.GetChild(0).gameObject);
                Image food_img0 = food_cell0.GetComponent<Image>();
                food_img0.color = new Color(66f / 255f, 63.0f / 255.0f, 27.0f / 255.0f, 1.0f);
                break;

            case 1:
                SetCurrentState(GameState.FOOD_1);
                GameObject food_cell1 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                var FoodPrefab_01 = Resources.Load<GameObject>("Prefabs/Item/ItemFood01");
                Destroy(food_cell1.transform.GetChild(0).gameObject);
                GameObject food1 = Instantiate(FoodPrefab_01);
                food1.transform.SetParent(food_cell1.transform, false);
                // Renaming drops the "(Clone)" suffix that Instantiate adds, so the name matches
                // Pre_FoodTool and the other name-based checks.
                food1.name = "ItemFood01";
                // Bait 1 lasts 900 seconds (15 minutes). Baits 2 to 5 last 1800, 3600, 10800 and
                // 86400 seconds, which are the same totals the Update tick drains at one step per
                // second.
                foodtime(15.0f * 60.0f);
                break;

            case 2:
                SetCurrentState(GameState.FOOD_2);
                GameObject food_cell2 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                GameObject food2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/ItemFood02"));
                Destroy(food_cell2.transform.GetChild(0).gameObject);
                food2.transform.SetParent(food_cell2.transform, false);
                food2.name = "ItemFood02";
                foodtime(30.0f * 60.0f);
                break;

            case 3:
                SetCurrentState(GameState.FOOD_3);
                GameObject food_cell3 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                GameObject food3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/ItemFood03"));
                Destroy(food_cell3.transform.GetChild(0).gameObject);
                food3.transform.SetParent(food_cell3.transform, false);
                food3.name = "ItemFood03";
                foodtime(1.0f * 60.0f * 60.0f);
                break;

            case 4:
                SetCurrentState(GameState.FOOD_4);
                GameObject food_cell4 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                GameObject food4 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/ItemFood04"));
                Destroy(food_cell4.transform.GetChild(0).gameObject);
                food4.transform.SetParent(food_cell4.transform, false);
                food4.name = "ItemFood04";
                foodtime(3.0f * 60.0f * 60.0f);

                break;

            case 5:
                SetCurrentState(GameState.FOOD_5);
                GameObject food_cell5 = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                GameObject food5 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/ItemFood05"));
                Destroy(food_cell5.transform.GetChild(0).gameObject);
                food5.transform.SetParent(food_cell5.transform, false);
                food5.name = "ItemFood05";
                foodtime(24.0f * 60.0f * 60.0f);

                break;
        }
        // The bait now in the cell, which FoodMix puts back after a wrong drop.
        Pre_FoodTool = FoodNo == 0 ? "Item_non(Clone)" : "ItemFood0" + FoodNo;


        // FISHER_TOOL selects the equipped tool. Each case swaps the tool cell's child for a
        // prefab and strips the "(Clone)" suffix. Indexes 12 to 14 map to Item_def1 to Item_def3
        // and 15 to 23 map to Item12 to Item20, so index 17 loads Item14. Unknown values reach the
        // default and leave the cell as it is.
        int FisherNo = PlayerPrefs.GetInt("FISHER_TOOL", 0);
        switch (FisherNo)
        {
            // Index 0 is the empty tool. Its instance keeps the name Item_non(Clone), which is the
            // name this component checks for an empty slot.
            case 0:
                GameObject item_cell0 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell0.transform.GetChild(0).gameObject);
                GameObject item0 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
                item0.transform.SetParent(item_cell0.transform, false);

                break;

            case 1:
                GameObject item_cell1 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell1.transform.GetChild(0).gameObject);
                GameObject item1 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item01"));
                item1.transform.SetParent(item_cell1.transform, false);
                item1.name = "Item01";
                break;

            case 2:
                GameObject item_cell2 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell2.transform.GetChild(0).gameObject);
                GameObject item2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item02"));
                item2.transform.SetParent(item_cell2.transform, false);
                item2.name = "Item02";

                break;

            case 3:
                GameObject item_cell3 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell3.transform.GetChild(0).gameObject);
                GameObject item3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item03"));
                item3.transform.SetParent(item_cell3.transform, false);
                item3.name = "Item03";

                break;

            case 4:
                GameObject item_cell4 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell4.transform.GetChild(0).gameObject);
                GameObject item4 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item04"));
                item4.transform.SetParent(item_cell4.transform, false);
                item4.name = "Item04";

                break;

            case 5:
                GameObject item_cell5 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell5.transform.GetChild(0).gameObject);
                GameObject item5 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item05"));
                item5.transform.SetParent(item_cell5.transform, false);
                item5.name = "Item05";

                break;

            case 6:
                GameObject item_cell6 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell6.transform.GetChild(0).gameObject);
                GameObject item6 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item06"));
                item6.transform.SetParent(item_cell6.transform, false);
                item6.name = "Item06";

                break;

            case 7:
                GameObject item_cell7 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell7.transform.GetChild(0).gameObject);
                GameObject item7 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item07"));
                item7.transform.SetParent(item_cell7.transform, false);
                item7.name = "Item07";

                break;

            case 8:
                GameObject item_cell8 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell8.transform.GetChild(0).gameObject);
                GameObject item8 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item08"));
                item8.transform.SetParent(item_cell8.transform, false);
                item8.name = "Item08";

                break;

            case 9:
                GameObject item_cell9 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell9.transform.GetChild(0).gameObject);
                GameObject item9 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item09"));
                item9.transform.SetParent(item_cell9.transform, false);
                item9.name = "Item09";

                break;

            case 10:
                GameObject item_cell10 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell10.transform.GetChild(0).gameObject);
                GameObject item10 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item10"));
                item10.transform.SetParent(item_cell10.transform, false);
                item10.name = "Item10";

                break;

            case 11:
                GameObject item_cell11 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell11.transform.GetChild(0).gameObject);
                GameObject item11 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item11"));
                item11.transform.SetParent(item_cell11.transform, false);
                item11.name = "Item11";

                break;
                
            case 12:
                GameObject item_cell12 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell12.transform.GetChild(0).gameObject);
                GameObject item12 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def1"));
                item12.transform.SetParent(item_cell12.transform, false);
                item12.name = "Item_def1";

                break;

            case 13:
                GameObject item_cell13 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell13.transform.GetChild(0).gameObject);
                GameObject item13 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def2"));
                item13.transform.SetParent(item_cell13.transform, false);
                item13.name = "Item_def2";

                break;

            case 14:
                GameObject item_cell14 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell14.transform.GetChild(0).gameObject);
                GameObject item14 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def3"));
                item14.transform.SetParent(item_cell14.transform, false);
                item14.name = "Item_def3";

                break;

            case 15:
                GameObject item_cell15 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell15.transform.GetChild(0).gameObject);
                GameObject item15 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item12"));
                item15.transform.SetParent(item_cell15.transform, false);
                item15.name = "Item12";
                break;

            case 16:
                GameObject item_cell16 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell16.transform.GetChild(0).gameObject);
                GameObject item16 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item13"));
                item16.transform.SetParent(item_cell16.transform, false);
                item16.name = "Item13";
                break;

            case 17:
                GameObject item_cell17 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell17.transform.GetChild(0).gameObject);
                GameObject item17 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item14"));
                item17.transform.SetParent(item_cell17.transform, false);
                item17.name = "Item14";
                break;

            case 18:
                GameObject item_cell18 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell18.transform.GetChild(0).gameObject);
                GameObject item18 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item15"));
                item18.transform.SetParent(item_cell18.transform, false);
                item18.name = "Item15";
                break;

            case 19:
                GameObject item_cell19 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell19.transform.GetChild(0).gameObject);
                GameObject item19 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item16"));
                item19.transform.SetParent(item_cell19.transform, false);
                item19.name = "Item16";
                break;

            case 20:
                GameObject item_cell20 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell20.transform.GetChild(0).gameObject);
                GameObject item20 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item17"));
                item20.transform.SetParent(item_cell20.transform, false);
                item20.name = "Item17";
                break;

            case 21:
                GameObject item_cell21 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell21.transform.GetChild(0).gameObject);
                GameObject item21 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item18"));
                item21.transform.SetParent(item_cell21.transform, false);
                item21.name = "Item18";
                break;

            case 22:
                GameObject item_cell22 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell22.transform.GetChild(0).gameObject);
                GameObject item22 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item19"));
                item22.transform.SetParent(item_cell22.transform, false);
                item22.name = "Item19";
                break;

            case 23:
                GameObject item_cell23 = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                Destroy(item_cell23.transform.GetChild(0).gameObject);
                GameObject item23 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item20"));
                item23.transform.SetParent(item_cell23.transform, false);
                item23.name = "Item20";
                break;


            default:
                break;

        }

        // Restores the twenty inventory cells in two passes. First, each cell's existing child is
        // renamed to the item name saved for it, and cells 1 to 3 default to the three starter
        // items. The loop below then reads each name back and replaces the child with the real
        // prefab.
        GameObject inventory_cell = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");
        inventory_cell.transform.GetChild(0).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_1", "Item_def1");
        inventory_cell.transform.GetChild(1).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_2", "Item_def2");
        inventory_cell.transform.GetChild(2).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_3", "Item_def3");
        inventory_cell.transform.GetChild(3).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_4");
        inventory_cell.transform.GetChild(4).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_5");
        inventory_cell.transform.GetChild(5).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_6");
        inventory_cell.transform.GetChild(6).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_7");
        inventory_cell.transform.GetChild(7).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_8");
        inventory_cell.transform.GetChild(8).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_9");
        inventory_cell.transform.GetChild(9).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_10");
        inventory_cell.transform.GetChild(10).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_11");
        inventory_cell.transform.GetChild(11).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_12");
        inventory_cell.transform.GetChild(12).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_13");
        inventory_cell.transform.GetChild(13).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_14");
        inventory_cell.transform.GetChild(14).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_15");
        inventory_cell.transform.GetChild(15).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_16");
        inventory_cell.transform.GetChild(16).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_17");
        inventory_cell.transform.GetChild(17).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_18");
        inventory_cell.transform.GetChild(18).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_19");
        inventory_cell.transform.GetChild(19).GetChild(0).name = PlayerPrefs.GetString("Item_Cell_20");


        // Each listed name gets its prefab, renamed to the bare item name. Any name not listed
        // falls to the default branch, which installs the empty Item_non placeholder.
        for (int i = 0; i < 20; i++)
        {
            switch (inventory_cell.transform.GetChild(i).GetChild(0).name)
            {
                case "Item01":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_01 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item01"));
                    item2_01.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_01.name = "Item01";
                    break;

                case "Item02":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_02 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item02"));
                    item2_02.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_02.name = "Item02";
                    break;

                case "Item03":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_03 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item03"));
                    item2_03.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_03.name = "Item03";
                    break;

                case "Item04":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_04 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item04"));
                    item2_04.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_04.name = "Item04";
                    break;

                case "Item05":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_05 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item05"));
                    item2_05.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_05.name = "Item05";
                    break;

                case "Item06":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_06 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item06"));
                    item2_06.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_06.name = "Item06";
                    break;

                case "Item07":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_07 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item07"));
                    item2_07.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_07.name = "Item07";
                    break;

                case "Item08":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_08 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item08"));
                    item2_08.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_08.name = "Item08";
                    break;

                case "Item09":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_09 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item09"));
                    item2_09.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_09.name = "Item09";
                    break;

                case "Item10":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_10 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item10"));
                    item2_10.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_10.name = "Item10";
                    break;

                case "Item11":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_11 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item11"));
                    item2_11.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_11.name = "Item11";
                    break;

                case "Item12":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_12 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item12"));
                    item2_12.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_12.name = "Item12";
                    break;

                case "Item13":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_13 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item13"));
                    item2_13.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_13.name = "Item13";
                    break;

                case "Item14":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_14 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item14"));
                    item2_14.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_14.name = "Item14";
                    break;

                case "Item15":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_15 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item15"));
                    item2_15.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_15.name = "Item15";
                    break;

                case "Item16":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_16 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item16"));
                    item2_16.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_16.name = "Item16";
                    break;

                case "Item17":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_17 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item17"));
                    item2_17.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_17.name = "Item17";
                    break;

                case "Item18":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_18 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item18"));
                    item2_18.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_18.name = "Item18";
                    break;

                case "Item19":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_19 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item19"));
                    item2_19.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_19.name = "Item19";
                    break;

                case "Item20":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_20 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item20"));
                    item2_20.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_20.name = "Item20";
                    break;

                case "Item_def1":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_21 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def1"));
                    item2_21.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_21.name = "Item_def1";
                    break;

                case "Item_def2":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_22 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def2"));
                    item2_22.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_22.name = "Item_def2";
                    break;

                case "Item_def3":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_23 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_def3"));
                    item2_23.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_23.name = "Item_def3";
                    break;

                case "Item_Power":
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_24 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_Power"));
                    item2_24.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    item2_24.name = "Item_Power";
                    break;


                // Empty slot: the instance keeps Instantiate's name Item_non(Clone), which the
                // InvCount loop below and the _inv tint in Update compare against.
                default:
                    Destroy(inventory_cell.transform.GetChild(i).GetChild(0).gameObject);
                    GameObject item2_09_dummy = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
                    item2_09_dummy.transform.SetParent(inventory_cell.transform.GetChild(i), false);
                    break;

            }

        }


        // Counts empty slots into InvCount, starting from 18 rather than 0. With no empty cells
        // the result is 18; with three empty cells it is 21.
        GameObject inventory_cell2 = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");
        _invcount = 18;
        for (int c = 0; c < 20; c++)
        {
            Transform child2 = inventory_cell2.transform.GetChild(c);
            if (child2.transform.GetChild(0).name == "Item_non(Clone)")
            {
                _invcount++;
            }
        }
        InvCount = _invcount;
    }

    /// <summary>
    /// Runs every frame in this order: tutorial dimming, the Android exit dialog, the fisher's
    /// look, the slot machine, the one-second tick for bait, stamina and reward, level-up, the
    /// catalogue, the inventory tint and the ending. Most steps find objects by scene path every
    /// frame, so the paths used here must match the scene hierarchy.
    /// </summary>
    private void Update()
    {
        // While the tutorial is pending, this starts a fresh 0.5 second fade to alpha 0.8 on
        // FadeBlack every frame and keeps the two level buttons hidden.
        if (_tutoswitch)
        {
            Image _alfa = GameObject.Find("FadeBlack").GetComponent<Image>();
            DOTween.ToAlpha(
                () => _alfa.color, color => _alfa.color = color, 0.8f, 0.5f);


            GameObject Placebtn = GameObject.Find("Canvas").transform.Find("FisherManLevel").gameObject;
            Placebtn.SetActive(false);

            GameObject levelbtn = GameObject.Find("Canvas").transform.Find("NextLevel").gameObject;
            levelbtn.SetActive(false);
        }



        /////////////End game///////////////////
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            GameObject _gameEnd = GameObject.Find("Canvas/GameEndWindow");
            Vector3 _to = new Vector3(0, 0, 0);
            _gameEnd.transform.DOLocalRotate(_to, 0.5f);
            GameObject _fadeBlack = GameObject.Find("FadeBlack");
            Image _alfa = _fadeBlack.GetComponent<Image>();
            _alfa.DOFade(0.8f, 0.5f);


            GameObject startbtn = GameObject.Find("Canvas").transform.Find("StartGame").gameObject;
            startbtn.SetActive(false);

            GameObject Configbtn = GameObject.Find("Canvas").transform.Find("Config").gameObject;
            Configbtn.SetActive(false);

            GameObject localbtn = GameObject.Find("Canvas").transform.Find("Button").gameObject;
            localbtn.SetActive(false);


            GameObject advbtn = GameObject.Find("Canvas").transform.Find("RewardSwitch").gameObject;
            advbtn.SetActive(false);

            GameObject loaderrorbtn = GameObject.Find("Canvas").transform.Find("LoadError").gameObject;
            loaderrorbtn.SetActive(false);
        }

        // With Item09 the line and hook are hidden and the fisher sprite becomes Fisher_0001.
        // Item_def3 or Item10 shows them again with Fisher_0000. Any other FisherTool value leaves
        // the current look unchanged.
        if (FisherTool == "Item09")
        {
            GameObject _Boat_Turo = GameObject.Find("Boat_Fisher");
            GameObject _fishingRod = GameObject.Find("Place").transform.Find("Coast").transform.Find("Boat_Fisher").transform.Find("Blow_Anim").transform.Find("Fishing line_0000").gameObject;
            _fishingRod.SetActive(false);

            GameObject _fishingHook = GameObject.Find("Place").transform.Find("Coast").transform.Find("Boat_Fisher").transform.Find("Blow_Anim").transform.Find("Fishing hook_0000").gameObject;
            _fishingHook.SetActive(false);

            SpriteRenderer _fisher = _Boat_Turo.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
            _fisher.sprite = Resources.Load("Textures/FisherMan/Fisher_0001", typeof(Sprite)) as Sprite;
        }
        else if (FisherTool == "Item_def3" || FisherTool == "Item10")
        {
            GameObject _Boat_Turo = GameObject.Find("Boat_Fisher");
            GameObject _fishingRod = GameObject.Find("Place").transform.Find("Coast").transform.Find("Boat_Fisher").transform.Find("Blow_Anim").transform.Find("Fishing line_0000").gameObject;
            _fishingRod.SetActive(true);

            GameObject _fishingHook = GameObject.Find("Place").transform.Find("Coast").transform.Find("Boat_Fisher").transform.Find("Blow_Anim").transform.Find("Fishing hook_0000").gameObject;
            _fishingHook.SetActive(true);

            SpriteRenderer _fisher = _Boat_Turo.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
            _fisher.sprite = Resources.Load("Textures/FisherMan/Fisher_0000", typeof(Sprite)) as Sprite;
        }


        // canRoll is checked on every frame, so Roll is only called when the slot machine reports
        // it can start while stock remains.
        if (stockcount >= 1 && SlotMachine.Instance.canRoll())
        {
            SlotMachine.Instance.Roll();
        }

        // The block below runs about once per second. tick_time is reset only inside the bait,
        // stamina and reward branches. So if none of them runs, the next frame enters the block
        // again.
        tick_time += Time.deltaTime;
        timeout = 1f;

        if (tick_time > timeout)
        {
            //------餌時間

            Image food_gage = GameObject.Find("Canvas/FoodTool/Fill/Gage").GetComponent<Image>();
            // Bait tick. When the gauge is empty and the cell still holds a real bait, the bait is
            // replaced by the placeholder and the cell is tinted. Otherwise the current bait state
            // drains the gauge and saves FOOD_HP.
            GameObject food_cell = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");

            // Comparing the child name with Item_non(Clone) stops an already empty cell from being
            // replaced again on later ticks. currentGameState is not changed in this branch.
            if (food_gage.fillAmount <= 0.0f && food_cell.transform.GetChild(0).name != "Item_non(Clone)")
            {
                Destroy(food_cell.transform.GetChild(0).gameObject);
                GameObject item = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
                item.transform.SetParent(food_cell.transform, false);
                Image food_img0 = food_cell.GetComponent<Image>();
                food_img0.color = new Color(66f / 255f, 63.0f / 255.0f, 27.0f / 255.0f, 1.0f);
            }
            else
            {
                switch (currentGameState)
                {
                    case GameState.FOOD_1:
                        // FOOD_1 removes 1/900 per tick, so a full gauge empties after 900 ticks,
                        // about 15 minutes. The other baits use 1800, 3600, 10800 and 86400 ticks.
                        // Only these bait cases reset tick_time in this switch.
                        food_gage.fillAmount -= 1f / 900f;
                        PlayerPrefs.SetFloat("FOOD_HP", food_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;
                        break;

                    case GameState.FOOD_2:
                        food_gage.fillAmount -= 1f / 1800f;
                        PlayerPrefs.SetFloat("FOOD_HP", food_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;
                        break;

                    case GameState.FOOD_3:
                        food_gage.fillAmount -= 1f / 3600f;
                        PlayerPrefs.SetFloat("FOOD_HP", food_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;
                        break;

                    case GameState.FOOD_4:
                        food_gage.fillAmount -= 1f / 10800f;
                        PlayerPrefs.SetFloat("FOOD_HP", food_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;
                        break;

                    case GameState.FOOD_5:
                        food_gage.fillAmount -= 1f / 86400f;
                        PlayerPrefs.SetFloat("FOOD_HP", food_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;
                        break;
                }
            }

           ///------体力時間
            Image hp_gage = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();

            // Stamina tick: it runs only while the gauge is below full, and it resets tick_time on
            // each such tick whether or not a refill happens.
            if (hp_gage.fillAmount < 1.0f)
            {
                // hp_ticks counts ticks while stamina is below full. On the 151st tick it adds a
                // quarter of the gauge, so an empty gauge takes about 600 ticks to fill.
                hp_ticks++;
                if (hp_ticks > 150)
                {
                    if(hp_gage.fillAmount >= 1.0f)
                    {
                        return;
                    }
                    else
                    {
                        // Adds a quarter of the gauge, saves FISHER_HP, fades FadeBlack3 out and
                        // hides the StartGame prompt. It then shows fillAmount times 10000 without
                        // the plus one used in Start, so 0.75 shows 7500.
                        hp_gage.fillAmount += 0.25f;
                        PlayerPrefs.SetFloat("FISHER_HP", hp_gage.fillAmount);
                        PlayerPrefs.Save();
                        tick_time = 0f;

                        Image _alfa3 = GameObject.Find("FadeBlack3").GetComponent<Image>();
                        _alfa3.DOFade(0.0f, 0.5f);

                        GameObject startbtn = GameObject.Find("Canvas").transform.Find("StartGame").gameObject;
                        startbtn.SetActive(false);


                        Text hp = GameObject.Find("FisherHP/Hp").GetComponent<Text>();
                        float f = hp_gage.fillAmount * 10000;
                        int n2 = (int)f;
                        hp.text = n2.ToString();
                        hp_ticks = 1;
                    }
                }
                tick_time = 0f;

            }

            // Reward cooldown: each tick while the reward is unavailable adds one to _rewardcount.
            // Before four video shows the wait is 300 ticks; from the fourth show on it is 86400
            // ticks, and when that ends _videoshowcount is reset.
            if (!_reward)
            {
                _rewardcount += 1;

                if (_videoshowcount < 4)
                {
                    if (_rewardcount >= 5 * 60)
                    {
                        _reward = true;
                        _rewardcount = 0;
                    }
                }
                else
                {
                    if (_rewardcount >= 24 * 60 * 60)
                    {
                        _reward = true;
                        _rewardcount = 0;
                        _videoshowcount = 0;
                    }
                }
                tick_time = 0f;
            }
        }



        //レベルアップ
        if (nextscore < totalscore)
        {

            // Level-up fires when totalscore is strictly above nextscore. The new threshold is (2
            // × totalscore + 20 × old level) / 2 with integer division. For example, totalscore 11
            // at level 1 gives (22 + 20) / 2 = 21, so the level becomes 2 and nextscore 21. The
            // work runs in the sequence's OnStart callback, which also stores LEVEL and NEXTSCORE.
            GameObject Alart = GameObject.Find("LevelAlart");
            var sequence = DOTween.Sequence();
            sequence
            .OnStart(() =>
            {
                cc_a = totalscore * 2;
                cc_b = level * 20;
                cc_total = (cc_a + cc_b) / 2;
                level++;
                nextscore = cc_total;
                PlayerPrefs.SetInt("LEVEL", level);
                PlayerPrefs.SetInt("NEXTSCORE", cc_total);
                levelText.text = level.ToString();
                levelText2.text = level.ToString();
                levelText3.text = level.ToString();

                if (!_glass)
                {
                    // The food glass is offered only at these levels, and only once while this
                    // component exists, because _glass stays true afterwards. It is parented under
                    // Place/Beach/BG and shown with the NewAlart4 badge.
                    if (level == 3 || level == 5 || level == 10 || level == 20 || level == 30 || level == 35 || level == 40 || level == 45 || level == 50 || level == 55)
                    {
                        var foodGlass = Resources.Load<GameObject>("Prefabs/Turo/FoodGlass");

                        GameObject _food_back = GameObject.Find("Place/Beach/BG");
                        GameObject _ins_glass = Instantiate(foodGlass);
                        _ins_glass.transform.SetParent(_food_back.transform, false);
                        _ins_glass.name = "FoodGlass";

                        GameObject _new_food_glass = GameObject.Find("Canvas").transform.Find("NewAlart4").gameObject;
                        _new_food_glass.SetActive(true);
                        _newalart4 = true;
                        _glass = true;

                    }
                }


                // Book pages unlock at these levels. Each unlock adds two pages, stores MAXPAGE,
                // shows the page buttons and the NewAlart5B badge, and plays sound 22.
                if (level == 3 || level == 7 || level == 10 || level == 15 || level == 20 || level == 30 || level == 40 || level == 50 || level == 60) 
                {
                    _MaxBookPage = _MaxBookPage + 2;
                    GameObject btn_Next = GameObject.Find("Canvas").transform.Find("Book").transform.Find("btn_next").gameObject;
                    btn_Next.SetActive(true);

                    GameObject btn_Prev = GameObject.Find("Canvas").transform.Find("Book").transform.Find("btn_prev").gameObject;
                    btn_Prev.SetActive(true);

                    PlayerPrefs.SetInt("MAXPAGE", _MaxBookPage);

                    GameObject _g_page = GameObject.Find("Canvas").transform.Find("NewAlart5B").gameObject;
                    _g_page.SetActive(true);
                    _newalart5 = true;
                    _newalart5B = true;
                    SoundManager.Instance.PlaySE(22);
                }


                // Sound 2 plays on every level-up, after the page sound when there is one.
                SoundManager.Instance.PlaySE(2);

            })
            .Append(Alart.transform.DOLocalMoveX(0.0f, 2f))
            .Append(Alart.transform.DOLocalMoveX(-1400.0f, 3f))
            .Append(Alart.transform.DOLocalMoveY(1800.0f, 0.3f))
            .Append(Alart.transform.DOLocalMoveX(2637.0f, 0.3f))
            .Append(Alart.transform.DOLocalMoveY(143.0f, 0.3f));
            // The LevelAlart banner slides to x 0 over 2 s, then to x -1400 over 3 s, then moves
            // up, across and down in three 0.3 s steps, about 5.9 s in all.
            sequence.Play();
            // A zero-duration tween sets the banner's local x to 1778.
            Alart.transform.DOLocalMoveX(1778.0f, 0f);
        }


        //図鑑
        if (Kill_Blow > 0)
        {
            // Catalogue: each species with at least one catch has its node and icon turned white,
            // shows its count after a fixed label, and saves its counter under its KILL_* key. All
            // of this repeats every frame for every caught species.
            Image zukan1 = GameObject.Find("Zukan/Content/Node01").GetComponent<Image>();
            zukan1.color = Color.white;
            zukan1.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/Node01/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_Blow;
            PlayerPrefs.SetInt("KILL_BLOW", Kill_Blow);
            PlayerPrefs.Save();
        }

        if (Kill_BlowRed > 0)
        {
            Image BlowRed = GameObject.Find("Zukan/Content/Node02").GetComponent<Image>();
            BlowRed.color = Color.white;
            BlowRed.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/Node02/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_BlowRed;
            PlayerPrefs.SetInt("KILL_BLOWRED", Kill_BlowRed);
            PlayerPrefs.Save();
        }

        if (Kill_BlowYellow > 0)
        {
            Image BlowYellow = GameObject.Find("Zukan/Content/Node03").GetComponent<Image>();
            BlowYellow.color = Color.white;
            BlowYellow.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/Node03/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_BlowYellow;
            PlayerPrefs.SetInt("KILL_BLOWYELLOW", Kill_BlowYellow);
            PlayerPrefs.Save();
        }

        // Uni uses Node04 and Shark uses Node05, even though the fields and loads list Shark
        // first. A new species needs its own node path here.
        if (Kill_Uni > 0)
        {
            Image uni = GameObject.Find("Zukan/Content/Node04").GetComponent<Image>();
            uni.color = Color.white;
            uni.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/Node04/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_Uni;
            PlayerPrefs.SetInt("KILL_UNI", Kill_Uni);
            PlayerPrefs.Save();
        }

        if (Kill_Shark > 0)
        {
            Image shark = GameObject.Find("Zukan/Content/Node05").GetComponent<Image>();
            shark.color = Color.white;
            shark.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/Node05/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_Shark;
            PlayerPrefs.SetInt("KILL_SHARK", Kill_Shark);
            PlayerPrefs.Save();
        }

        if (Kill_FishA > 0)
        {
            // Fish A to L also swap the node icon to Textures/Fish/<letter>, so the picture
            // appears only after the first catch. The three blowfish, Uni and Shark only change
            // colour.
            Image fishA = GameObject.Find("Zukan/Content/NodeA").GetComponent<Image>();
            fishA.color = Color.white;
            fishA.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishA");
            fishA.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeA/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishA;
            PlayerPrefs.SetInt("KILL_FISHA", Kill_FishA);
            PlayerPrefs.Save();
        }

        if (Kill_FishB > 0)
        {
            Image fishB = GameObject.Find("Zukan/Content/NodeB").GetComponent<Image>();
            fishB.color = Color.white;
            fishB.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishB");
            fishB.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeB/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishB;
            PlayerPrefs.SetInt("KILL_FISHB", Kill_FishB);
            PlayerPrefs.Save();
        }

        if (Kill_FishC > 0)
        {
            Image fishC = GameObject.Find("Zukan/Content/NodeC").GetComponent<Image>();
            fishC.color = Color.white;
            fishC.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishC");
            fishC.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeC/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishC;
            PlayerPrefs.SetInt("KILL_FISHC", Kill_FishC);
            PlayerPrefs.Save();
        }

        if (Kill_FishD > 0)
        {
            Image fishD = GameObject.Find("Zukan/Content/NodeD").GetComponent<Image>();
            fishD.color = Color.white;
            fishD.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishD");
            fishD.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeD/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishD;
            PlayerPrefs.SetInt("KILL_FISHD", Kill_FishD);
            PlayerPrefs.Save();
        }

        if (Kill_FishE > 0)
        {
            Image fishE = GameObject.Find("Zukan/Content/NodeE").GetComponent<Image>();
            fishE.color = Color.white;
            fishE.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishE");
            fishE.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeE/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishE;
            PlayerPrefs.SetInt("KILL_FISHE", Kill_FishE);
            PlayerPrefs.Save();
        }

        if (Kill_FishF > 0)
        {
            Image fishF = GameObject.Find("Zukan/Content/NodeF").GetComponent<Image>();
            fishF.color = Color.white;
            fishF.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishF");
            fishF.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeF/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishF;
            PlayerPrefs.SetInt("KILL_FISHF", Kill_FishF);
            PlayerPrefs.Save();
        }

        if (Kill_FishG > 0)
        {
            Image fishG = GameObject.Find("Zukan/Content/NodeG").GetComponent<Image>();
            fishG.color = Color.white;
            fishG.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishG");
            fishG.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeG/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishG;
            PlayerPrefs.SetInt("KILL_FISHG", Kill_FishG);
            PlayerPrefs.Save();
        }

        if (Kill_FishH > 0)
        {
            Image fishH = GameObject.Find("Zukan/Content/NodeH").GetComponent<Image>();
            fishH.color = Color.white;
            fishH.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishH");
            fishH.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeH/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishH;
            PlayerPrefs.SetInt("KILL_FISHH", Kill_FishH);
            PlayerPrefs.Save();
        }

        if (Kill_FishI > 0)
        {
            Image fishI = GameObject.Find("Zukan/Content/NodeI").GetComponent<Image>();
            fishI.color = Color.white;
            fishI.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishI");
            fishI.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeI/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishI;
            PlayerPrefs.SetInt("KILL_FISHI", Kill_FishI);
            PlayerPrefs.Save();
        }

        if (Kill_FishJ > 0)
        {
            Image fishJ = GameObject.Find("Zukan/Content/NodeJ").GetComponent<Image>();
            fishJ.color = Color.white;
            fishJ.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishJ");
            fishJ.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeJ/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishJ;
            PlayerPrefs.SetInt("KILL_FISHJ", Kill_FishJ);
            PlayerPrefs.Save();
        }

        if (Kill_FishK > 0)
        {
            Image fishK = GameObject.Find("Zukan/Content/NodeK").GetComponent<Image>();
            fishK.color = Color.white;
            fishK.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishK");
            fishK.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeK/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishK;
            PlayerPrefs.SetInt("KILL_FISHK", Kill_FishK);
            PlayerPrefs.Save();
        }

        if (Kill_FishL > 0)
        {
            Image fishL = GameObject.Find("Zukan/Content/NodeL").GetComponent<Image>();
            fishL.color = Color.white;
            fishL.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Fish/FishL");
            fishL.transform.GetChild(0).GetComponent<Image>().color = Color.white;

            Text t1 = GameObject.Find("Zukan/Content/NodeL/GetScore").GetComponent<Text>();
            t1.text = "捕獲数:" + Kill_FishL;
            PlayerPrefs.SetInt("KILL_FISHL", Kill_FishL);
            PlayerPrefs.Save();
        }

        if (_inv)
        {
            GameObject mix_cell = GameObject.Find("Canvas/Inventory/ITEM_MIX/Sheet/Cell_3_Mix");
            GameObject inventory_get_cell = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");

            // Only the mix cell's first child is checked. Any name other than the empty
            // placeholder switches the whole grid to the dark tint.
            if (mix_cell.transform.GetChild(0).name != "Item_non(Clone)")
            {
                for (int c = 0; c < 20; c++)
                {
                    inventory_get_cell.transform.GetChild(c).GetComponent<Image>().color = new Color(11.0f / 255.0f, 34.0f / 255.0f, 56.0f / 255.0f);
                }
            }
            else
            {
                for (int c = 0; c < 20; c++)
                {
                    inventory_get_cell.transform.GetChild(c).GetComponent<Image>().color = new Color(17.0f / 255.0f, 127.0f / 255.0f, 234.0f / 255.0f);
                }
            }
        }


        //ゲームクリア
        if (Kill_FishK >= 15 && Kill_BlowYellow >= 50 && _ending == true)
        {
            // Ending setup runs every frame while at least 15 FishK and 50 yellow blowfish have
            // been caught and the ending is pending. It hides the button bar and slot machine,
            // turns on the FishL spawner, turns off the other spawners, and tweens the sky, sea,
            // water and ground to darker colours over 5 seconds. It keeps repeating until a FishL
            // catch clears _ending in the next block.
            GameObject localbtn = GameObject.Find("Canvas").transform.Find("Button").gameObject;
            localbtn.SetActive(false);

            GameObject _slotmachine = GameObject.Find("Place").transform.Find("Coast").transform.Find("slotmachine").gameObject;
            _slotmachine.SetActive(false);


            GameObject _fishLAppear = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject;
            // This is the only place in this component that turns the FishL spawner on;
            // FishLevel_1 to 4 switch it off.
            _fishLAppear.SetActive(true);

            GameObject _fishBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
            _fishBlowYellow.SetActive(false);

            GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
            _fishBlow2.SetActive(false);

            GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
            _fishBlow1.SetActive(false);


            GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
            _fishA.SetActive(false);

            GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
            _fishB.SetActive(false);

            GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
            _fishC.SetActive(false);

            GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
            _fishD.SetActive(false);

            GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
            _fishE.SetActive(false);

            GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
            _fishF.SetActive(false);

            GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
            _fishG.SetActive(false);

            GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
            _fishH.SetActive(false);

            GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
            _fishI.SetActive(false);

            GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
            _fishJ.SetActive(false);

            GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
            _fishK.SetActive(false);

            GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
            _shark.SetActive(false);

            GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
            _uni.SetActive(false);

            GameObject _bg_etc = GameObject.Find("Place").transform.Find("Coast").transform.Find("BG").transform.Find("BG_etc").gameObject;
            _bg_etc.SetActive(false);

            SpriteRenderer _bg_sky = GameObject.Find("Place/Coast/BG/BG_Sky").GetComponent<SpriteRenderer>();
            _bg_sky.DOColor(new Color(26.0f / 255.0f, 40.0f / 255.0f, 71.0f / 255.0f), 5.0f);

            GameObject _sea = GameObject.Find("Place/Coast/BG/BG_Sea");
            Animator _ani = _sea.GetComponent<Animator>();
            // Turning off the sea Animator stops its animation before the sea colour tween starts.
            _ani.enabled = false;

            SpriteRenderer _sea_sprite = GameObject.Find("Place/Coast/BG/BG_Sea").GetComponent<SpriteRenderer>();
            _sea_sprite.DOColor(new Color(49.0f / 255.0f, 21.0f / 255.0f, 39.0f / 255.0f), 5.0f);

            SpriteRenderer _w_top = GameObject.Find("Place/Coast/BG/Water_Top").GetComponent<SpriteRenderer>();
            _w_top.DOColor(new Color(33.0f / 255.0f, 16.0f / 255.0f, 51.0f / 255.0f), 5.0f);

            SpriteRenderer _g_1 = GameObject.Find("Place/Coast/BG/Ground_1").GetComponent<SpriteRenderer>();
            _g_1.DOColor(new Color(43.0f / 255.0f, 41.0f / 255.0f, 14.0f / 255.0f), 5.0f);

            SpriteRenderer _g_2 = GameObject.Find("Place/Coast/BG/Ground_2").GetComponent<SpriteRenderer>();
            _g_2.DOColor(new Color(28.0f / 255.0f, 28.0f / 255.0f, 12.0f / 255.0f), 5.0f);




            SoundManager.Instance.StopBGM_FadeOut(0, 1);
        }

        // The first FishL catch while the ending is pending slides in the tuto5 window, plays
        // sound 10 and dims the screen. It then clears _ending and stores ENDINGSWITCH as 1, so
        // neither ending block runs again, also after a restart.
        if (Kill_FishL > 0 && _ending == true)
        {
            SoundManager.Instance.PlaySE(10);
            GameObject _endingwind = GameObject.Find("Canvas").transform.Find("tuto5").gameObject;
            _endingwind.transform.DOLocalMoveX(0f, 0.5f);

            Image _alfa = GameObject.Find("FadeBlack").GetComponent<Image>();
            DOTween.ToAlpha(
                () => _alfa.color, color => _alfa.color = color, 0.8f, 0.5f);

            _ending = false;
            PlayerPrefs.SetInt("ENDINGSWITCH", 1);
        }
    }

    /// <summary>
    /// Single entry point for changing the bait: it stores the state first, then OnGameStateChanged
    /// applies the spawner setup and STATE_NO. Start calls it with the restored bait.
    /// </summary>
    public void SetCurrentState(GameState state)
    {
        currentGameState = state;
        OnGameStateChanged(currentGameState);
    }

    /////////////////////ゲームステート更新魚出現//////////////////////
    void OnGameStateChanged(GameState state)
    {
        // Each bait state runs its FishLevel setup and writes its number to STATE_NO, the key
        // Start reads back. Only FOOD_NONE calls Save itself; the others are written by a later
        // Save, such as the one in the Update bait tick. FOOD_MAX and unknown states do nothing.
        switch (state)
        {
            case GameState.FOOD_1:
                //食経過時間で魚出現


                FishLevel_1();
                PlayerPrefs.SetInt("STATE_NO", 1);

                break;

            case GameState.FOOD_2:
                FishLevel_2();
                PlayerPrefs.SetInt("STATE_NO", 2);
                break;

            case GameState.FOOD_3:
                FishLevel_3();
                PlayerPrefs.SetInt("STATE_NO", 3);
                break;

            case GameState.FOOD_4:
                FishLevel_4();
                PlayerPrefs.SetInt("STATE_NO", 4);
                break;

            case GameState.FOOD_5:
                FishLevel_5();
                PlayerPrefs.SetInt("STATE_NO", 5);
                break;

            case GameState.FOOD_NONE:
                //釣具絵、餌絵消
                FishLevel_0();
                PlayerPrefs.SetInt("STATE_NO", 0);
                PlayerPrefs.Save();
                break;

            case GameState.FOOD_MAX:
                break;

            default:
                break;

        }
    }

    /////////////////////////食経過時間関数////////////////////////////
    void foodtime(float _foodtime)//制御したい時間を_foodtimeに入れる
    {
        // Restores the bait gauge from the time since the Foodkey timestamp, stored as a ToBinary
        // string; this component reads that key but never writes it. With nothing saved the
        // default is now, which gives a full gauge. The gauge is 1 minus elapsed time over the
        // full duration: a 900 second bait with 300 seconds gone gives 1 - 300/900 ≈ 0.667.
        DateTime dt = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Foodkey", DateTime.Now.ToBinary().ToString())));
        TimeSpan ts = DateTime.Now - dt;

        double seconds = ts.TotalSeconds;

        Image FoodHp = GameObject.Find("Canvas/FoodTool/Fill/Gage").GetComponent<Image>();
        float foodhp = PlayerPrefs.GetFloat("FOOD_HP", 0.0f);
        float used_hp = (float)seconds / _foodtime;

        // Once the full duration has passed, the gauge is set to empty and the bait object in the
        // food cell is destroyed.
        if ((float)seconds >= _foodtime)
        {
            FoodHp.fillAmount = 0.0f;
            GameObject food_cell = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
            Destroy(food_cell.transform.GetChild(0).gameObject);
        }
        else
        {
            foodhp = 1f - used_hp;
            if (foodhp <= 0.0f)
            {
                GameObject food_cell = GameObject.Find("FoodTool/FOOD_USED/Sheet/Cell");
                Destroy(food_cell.transform.GetChild(0).gameObject);
            }
            FoodHp.fillAmount = foodhp;
        }
    }

    /// ////////////////////// FISHER LEVEL ////////////////////////////
    ///
    //---------------------餌魚出現、釣り具出現
    void FishLevel_1()
    {
        // Bait 1 turns on the three blowfish spawners, FishA, Shark and Uni, and turns off FishB
        // to FishL. Random.Range with int arguments excludes the upper bound, so the red spawner
        // gets appearTime 2 to 4 and the normal one 1 to 3.
        GameObject _fishLBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
        _fishLBlowYellow.SetActive(true);

        GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
        _fishBlow2.SetActive(true);

        GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
        _fishBlow1.SetActive(true);

        GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
        _fishA.SetActive(true);

        GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
        _fishB.SetActive(false);

        GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
        _fishC.SetActive(false);

        GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
        _fishD.SetActive(false);

        GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
        _fishE.SetActive(false);

        GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
        _fishF.SetActive(false);

        GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
        _fishG.SetActive(false);

        GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
        _fishH.SetActive(false);

        GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
        _fishI.SetActive(false);

        GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
        _fishJ.SetActive(false);

        GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
        _fishK.SetActive(false);

        GameObject _fishL = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject;
        _fishL.SetActive(false);

        GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
        _shark.SetActive(true);

        GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
        _uni.SetActive(true);


        Appear_BlowRed blowRed = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.GetComponent<Appear_BlowRed>();
        blowRed.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowRed.appearTime = UnityEngine.Random.Range(2, 5);

        Appear_BlowNormal blowNormal = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.GetComponent<Appear_BlowNormal>();
        blowNormal.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowNormal.appearTime = UnityEngine.Random.Range(1, 4);
    }

    /// <summary>
    /// Bait 2 is like bait 1 with FishC also on. FishB unlocks at 100 FishA catches and FishD at 50
    /// FishC catches, and both blowfish spawners use appearTime 4 to 7. The gated fish are only
    /// switched on here, never off, so below their threshold they keep whatever state an earlier
    /// setup left them in.
    /// </summary>
    void FishLevel_2()
    {
        GameObject _fishLBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
        _fishLBlowYellow.SetActive(true);

        GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
        _fishBlow2.SetActive(true);

        GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
        _fishBlow1.SetActive(true);

        GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
        _fishA.SetActive(true);

        //which fishA catching count  100
        if (Kill_FishA >= 100)
        {
            GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
            _fishB.SetActive(true);
        }



        GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
        _fishC.SetActive(true);


        // which fish catching count 50
        if (Kill_FishC >= 50)
        {
            GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
            _fishD.SetActive(true);
        }


        GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
        _fishE.SetActive(false);

        GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
        _fishF.SetActive(false);

        GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
        _fishG.SetActive(false);

        GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
        _fishH.SetActive(false);

        GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
        _fishI.SetActive(false);

        GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
        _fishJ.SetActive(false);

        GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
        _fishK.SetActive(false);

        GameObject _fishL = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject;
        _fishL.SetActive(false);

        GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
        _shark.SetActive(true);

        GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
        _uni.SetActive(true);

        Appear_BlowRed blowRed = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.GetComponent<Appear_BlowRed>();
        blowRed.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowRed.appearTime = UnityEngine.Random.Range(4, 8);

        Appear_BlowNormal blowNormal = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.GetComponent<Appear_BlowNormal>();
        blowNormal.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowNormal.appearTime = UnityEngine.Random.Range(4, 8);
    }

    /// <summary>
    /// Bait 3 turns FishC off and FishF on. FishB, FishD and FishE are gated by 100 FishA, 50 FishC
    /// and 40 Shark catches, and spawn counts and times match bait 1.
    /// </summary>
    void FishLevel_3()
    {
        GameObject _fishLBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
        _fishLBlowYellow.SetActive(true);

        GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
        _fishBlow2.SetActive(true);

        GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
        _fishBlow1.SetActive(true);

        GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
        _fishA.SetActive(true);

        if (Kill_FishA >= 100)
        {
            GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
            _fishB.SetActive(true);
        }

        GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
        _fishC.SetActive(false);

        if (Kill_FishC >= 50)
        {
            GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
            _fishD.SetActive(true);
        }

        if (Kill_Shark >= 40)
        {
            GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
            _fishE.SetActive(true);
        }

        GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
        _fishF.SetActive(true);

        GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
        _fishG.SetActive(false);

        GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
        _fishH.SetActive(false);

        GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
        _fishI.SetActive(false);

        GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
        _fishJ.SetActive(false);

        GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
        _fishK.SetActive(false);

        GameObject _fishL = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject;
        _fishL.SetActive(false);

        GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
        _shark.SetActive(true);

        GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
        _uni.SetActive(true);

        Appear_BlowRed blowRed = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.GetComponent<Appear_BlowRed>();
        blowRed.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowRed.appearTime = UnityEngine.Random.Range(2, 5);

        Appear_BlowNormal blowNormal = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.GetComponent<Appear_BlowNormal>();
        blowNormal.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowNormal.appearTime = UnityEngine.Random.Range(1, 4);
    }

    /// <summary>
    /// Bait 4 turns Shark, Uni, FishB and FishC off and FishF and FishH on. FishD, FishE, FishG and
    /// FishI unlock at 50 FishC, 40 Shark, 10 Uni and 20 FishE catches. The normal blowfish spawner
    /// gets a larger count than in the other baits.
    /// </summary>
    void FishLevel_4()
    {
        GameObject _fishLBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
        _fishLBlowYellow.SetActive(true);

        GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
        _fishBlow2.SetActive(true);

        GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
        _fishBlow1.SetActive(true);

        GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
        _fishA.SetActive(true);

        GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
        _fishB.SetActive(false);

        GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
        _fishC.SetActive(false);

        if (Kill_FishC >= 50)
        {
            GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
            _fishD.SetActive(true);
        }

        if (Kill_Shark >= 40)
        {
            GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
            _fishE.SetActive(true);
        }

        GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
        _fishF.SetActive(true);

        if (Kill_Uni >= 10)
        {
            GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
            _fishG.SetActive(true);
        }

        GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
        _fishH.SetActive(true);

        if (Kill_FishE >= 20)
        {
            GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
            _fishI.SetActive(true);
        }

        GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
        _fishJ.SetActive(false);

        GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
        _fishK.SetActive(false);

        GameObject _fishL = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject;
        _fishL.SetActive(false);

        GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
        _uni.SetActive(false);

        GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
        _shark.SetActive(false);

        Appear_BlowRed blowRed = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.GetComponent<Appear_BlowRed>();
        blowRed.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowRed.appearTime = UnityEngine.Random.Range(4, 8);

        Appear_BlowNormal blowNormal = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.GetComponent<Appear_BlowNormal>();
        blowNormal.max = UnityEngine.Random.Range(6, 10);//ランダムで6~9が生成
        blowNormal.appearTime = UnityEngine.Random.Range(1, 4);
    }

    /// <summary>
    /// Bait 5 turns FishC, FishF and FishG on and FishB, FishD, FishH, Shark and Uni off. FishE,
    /// FishI, FishJ and FishK unlock at 40 Shark, 20 FishE, 20 FishH and 100 FishD catches. FishL
    /// is not touched here, and counts and times match bait 1.
    /// </summary>
    void FishLevel_5()
    {
        GameObject _fishLBlowYellow = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Yellow").gameObject;
        _fishLBlowYellow.SetActive(true);

        GameObject _fishBlow2 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject;
        _fishBlow2.SetActive(true);

        GameObject _fishBlow1 = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject;
        _fishBlow1.SetActive(true);

        GameObject _fishA = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject;
        _fishA.SetActive(true);

        GameObject _fishB = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishB").gameObject;
        _fishB.SetActive(false);

        GameObject _fishC = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishC").gameObject;
        _fishC.SetActive(true);

        GameObject _fishD = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishD").gameObject;
        _fishD.SetActive(false);

        if (Kill_Shark >= 40)
        {
            GameObject _fishE = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishE").gameObject;
            _fishE.SetActive(true);
        }

        GameObject _fishF = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishF").gameObject;
        _fishF.SetActive(true);

        GameObject _fishG = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishG").gameObject;
        _fishG.SetActive(true);

        GameObject _fishH = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishH").gameObject;
        _fishH.SetActive(false);

        if (Kill_FishE >= 20)
        {
            GameObject _fishI = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishI").gameObject;
            _fishI.SetActive(true);
        }

        if (Kill_FishH >= 20)
        {
            GameObject _fishJ = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishJ").gameObject;
            _fishJ.SetActive(true);
        }

        if (Kill_FishD >= 100)
        {
            GameObject _fishK = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_FishK").gameObject;
            _fishK.SetActive(true);
        }

        GameObject _uni = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject;
        _uni.SetActive(false);

        GameObject _shark = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject;
        _shark.SetActive(false);

        Appear_BlowRed blowRed = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.GetComponent<Appear_BlowRed>();
        blowRed.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowRed.appearTime = UnityEngine.Random.Range(2, 5);

        Appear_BlowNormal blowNormal = GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.GetComponent<Appear_BlowNormal>();
        blowNormal.max = UnityEngine.Random.Range(4, 6);//ランダムで4~5が生成
        blowNormal.appearTime = UnityEngine.Random.Range(1, 4);
    }

    /// <summary>
    /// No bait: the food cell's child is replaced by the Item_non placeholder, and the whole
    /// FishsAppear parent is turned off, which hides every spawner at once. FishLevel_1 to 5 only
    /// switch the children, so the spawners stay hidden until appearFish_true turns the parent back
    /// on.
    /// </summary>
    void FishLevel_0()//エサ切れ
    {

        GameObject food_cell0 = GameObject.Find("Canvas/FoodTool/FOOD_USED/Sheet/Cell");
        Destroy(food_cell0.transform.GetChild(0).gameObject);
        GameObject item0 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
        item0.transform.SetParent(food_cell0.transform, false);

        GameObject _fishs = GameObject.Find("Place/Coast/FishsAppear");
        _fishs.SetActive(false);

        // The bait prompt on StartGame appears at most once, while _alart is still true, and never
        // during the tutorial. The food cell gets the dark olive tint together with it.
        if (_alart && !_tutoswitch)
        {
            GameObject Alart2 = GameObject.Find("Canvas").transform.Find("StartGame").gameObject;//エサをまきましょう
            Alart2.SetActive(true);
            Text UI2 = GameObject.Find("StartGame/Text").GetComponent<Text>();
            UI2.text = "エサをまきましょう";
            _alart = false;

            GameObject food_cell = GameObject.Find("Canvas/FoodTool/FOOD_USED/Sheet/Cell");
            Image food_img0 = food_cell.GetComponent<Image>();
            food_img0.color = new Color(66f / 255f, 63.0f / 255.0f, 27.0f / 255.0f, 1.0f);
        }
    }

    /// <summary>
    /// Leaving the game saves when it was left under "key", which Start reads for the offline
    /// stamina refill.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        // Only pausing writes the timestamp; resuming does not. Start is the only reader in this
        // component, so the refill counts the time from the last pause to the next launch.
        if (pause)
        {
            PlayerPrefs.SetString("key", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Turns the FishsAppear parent back on after FishLevel_0 turned it off. The child spawners
    /// keep the on or off states from the last FishLevel setup.
    /// </summary>
    void appearFish_true()//防衛魚出現
    {
        GameObject _place = GameObject.Find("Place");
        GameObject _coast = _place.transform.Find("Coast").gameObject;
        GameObject _fishs = _coast.transform.Find("FishsAppear").gameObject;
        _fishs.SetActive(true);
    }
}
