/*
 * A drop slot that treats its first child as its item. An empty slot takes the dragged object as
 * its child; an occupied one passes both objects to JoinItems, which only logs them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InventorySlot : MonoBehaviour, IDropHandler {
	 public GameObject item {
		  get {
				if (transform.childCount > 0) {
					 return transform.GetChild(0).gameObject;
				}

				return null;
		  }
	 }

	 #region IDropHandler implementation

	 public void OnDrop(PointerEventData eventData) {
		  if (item == null) {
				Debug.Log("itemBeingDragged - " + InventoryDragHandler.itemBeingDragged.name);
				InventoryDragHandler.itemBeingDragged.transform.SetParent(transform);
		  } else {
				JoinItems(item, InventoryDragHandler.itemBeingDragged);
		  }
	 }

	 void JoinItems(GameObject go1, GameObject go2) {
		  Debug.Log("Do join of " + go1 + " + " + go2);
	 }

	 #endregion
}
