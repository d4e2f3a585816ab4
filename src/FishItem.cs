/*
 * Destroys the object once destroyTimer runs out. The countdown halts while the time scale is
 * zero.
 */
using UnityEngine;

public class FishItem : MonoBehaviour {
    public float destroyTimer = 10;
    void Update () {
        if (destroyTimer <= 0) {
            Destroy (gameObject);
        }
        if (Time.timeScale > 0) {
            destroyTimer -= Time.deltaTime;
        }
    }
}
