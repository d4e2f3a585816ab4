using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// An item button in an inventory panel. A drag from the backpack drags a copy of one unit and leaves
/// the backpack's item in place; a drag that no panel takes ends with the copy destroyed or the item
/// back where it was.
/// </summary>
public class InventoryItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	 public static InventoryItem itemBeingDragged;
	 public ItemType type;
	 public int count;
	 public bool showCount = true;
	 public InventoryPanel parentInventory;
	 Transform startParent;

	 private CanvasGroup _canvasGroup;
	 public CanvasGroup canvasGroup {
		  get {
				if (_canvasGroup == null) {
					 _canvasGroup = GetComponent<CanvasGroup>();
				}

				return _canvasGroup;
		  }
	 }

	 public ItemStats itemStats {
		  get {
				return ItemsSetup.Instance.itemsDictionary[type];
		  }
	 }

	 public ItemUsingType usingType {
		  get {
				return itemStats.usingType;
		  }
	 }

	 private Text _text;
	 public Text text {
		  get {
				if (_text == null) {
					 _text = GetComponentInChildren<Text>();
				}

				return _text;
		  }
	 }

	 void Update() {
		  text.text = showCount ? count.ToString() : "";
	 }

	 public void OnBeginDrag(PointerEventData eventData) {
		  itemBeingDragged = this;
		  if (parentInventory is InventoryBackpack) {
				itemBeingDragged = Instantiate(this);
				itemBeingDragged.count = 1;
		  }
		  startParent = transform.parent;
		  itemBeingDragged.transform.SetParent(startParent.parent);
		  // The panel beneath must receive OnDrop.
		  itemBeingDragged.canvasGroup.blocksRaycasts = false;
	 }

	 public void OnDrag(PointerEventData eventData) {
		  itemBeingDragged.transform.position = new Vector3(eventData.position.x, eventData.position.y);
	 }

	 public void OnEndDrag(PointerEventData eventData) {
		  var item = itemBeingDragged;
		  itemBeingDragged = null;
		  item.canvasGroup.blocksRaycasts = true;
		  if (item.transform.parent == startParent.parent) {
				if (item != this) {
					 Destroy(item.gameObject);
				} else {
					 transform.SetParent(startParent, false);
				}
		  }
	 }
}
