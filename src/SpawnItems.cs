/*
 * Holds one item object and, when doRespawn is set, switches it back on some time after
 * SetActive(false) marks it as taken.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour
{

	private bool itemTaken;

	public GameObject itemGO;

	public bool doRespawn = true;

	private float _respawnTimer;

	public float respawnTimerBase = 90f;
	public float randomModifier = 10f;

	// Use this for initialization
	private void Awake(){
		_respawnTimer = respawnTimerBase;
		LootItem li = itemGO.GetComponent<LootItem>();
	}

	// Update is called once per frame
	private void Update(){
		if (itemTaken){
			if (doRespawn){
				_respawnTimer -= Time.deltaTime;
			}
		}
		if (doRespawn && _respawnTimer <= 0){
			// The next wait is respawnTimerBase plus 0 to randomModifier seconds, 90 to 100 by
			// default.
			_respawnTimer = respawnTimerBase + Random.Range(0, randomModifier);
			SetActive(true);
		}
	}
	
	public void SetActive(bool on){
		itemGO.SetActive(on);
		itemTaken = !on;
	}
}
