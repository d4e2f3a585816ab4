/*
 * Shows a bot's health as a billboard bar, filling any unset reference at Start. While the
 * renderer is visible, the red part scales to the health fraction and the white part to the rest.
 * The bar also copies the camera's rotation so it faces the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotHPBar : MonoBehaviour {
    public BotController bot;
    public Transform camTrf;
    public Renderer rend;
    public Transform redBar;
    public Transform whiteBar;
    public float percentage;
    void Start () {
        if (bot == null) {
            bot = GetComponentInParent<BotController> ();
        }
        if (camTrf == null) {
            camTrf = Camera.main.transform;
        }
        if (rend == null) {
            rend = GetComponentInChildren<Renderer> ();
        }
    }
    void Update () {
        if (rend.isVisible) {
            percentage = (float)bot.healthCurrent / bot.healthMax;
            redBar.localScale = new Vector3 (percentage, redBar.localScale.y, redBar.localScale.z);
            whiteBar.localScale = new Vector3 (1 - percentage, redBar.localScale.y, redBar.localScale.z);
            transform.rotation = camTrf.rotation;
        }
    }
}
