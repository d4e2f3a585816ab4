/*
 * A coin that bobs and spins, then gives addMoney to the object named FPSController when it enters
 * the trigger. It also refreshes the score and plays sndCoin before destroying itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    float _a = 0f; // for move
    float _y;
    public int addMoney;
    void Start () {
        _y = transform.position.y;
        transform.Rotate(90, 0, 0);
    }
    void OnTriggerEnter(Collider coll){
        if(coll.name == "FPSController"){
            coll.gameObject.GetComponent<PlayerController>().money += addMoney;
            coll.GetComponent<PlayerController>().UpdateScore();
            GameObject.Find("sndCoin").GetComponent<AudioSource>().Play();
            Destroy(gameObject);
        }
    }

	void Update () {
        _a += Time.deltaTime * 2f;
        // _a grows 2 radians per second, so the coin rises and falls 0.125 around its start height
        // once about every 3.14 seconds.
        transform.position = new Vector3(transform.position.x, _y + Mathf.Sin(_a) * 0.125f, transform.position.z);
        transform.Rotate(new Vector3(0, 0, 150 * Time.deltaTime));
	}
}
