using UnityEngine;
using UnityEngine.UI;

public class ScoresText : MonoBehaviour {

	private Text txt;

	// Use this for initialization
	void Awake () {
		txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		UpdSc();
	}
	
	public void UpdSc(){
		// Set every frame, so it shows the current score without needing a change notice.
		txt.text = GameController.Instance.scores.ToString();
	}
}
