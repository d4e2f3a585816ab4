/*
 * Keeps equipped items, one per item class. Only equippable items coming from the backpack are
 * accepted; an item of the same class already here is removed first, and the new one is added
 * without a count display. After a drop, the weapon controller is asked to change to the dragged
 * item's type.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class InventoryEquipped : InventoryPanel {
	 private static InventoryEquipped _instance;

	 public static InventoryEquipped Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<InventoryEquipped>();
				}

				return _instance;
		  }
	 }

	 public override void OnDrop(PointerEventData eventData) {
		  // The base handler passes the dragged item to AddItem before the weapon change.
		  base.OnDrop(eventData);
		  if (InventoryItem.itemBeingDragged != null) {
				GameController.Instance.weaponController.ChangeWeaponTo(InventoryItem.itemBeingDragged.type);
		  }
	 }

	 public override void AddItem(InventoryItem incomingItem) {
		  if (incomingItem.usingType == ItemUsingType.Equip && incomingItem.parentInventory is InventoryBackpack) {
				if (itemsDictionary.Values.Any(i => i.itemStats.itemClass == incomingItem.itemStats.itemClass)) {
					 var alreadyEquippedItem = itemsDictionary.Values.First(i => i.itemStats.itemClass == incomingItem.itemStats.itemClass);
					 RemoveItem(alreadyEquippedItem);
				}

				incomingItem.showCount = false;

				AddItemButton(incomingItem);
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
				// Equipped entries are removed whole, whatever their count.
				Destroy(it.gameObject);
		  }
	 }
}
