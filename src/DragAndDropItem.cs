using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// An item that is dragged between DragAndDropCells. The item stays in its cell during the drag while
/// an icon follows the pointer; a cell's OnDrop, between begin and end, moves it.
/// </summary>
[RequireComponent(typeof(Image))]
public class DragAndDropItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

    public static DragAndDropItem draggedItem;
    public static GameObject icon;
    public static DragAndDropCell sourceCell;

    public static event Action<DragAndDropItem> OnItemDragStartEvent;
    public static event Action<DragAndDropItem> OnItemDragEndEvent;

    public void OnBeginDrag(PointerEventData eventData) {
        sourceCell = GetComponentInParent<DragAndDropCell>();
        draggedItem = this;
        icon = new GameObject("Icon");
        icon.transform.SetParent(transform.root, false);
        Image image = icon.AddComponent<Image>();
        image.sprite = GetComponent<Image>().sprite;
        image.raycastTarget = false;
        icon.transform.position = eventData.position;
        if (OnItemDragStartEvent != null) {
            OnItemDragStartEvent(this);
        }
    }

    public void OnDrag(PointerEventData data) {
        if (icon != null) {
            icon.transform.position = data.position;
        }
    }

    /// <summary>
    /// The cells hear the end while draggedItem is still set; it and sourceCell are cleared after.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData) {
        if (icon != null) {
            Destroy(icon);
        }
        MakeVisible(true);
        if (OnItemDragEndEvent != null) {
            OnItemDragEndEvent(this);
        }
        draggedItem = null;
        icon = null;
        sourceCell = null;
    }

    public void MakeRaycast(bool condition) {
        GetComponent<Image>().raycastTarget = condition;
    }

    public void MakeVisible(bool condition) {
        GetComponent<Image>().enabled = condition;
    }
}
