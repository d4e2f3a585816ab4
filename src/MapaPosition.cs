/*
 * Moves this map marker every frame to track the player: world z drives local x and world x drives
 * local y, each scaled and offset, so the origin maps to (-88, 43.5).
 */
using UnityEngine;

public class MapaPosition : MonoBehaviour {

	private Transform tr;
	private RectTransform rt;
	
	public Transform pltr;

	public float cx = -88f;
	public float cy = 43.5f;
	
	public float kx = -0.54473686f;
	public float ky = 0.54210526f;

	// Use this for initialization
	void Start () {
		tr = transform;
		pltr = GameObject.Find("FPSController").transform;
	}
	
	void OnEnable () {
		// On first activation OnEnable runs before Start, while both references are still null.
		if (tr == null || pltr == null){
			return;
		}
		tr.localPosition = new Vector3(pltr.position.z * kx + cx, pltr.position.x * ky + cy, 0);
	}
	
	// Update is called once per frame
	void Update () {
		tr.localPosition = new Vector3(pltr.position.z * kx + cx, pltr.position.x * ky + cy, 0);
	}
}
