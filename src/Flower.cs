/*
 * Ticking once a second, a flower widens over its first 50 ticks, stays full until 150, shrinks
 * until 200 and is then destroyed. It sets the tree's first loot count to 2 only while full. If
 * treec is gone, it applies gethealthcur through ChangeStats and removes itself.
 */
using UnityEngine;

public class Flower : MonoBehaviour {
    public TreeController treec;
    public float tlife;
    public float gethealthmax, gethealthcur;
    public int ilife;
    void Awake () {
        tlife = 0;
        ilife = 0;
        transform.localScale = new Vector3 (0, 1, 1);
    }
    void Update () {
        tlife += Time.deltaTime;
        if (tlife > 1) {
            tlife = 0;
            ilife++;
            if (treec == null) {
                GameController.Instance.playerData.ChangeStats (gethealthcur, gethealthcur, gethealthcur, gethealthcur, gethealthcur);
                Destroy (gameObject);
                return;
            }
            if (ilife < 50) {
                treec.loot.ingredients[0].count = 1;
                transform.localScale = new Vector3 (ilife / 50f, 1, 1);
            } else if (ilife > 150) {
                treec.loot.ingredients[0].count = 1;
                transform.localScale = new Vector3 (1 - (ilife - 150) / 50f, 1, 1);
            } else {
                treec.loot.ingredients[0].count = 2;
            }
            // Height and depth follow width as x*0.5+0.5. At ilife 175 the width is 1-25/50 = 0.5,
            // giving 0.75.
            transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.x*0.5f+0.5f, transform.localScale.x * 0.5f + 0.5f);
            gethealthcur = (int)(transform.localScale.x * gethealthmax);
            if (ilife > 200) {
                Destroy (gameObject);
            }
        }
    }
}
