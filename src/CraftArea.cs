/*
 * Entering as Player switches the active recipe list to this area's, pauses and opens the
 * inventory panel. Leaving only resets the list to RecipeList.Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftArea : MonoBehaviour {
    public RecipeList recList;
    void OnTriggerEnter (Collider col) {
        if (col.CompareTag ("Player")) {
            GameController.Instance.playerData.recList = recList;
            GameController.Instance.SetPause (true);
            GameController.Instance.plaingpanel.SetActive (false);
            GameController.Instance.inventorypanel.SetActive (true);
        }
    }
    void OnTriggerExit (Collider col) {
        if (col.CompareTag ("Player")) {
            GameController.Instance.playerData.recList = RecipeList.Main;
        }
    }
}
