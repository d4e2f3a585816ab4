using UnityEngine;
using UnityEngine.UI;

public class LateUpdateScale : MonoBehaviour {

	private Scrollbar sb;

	// Use this for initialization
	private void Awake () {
		sb = GetComponent<Scrollbar>();
	}
	
	// Update is called once per frame
	private void Update () {
		// Forced back to zero every frame, so the handle never grows with the content length.
		sb.size = 0;
	}
}
