/*
 * Runs the crafting step of a drag-and-drop inventory. On each OnItemPlace it reads the name of
 * child 0 in two input cells and one result cell under Canvas/Inventory/ITEM_MIX/Sheet. If the two
 * input names match a recipe, it swaps both inputs for empty placeholders, puts the crafted item
 * in the result cell, shows a message in the SystemSpeech panel and plays a sound. Three recipes
 * also put a fresh Item_def1 or Item_def2 into the first empty slot of the ITEM_GET sheet; all the
 * others call SwitchCount, which raises GameManager.Instance.InvCount on every second such craft.
 * Every crafting branch ends with _toolmove, which removes children of the result cell, and apart
 * from the one toggle field all state lives in the scene hierarchy, matched by object name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every cell is looked up by its full hierarchy path on each call, so renaming or moving any
/// ITEM_MIX or ITEM_GET object makes GameObject.Find return null and the next member access throw.
/// </summary>
public class ItemMix : MonoBehaviour {

    /// <summary>
    /// Parity flag for SwitchCount: true means the next counted craft raises InvCount. It starts
    /// true, so the first counted craft increments, and only SwitchCount changes it.
    /// </summary>
    private bool _sw = true;



    /// <summary>
    /// The outcome depends only on the name of child 0 in each mix cell at the moment of the call.
    /// First the result cell must be empty, then the two input names are tested against the recipes
    /// in order, and if none match while both inputs are filled a failure message is shown.
    /// </summary>
    void OnItemPlace(DragAndDropCell.DropDescriptor desc)
    {
        // Each cell must hold at least one child, because GetChild(0) below throws on an empty
        // cell.
        GameObject Cell1 = GameObject.Find("Canvas/Inventory/ITEM_MIX/Sheet/Cell_1_Mix");
        GameObject Cell2 = GameObject.Find("Canvas/Inventory/ITEM_MIX/Sheet/Cell_2_Mix");
        GameObject Cell3 = GameObject.Find("Canvas/Inventory/ITEM_MIX/Sheet/Cell_3_Mix");


        // An empty slot is marked by an instantiated Item_non placeholder, which keeps the
        // "(Clone)" suffix that Instantiate adds, while crafted items are renamed to drop it. If
        // the result cell's first child is anything else, it still holds an earlier product, so
        // crafting is refused until the player moves that product out.
        if (Cell3.transform.GetChild(0).name != "Item_non(Clone)")
        {
            // GameObject.Find skips inactive objects, so the possibly hidden SystemSpeech panel is
            // reached through Transform.Find on Canvas and switched on first. Only after
            // SetActive(true) can the next GameObject.Find locate SystemSpeech/Text; swapping the
            // two steps would make the text lookup return null.
            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();

            systext.text = "アイテムを移動させてください";
            // Sound 6 is also used by the no-match branch at the end, while successful crafts use
            // 5 or 7.
            SoundManager.Instance.PlayLimit(6);


        }
        else if(Cell1.transform.GetChild(0).transform.name == "Item02" && Cell2.transform.GetChild(0).transform.name == "Item_def1" || Cell1.transform.GetChild(0).transform.name == "Item_def1" && Cell2.transform.GetChild(0).transform.name == "Item02")
        {
            // The placeholders are instantiated rather than renamed, so each keeps the
            // "Item_non(Clone)" name that the empty-slot checks compare against.
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            // With worldPositionStays false the prefab's local position and scale are kept, so the
            // UI object lays out inside the cell. SetParent appends it as the cell's last child.
            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            // Destroy takes effect only at the end of the frame, so the ingredient stays in the
            // hierarchy for the rest of this call and child indices do not shift.
            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            // The clone is renamed to the bare prefab name because recipe checks compare against
            // names such as Item07 without "(Clone)". Without the rename, the product could never
            // match as an ingredient.
            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item07"));
            instantiate3.transform.name = "Item07";


            // The product becomes the last child of Cell3, after the placeholder that let the top
            // check pass.
            instantiate3.transform.SetParent(Cell3.transform, false);

            // Index 1 is counted over the cell's current children. These still include the
            // ingredient at index 0, which is queued for destruction, and end with the placeholder
            // appended above.
            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);



            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            // Sound 5 is the one most recipes play; a few later products play 7 instead.
            systext.text = ("釣り糸が出来た");
            SoundManager.Instance.PlayLimit(5);

            // The Item_def1 input was destroyed above, so a new one is placed in the first free
            // ITEM_GET slot. The ingredient is handed back to the inventory rather than used up.
            GameObject ItemCell = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");

            // Scans exactly 20 slots in child order and stops at the first one whose child 0 is a
            // placeholder. The Sheet needs at least 20 children or GetChild throws, and if none of
            // the 20 is free, no item is given back.
            for (int i = 0; i < 20; i++)
            {
                Transform _ChildItemCell = ItemCell.transform.GetChild(i);
                if (_ChildItemCell.transform.GetChild(0).name == "Item_non(Clone)")
                {

                    // This uses the non-generic Resources.Load with a cast. A missing prefab path
                    // yields null, and Instantiate then throws.
                    GameObject _instantiate = Instantiate((GameObject)Resources.Load("Prefabs/Item/Item_def1"));
                    _instantiate.transform.name = "Item_def1";

                    _instantiate.transform.SetParent(_ChildItemCell.transform, false);

                    // The deferred-destroy order is the same as in the mix cells: indices 0 and 1
                    // are counted while the old placeholder is still at index 0 and the new item
                    // is already appended at the end.
                    Destroy(_ChildItemCell.transform.GetChild(0).gameObject);
                    Destroy(_ChildItemCell.transform.GetChild(1).gameObject);
                    break;
                }
            }

            // This branch does not call SwitchCount, so crafts that hand back an ingredient never
            // advance InvCount.
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item07" && Cell2.transform.GetChild(0).transform.name == "Item07")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item06"));
            instantiate3.transform.name = "Item06";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("ロープが出来た");
            SoundManager.Instance.PlayLimit(5);

            // Counted craft: only every second counted craft raises InvCount (see SwitchCount).
            SwitchCount();

            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item01" && Cell2.transform.GetChild(0).transform.name == "Item01")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item13"));
            instantiate3.transform.name = "Item13";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("太い竿に仕上がった…");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item04" && Cell2.transform.GetChild(0).transform.name == "Item_def2" || Cell1.transform.GetChild(0).transform.name == "Item_def2" && Cell2.transform.GetChild(0).transform.name == "Item04")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item05"));
            instantiate3.transform.name = "Item05";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("釣針が出来た");
            SoundManager.Instance.PlayLimit(5);

            GameObject ItemCell = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");

            // This is the same 20-slot scan as in the Item02 recipe. If all 20 slots are filled,
            // no Item_def2 is given back.
            for (int i = 0; i < 20; i++)
            {
                Transform _ChildItemCell = ItemCell.transform.GetChild(i);
                if (_ChildItemCell.transform.GetChild(0).name == "Item_non(Clone)")
                {

                    GameObject _instantiate = Instantiate((GameObject)Resources.Load("Prefabs/Item/Item_def2"));
                    _instantiate.transform.name = "Item_def2";

                    _instantiate.transform.SetParent(_ChildItemCell.transform, false);

                    Destroy(_ChildItemCell.transform.GetChild(0).gameObject);
                    Destroy(_ChildItemCell.transform.GetChild(1).gameObject);
                    break;
                }
            }
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item05" && Cell2.transform.GetChild(0).transform.name == "Item05")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item03"));
            instantiate3.transform.name = "Item03";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("大きくて頑丈な釣糸が出来た");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();



        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item11" && Cell2.transform.GetChild(0).transform.name == "Item_def2" || Cell1.transform.GetChild(0).transform.name == "Item_def2" && Cell2.transform.GetChild(0).transform.name == "Item11")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item08"));
            instantiate3.transform.name = "Item08";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("鋭い矢尻が出来たぞ！");
            SoundManager.Instance.PlayLimit(5);

            GameObject ItemCell = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");

            for (int i = 0; i < 20; i++)
            {
                Transform _ChildItemCell = ItemCell.transform.GetChild(i);
                if (_ChildItemCell.transform.GetChild(0).name == "Item_non(Clone)")
                {

                    GameObject _instantiate = Instantiate((GameObject)Resources.Load("Prefabs/Item/Item_def2"));
                    _instantiate.transform.name = "Item_def2";

                    _instantiate.transform.SetParent(_ChildItemCell.transform, false);

                    Destroy(_ChildItemCell.transform.GetChild(0).gameObject);
                    Destroy(_ChildItemCell.transform.GetChild(1).gameObject);
                    break;
                }
            }
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item08" && Cell2.transform.GetChild(0).transform.name == "Item01" || Cell1.transform.GetChild(0).transform.name == "Item01" && Cell2.transform.GetChild(0).transform.name == "Item08")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item09"));
            instantiate3.transform.name = "Item09";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("モリが完成した！");
            SoundManager.Instance.PlayLimit(7);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item03" && Cell2.transform.GetChild(0).transform.name == "Item06" || Cell1.transform.GetChild(0).transform.name == "Item06" && Cell2.transform.GetChild(0).transform.name == "Item03")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item12"));
            instantiate3.transform.name = "Item12";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("仕掛けが出来た");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item12" && Cell2.transform.GetChild(0).transform.name == "Item13" || Cell1.transform.GetChild(0).transform.name == "Item13" && Cell2.transform.GetChild(0).transform.name == "Item12")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item10"));
            instantiate3.transform.name = "Item10";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("頑丈な竿が完成した！");
            SoundManager.Instance.PlayLimit(7);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item13" && Cell2.transform.GetChild(0).transform.name == "Item13")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            // For a GameObject prefab, the cast form behaves the same as
            // Resources.Load<GameObject> used elsewhere.
            GameObject instantiate3 = Instantiate((GameObject)Resources.Load("Prefabs/Item/Item14"));
            instantiate3.transform.name = "Item14";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("更に太い竿に仕上がった…");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item14" && Cell2.transform.GetChild(0).transform.name == "Item14")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item15"));
            instantiate3.transform.name = "Item15";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);


            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("極太な竿が出来た！");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item08" && Cell2.transform.GetChild(0).transform.name == "Item08")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item16"));
            instantiate3.transform.name = "Item16";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("鋭いヤジリ２連が出来た！");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();


        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item16" && Cell2.transform.GetChild(0).transform.name == "Item16")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item17"));
            instantiate3.transform.name = "Item17";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("鋭いヤジリ４連が出来た！");
            SoundManager.Instance.PlayLimit(5);

            SwitchCount();
            _toolmove();


        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item14" && Cell2.transform.GetChild(0).transform.name == "Item16" || Cell1.transform.GetChild(0).transform.name == "Item16" && Cell2.transform.GetChild(0).transform.name == "Item14")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item18"));
            instantiate3.transform.name = "Item18";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("モリのダブルが完成した！");
            SoundManager.Instance.PlayLimit(7);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item15" && Cell2.transform.GetChild(0).transform.name == "Item17" || Cell1.transform.GetChild(0).transform.name == "Item17" && Cell2.transform.GetChild(0).transform.name == "Item15")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            
            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item19"));
            instantiate3.transform.name = "Item19";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("モリの４倍が完成した！");
            SoundManager.Instance.PlayLimit(7);

            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).transform.name == "Item10" && Cell2.transform.GetChild(0).transform.name == "Item10")
        {
            GameObject instantiate = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
            GameObject instantiate2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));

            instantiate.transform.SetParent(Cell1.transform, false);
            instantiate2.transform.SetParent(Cell2.transform, false);

            Destroy(Cell1.transform.GetChild(0).gameObject);
            Destroy(Cell2.transform.GetChild(0).gameObject);

            GameObject instantiate3 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item20"));
            instantiate3.transform.name = "Item20";


            instantiate3.transform.SetParent(Cell3.transform, false);

            Destroy(Cell1.transform.GetChild(1).gameObject);
            Destroy(Cell2.transform.GetChild(1).gameObject);

            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
            systext.text = ("最高の竿が完成した!！");
            SoundManager.Instance.PlayLimit(7);
            SwitchCount();
            _toolmove();
        }
        else if (Cell1.transform.GetChild(0).name != "Item_non(Clone)" && Cell2.transform.GetChild(0).name != "Item_non(Clone)")
        {
            GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
            Text systext = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();

            systext.text = "組み合わせが悪いようです";
            SoundManager.Instance.PlayLimit(6);
        }
    }

    /// <summary>
    /// Counts every other call. With _sw starting true, calls 1, 3 and 5 raise
    /// GameManager.Instance.InvCount by one, while calls 2, 4 and 6 only flip the flag, so four
    /// counted crafts add 2 and five add 3.
    /// </summary>
    void SwitchCount()
    {
        if (_sw)
        {
            GameManager.Instance.InvCount++;
            _sw = false;
        }
        else
        {
            _sw = true;
        }
    }



    /// <summary>
    /// Called at the end of every crafting branch, after the product has been appended to the
    /// result cell. The two children it destroys are therefore counted over a list that already
    /// ends with that product, and since Destroy is deferred, both indices refer to the children
    /// present before either removal.
    /// </summary>
    void _toolmove()
    {
        // Looked up again by path rather than passed in, so this method depends on the same
        // hierarchy as OnItemPlace.
        GameObject Cell3 = GameObject.Find("Canvas/Inventory/ITEM_MIX/Sheet/Cell_3_Mix");

        Destroy(Cell3.transform.GetChild(0).gameObject);
        Destroy(Cell3.transform.GetChild(1).gameObject);




    }



}
