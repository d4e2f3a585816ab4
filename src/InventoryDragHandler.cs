/*
 * Lets a UI element be dragged. On drag start it records its position and parent, lifts itself
 * onto a floating parent and stops blocking raycasts. While dragging it follows the pointer, and
 * on release it returns to where it started unless a drop target has reparented it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

	 public class InventoryDragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
		  public static GameObject itemBeingDragged;
		  Vector3 startPosition;
		  Transform startParent;

		  private CanvasGroup _canvasGroup;
		  private CanvasGroup canvasGroup {
				get {
					 if (_canvasGroup == null) {
						  _canvasGroup = GetComponent<CanvasGroup>();
					 }

					 return _canvasGroup;
				}
		  }

		  private Transform _floatingParent;
		  public Transform floatingParent {
				get {
					 if (_floatingParent == null) {
						  var parent = new GameObject("floatingParent");
						  // Created on first access, three levels above the element's parent at
						  // that moment; OnBeginDrag reads it before reparenting.
						  parent.transform.parent = transform.parent.parent.parent;
						  _floatingParent = parent.transform;
					 }

					 return _floatingParent;
				}
		  }

		  public void OnBeginDrag(PointerEventData eventData) {
				itemBeingDragged = gameObject;
				startPosition = transform.position;
				startParent = transform.parent;
				transform.SetParent(floatingParent);
				// Lets the pointer reach the drop targets underneath the dragged element.
				canvasGroup.blocksRaycasts = false;
		  }

		  public void OnDrag(PointerEventData eventData) {
				transform.position = new Vector3(eventData.position.x, eventData.position.y);
		  }

		  public void OnEndDrag(PointerEventData eventData) {
				itemBeingDragged = null;
				canvasGroup.blocksRaycasts = true;
				if (transform.parent == floatingParent) {
					 transform.position = startPosition;
					 transform.SetParent(startParent);
				}
		  }
	 }
