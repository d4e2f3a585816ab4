/*
 * Fills its icon and labels from inspector values in Awake. When scores covers cost, BuyR loots
 * the item count times, deducts cost, unpauses, hides the active "Mag" object and logs the
 * purchase as an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRes : MonoBehaviour {
    public GameController gc;
    public Image imgRes;
    public Text txtRes;
    public Text txtCount;
    public Text txtCost;
    public ItemType itemt;
    public int count;
    public int cost; 
    public string txt;
    public  Sprite sp;
    void Awake () {
        imgRes.sprite = sp;
        txtRes.text = txt;
        txtCost.text = cost.ToString ();
        txtCount.text = "x" + count.ToString ();
    }
    public void BuyR () {
        if (gc.scores >= cost) {
            for (int i = 0; i < count; i++) {
                gc.LootTheItem (itemt);
            }
            gc.scores -= cost;
            GameController.Instance.SetPause(false);
            GameObject.Find ("Mag").SetActive (false);
            GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventKeyVal ("Buy Item",txt);
        }
    }
}
