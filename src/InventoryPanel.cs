/*
 * Base class for inventory areas that accept dropped items. A drop hands the dragged item to the
 * subclass's AddItem, which decides whether to take it. AddItemButton moves an item under this
 * panel, marks the panel as its owner and registers it by type. Subclasses also implement removal
 * by item or by type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;

public abstract class InventoryPanel : MonoBehaviour, IDropHandler {
	 private static InventoryPanel _instance;

	 public static InventoryPanel Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<InventoryPanel>();
				}

				return _instance;
		  }
	 }


	 Dictionary<ItemType, InventoryItem> _itemsDictionary;
	 public Dictionary<ItemType, InventoryItem> itemsDictionary {
		  get {
				if (_itemsDictionary == null) {
					 // Built once from the child items present on first access; two children of
					 // the same type make Add throw ArgumentException.
					 var it = GetComponentsInChildren<InventoryItem>();
					 _itemsDictionary = new Dictionary<ItemType, InventoryItem>();
					 foreach (var inventoryItem in it) {
						  _itemsDictionary.Add(inventoryItem.type, inventoryItem);
					 }
				}

				return _itemsDictionary;
		  }
	 }

	 List<InventoryItem> _items;
	 public List<InventoryItem> items {
		  get {
				if (_items == null) {
					 // A list taken on first access; AddItemButton and the removals update only
					 // itemsDictionary, not this list.
					 _items = GetComponentsInChildren<InventoryItem>().ToList();
				}

				return _items;
		  }
	 }

	 UnityEngine.UI.GridLayoutGroup _gridLayoutGroup;
	 public UnityEngine.UI.GridLayoutGroup gridLayoutGroup {
		  get {
				if (_gridLayoutGroup == null) {
					 _gridLayoutGroup = GetComponent<GridLayoutGroup>();
				}

				return _gridLayoutGroup;
		  }
		  set {
				_gridLayoutGroup = value;
		  }
	 }

	 public virtual void OnDrop(PointerEventData eventData) {
		  if (InventoryItem.itemBeingDragged != null) {
				AddItem(InventoryItem.itemBeingDragged);
		  }
	 }

	 public abstract void AddItem(InventoryItem incomingItem);

	 public virtual void AddItemButton(InventoryItem incomingItem) {
		  // worldPositionStays false keeps the item's local placement, so the panel's layout
		  // positions it.
		  incomingItem.transform.SetParent(transform, false);
		  incomingItem.parentInventory = this;
		  incomingItem.canvasGroup.blocksRaycasts = true;

		  itemsDictionary.Add(incomingItem.type, incomingItem);
	 }

	 public abstract void RemoveItem(InventoryItem item);

	 public abstract void RemoveItem(ItemType type);
}
