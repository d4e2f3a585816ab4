using UnityEngine;
using UnityEngine.UI;

public class GBNHZbtnReward : MonoBehaviour {
    /// <summary>
    /// The button's click: it waits, not clickable, while a GBNHZshowReward loads and shows the ad.
    /// </summary>
    public void OnClick () {
        GetComponent<Button> ().interactable = false;
        new GameObject ("GBNHZshowReward").AddComponent<GBNHZshowReward> ().btn = gameObject;
    }
    public void EndLoading () {
        GetComponent<Button> ().interactable = true;
    }
}
