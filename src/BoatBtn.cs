/*
 * The skip-boat button starts hidden at scale zero. Boat shows it and sets boat, and SkipBoat
 * dismounts that boat only once one has been set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class BoatBtn : MonoBehaviour {
    public GameObject boat;
    void Awake () {
        GetComponent<Image> ().transform.localScale = new Vector3 (0, 0, 0);
    }
    public void SkipBoat () {
        if (boat != null) {
            boat.GetComponent<Boat> ().SetInBoatFalse ();
        }
    }
}
