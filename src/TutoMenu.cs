/*
 * Handles tutorial screen transitions triggered by UI buttons. Each handler slides a tutorial
 * panel to local x -1176, tweens the FadeBlack overlay's alpha with DOTween, toggles UI and scene
 * objects by name, and calls SoundManager for effects and audio fades. Tuto4_out dims the screen,
 * and five seconds later _tutoend clears it, restores the main HUD and switches the ambient audio.
 * Tuto5_out brightens the Coast scene by tinting its background sprites, swaps which FishsAppear
 * children are active, and shows the buttons and slot machine. Every lookup uses a hard-coded
 * name, path or child index, so renaming or reordering hierarchy objects breaks these handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class TutoMenu : MonoBehaviour
{
    public void _tutostart(){
        // Hidden children are reached through the Canvas transform, because Transform.Find also
        // returns inactive children, while GameObject.Find returns only active objects.
        var tuto0 = GameObject.Find("Canvas").transform.Find("tuto0");
        tuto0.transform.DOLocalMoveX(-1176,0.1f);
        var _start = GameObject.Find("Canvas").transform.Find("StartGame");
        _start.gameObject.SetActive(false);
        var fadeBlack = GameObject.Find("FadeBlack");
        Image _alfa = fadeBlack.GetComponent<Image>();//フェードブラックのImageのアルファを変更するのに使用
        // Alpha is reset to 0 first, so the tween always runs from fully transparent up to 0.8
        // over 0.2 seconds.
        _alfa.color = new Color(0,0,0,0);
        DOTween.ToAlpha( ()=> _alfa.color, color => _alfa.color = color , 0.8f, 0.2f);//フェードブラック
        var _list = GameObject.Find("Canvas").transform.Find("Button").transform.Find("List_Button").gameObject;
        _list.SetActive(true);
        var _item = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Item_Button").gameObject;
        _item.SetActive(true);
        var _zukan = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Zukan_Button").gameObject;
        _zukan.SetActive(true);
        var _place = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Place_Button").gameObject;
        _place.SetActive(true);

        var tuto0_1 = GameObject.Find("Canvas").transform.Find("tuto1");
        tuto0_1.gameObject.SetActive(true);
        SoundManager.Instance.PlaySE(4);//アイテムボタンSE
    }
    public void Tuto4_out(){
        SoundManager.Instance.PlaySE(3);//OKSE
        var tuto0_4 = GameObject.Find("Canvas").transform.Find("tuto4");
        // A zero duration moves the panel away at once, unlike the 0.1-second slides in the other
        // handlers.
        tuto0_4.transform.DOLocalMoveX(-1176,0f);
        GameManager.Instance._tuto4=false;//ずこあ見れるように
        var _start = GameObject.Find("Canvas").transform.Find("StartGame");
        _start.gameObject.SetActive(true);
        var fadeBlack = GameObject.Find("FadeBlack");
        Image _alfa = fadeBlack.GetComponent<Image>();//フェードブラックのImageのアルファを変更するのに使用
        // There is no reset here, so the overlay tweens from its current alpha to 0.8 over 0.5
        // seconds.
        DOTween.ToAlpha( ()=> _alfa.color, color => _alfa.color = color , 0.8f, 0.5f);//フェードブラック

        // Invoke names the method as a string, so renaming _tutoend would make this call find
        // nothing without any compile error.
        Invoke("_tutoend",5f);
    }
    void _tutoend(){
        SoundManager.Instance.PlayBGM_FadeIn(0, 5f);//カフェ
        SoundManager.Instance.PlaySea_FadeIn(0, 5f);//港
        // Sea track 1 fades out over the same 5 seconds in which BGM 0 and sea track 0 fade in.
        SoundManager.Instance.StopSea_FadeOut(1,5f);//海
        var _start = GameObject.Find("Canvas").transform.Find("StartGame");
        _start.gameObject.SetActive(false);
        var fadeBlack = GameObject.Find("FadeBlack");
        Image _alfa = fadeBlack.GetComponent<Image>();//フェードブラックのImageのアルファを変更するのに使用
        // Clears the overlay darkened by Tuto4_out, fading it to 0 over 0.2 seconds.
        DOTween.ToAlpha( ()=> _alfa.color, color => _alfa.color = color , 0f, 0.2f);//フェードブラック

        var _list = GameObject.Find("Canvas").transform.Find("Button").transform.Find("List_Button").gameObject;
        _list.SetActive(true);
        var _item = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Item_Button").gameObject;
        _item.SetActive(true);
        var _zukan = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Zukan_Button").gameObject;
        _zukan.SetActive(true);
        var _place = GameObject.Find("Canvas").transform.Find("Button").transform.Find("Place_Button").gameObject;
        _place.SetActive(true);

        var fisherManLevel = GameObject.Find("Canvas").transform.Find("FisherManLevel");
        fisherManLevel.gameObject.SetActive(true);
        var nextLevel = GameObject.Find("Canvas").transform.Find("NextLevel");
        nextLevel.gameObject.SetActive(true);
        var config = GameObject.Find("Canvas").transform.Find("Config");
        config.gameObject.SetActive(true);
        var storeCoast = GameObject.Find("Place").transform.Find("Coast");
        // Children are chosen by sibling index 6 and 7, so reordering Coast's children changes
        // which objects get shown.
        storeCoast.transform.GetChild(6).gameObject.SetActive(true);
        storeCoast.transform.GetChild(7).gameObject.SetActive(true);
    }
    public void Tuto5_out(){
        SoundManager.Instance.PlaySE(3);//OKSE
        var tuto0_5 = GameObject.Find("Canvas").transform.Find("tuto5");
        tuto0_5.transform.DOLocalMoveX(-1176,0.1f);
        SoundManager.Instance.PlayBGM_FadeIn(0, 10f);//カフェ
        SoundManager.Instance.PlaySea_FadeIn(0, 10f);//港
        var storeCoast = GameObject.Find("Place").transform.Find("Coast");
        storeCoast.transform.Find("BG").transform.Find("BG_etc").gameObject.SetActive(true);
        // This path lookup succeeds only if BG_Sky and all of its parents are active at this
        // point.
        var tuto3_sky = GameObject.Find("Place/Coast/BG/BG_Sky");
        var spriteSky=tuto3_sky.GetComponent<SpriteRenderer>();
        // Channel values on a 0 to 255 scale are divided by 255, e.g. 128/255 is about 0.50,
        // giving a blue tint over 5 seconds.
        spriteSky.DOColor(new Color(128.0f / 255, 165.0f / 255, 1),5f);
        var tuto3_sea = GameObject.Find("Place/Coast/BG/BG_Sea");
        var animSea=tuto3_sea.GetComponent<Animator>();
        animSea.enabled=true;
        var spriteSea=tuto3_sea.GetComponent<SpriteRenderer>();
        // A white tint leaves the sprite's own texture colors unchanged, so this tween restores
        // the sea to its untinted look.
        spriteSea.DOColor(new Color(1.0f, 1.0f, 1),5f);
        var tuto3_topWater = GameObject.Find("Place/Coast/BG/Water_Top");
        var spriteTopWater=tuto3_topWater.GetComponent<SpriteRenderer>();
        spriteTopWater.DOColor(new Color(1.0f, 1.0f, 1),5f);
        var tuto3_ground1 = GameObject.Find("Place/Coast/BG/Ground_1");
        var spriteGround1=tuto3_ground1.GetComponent<SpriteRenderer>();
        spriteGround1.DOColor(new Color(227.0f / 255, 221.0f / 255, 148.0f / 255),5f);
        var tuto3_ground2 = GameObject.Find("Place/Coast/BG/Ground_2");
        var spriteGround2=tuto3_ground2.GetComponent<SpriteRenderer>();
        spriteGround2.DOColor(new Color(170.0f / 255, 171.0f / 255, 122.0f / 255),5f);
        
        // Fish_FishL is turned off while the six other listed FishsAppear children are turned on.
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_FishL").gameObject.SetActive(false);
        storeCoast.transform.Find("FishsAppear").transform.Find("Yellow").gameObject.SetActive(true);
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_BlowRed").gameObject.SetActive(true);
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_BlowNormal").gameObject.SetActive(true);
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_FishA").gameObject.SetActive(true);
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_Shark").gameObject.SetActive(true);
        storeCoast.transform.Find("FishsAppear").transform.Find("Fish_Uni").gameObject.SetActive(true);
        
        var fadeBlack = GameObject.Find("FadeBlack");
        Image _alfa = fadeBlack.GetComponent<Image>();//フェードブラックのImageのアルファを変更するのに使用
        DOTween.ToAlpha( ()=> _alfa.color, color => _alfa.color = color , 0, 0.5f);//フェードブラック
        var buttons = GameObject.Find("Canvas").transform.Find("Button").gameObject;
        // Activates the whole Button container rather than each button separately as the other
        // handlers do.
        buttons.SetActive(true);
        var _slotmachine = GameObject.Find("Place").transform.Find("Coast").transform.Find("slotmachine").gameObject;
        _slotmachine.SetActive(true);
    }
}
