/*
 * Bobs a map-piece pickup 0.15 units around its starting height; when the player touches it, plays
 * a sound, shows the map, saves the piece as collected and removes itself.
 */
using UnityEngine;

public class PartOfMap : MonoBehaviour {

	public int iPart;

	public GameObject mapa;
	
	public GameObject partmapa;
	
	public AudioSource coin;

	private float t = 0f;
	private float vy;
	
	private void Awake(){
		vy = transform.position.y;
	}

	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		transform.position = new Vector3(transform.position.x,vy + Mathf.Sin(t*7) * 0.15f,transform.position.z);
	}
	
	private void OnTriggerEnter(Collider col){
		if (col.CompareTag("Player")){
			coin.Play();
			mapa.SetActive(true);
			// The saved key is "Mapa" plus iPart, for example "Mapa2".
			PlayerPrefs.SetInt("Mapa" + iPart.ToString(),1);
			partmapa.SetActive(false);
			Destroy(gameObject);
		}
	}
}
