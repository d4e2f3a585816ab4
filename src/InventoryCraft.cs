/*
 * Collects items dropped into a crafting area, one entry per item type. Dropping a type already
 * present raises that entry's count, capped at the backpack's count of that type, and destroys the
 * dropped object. A new type is reparented here and registered instead. Removal takes away one
 * unit at a time.
 */
using UnityEngine;

public class InventoryCraft : InventoryPanel {
	 private static InventoryCraft _instance;

	 public static InventoryCraft Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<InventoryCraft>();
				}

				return _instance;
		  }
	 }

	 public override void AddItem(InventoryItem incomingItem) {
		  if (incomingItem.parentInventory == this) {
				return;
		  }

		  if (itemsDictionary.ContainsKey(incomingItem.type)) {
				var somethingInCraft = itemsDictionary[incomingItem.type];
				// The backpack must hold this type, or the indexer throws KeyNotFoundException.
				var somethingInBackpack = InventoryBackpack.Instance.itemsDictionary[incomingItem.type];
				// Example: 2 here and 3 in the backpack becomes 3; a further drop leaves 3 and
				// still destroys the dragged copy.
				if (somethingInCraft.count < somethingInBackpack.count) {
					 somethingInCraft.count++;
				}
				Destroy(incomingItem.gameObject);
		  } else {
				incomingItem.transform.SetParent(transform);
				incomingItem.parentInventory = this;
				incomingItem.canvasGroup.blocksRaycasts = true;

				itemsDictionary.Add(incomingItem.type, incomingItem);
		  }
	 }

	 public override void RemoveItem(InventoryItem item) {
		  if (item.parentInventory == this) {
				RemoveItem(item.type);
		  }
	 }

	 public override void RemoveItem(ItemType type) {
		  if (itemsDictionary.ContainsKey(type)) {
				var it = itemsDictionary[type];
				if (it.count > 1) {
					 it.count--;
				} else {
					 itemsDictionary.Remove(type);
					 Destroy(it.gameObject);
				}
		  }
	 }
}
