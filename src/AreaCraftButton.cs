/*
 * SetOn highlights this button alone: each listed button gets spOff first, then this button's own
 * Image gets spOn.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaCraftButton : MonoBehaviour {
    public Sprite spOn;
    public Sprite spOff;
    public Image[] buttons;
    Image img;
    void Awake () {
        img = GetComponent<Image> ();
    }
    public void SetOn () {
        for (int i = 0; i < buttons.Length; i++) {
            buttons [i].sprite = spOff;
        }
        img.sprite = spOn;
    }
}
