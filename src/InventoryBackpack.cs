using UnityEngine;

public class InventoryBackpack : InventoryPanel {
	 private static InventoryBackpack _instance;

	 public static new InventoryBackpack Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<InventoryBackpack>();
				}

				return _instance;
		  }
	 }

	 /// <summary>
	 /// The backpack holds what was looted; an item dragged back onto it is taken out of the panel
	 /// that held it.
	 /// </summary>
	 public override void AddItem(InventoryItem incomingItem) {
		  if (incomingItem.parentInventory != this) {
				incomingItem.parentInventory.RemoveItem(incomingItem);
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
				itemsDictionary.Remove(type);
				Destroy(it.gameObject);
		  }
	 }
}
