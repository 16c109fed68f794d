/*
 * Makes a UI Image act as one slot of a drag-and-drop inventory: it tracks whether a
 * DragAndDropItem child sits in it, recolours its background, and decides on a drop whether to
 * move, copy, swap or replace items. While enabled it listens to DragAndDropItem's static drag
 * start and end events, so every enabled cell reacts to every drag, not only the cell holding the
 * dragged item. After a drop, the NotifyOnDragEnd coroutine waits until
 * DragAndDropItem.draggedItem clears and then sends OnItemPlace up the hierarchy with a
 * DropDescriptor, which DummyControlUnit handles. At drag end the cell also inspects the trash box
 * cell, destroys a discardable item there, puts a bomb effect and a placeholder in its place, and
 * saves the names of the 20 inventory slots to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// SetBackgroundState reads the Image on this object, so Unity adds one whenever this component is
/// added.
/// </summary>
[RequireComponent(typeof(Image))]
public class DragAndDropCell : MonoBehaviour, IDropHandler {

    /// <summary>
    /// Swap exchanges contents with a Swap source. DropOnly accepts any drop but hides the drag
    /// icon when its own item is dragged. DragOnly falls into the default branches, so it never
    /// accepts a drop. UnlimitedSource keeps its item and hands out clones.
    /// </summary>
    public enum CellType {
        Swap,
        DropOnly,
        DragOnly,
        UnlimitedSource
    }

    public CellType cellType;

    /// <summary>
    /// Background colour SetBackgroundState uses when the cell holds no item; full is used when it
    /// holds one.
    /// </summary>
    public Color empty;
    public Color full;

    /// <summary>
    /// Scratch list filled with the first child of each of 20 inventory cells during a save, then
    /// cleared so the next save indexes from 0 again.
    /// </summary>
    private List<GameObject> ItemList = new List<GameObject>();
    public Appear_Blow _AppearBlow => Appear_Blow.Instance;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the pair symmetrical, so a disabled or
    /// destroyed cell no longer receives the static events.
    /// </summary>
    private void OnEnable() {
        DragAndDropItem.OnItemDragStartEvent += OnAnyItemDragStart;
        DragAndDropItem.OnItemDragEndEvent += OnAnyItemDragEnd;
    }

    private void OnDisable() {
        DragAndDropItem.OnItemDragStartEvent -= OnAnyItemDragStart;
        DragAndDropItem.OnItemDragEndEvent -= OnAnyItemDragEnd;
    }

    private void Start() {
        // The starting colour depends on whether a DragAndDropItem already sits anywhere under
        // this cell in the scene.
        SetBackgroundState(GetComponentInChildren<DragAndDropItem>() != null);
    }

    private void OnAnyItemDragStart(DragAndDropItem item)
    {
        SoundManager.Instance.PlayLimit(1);
        // Only this cell's own child matters. Its raycast is switched off for any drag and
        // switched back on in OnAnyItemDragEnd.
        DragAndDropItem childItem = GetComponentInChildren<DragAndDropItem>();
        if (childItem != null)
        {
            childItem.MakeRaycast(false);
            // Only the cell that owns the dragged item changes its look. A DropOnly source hides
            // the shared icon, which makes OnDrop ignore the drop because OnDrop requires the icon
            // to be active. UnlimitedSource keeps showing its item. Swap and DragOnly hide the
            // original and show the empty colour while it is away.
            if (childItem == item) {
                switch (cellType) {
                    case CellType.DropOnly:
                        DragAndDropItem.icon.SetActive(false);
                        break;
                    case CellType.UnlimitedSource:
                        break;
                    default:
                        item.MakeVisible(false);
                        SetBackgroundState(false);
                        break;
                }
            }
        }
    }

    //アイテムをドラックし終わるときのイベント
    private void OnAnyItemDragEnd(DragAndDropItem item) {
            SoundManager.Instance.PlayLimit2(0);
            // The trash cell is looked up by scene path on every call. The check below needs this
            // path to exist.
            GameObject item_bomb = GameObject.Find("Canvas/TrashBox/Sheet/box_cell");
            DragAndDropItem childItem = GetComponentInChildren<DragAndDropItem>();
            // The owner gets its full colour back and the child's raycast is re-enabled. A cell
            // without a child is shown with the empty colour.
            if (childItem != null) {
                if (childItem == item) {
                    SetBackgroundState(true);
                }
                childItem.MakeRaycast(true);
            }
            else {
                    SetBackgroundState(false);
            }

            //_itembombにアイテムあったら
            if (item_bomb.transform.GetChild(0).name != "Item_non(Clone)" && item_bomb.transform.childCount == 1) {
                if (item_bomb.transform.GetChild(0).name == "Item_def1" || item_bomb.transform.GetChild(0).name == "Item_def2" || item_bomb.transform.GetChild(0).name == "Item_def3") {
                    //_def1(普通の餌)、_def2(虫除けの餌)、_def3(コリドラスの餌)は捨て処理
                    GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive(true);
                    // GameObject.Find finds only active objects, so the panel is activated through
                    // transform.Find first and only then is its Text looked up by path.
                    var speech = GameObject.Find("SystemSpeech/Text").GetComponent<Text>();
                    speech.text = "この道具は捨てられない";
                    SoundManager.Instance.PlayLimit(6);
                }
                else {
                    //捨て捨てする　コーーポーリーン
                    Destroy(item_bomb.transform.GetChild(0).gameObject);
                    //オブジェクトを捨て処理する。
                    GameObject create = Instantiate(Resources.Load<GameObject>("Prefabs/Item/UI_Bomb"), new Vector3(0, 0, -5), Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    create.transform.SetParent(item_bomb.transform, false);
                    create.transform.localScale = new Vector3(create.transform.localScale.x + 1.2f, create.transform.localScale.y + 1.2f, create.transform.localScale.z);
                    GameManager.Instance.InvCount++;
                    //_非表示を作ってあげる。再表示でキレイに表示される。不思議だね
                    var create2 = Instantiate(Resources.Load<GameObject>("Prefabs/Item/Item_non"));
                    create2.transform.SetParent(item_bomb.transform, false);
                    //クラスを複に作ることを防ぐ為にあえてInspctorでやらない。
                    GameObject _inv = GameObject.Find("Canvas/Inventory/ITEM_GET/Sheet");
                    // The inventory Sheet must have at least 20 cells, each with a child, or
                    // GetChild throws before any key is written.
                    for (var i = 0; i < 20; i++) { ItemList.Add(_inv.transform.GetChild(i).GetChild(0).gameObject); }
                    // Slot index i is saved under key Item_Cell_(i+1) as the item's GameObject
                    // name, so ItemList[4].name goes to Item_Cell_5.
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
                    // Save writes all 20 keys together. Clear then empties the list so the next
                    // save does not append after stale entries.
                    PlayerPrefs.Save();
                    ItemList.Clear();
                }
            }
    }

    //the most IMPORTANT method
    //ドロップを知る判定
    public void OnDrop(PointerEventData data) {
            // Drops count only while the shared drag icon is active, which a DropOnly source turns
            // off at drag start.
            if (DragAndDropItem.icon != null && DragAndDropItem.icon.activeSelf) {
                DragAndDropItem newItem = DragAndDropItem.draggedItem;
                DragAndDropCell sourceCell = DragAndDropItem.sourceCell;

                DropDescriptor dd = new DropDescriptor();

                // Dropping an item back onto its own source cell changes nothing here.
                if (newItem != null && sourceCell != this)
                {
                    //生成を行うセルのタイプ switchで判定
                    switch (sourceCell.cellType)
                    {
                        // The source keeps its item, and the dropped item becomes a clone.
                        // Instantiate appends (Clone) to the name, so the original name is
                        // restored, because the saved inventory and the tool checks compare items
                        // by name.
                        case CellType.UnlimitedSource:
                            string name = newItem.name;
                            newItem = Instantiate(newItem);
                            newItem.name = name;
                            break;
                    }

                    switch (cellType) {
                        case CellType.Swap:
                            // This is read before SwapItems moves anything, so it is this cell's
                            // previous item. It is then reported as moving to the source cell.
                            DragAndDropItem childItem = GetComponentInChildren<DragAndDropItem>();
                            switch (sourceCell.cellType) {
                                case CellType.Swap:

                            SwapItems(sourceCell, this);
                            dd.item = newItem;
                            dd.sourceCell = sourceCell;
                            dd.destinationCell = this;
                            // dd is a struct passed by value to the coroutine, so reassigning its
                            // fields for the second notification leaves the first notification
                            // unchanged.
                            StartCoroutine(NotifyOnDragEnd(dd));

                            if (childItem != null) {
                                dd.item = childItem;
                                dd.sourceCell = this;
                                dd.destinationCell = sourceCell;
                                StartCoroutine(NotifyOnDragEnd(dd));
                            }
                            break;
                        default:
                            // PlaceItem first destroys whatever this cell held, so the previous
                            // item is replaced, not returned to the source.
                            PlaceItem(newItem.gameObject);
                            dd.item = newItem;
                            dd.sourceCell = sourceCell;
                            dd.destinationCell = this;
                            StartCoroutine(NotifyOnDragEnd(dd));
                            break;
                    }
                    break;
                // A DropOnly target always takes the item by replacement, whatever the source
                // type.
                case CellType.DropOnly:
                    PlaceItem(newItem.gameObject);
                    dd.item = newItem;
                    dd.sourceCell = sourceCell;
                    dd.destinationCell = this;
                    StartCoroutine(NotifyOnDragEnd(dd));
                    break;
                default:
                    break;
                }
            }

            // An item that is not under any cell after the drop is destroyed. For example, an
            // UnlimitedSource clone is created at the scene root and is destroyed here if no
            // branch placed it.
            if (newItem.GetComponentInParent<DragAndDropCell>() == null) {
                Destroy(newItem.gameObject);
            }
        }
    }

    /// <summary>
    /// Only the colour changes. The method does not look at children, so callers must pass the real
    /// state.
    /// </summary>
    private void SetBackgroundState(bool condition) {
        GetComponent<Image>().color = condition ? full : empty;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so GetItem can still return these items within
    /// the same frame.
    /// </summary>
    public void RemoveItem() {
        DragAndDropItem[] items = GetComponentsInChildren<DragAndDropItem>();
        foreach (DragAndDropItem item in items) {
            Destroy(item.gameObject);
        }
        SetBackgroundState(false);
    }

    /// <summary>
    /// Clears the cell, parents itemObj without keeping its world position, centres it and
    /// re-enables its raycast. Passing null just empties the cell.
    /// </summary>
    public void PlaceItem(GameObject itemObj) {
        RemoveItem();

        if (itemObj != null) {
            itemObj.transform.SetParent(transform, false);
            itemObj.transform.localPosition = Vector3.zero;

            DragAndDropItem item = itemObj.GetComponent<DragAndDropItem>();
            if (item != null) {
                item.MakeRaycast(true);
            }

            SetBackgroundState(true);
        }
    }

    //アイテムの取得
    public DragAndDropItem GetItem() {
        // Returns the first DragAndDropItem on this cell or its descendants, or null when the cell
        // is empty.
        return GetComponentInChildren<DragAndDropItem>();
    }

    /// <summary>
    /// Both items are looked up before either one moves, so each cell ends up with the other's
    /// item. An empty side just receives the other item. A cell left empty keeps whatever
    /// background it already had.
    /// </summary>
    public void SwapItems(DragAndDropCell firstCell, DragAndDropCell secondCell) {
        if (firstCell != null && secondCell != null) {
            DragAndDropItem firstItem = firstCell.GetItem();
            DragAndDropItem secondItem = secondCell.GetItem();

            if (firstItem != null) {
                firstItem.transform.SetParent(secondCell.transform, false);
                firstItem.transform.localPosition = Vector3.zero;
                secondCell.SetBackgroundState(true);
            }

            if (secondItem != null) {
                secondItem.transform.SetParent(firstCell.transform, false);
                secondItem.transform.localPosition = Vector3.zero;
                firstCell.SetBackgroundState(true);
            }
        }
    }

    /// <summary>
    /// Polls once per frame until no item is being dragged, then calls OnItemPlace on this cell and
    /// every ancestor. DontRequireReceiver keeps the call silent when no component has that method.
    /// </summary>
    private IEnumerator NotifyOnDragEnd(DropDescriptor desc) {
        while (DragAndDropItem.draggedItem != null) {
            yield return new WaitForEndOfFrame();
        }
        this.gameObject.SendMessageUpwards("OnItemPlace", desc, SendMessageOptions.DontRequireReceiver);
    }

    //DummyClassにあるOnItemPlace   SendMessageって関数
    public struct DropDescriptor {
        public DragAndDropCell sourceCell;
        public DragAndDropCell destinationCell;
        public DragAndDropItem item;
    }
}
