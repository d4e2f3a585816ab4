/*
 * Deactivates its object timer seconds after each enable, counting unscaled time so it still runs
 * while paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideByTimer : MonoBehaviour {
    float t;
    public float timer = 1f;
    void OnEnable () {
        t = timer;
    }
    void Update () {
        if (t >= 0) {
            t -= Time.unscaledDeltaTime;
        } else {
            gameObject.SetActive (false);
        }
    }
}
