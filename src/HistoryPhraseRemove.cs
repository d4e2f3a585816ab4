/*
 * Hides its object after time seconds. OnEnable restores the largest time seen, so each
 * reactivation counts the full duration again.
 */
using UnityEngine;

public class HistoryPhraseRemove : MonoBehaviour {
    float _time = 0;
    public float time = 5;
    void OnEnable () {
        if (time > _time) {
            _time = time;
        } else {
            time = _time;
        }
    }
    void Update () {
        time -= Time.deltaTime;
        if (time <= 0) {
            Hide ();
        }
    }
    public void Hide () {
        gameObject.SetActive (false);
    }
}
