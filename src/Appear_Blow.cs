/*
 * Turns left clicks in the coast scene into catches, coin pickups, glass taps and item pickups.
 * Each new click casts a ray from the cursor against the Fishs layer, and the hit collider's tag
 * picks the branch. Fish and shark catches need fisher HP above 0 and the right equipped tool, and
 * most fish also need a minimum GameManager level. A catch then calls _drop to charge HP, add
 * score or a coin, and save to PlayerPrefs, followed by _nextlevelon to refresh the HUD and _voice
 * for a spoken line. Ray sets blow_switch on a catch, and Update turns it into the boat's hook-up
 * animation flag in the same frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds only per-species catch counts and a few click-state flags. Level, scores, stock count,
/// inventory count and scene flags are read from and written to GameManager.Instance, and every UI
/// or scene object is looked up by path when it is needed.
/// </summary>
public class Appear_Blow : MonoBehaviour
{

    public static Appear_Blow Instance;

    /// <summary>
    /// Fisher HP gauge. _drop re-fetches it from Canvas/FisherHP/Gage before each non-coin charge,
    /// so that path replaces whatever the Inspector assigned. FisherHPSave reads its fill.
    /// </summary>
    public Image ItemlifeGage;
    /// <summary>
    /// Food gauge. _drop re-fetches it from Canvas/FoodTool/Fill/Gage and only reads it: an exactly
    /// empty fill switches the game state. FoodHPSave stores its fill.
    /// </summary>
    public Image FoodlifeGage;

    /// <summary>
    /// Each of these per-species counts rises by one on a successful catch, together with the
    /// matching Kill_ counter on GameManager. The shark case has no count here and raises only
    /// GameManager's Kill_Shark.
    /// </summary>
    public int blow_kill;          //魚討伐数
    public int blowRed_kill;
    public int blowYellow_kill;
    public int Uni_kill;
    public int FishA_kill;
    public int FishB_kill;
    public int FishC_kill;
    public int FishD_kill;
    public int FishE_kill;
    public int FishF_kill;
    public int FishG_kill;
    public int FishH_kill;
    public int FishI_kill;
    public int FishJ_kill;
    public int FishK_kill;
    public int FishL_kill;


    /// <summary>
    /// Set true by Ray on a catch and cleared in the same Update frame. A catch therefore writes
    /// Is_HookUp true once, on the frame the button goes down.
    /// </summary>
    private bool blow_switch;


    public LayerMask mask;  //フィールドにレイヤーマスク型の変数を追加する
    /// <summary>
    /// Ray length in world units. Ray sets it to 15 on every call, and both the debug line and the
    /// physics cast use that same length.
    /// </summary>
    private int distance;   //Rayを表示する距離
    /// <summary>
    /// Failed shark clicks since the last shark bubble. Ray shows the bubble again when this reads
    /// 10 before it is raised.
    /// </summary>
    private int SpeechSwitch_Shark_count;
    /// <summary>
    /// Starts true, so the first failed shark click always gets a bubble. After that the count
    /// above decides.
    /// </summary>
    private bool SpeechSwitch_Shark = true;
    /// <summary>
    /// Guards the level-too-low bubble. While one is alive, clicks on locked fish show no further
    /// bubble, and the bubble's own sequence clears the flag when it is destroyed.
    /// </summary>
    private bool SpeechSwitch;
    /// <summary>
    /// Glasses cleared so far. The sixth cleared glass spawns the power item and resets this to 0.
    /// </summary>
    private int ct;

    /// <summary>
    /// _drop sets this from the equipped tool's name just before it scales the HP cost. A tool name
    /// missing from that switch leaves the previous value, which is 0 until a listed tool has been
    /// used once.
    /// </summary>
    private float _hprate;//使用道具に応じたHP消費倍率



    /// <summary>
    /// Scratch list for ItemSave. It gets exactly 20 entries per call and is cleared at the end, so
    /// indices 0 to 19 line up with cells 1 to 20.
    /// </summary>
    List<GameObject> ItemList = new List<GameObject>();


    private void Start()
    {
        // Starts with no pending hook-up, so the boat animation is only raised after a real catch.
        blow_switch = false;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the button is held, but only the frame it goes down
        // raycasts, so one long press acts once. Each catch disables the hit collider at once so
        // that the same fish is not counted again before it is destroyed.
        if (Input.GetKey(KeyCode.Mouse0))
        {

            if (Input.GetKeyDown(KeyCode.Mouse0)) Ray();
            // blow_switch can only be true here when the Ray call just above caught something this
            // frame, so Is_HookUp goes true on the press frame. Each later held frame sets it
            // false again. If the button is released right after the press frame, the flag stays
            // true until the next press.
            if (blow_switch == true)
            {
                // The boat's animator is looked up by its scene path on every held frame rather
                // than cached.
                GameObject Anim = GameObject.Find("Place/Coast/Boat_Fisher/Blow_Anim");
                Animator _anim = Anim.GetComponent<Animator>();
                _anim.SetBool("Is_HookUp", true);

                // Clearing the flag sends the next held frame into the else branch, which lowers
                // the hook-up flag.
                this.blow_switch = false;
            }
            else
            {
                GameObject Anim = GameObject.Find("Place/Coast/Boat_Fisher/Blow_Anim");
                Animator _anim = Anim.GetComponent<Animator>();
                _anim.SetBool("Is_HookUp", false);
            }

        }


    }

    /// <summary>
    /// Handles one click. The first tag switch (fish, shark, coin) runs only while the fisher gauge
    /// is above 0. When the gauge is empty on the coast, the rest message is shown instead. The
    /// second switch (glass, item) runs whatever the HP. A click that hits nothing on the Fishs
    /// layer within 15 units does nothing at all.
    /// </summary>
    void Ray()
    {
        RaycastHit _hit;//レイが当たった物の情報を入れるための変数
        // Camera.main is used for the cast, so the scene's main camera decides what is under the
        // cursor.
        Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);//Rayを飛ばす

        distance = 15;//Rayの距離を15に設定

        //シーン上で見えるように、赤色のレイを設定した時間だけ表示する
        Debug.DrawRay(_ray.origin, _ray.direction * distance, Color.red, 1.0f, false);

        //Rayがぶつかったオブジェクトの情報を、hitに返す
        if (Physics.Raycast(_ray, out _hit, distance, LayerMask.GetMask(new string[] { "Fishs" })))
        {
            // The gauge's fill runs from 0 to 1. Catches lower it through _drop, and wrong-tool
            // penalties lower it through _hp_look.
            Image lifeGage_rp = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
            // Any positive fill allows a catch attempt. The cost of the catch itself is charged
            // later in _drop and can take the fill to 0.
            if (lifeGage_rp.fillAmount > 0)
            {



                //------------------------------------------
                // 使用道具判別（GameObject比較）
                //------------------------------------------
                //使用道具格納Cell
                GameObject _tool_cell = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                //Cellに格納されているアイテム
                GameObject _tool = _tool_cell.transform.GetChild(0).gameObject;


                //当たった物のタグで処理を分ける
                switch (_hit.collider.tag)
                {
                    // BlowFish has no level gate. Six tools catch it: Item_def3, Item10, Item09,
                    // Item18, Item19 and Item20, compared against the GameObject name of the child
                    // in the equipped-tool cell.
                    case "BlowFish":
                        if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                        {
                            // Disabling the collider first keeps a second click from catching
                            // this fish twice during its 1 s exit.
                            _hit.collider.enabled = false;
                            Vector3 initialPosition = this.transform.position;
                            // The Is_Damage flag is set on the first Animator found in the fish's
                            // hierarchy, starting from the hit collider.
                            Animator Anim = _hit.collider.GetComponentInChildren<Animator>();
                            Anim.SetBool("Is_Damage", true);
                            // The fish slides toward local (-1, 4, -5) over 1 s. The Destroy below
                            // uses the same 1 s delay, so the fish vanishes as the move ends.
                            _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5f), 1f);

                            Destroy(_hit.collider.gameObject, 1f);
                            // Update reads this in the same frame to raise the boat's hook-up
                            // animation.
                            blow_switch = true;
                            blow_kill += 1;
                            GameManager.Instance.Kill_Blow += 1;

                            // Reward: 0.002 HP before the tool rate, 10 score, no extra smoke
                            // scale, bone_select 1 (the bone01 prefab) and 1 toward totalscore. On
                            // _drop's coin roll, only the smoke and totalscore parts apply.
                            _drop(_hit.point.x, _hit.point.y, 0.002f, 10, 0, 1, 1);
                            // Called after _drop so that the next-level count and the HP text
                            // already include this catch's totalscore and HP change.
                            _nextlevelon();
                            _voice(1, 4);
                        }
                        else
                        {
                            // The collider is off for the whole spin below, so the same fish
                            // cannot be clicked again mid-spin.
                            _hit.collider.enabled = false;
                            _nondoug();

                            // Spins 720 degrees about X, relative to the current rotation, over
                            // 0.5 s. OnComplete turns the collider back on, so the fish can be
                            // tried again half a second later. Blowfish-type fish carry no HP
                            // penalty for the wrong tool.
                            var seq = DOTween.Sequence()
                               .OnComplete(() =>
                               _hit.collider.enabled = true)
                               .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                            seq.Play();
                            _voice(7, 9);
                            SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);


                        }

                        break;


                    // BlowFishRed has the same tools, flow and bone as BlowFish, but _drop gives 5
                    // score instead of 10.
                    case "BlowFishRed":
                        if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                        {
                            _hit.collider.enabled = false;
                            Animator Anim = _hit.collider.GetComponentInChildren<Animator>();
                            Anim.SetBool("Is_Damage", true);
                            _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5f), 1f);

                            Destroy(_hit.collider.gameObject, 1f);
                            blow_switch = true;
                            blowRed_kill += 1;
                            GameManager.Instance.Kill_BlowRed += 1;

                            // 0.002 HP before rate, 5 score, bone01, 1 totalscore. With Item_def3
                            // (rate 3.5) that charges 0.007 of the gauge.
                            _drop(_hit.point.x, _hit.point.y, 0.002f, 5, 0, 1, 1);
                            _nextlevelon();
                            _voice(1, 4);

                        }
                        else
                        {
                            _hit.collider.enabled = false;
                            _nondoug();


                            var seq = DOTween.Sequence()
                                .OnComplete(() =>
                                _hit.collider.enabled = true)
                                .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                            seq.Play();
                            _voice(7, 9);
                            SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);


                        }

                        break;


                    // Yellow has the same tools as BlowFish. Besides the usual reward it throws
                    // out a batch of coins at the hit point.
                    case "Yellow":
                        if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                        {
                            _hit.collider.enabled = false;
                            Animator Anim = _hit.collider.GetComponentInChildren<Animator>();
                            Anim.SetBool("Is_Damage", true);
                            _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5f), 1f);

                            Destroy(_hit.collider.gameObject, 1f);
                            blow_switch = true;
                            blowYellow_kill += 1;
                            GameManager.Instance.Kill_BlowYellow += 1;

                            // 0.002 HP, 5 score, 0.2 extra smoke scale, bone01, 1 totalscore.
                            // _drop may add one coin on its own roll, and eleven more follow
                            // below.
                            _drop(_hit.point.x, _hit.point.y, 0.002f, 5, 0.2f, 1, 1);
                            _nextlevelon();
                            _voice(1, 4);

                            // Only this coin is animated: the sequence below lifts it 1.25 up in
                            // 0.15 s, and its OnComplete enables the coin's collider.
                            GameObject _itemicon02 = (GameObject)Instantiate(Resources.Load("Prefabs/Item/Coin"),
                            new Vector3(_hit.point.x, _hit.point.y, -7f),
                            Quaternion.identity);

                            //ドロップ格納コンテンツのinstantiate
                            for (int i = 0; i < 10; i++)
                            {
                                // These ten extra coins are placed at the hit point with no tween.
                                // They stay stacked there with whatever collider state the Coin
                                // prefab has.
                                Instantiate(Resources.Load("Prefabs/Item/Coin"),
                                new Vector3(_hit.point.x, _hit.point.y, -7f),
                                Quaternion.identity);
                            }
                            //落下中クリック防止コルーチン
                            var seq = DOTween.Sequence()
                                .OnComplete(() => _itemicon02.GetComponent<Collider>().enabled = true)
                                .Append(_itemicon02.transform.DOLocalMove(new Vector3(0f, 1.25f, 0), 0.15f).SetRelative());
                            seq.Play();

                        }
                        else
                        {

                            _hit.collider.enabled = false;
                            _nondoug();

                            var seq = DOTween.Sequence()
                                .OnComplete(() => _hit.collider.enabled = true)
                                .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                            seq.Play();
                            _voice(7, 9);
                            SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);


                        }

                        break;




                    // Uni has the same tools. bone_select 14 matches no case in _drop, so no bone
                    // appears, but the HP charge, 10 score and 1 totalscore still apply on a
                    // non-coin roll.
                    case "Uni":
                        if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                        {
                            _hit.collider.enabled = false;
                            Animator Anim = _hit.collider.GetComponentInChildren<Animator>();
                            Anim.SetBool("Is_Damage", true);
                            _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5f), 1f);

                            Destroy(_hit.collider.gameObject, 1f);
                            blow_switch = true;
                            Uni_kill += 1;
                            GameManager.Instance.Kill_Uni += 1;

                            _drop(_hit.point.x, _hit.point.y, 0.002f, 10, 0, 14, 1);
                            _nextlevelon();
                            _voice(1, 4);

                        }
                        else
                        {
                            _hit.collider.enabled = false;
                            _nondoug();


                            var seq = DOTween.Sequence()
                                .OnComplete(() => _hit.collider.enabled = true)
                                .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                            seq.Play();
                            _voice(7, 9);
                            SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);


                        }

                        break;


                    // FishA needs GameManager level 1 or more and accepts the same six tools. Its
                    // catch move ends at z -5.5 rather than -5.
                    case "FishA":
                        //level1以上で釣れるように
                        if (GameManager.Instance.level >= 1)
                        {
                            if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishA_kill += 1;
                                GameManager.Instance.Kill_FishA += 1;

                                // 0.003 HP before rate, e.g. 0.003 * 3.5 = 0.0105 with Item_def3
                                // or 0.003 * 0.5 = 0.0015 with Item19. It also gives 20 score, 0.3
                                // smoke scale, Bone_FishA and 2 totalscore.
                                _drop(_hit.point.x, _hit.point.y, 0.003f, 20, 0.3f, 2, 2);
                                _nextlevelon();
                                _voice(1, 4);
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);



                            }

                        }
                        else
                        {
                            // Level too low: the collider stays enabled and the fish only hops in
                            // place. At most one such bubble exists at a time across all locked
                            // species.
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                // The bubble is fetched back by its clone name through
                                // GameObject.Find rather than from Instantiate's return value. Its
                                // first child carries the TextMesh.
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("まだ釣れない\nレベルを上げよう");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                // DOLocalJump with power 0.4, 4 bounces and 0.5 s duration. When
                                // it completes, the bubble is destroyed and SpeechSwitch cleared,
                                // which allows the next locked-fish bubble.
                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }


                        }



                        break;

                    // FishB needs level 10. Item_def3 is not accepted, leaving Item09, Item10,
                    // Item18, Item19 and Item20.
                    case "FishB":
                        //level10以上で釣れるように
                        if (GameManager.Instance.level >= 10)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishB_kill += 1;
                                GameManager.Instance.Kill_FishB += 1;

                                _drop(_hit.point.x, _hit.point.y, 0.009f, 25, 0.5f, 3, 5);
                                _nextlevelon();
                                _voice(4, 7);

                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool on this species also drains 0.01 straight off the
                                // gauge through _hp_look, without any tool rate.
                                _hp_look(0.01f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);

                            }
                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("重たくて\n釣れない…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }


                        }



                        break;


                    // FishC shares FishB's level 10 gate but accepts all six tools, including
                    // Item_def3, and a wrong tool costs no HP.
                    case "FishC":
                        //level10以上で釣れるように
                        if (GameManager.Instance.level >= 10)
                        {
                            if (_tool.name == "Item_def3" || _tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishC_kill += 1;
                                GameManager.Instance.Kill_FishC += 1;

                                _drop(_hit.point.x, _hit.point.y, 0.005f, 15, 0, 4, 5);
                                _nextlevelon();
                                _voice(1, 4);

                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);



                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("うおぉぉ…\nまだ釣れない…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }


                        break;

                    // FishD needs level 15 and the five tools without Item_def3. A catch also
                    // plays an extra sound through SoundManager, and the GameManager counter is
                    // raised after the reward calls rather than before them.
                    case "FishD":
                        //level15以上で釣れるように
                        if (GameManager.Instance.level >= 15)
                        {
                            if (_tool.name == "Item10" || _tool.name == "Item09"|| _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishD_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.08 HP before rate, 50 score, 1.5 smoke scale, Bone_FishD, 10
                                // totalscore. With Item09 (rate 2.3) the charge is 0.08 * 2.3 =
                                // 0.184 of the gauge.
                                _drop(_hit.point.x, _hit.point.y, 0.08f, 50, 1.5f, 5, 10);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishD += 1;

                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();

                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.03 of the gauge directly.
                                _hp_look(0.03f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("ああ…\nまだ釣れない");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }


                        }
                        break;


                    // FishE needs level 20 and the same five tools as FishD.
                    case "FishE":
                        //level20以上で釣れるように
                        if (GameManager.Instance.level >= 20)
                        {
                            if (_tool.name == "Item10" || _tool.name == "Item09" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishE_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.1 HP before rate, 60 score, 1.5 smoke scale, Bone_FishE, 20
                                // totalscore. With Item20 (rate 0.7) the charge is 0.07.
                                _drop(_hit.point.x, _hit.point.y, 0.1f, 60, 1.5f, 6, 20);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishE += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();

                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.04 of the gauge directly.
                                _hp_look(0.04f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);



                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("ぐぬぬ…\nまだ釣れない");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }

                        break;


                    // FishF needs level 25 and the same five tools.
                    case "FishF":
                        //level25以上で釣れるように
                        if (GameManager.Instance.level >= 25)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishF_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.12 HP before rate, 60 score, 1.5 smoke scale, Bone_FishF, 20
                                // totalscore.
                                _drop(_hit.point.x, _hit.point.y, 0.12f, 60, 1.5f, 7, 20);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishF += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.05 of the gauge directly.
                                _hp_look(0.05f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("駄目…\nとても釣れない…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }
                        break;


                    // FishG needs level 30 and the same five tools.
                    case "FishG":
                        //level30以上で釣れるように
                        if (GameManager.Instance.level >= 30)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishG_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.14 HP before rate, 70 score, 1.5 smoke scale, Bone_FishG, 30
                                // totalscore. With Item18 (rate 1) the charge stays 0.14.
                                _drop(_hit.point.x, _hit.point.y, 0.14f, 70, 1.5f, 8, 30);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishG += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.06 of the gauge directly.
                                _hp_look(0.06f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("ふんが！\nレベルが足りないのか？");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }


                        }
                        break;


                    // FishH needs level 35 and the same five tools.
                    case "FishH":
                        //level35以上で釣れるように
                        if (GameManager.Instance.level >= 35)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishH_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.18 HP before rate, 80 score, 1.5 smoke scale, Bone_FishH, 40
                                // totalscore.
                                _drop(_hit.point.x, _hit.point.y, 0.18f, 80, 1.5f, 9, 40);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishH += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.07 of the gauge directly.
                                _hp_look(0.07f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("くそっ\n駄目だ…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }
                        break;


                    // FishI needs level 50 and the same five tools.
                    case "FishI":
                        //level50以上で釣れるように
                        if (GameManager.Instance.level >= 50)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishI_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.2 HP before rate, 80 score, 1.5 smoke scale, Bone_FishI, 40
                                // totalscore. With Item19 (rate 0.5) the charge is 0.1.
                                _drop(_hit.point.x, _hit.point.y, 0.2f, 80, 1.5f, 10, 40);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishI += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.1 of the gauge directly.
                                _hp_look(0.1f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("駄目駄目…\nレベルあげよう…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }
                        break;


                    // FishJ needs level 60 and the same five tools.
                    case "FishJ":
                        //level60以上で釣れるように
                        if (GameManager.Instance.level >= 60)
                        {
                            if (_tool.name == "Item09" || _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishJ_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // Same HP, score and smoke as FishI, but Bone_FishJ and 50
                                // totalscore.
                                _drop(_hit.point.x, _hit.point.y, 0.2f, 80, 1.5f, 11, 50);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishJ += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.1 of the gauge directly.
                                _hp_look(0.1f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);




                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("今、釣れたら\n奇跡…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }
                        break;

                    // FishK needs level 65, and here Item09 no longer works: only Item10, Item18,
                    // Item19 and Item20 are accepted.
                    case "FishK":
                        //level65以上で釣れるように
                        if (GameManager.Instance.level >= 65)
                        {
                            if (  _tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishK_kill += 1;
                                SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                                // 0.3 HP before rate, 100 score, 1.5 smoke scale, Bone_FishK, 50
                                // totalscore. With Item10 (rate 1.2) the charge is 0.36 of the
                                // gauge.
                                _drop(_hit.point.x, _hit.point.y, 0.3f, 100, 1.5f, 12, 50);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishK += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // A wrong tool drains 0.1 of the gauge directly.
                                _hp_look(0.1f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);



                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("もう少し…\nがんばれ…がんばれ…！");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }


                        }
                        break;

                    // FishL uses the same level 65 gate and the same four tools as FishK. Its
                    // catch plays no extra effect sound.
                    case "FishL":
                        //level65以上で釣れるように
                        if (GameManager.Instance.level >= 65)
                        {
                            if (_tool.name == "Item10" || _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                            {
                                _hit.collider.enabled = false;
                                Collider ef_damage = _hit.collider;
                                Animator Anim = ef_damage.GetComponentInChildren<Animator>();
                                Anim.SetBool("Is_Damage", true);
                                _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5.5f), 1f);

                                Destroy(_hit.collider.gameObject, 1f);
                                blow_switch = true;
                                FishL_kill += 1;

                                // fisherhp 0 and _totalscore 0: a non-coin catch costs no HP and
                                // adds nothing to totalscore. It still gives 100 score, 1.5 smoke
                                // scale and Bone_FishL.
                                _drop(_hit.point.x, _hit.point.y, 0.0f, 100, 1.5f, 13,	0);
                                _nextlevelon();
                                _voice(4, 7);
                                GameManager.Instance.Kill_FishL += 1;
                            }
                            else
                            {
                                _hit.collider.enabled = false;
                                _nondoug();


                                var seq = DOTween.Sequence()
                                    .OnComplete(() => _hit.collider.enabled = true)
                                    .Append(_hit.collider.transform.DORotate(new Vector3(720f, 0f, 0f), 0.5f).SetRelative());
                                seq.Play();
                                _voice(7, 9);
                                // At 0.2, this is the largest wrong-tool drain of any species.
                                _hp_look(0.2f);
                                SoundManager.Instance.PlaySE((int)SE.SE15_NonCH);



                            }

                        }
                        else
                        {
                            if (SpeechSwitch == false)
                            {
                                SpeechSwitch = true;
                                Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = GameObject.Find("SpeechBubble(Clone)");
                                Transform _tr_Speech = _Speech.transform.GetChild(0);
                                _tr_Speech.GetComponent<TextMesh>().text = string.Format("最後の大物！\n力をつけなきゃ…");
                                SoundManager.Instance.PlaySE((int)SE.SE25_Cancel);

                                var seq = DOTween.Sequence()
                                    .OnComplete(() =>
                                    {
                                        Destroy(_Speech);
                                        SpeechSwitch = false;
                                    })
                                    .Append(_hit.collider.transform.DOLocalJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y, _hit.transform.position.z),
                                    0.4f, 4, 0.5f, false));
                                ;
                                seq.Play();
                            }



                        }
                        break;




                    // The shark has no level gate and accepts five tools, without Item_def3. A
                    // catch raises only GameManager's Kill_Shark and plays no voice line.
                    case "Shark":
                        if (_tool.name == "Item09" || _tool.name == "Item10"|| _tool.name == "Item18" || _tool.name == "Item19" || _tool.name == "Item20")
                        {
                            _hit.collider.enabled = false;
                            // Same exit as the fish: the collider goes off, the first child
                            // Animator gets Is_Damage, and the object moves for 1 s and is
                            // destroyed at 1 s.
                            _hit.collider.GetComponentInChildren<Animator>().SetBool("Is_Damage", true);
                            _hit.collider.gameObject.transform.DOLocalMove(new Vector3(-1f, 4f, -5f), 1f);
                            Destroy(_hit.collider.gameObject, 1f);
                            SoundManager.Instance.PlaySE((int)SE.SE08_FISH_SHARK);
                            SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                            GameManager.Instance.Kill_Shark += 1;
                            SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                            // 0.1 HP before rate, 500 score, 1 smoke scale, bone_select 0 (the
                            // bone02 prefab), 10 totalscore.
                            _drop(_hit.point.x, _hit.point.y, 0.1f, 500, 1f, 0, 10);
                            _nextlevelon();

                        }
                        else
                        {
                            // Unlike the fish cases, a failed shark click leaves the collider
                            // enabled, so every click on the shark repeats the damage below.
                            _hit.collider.isTrigger = false;
                            // The shark is not removed: it turns angry and rises to y 4, z -5 at
                            // its current x in 0.4 s.
                            _hit.collider.GetComponentInChildren<Animator>().SetBool("Is_Angry", true);
                            Vector3 _posi = _hit.collider.transform.position;
                            _hit.collider.transform.DOLocalMove(new Vector3(_posi.x, 4f, -5f), 0.4f);

                            //仮ダメージ演出
                            SoundManager.Instance.PlayLimit2((int)SE.SE16_NonH_Limit);
                            // The sea background plays its damage state. The Invoke below
                            // schedules _bgnormal to clear it after 1 s, and repeated clicks
                            // schedule one reset each.
                            GameObject _sea = GameObject.Find("Place/Coast/BG/BG_Sea");
                            Animator Sea_anim = _sea.GetComponent<Animator>();
                            Sea_anim.SetBool("Is_Damage", true);

                            Invoke("_bgnormal", 1f);




                            //speechbubble
                            if (SpeechSwitch_Shark == true || SpeechSwitch_Shark_count == 10)
                            {
                                // Reached on the first failed click and then whenever the count
                                // reads 10. Since the count is reset to 0 and then raised to 1,
                                // bubbles appear on the 1st, 11th, 21st and later failed clicks.
                                // This bubble is kept from Instantiate, its text child is found by
                                // the name Speech, and it is destroyed after 0.5 s.
                                GameObject _Bubble = (GameObject)Instantiate(Resources.Load("Prefabs/SpeechBubble"),
                                new Vector3(-0.1f, 3.88f, -1f),
                                Quaternion.Euler(0, 0, 90));
                                GameObject _Speech = _Bubble.transform.Find("Speech").gameObject;
                                _Speech.GetComponent<TextMesh>().text = string.Format("ぎゃー！！\nむり無理…");
                                Destroy(_Bubble, 0.5f);
                                SpeechSwitch_Shark = false;
                                SpeechSwitch_Shark_count = 0;


                            }
                            // Raised on every failed shark click, including the one that showed
                            // the bubble.
                            SpeechSwitch_Shark_count++;



                            // Every failed shark click drains 0.1 of the gauge directly, with no
                            // tool rate.
                            _hp_look(0.1f);


                        }



                        break;



                    // Clicking a coin flies it to the slot stock point (-0.25, 4.5, -5.6) in 0.5 s
                    // with its collider off, so one coin cannot be counted twice. Stocking happens
                    // when the flight ends.
                    case "Coin":
                        SoundManager.Instance.PlaySE((int)SE.SE29_Coin);
                        _hit.collider.enabled = false;

                        var coinSeq = DOTween.Sequence()
     .OnComplete(() =>
     {
         GameObject ef_spk = Instantiate(Resources.Load<GameObject>("Prefabs/Smokex"),
       new Vector3(-0.25f, 4.5f, -5.6f),
       Quaternion.Euler(0, 0, 0));

         // Enlarges the smoke by 0.2 on x and y only.
         ef_spk.transform.localScale = new Vector3(ef_spk.transform.localScale.x + 0.2f, ef_spk.transform.localScale.y + 0.2f, ef_spk.transform.localScale.z);


         // Stock is capped at 5. At 5 or more, the coin only makes smoke and disappears, with no
         // stock sound.
         int stockcount = GameManager.Instance.stockcount;
         if (stockcount < 5)
         {
             GameManager.Instance.stockcount++;
             GameObject stock = GameObject.Find("Place/Coast/slotmachine/Stock");
             // The count is raised first and the marker lit is child index count minus 1. For
             // example, stockcount 2 becomes 3 and child 2 is recolored.
             switch (GameManager.Instance.stockcount)
             {

                 case 1:
                     stock.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                     break;



                 case 2:
                     stock.transform.GetChild(1).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                     break;



                 case 3:
                     stock.transform.GetChild(2).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                     break;



                 case 4:
                     stock.transform.GetChild(3).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                     break;



                 case 5:
                     stock.transform.GetChild(4).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                     break;



                 default:
                     break;

             }

             SoundManager.Instance.PlaySE((int)SE.SE28_SlotStock);
         }
         // The coin is destroyed whether or not stock was added.
         Destroy(_hit.collider.gameObject);


     })
.Append(_hit.collider.gameObject.transform.DOLocalMove(new Vector3(-0.25f, 4.5f, -5.6f), 0.5f))
.Play();






                        break;
                }
            }
            else if (GameManager.Instance._coast && lifeGage_rp.fillAmount <= 0)
            {

                // The HP gauge is empty on the coast screen, so a click on any Fishs-layer object
                // skips the fish switch. It opens the StartGame panel with the rest message and
                // fades FadeBlack3 to 0.8 alpha over 0.5 s.
                GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(true);
                Text StartGame = GameObject.Find("StartGame/Text").GetComponent<Text>();
                StartGame.text = "体力がありません。休憩しましょう。\n" +
                                 "※10分でフル回復します。";
                GameObject.Find("FadeBlack3").GetComponent<Image>().DOFade(0.8f, 0.5f);
            }





            // This switch sits outside the HP check, so glasses and items can be clicked with an
            // empty gauge. The raycast mask means they must also be on the Fishs layer to be hit.
            switch (_hit.collider.tag)
            {
                // Each clicked glass bounces five times with power 0.3 while its sprite fades to 0
                // over 1 s, with the collider off. It is then destroyed and counted in ct. The
                // jump target's z is 0 because the Vector3 is built from x and y only.
                case "FoosGlass":
                    _hit.collider.enabled = false;
                    Collider _foosglass = _hit.collider;
                    SoundManager.Instance.PlayLimit((int)SE.SE04_GlassQigai);

                    var seq = DOTween.Sequence()
                .OnComplete(() =>
                {
                    Destroy(_hit.collider.gameObject);
                    ct++;

                    // The sixth cleared glass spawns smoke enlarged by 1.5 and an Item_Power2
                    // pickup at a fixed point. It then removes the object named FoodGlass, resets
                    // the counter, and clears GameManager's _newalart4 and _glass flags.
                    if (ct >= 6)
                    {
                        GameObject ef_spk = Instantiate(Resources.Load<GameObject>("Prefabs/Smokex"),
      new Vector3(14.02f, 0.16f, -6.4f),
      Quaternion.Euler(0, 0, 0));
                        ef_spk.transform.localScale = new Vector3(ef_spk.transform.localScale.x + 1.5f, ef_spk.transform.localScale.y + 1.5f, ef_spk.transform.localScale.z);


                        Instantiate(Resources.Load("Prefabs/Item/Item_Power2"),
new Vector3(14.02f, 0.16f, -6.4f), //グラスパワー
Quaternion.Euler(0, 0, 0));

                        SoundManager.Instance.PlaySE((int)SE.SE11_StrongDashFX);

                        Destroy(GameObject.Find("FoodGlass").gameObject);
                        ct = 0;
                        GameManager.Instance._newalart4 = false;
                        GameManager.Instance._glass = false;
                    }



                })
                .Append(_foosglass.transform.DOJump(new Vector3(_hit.transform.position.x, _hit.transform.position.y), 0.3f, 5, 1f, false))
                .Join(_foosglass.GetComponent<SpriteRenderer>().DOFade(0, 1));;
                    seq.Play();
                    break;




                // The pickup goes into the first inventory cell, scanning Sheet children 0 to 19
                // in order, whose first child is still the Item_non placeholder.
                case "Item":
                    _hit.collider.enabled = false;
                    GameObject obj = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");
                    //全20セルでループする
                    for (int i = 0; i < 20; i++)
                    {
                        //	子オブジェクトのTransform情報を入れる変数childを宣言
                        Transform child = obj.transform.GetChild(i);



                        //ITEMセルのPrefabがItem_nonだったら
                        if (child.transform.GetChild(0).name == "Item_non(Clone)")
                        {
                            // InvCount drops by one for each item placed. The full-inventory
                            // branch below tests it for 0.
                            GameManager.Instance.InvCount -= 1;
                            // The placeholder leaves the cell at once, so ItemSave below sees the
                            // pickup as the cell's first child.
                            DestroyImmediate(child.transform.GetChild(0).gameObject);

                            // Maps pickup names to inventory prefabs: Items03 gives Item11, and
                            // Item_Power2 gives Item_Power. Each copy is renamed without (Clone),
                            // so ItemSave stores a name that matches a prefab under Prefabs/Item
                            // and the tool-name checks in Ray can match it.
                            switch (_hit.collider.name)
                            {
                                case "Items01(Clone)":
                                    GameObject a = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item01"));
                                    a.transform.name = "Item01";
                                    // With worldPositionStays false, the prefab keeps its own
                                    // local layout inside the cell.
                                    a.transform.SetParent(child.transform, false);
                                    // Saved after parenting, so the new item is already the cell's
                                    // first child when the names are written.
                                    ItemSave();
                                    break;
                                 case "Items02(Clone)":
                                    GameObject b = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item02"));
                                    b.transform.name = "Item02";
                                    b.transform.SetParent(child.transform, false);
                                    ItemSave();
                                    break;
                                case "Items04(Clone)":
                                    GameObject c = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item04"));
                                    c.transform.name = "Item04";
                                    c.transform.SetParent(child.transform, false);
                                    ItemSave();
                                    break;
                                case "Items03(Clone)":
                                    GameObject d = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item11"));
                                    d.transform.name = "Item11";
                                    d.transform.SetParent(child.transform, false);
                                    ItemSave();
                                    break;
                                case "Item_Power2(Clone)":
                                    GameObject e = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_Power"));
                                    e.transform.name = "Item_Power";
                                    e.transform.SetParent(child.transform, false);
                                    ItemSave();
                                    break;
                                default:
                                    break;


                            }

                            // The smoke is centred on the pickup itself and enlarged by 0.5 on x
                            // and y.
                            float posX = _hit.collider.transform.position.x;
                            float posY = _hit.collider.transform.position.y;
                            float posZ = _hit.collider.transform.position.z;
                            GameObject ef_spk = Instantiate(Resources.Load<GameObject>("Prefabs/Smokex"),
                                new Vector3(posX,posY, posZ),
                                Quaternion.Euler(0, 0, 0));
                            ef_spk.transform.localScale = new Vector3(ef_spk.transform.localScale.x + 0.5f, ef_spk.transform.localScale.y + 0.5f, ef_spk.transform.localScale.z);

                            // The pickup rises 1.5 in 0.3 s and is destroyed after the same 0.3 s.
                            _hit.collider.gameObject.transform.DOLocalMoveY( posY + 1.5f, 0.3f);

                            Destroy(_hit.collider.gameObject, 0.3f);
                            SoundManager.Instance.PlaySE((int)SE.SE12_Get);
                            // Leaves the cell scan after the first free cell, so one pickup fills
                            // exactly one cell.
                            break;
                        }
                        else                        
                        {
                            // An occupied cell with InvCount at 0 means no room. The panel shows
                            // the full message, the collider is restored so the pickup can be
                            // tried later, and the scan stops. With InvCount above 0, the scan
                            // moves on to the next cell.
                            if (GameManager.Instance.InvCount == 0)
                            {
                                GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(true);
                                Text StartGame = GameObject.Find("StartGame/Text").GetComponent<Text>();
                                StartGame.text = "道具箱がいっぱいでアイテムが取得出来ません\n" +
                                                 "いらない道具を捨てましょう";
                                _hit.collider.enabled = true;
                                SoundManager.Instance.PlayLimit((int)SE.SE26_Error);
                                break;
                            }
                        }

                    }
                    // After the scan, the NewAlart2 marker is shown on the coast screen and hidden
                    // elsewhere. _newalart2 is set true in both cases.
                    if (GameManager.Instance._coast)
                    {
                        GameObject.Find("Canvas").transform.Find("NewAlart2").gameObject.SetActive(true);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("NewAlart2").gameObject.SetActive(false);
                    }
                    GameManager.Instance._newalart2 = true;


                    break;
            }

        }
    }

    /// <summary>
    /// ネクストレベルON
    /// </summary>
    void _nextlevelon()
    {
        // Points still needed are nextscore minus totalscore plus 1. For example, nextscore 100
        // and totalscore 95 show 6.
        int next = GameManager.Instance.nextscore - GameManager.Instance.totalscore + 1;
        Text _level_rp = GameObject.Find("NextLevel/level").GetComponent<Text>();
        _level_rp.text = next.ToString();

        Text lifeText = GameObject.Find("FisherHP/Hp").GetComponent<Text>();
        Image lifeGage = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
        // The gauge fill from 0 to 1 is shown as a whole number from 0 to 10000, truncated. A fill
        // of 0.3456 shows 3456.
        float _num = lifeGage.fillAmount * 10000;
        int _num2 = (int)_num;
        lifeText.text = _num2.ToString();
    }

    /// <summary>
    /// ボーナススコア
    /// </summary>
    void bonescore(string ScoreNumber, Vector3 position, float time)
    {
        // Spawns a score popup at the given position and sets its sprite from the ScoreCount sheet
        // by the name in ScoreNumber, such as +25. It then floats the popup up 0.5 over the given
        // time and destroys it at the end of that time.
        GameObject bonescore_obj = Instantiate(Resources.Load<GameObject>("Prefabs/Item/BoneScore"), position, Quaternion.identity);

        SpriteRenderer image = bonescore_obj.GetComponent<SpriteRenderer>();
        // GetSprite returns null when no sprite has that exact name, which leaves the popup
        // without a sprite.
        Sprite sprite = GetSprite("Textures/Score/ScoreCount", ScoreNumber);
        image.sprite = sprite;

        //生成したスコアを移動して削除
        bonescore_obj.transform.DOLocalMoveY(position.y + 0.5f, time);
        Destroy(bonescore_obj, time);

    }
    public Sprite GetSprite(string fileName, string spriteName)
    {
        // Every sprite under the Resources path is loaded on each call. System.Array.Find returns
        // the first whose name equals spriteName, or null when none matches.
        Sprite[] Sprites = Resources.LoadAll<Sprite>(fileName);
        return System.Array.Find(Sprites, (sprite) =>
        {
            return sprite.name.Equals(spriteName);
        });

    }


    void ScoreSave()
    {
        // Both scores are written and flushed to disk together, right after _drop changes score.
        PlayerPrefs.SetInt("SCORE", GameManager.Instance.score);
        PlayerPrefs.SetInt("TOTAL_SCORE", GameManager.Instance.totalscore);
        PlayerPrefs.Save();
    }

    void FisherHPSave()
    {
        
            // Stores the fill of ItemlifeGage, which _drop has just pointed at the live fisher
            // gauge.
            PlayerPrefs.SetFloat("FISHER_HP", this.ItemlifeGage.fillAmount);
        PlayerPrefs.Save();

    }
    void FoodHPSave()
    {

        // Stores FoodlifeGage's current fill under FOOD_HP and flushes.
        PlayerPrefs.SetFloat("FOOD_HP", this.FoodlifeGage.fillAmount);
        PlayerPrefs.Save();

    }


    void Slot_OnMouseDown()
    {
        // Starts a roll only when SlotMachine reports it can roll, so a click during a roll does
        // nothing here.
        if (SlotMachine.Instance.canRoll())
        {
            SlotMachine.Instance.Roll();

        }
    }


    /// <summary>
    /// Applies one catch's reward. Random.Range(1, 6) gives 1 to 5, and only 3 yields a coin, so
    /// one catch in five drops a coin and skips the bone, HP charge and score. The other four spawn
    /// the bone, charge fisherhp times the tool rate, add _bonescore with a popup and save. Smoke,
    /// totalscore and the food-gauge check run either way.
    /// </summary>
    void _drop(float hit_x, float hit_y, float fisherhp, int _bonescore, float _add_scale, int bone_select, int _totalscore)
    {
        int num = UnityEngine.Random.Range(1, 6);
        // The sideways offset of the coin hop, from -0.3 to 0.3. It is drawn even when no coin is
        // made.
        float offset_x = UnityEngine.Random.Range(-0.3f, 0.3f);

        //コインドロップ判定
        if (num == 3)
        {
            // The coin appears at the hit point at z -7. It is disabled first and enabled when its
            // 0.15 s hop ends.
            GameObject _itemicon01 = (GameObject)Instantiate(Resources.Load("Prefabs/Item/Coin"),
                new Vector3(hit_x, hit_y, -7f),
                Quaternion.identity);

            // The coin stays unclickable until its 0.15 s hop, offset sideways by offset_x in
            // -0.3..0.3, finishes.
            _itemicon01.GetComponent<Collider>().enabled = false;

            var seq = DOTween.Sequence()
                .OnComplete(() => _itemicon01.GetComponent<Collider>().enabled = true)
                .Append(_itemicon01.transform.DOLocalMove(new Vector3(offset_x, 1.25f, 0), 0.15f).SetRelative());
            seq.Play();

        }
        else
        {


            // bone_select picks the skeleton: 0 spawns bone02, 1 spawns bone01, and 2 to 13 spawn
            // Bone_FishA to Bone_FishL. Any other value spawns none. Every bone is parented under
            // Place/Coast/Bone.
            switch (bone_select)
            {
                case 0:
                    // The two small bones sit 0.5 above the hit point at z -5, turned 90 degrees.
                    // The species bones below use the hit point itself at z -5.5, turned 120
                    // degrees.
                    GameObject _bone01 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/bone02"),
                new Vector3(hit_x, hit_y + 0.5f, -5f),
                Quaternion.Euler(0, 0, 90));
                    Transform parent05 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone01.transform.SetParent(parent05);
                    break;

                case 1:
                    GameObject _bone02 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/bone01"),
                new Vector3(hit_x, hit_y + 0.5f, -5f),
                Quaternion.Euler(0, 0, 90));
                    Transform parent06 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone02.transform.SetParent(parent06);
                    break;

                case 2:
                    GameObject _bone03 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishA"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));
                    Transform parent07 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone03.transform.SetParent(parent07);
                    break;

                case 3:
                    GameObject _bone04 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishB"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent08 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone04.transform.SetParent(parent08);
                    break;



                case 4:
                    GameObject _bone05 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishC"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent09 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone05.transform.SetParent(parent09);
                    break;


                case 5:
                    GameObject _bone06 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishD"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent10 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone06.transform.SetParent(parent10);
                    break;


                case 6:
                    GameObject _bone07 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishE"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent011 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone07.transform.SetParent(parent011);
                    break;


                case 7:
                    GameObject _bone08 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishF"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent012 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone08.transform.SetParent(parent012);
                    break;


                case 8:
                    GameObject _bone09 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishG"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent013 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone09.transform.SetParent(parent013);
                    break;


                case 9:
                    GameObject _bone10 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishH"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent014 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone10.transform.SetParent(parent014);
                    break;


                case 10:

                    GameObject _bone11 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishI"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent015 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone11.transform.SetParent(parent015);

                    break;


                case 11:

                    GameObject _bone12 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishJ"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent016 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone12.transform.SetParent(parent016);

                    break;


                case 12:

                    GameObject _bone13 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishK"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent017 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone13.transform.SetParent(parent017);

                    break;


                case 13:

                    GameObject _bone14 = Instantiate(Resources.Load<GameObject>("Prefabs/Fish/Bone_FishL"),
                new Vector3(hit_x, hit_y, -5.5f),
                Quaternion.Euler(0, 0, 120));

                    Transform parent018 = GameObject.Find("Place/Coast/Bone").transform;
                    _bone14.transform.SetParent(parent018);

                    break;



                default:

                    break;
            }




            //------------------------------------------
            // 使用道具判別（GameObject比較）
            //------------------------------------------
            //使用道具格納Cell
            GameObject _tool_cell = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
            //Cellに格納されているアイテム
            GameObject _tool = _tool_cell.transform.GetChild(0).gameObject;

            // The tool rate multiplies the HP cost: Item_def3 3.5, Item09 2.3, Item10 1.2, Item18
            // 1, Item20 0.7 and Item19 0.5. For example, 0.1 * 0.7 = 0.07 with Item20.
            switch (_tool.name)
            {
                case "Item_def3":
                    this._hprate = 3.5f;
                    break;

                case "Item09":
                    this._hprate = 2.3f;
                    break;

                case "Item10":
                    this._hprate = 1.2f;
                    break;

                case "Item18":
                    this._hprate = 1f;
                    break;

                case "Item20":
                    this._hprate = 0.7f;
                    break;

                case "Item19":
                    this._hprate = 0.5f;
                    break;


            }






            // The gauge is looked up again, so the field points at the live UI image before it is
            // charged and saved.
            ItemlifeGage = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
            // Image clamps fillAmount to 0..1, so a charge larger than what is left stops at 0.
            // The next fish click then takes the no-HP branch in Ray.
            this.ItemlifeGage.fillAmount -= fisherhp * _hprate;
            FisherHPSave();

            GameManager.Instance.score += _bonescore;
            // The label text is rebuilt from the new score on every non-coin catch.
            GameManager.Instance.scoreText.text = "     :" + GameManager.Instance.score.ToString();
            // The popup text, such as +500, must match a sprite name in the score sheet for
            // GetSprite to find it.
            bonescore("+" + _bonescore.ToString(), new Vector3(hit_x, hit_y + 0.5f, -7.5f), 0.4f);
            ScoreSave();


        }

        GameObject ef_spk = Instantiate(Resources.Load<GameObject>("Prefabs/Smokex"),
        new Vector3(hit_x, hit_y, -5f),
        Quaternion.Euler(0, 0, 0));

        // _add_scale grows the smoke on x and y only. A value of 0 keeps the prefab size.
        ef_spk.transform.localScale = new Vector3(ef_spk.transform.localScale.x + _add_scale, ef_spk.transform.localScale.y + _add_scale, ef_spk.transform.localScale.z);

        // totalscore rises even on a coin roll. _nextlevelon, called right after _drop, reads it
        // for the next-level count.
        GameManager.Instance.totalscore += _totalscore;



        FoodlifeGage = GameObject.Find("Canvas/FoodTool/Fill/Gage").GetComponent<Image>();

        // The test is exact, so only a completely empty food gauge switches the state to
        // FOOD_NONE.
        if (FoodlifeGage.fillAmount == 0)
        {
            GameManager.Instance.SetCurrentState(GameState.FOOD_NONE);
        }




    }

    /// <summary>
    /// 漁師HP表演
    /// </summary>
    void _hp_look(float _hp)
    {
        // Wrong-tool penalty. The fisher sprite turns bluish at once. The gauge then blinks to
        // transparent and the fisher to half alpha, in ten loops of 0.3 s each (about 3 s). At the
        // end the gauge is set opaque red and the fisher back to white.
        Image _f_hp = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
        SpriteRenderer _f_cl = GameObject.Find("Coast/Boat_Fisher/Blow_Anim/Fisher_0000").GetComponent<SpriteRenderer>();

        // 141/255 and 120/255 are about 0.55 and 0.47 for red and green, with full blue.
        _f_cl.color = new Color(141f / 255f, 120f / 255f, 1f);

        var seq = DOTween.Sequence()
            .OnComplete(() =>
            {
                _f_hp.color = new Color(1, 0, 0, 1);
                _f_cl.color = new Color(1, 1, 1, 1);
            })
            .Append(_f_hp.DOFade(0, 0.3f).SetLoops(10))
            .Join(_f_cl.DOFade(0.5f, 0.3f).SetLoops(10));
        seq.Play();



        // The drain is applied at once, not when the blinking ends. This method does not save it,
        // so it reaches PlayerPrefs only with a later FisherHPSave.
        _f_hp.fillAmount -= _hp;

    }
    void _voice(int min_l, int max_l)
    {
        UnityEngine.Object Speech = Instantiate(Resources.Load("Prefabs/SpeechBubble02"),
        new Vector3(-1.73f, 4.13f, -7.5f),
        Quaternion.identity);

        // The text object is found through the clone's name path rather than from the Instantiate
        // result held in Speech.
        GameObject Speech_ = GameObject.Find("SpeechBubble02(Clone)/Speech");

        // Cases 1 to 6 play a voice and also call PlayLimit with the BGM04_LIMIT_SHARK entry.
        // Cases 7 and 8 play only a voice.
        switch (UnityEngine.Random.Range(min_l, max_l))
        {
            case 1:
                Speech_.GetComponent<TextMesh>().text = string.Format("よっ");
                SoundManager.Instance.PlaySE((int)SE.SE18_voice2);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 2:
                Speech_.GetComponent<TextMesh>().text = string.Format("はっ");
                SoundManager.Instance.PlaySE((int)SE.SE19_voice3);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 3:
                Speech_.GetComponent<TextMesh>().text = string.Format("それ");
                SoundManager.Instance.PlaySE((int)SE.SE20_voice4);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 4:
                Speech_.GetComponent<TextMesh>().text = string.Format("おも");
                SoundManager.Instance.PlaySE((int)SE.SE18_voice2);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 5:
                Speech_.GetComponent<TextMesh>().text = string.Format("きつ");
                SoundManager.Instance.PlaySE((int)SE.SE19_voice3);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 6:
                Speech_.GetComponent<TextMesh>().text = string.Format("ぬは");
                SoundManager.Instance.PlaySE((int)SE.SE20_voice4);
                SoundManager.Instance.PlayLimit((int)BGM.BGM04_LIMIT_SHARK);
                break;
            case 7:
                Speech_.GetComponent<TextMesh>().text = string.Format("ムリ");
                SoundManager.Instance.PlaySE((int)SE.SE21_voice5);
                break;
            case 8:
                Speech_.GetComponent<TextMesh>().text = string.Format("ダメ");
                SoundManager.Instance.PlaySE((int)SE.SE21_voice5);
                break;
        }

        Destroy(Speech, 0.3f);

    }

    void ItemSave()
    {
       // Writes the name of the first child of each of the 20 inventory cells to Item_Cell_1
       // through Item_Cell_20 and flushes once. Free cells still hold the Item_non placeholder, so
       // its name is saved for them.
       GameObject Inv = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");

        
        //全20セルでループする
        for (int i = 0; i < 20; i++)
        {
                    // Cell i of the Sheet supplies list index i, which is saved under key
                    // Item_Cell_(i+1).
                    ItemList.Add(Inv.transform.GetChild(i).GetChild(0).gameObject);
        }

        PlayerPrefs.SetString("Item_Cell_1", ItemList[0].name);
        PlayerPrefs.SetString("Item_Cell_2", ItemList[1].name);
        PlayerPrefs.SetString("Item_Cell_3", ItemList[2].name);
        PlayerPrefs.SetString("Item_Cell_4", ItemList[3].name);
        PlayerPrefs.SetString("Item_Cell_5", ItemList[4].name);
        PlayerPrefs.SetString("Item_Cell_6", ItemList[5].name);
        PlayerPrefs.SetString("Item_Cell_7", ItemList[6].name);
        PlayerPrefs.SetString("Item_Cell_8", ItemList[7].name);
        PlayerPrefs.SetString("Item_Cell_9", ItemList[8].name);
        PlayerPrefs.SetString("Item_Cell_10", ItemList[9].name);
        PlayerPrefs.SetString("Item_Cell_11", ItemList[10].name);
        PlayerPrefs.SetString("Item_Cell_12", ItemList[11].name);
        PlayerPrefs.SetString("Item_Cell_13", ItemList[12].name);
        PlayerPrefs.SetString("Item_Cell_14", ItemList[13].name);
        PlayerPrefs.SetString("Item_Cell_15", ItemList[14].name);
        PlayerPrefs.SetString("Item_Cell_16", ItemList[15].name);
        PlayerPrefs.SetString("Item_Cell_17", ItemList[16].name);
        PlayerPrefs.SetString("Item_Cell_18", ItemList[17].name);
        PlayerPrefs.SetString("Item_Cell_19", ItemList[18].name);
        PlayerPrefs.SetString("Item_Cell_20", ItemList[19].name);
        PlayerPrefs.Save();

        // ItemList is a field. Without this clear, the next call would append 20 more entries and
        // indices 0 to 19 would still hold the old objects.
        ItemList.Clear();

    }



    /// <summary>
    /// BGNormal
    /// </summary>
    void _bgnormal()
    {
        // Runs through Invoke one second after a failed shark click and ends the sea's damage
        // state.
        GameObject _sea = GameObject.Find("Place/Coast/BG/BG_Sea");
        Animator Sea_anim = _sea.GetComponent<Animator>();
        Sea_anim.SetBool("Is_Damage", false);
    }

    /// <summary>
    /// This shows the wrong-tool bubble until the fish's 0.5 s spin ends. SpeechSwitch does not
    /// guard it.
    /// </summary>
    void _nondoug()
    {
        // The bubble is kept from Instantiate and removed by the delayed Destroy below. Quick
        // clicks on several wrong-tool fish can therefore show several bubbles at once.
        GameObject _Speech = (GameObject)Instantiate(Resources.Load("Prefabs/SpeechBubble"),
        new Vector3(-0.1f, 3.88f, -1f),
        Quaternion.Euler(0, 0, 90));
        Transform _tr_Speech = _Speech.transform.GetChild(0);
        _tr_Speech.GetComponent<TextMesh>().text = string.Format("あ…\n使う道具が違う…");
        Destroy(_Speech, 0.5f);

    }





}
