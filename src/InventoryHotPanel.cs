/*
 * Quick-access panel holding up to maxHotItemsCount distinct items, taken from the backpack, that
 * can be eaten, used or equipped. Each entry shows the gathered count the player data stores for
 * its type. An entry whose count reaches zero or below is removed and its object destroyed.
 * UpdateItemsCount refreshes every entry from that data.
 */
using UnityEngine;
using System.Linq;

public class InventoryHotPanel : InventoryPanel {
	 private static InventoryHotPanel _instance;

	 /// <summary>
	 /// 'new' hides the base class's Instance, so this property finds only the hot panel.
	 /// </summary>
	 public static new InventoryHotPanel Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<InventoryHotPanel>();
				}

				return _instance;
		  }
	 }
	 /// <summary>
	 /// Public, so a value set in the inspector replaces the default of 4.
	 /// </summary>
	 public int maxHotItemsCount = 4;

	 public override void AddItem(InventoryItem incomingItem) {
		  if (incomingItem.usingType == ItemUsingType.Eat || incomingItem.usingType == ItemUsingType.Use || incomingItem.usingType == ItemUsingType.Equip) {
				if (incomingItem.parentInventory is InventoryBackpack) {
					 if (itemsDictionary.Count < maxHotItemsCount && !itemsDictionary.ContainsKey(incomingItem.type)) {
						  AddItemButton(incomingItem);
						  // If the gathered count is zero, the entry just added is removed again
						  // at once.
						  UpdateItemCount(incomingItem.type, GameController.Instance.playerData.counterGathered[(int) incomingItem.type]);
					 }
				}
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


	 /// <summary>
	 /// Sets the item's count; at zero or below the item leaves the panel and its button is destroyed.
	 /// </summary>
	 public void UpdateItemCount(ItemType type, int count) {
		  if (itemsDictionary.ContainsKey(type)) {
				var it = itemsDictionary[type];
				if (it != null) {
					 if (count > 0) {
						  it.count = count;
					 } else {
						  RemoveItem(it);
						  Destroy(it.gameObject);
					 }

				}
		  }
	 }

	 public void UpdateItemsCount() {
		  // A copy of the dictionary's items, so the removals below don't disturb the loop.
		  foreach (var it in itemsDictionary.Values.ToList()) {
				var count = GameController.Instance.playerData.counterGathered[(int) it.type];
				if (count > 0) {
					 it.count = count;
				} else {
					 RemoveItem(it);
					 Destroy(it.gameObject);
				}
		  }
	 }
}
