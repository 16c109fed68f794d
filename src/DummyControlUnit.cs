/*
 * Receives the OnItemPlace message that DragAndDropCell sends upwards after a drop, and acts only
 * when the item moved between cells under different DummyControlUnit roots. It then reads the item
 * now in the tool slot. A listed item becomes GameManager's FisherTool, its number is stored under
 * FISHER_TOOL, and _invsave saves all 20 inventory slots. Item_Power is consumed instead: it
 * refills the HP gauge, becomes a bomb effect and a placeholder, and shows a message. Every call
 * schedules speechDeth three seconds later to hide the message panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


// DropOnlyが"シャーレと試験管"ツールが"手袋と虫眼鏡"
// UnlimitedSourceが"サプリメント"セル　ここを変えることに
public class DummyControlUnit : MonoBehaviour {
    public static DummyControlUnit Instance;//SingleTon

    /// <summary>
    /// Scratch list for _invsave. It is public, so it appears in the Inspector, but it is emptied
    /// after every save.
    /// </summary>
    public List<GameObject> ItemList = new List<GameObject>();

    private static Dictionary<string, int> cw;
    /// <summary>
    /// Gate for the Item_Power branch. True lets the next Item_Power placement take effect, and
    /// each pass through that branch flips it.
    /// </summary>
    private bool sw = true;

    /// <summary>
    /// Reached only by name through SendMessageUpwards, so the name and the single DropDescriptor
    /// parameter must stay as they are.
    /// </summary>
    private void OnItemPlace(DragAndDropCell.DropDescriptor desc) {
        // Each cell's nearest DummyControlUnit ancestor marks its panel, and moves within one
        // panel skip the tool handling. Two cells with no such ancestor both give null and count
        // as the same panel.
        DummyControlUnit srcRoot = desc.sourceCell.GetComponentInParent<DummyControlUnit>();
        DummyControlUnit destRoot = desc.destinationCell.GetComponentInParent<DummyControlUnit>();

        if (destRoot != srcRoot) {

            // Only the first child of the tool cell is examined, whichever of the two cells
            // received the drop.
            GameObject _Tool = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");

            //パフォーマンスをガン無視してでも、見た時にわかりやすいスイッチに　スロットの順番が入れ替わる場合にはスロット側から書き変える
            switch (_Tool.transform.GetChild(0).transform.name) {
                case "Item01":
                    GameManager.Instance.FisherTool = "Item01";
                    PlayerPrefs.SetInt("FISHER_TOOL", 1);
                    _invsave();
                    break;
                case "Item02":
                    GameManager.Instance.FisherTool = "Item02";
                    PlayerPrefs.SetInt("FISHER_TOOL", 2);
                    _invsave();
                    break;
                case "Item03":
                    GameManager.Instance.FisherTool = "Item03";
                    PlayerPrefs.SetInt("FISHER_TOOL", 3);
                    _invsave();
                    break;
                case "Item04":
                    GameManager.Instance.FisherTool = "Item04";
                    PlayerPrefs.SetInt("FISHER_TOOL", 4);
                    _invsave();
                    break;
                case "Item05":
                    GameManager.Instance.FisherTool = "Item05";
                    PlayerPrefs.SetInt("FISHER_TOOL", 5);
                    _invsave();
                    break;
                case "Item06":
                    GameManager.Instance.FisherTool = "Item06";
                    PlayerPrefs.SetInt("FISHER_TOOL", 6);
                    _invsave();
                    break;
                case "Item07":
                    GameManager.Instance.FisherTool = "Item07";
                    PlayerPrefs.SetInt("FISHER_TOOL", 7);
                    _invsave();
                    break;
                case "Item08":
                    GameManager.Instance.FisherTool = "Item08";
                    PlayerPrefs.SetInt("FISHER_TOOL", 8);
                    _invsave();
                    break;
                case "Item09":
                    GameManager.Instance.FisherTool = "Item09";
                    PlayerPrefs.SetInt("FISHER_TOOL", 9);
                    _invsave();
                    break;
                case "Item10":
                    GameManager.Instance.FisherTool = "Item10";
                    PlayerPrefs.SetInt("FISHER_TOOL", 10);
                    _invsave();
                    break;
                case "Item11":
                    GameManager.Instance.FisherTool = "Item11";
                    PlayerPrefs.SetInt("FISHER_TOOL", 11);
                    _invsave();
                    break;
                case "Item_def1":
                    GameManager.Instance.FisherTool = "Item_def1";
                    PlayerPrefs.SetInt("FISHER_TOOL", 12);
                    _invsave();
                    break;
                case "Item_def2":
                    GameManager.Instance.FisherTool = "Item_def2";
                    PlayerPrefs.SetInt("FISHER_TOOL", 13);
                    _invsave();
                    break;
                case "Item_def3":
                    GameManager.Instance.FisherTool = "Item_def3";
                    PlayerPrefs.SetInt("FISHER_TOOL", 14);
                    _invsave();
                    if (GameManager.Instance._tutoswitch) {
                        GameObject.Find("Canvas").transform.Find("tuto3").gameObject.SetActive(false);
                        GameManager.Instance._tuto2 = false;
                    }
                    break;
                case "Item12":
                    GameManager.Instance.FisherTool = "Item12";
                    PlayerPrefs.SetInt("FISHER_TOOL", 15);
                    _invsave();
                    break;
                case "Item13":
                    GameManager.Instance.FisherTool = "Item13";
                    PlayerPrefs.SetInt("FISHER_TOOL", 16);
                    _invsave();
                    break;
                case "Item14":
                    GameManager.Instance.FisherTool = "Item14";
                    PlayerPrefs.SetInt("FISHER_TOOL", 17);
                    _invsave();
                    break;

                case "Item15":
                    GameManager.Instance.FisherTool = "Item15";
                    PlayerPrefs.SetInt("FISHER_TOOL", 18);
                    _invsave();
                    break;

                case "Item16":
                    GameManager.Instance.FisherTool = "Item16";
                    PlayerPrefs.SetInt("FISHER_TOOL", 19);
                    _invsave();
                    break;

                case "Item17":
                    GameManager.Instance.FisherTool = "Item17";
                    PlayerPrefs.SetInt("FISHER_TOOL", 20);
                    _invsave();
                    break;

                case "Item18":
                    GameManager.Instance.FisherTool = "Item18";
                    PlayerPrefs.SetInt("FISHER_TOOL", 21);
                    _invsave();
                    break;

                case "Item19":
                    GameManager.Instance.FisherTool = "Item19";
                    PlayerPrefs.SetInt("FISHER_TOOL", 22);
                    _invsave();
                    break;

                case "Item20":
                    GameManager.Instance.FisherTool = "Item20";
                    PlayerPrefs.SetInt("FISHER_TOOL", 23);
                    _invsave();
                    break;

                //アイテム_power処理
                case "Item_Power":
                    //同じセルに戻した時にしない
                    if (sw) {
                        //HPゲージの取得　プレイヤの移動
                        Image _hpGage = GameObject.Find("FisherHP/Gage").GetComponent<Image>();
                        _hpGage.fillAmount = 1f;

                        // The power item is consumed and replaced with the same UI_Bomb effect,
                        // raised by 1.2 on x and y, and the same Item_non placeholder that the
                        // trash box uses.
                        GameObject _tool_cell = GameObject.Find("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
                        //_データを消す　新しいアイテムを出す
                        Destroy(_tool_cell.transform.GetChild(0).gameObject);
                        //_tool_cellは子オブジェクトを見てる
                        GameObject create = Instantiate(Resources.Load<GameObject>("Prefabs/Item/UI_Bomb"), new Vector3(0, 0, -5), Quaternion.Euler(0.0f, 0.0f, 0.0f));
                        create.transform.SetParent(_tool_cell.transform, false);
                        create.transform.localScale = new Vector3(create.transform.localScale.x + 1.2f, create.transform.localScale.y + 1.2f, create.transform.localScale.z);
                        var create2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
                        create2.transform.SetParent(_tool_cell.transform, false);

                        //画面スイッチ
                        sw = false;
                        //アイテムのスピーチ
                        GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
                        var speech = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
                        speech.text = "体力が戻りました";
                        SoundManager.Instance.PlayLimit(7);

                        //セーブ不要
                        GameObject.Find("FadeBlack3").GetComponent<Image>().DOFade(0, 0.5f);
                        GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(false);
                        GameManager.Instance.InvCount++;
                    }
                    else
                        sw = true;
                    break;
                default:
                    break;
            }
        }
        // Scheduled for every OnItemPlace, including moves within one panel, so the panel closes
        // three seconds after any placement. Invoke finds the method by its name string.
        Invoke("speechDeth", 3f);
    }

    /// <summary>
    /// Uses transform.Find from Canvas because GameObject.Find cannot reach an object that is
    /// already inactive.
    /// </summary>
    private void speechDeth() {
        //アイテムのスピーチ
        GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(false);
    }

    /// <summary>
    /// Writes the same 20 Item_Cell keys as the trash handling in DragAndDropCell. Cell index 4 is
    /// saved as Item_Cell_5. The Sheet must have 20 cells, each with a child, or GetChild throws
    /// before any key is set.
    /// </summary>
    private void _invsave() {
        GameObject _inv = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");
        for (var i = 0; i < 20; i++) {
            ItemList.Add(_inv.transform.GetChild(i).GetChild(0).gameObject);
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
        //セーブ
        PlayerPrefs.Save();
        // Without this Clear the list would grow with every call, and indices 0 to 19 would keep
        // pointing at the objects from the first save.
        ItemList.Clear();
        PlayerPrefs.Save();
    }
}
