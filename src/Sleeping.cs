/*
 * Runs a six-second sleep sequence: the Player entering the trigger shows the sleep button,
 * Sleeeep starts the timer and hides the controls, and Update fades two black images in and out,
 * restores health and energy once while the screen is dark, then shows the controls again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sleeping : MonoBehaviour {

	public float timer;

	public DayNightSurvival daynight;

	public GameObject textSleeping;

	public Image faderBlack1;
	public Image faderBlack2;
	
	private bool _sleepTime;

	private void Awake(){
		timer = 0;
		daynight = GameController.Instance.daynight;
		textSleeping = GameController.Instance.textSleeping;
		faderBlack1 = GameController.Instance.faderBlack1;
		faderBlack2 = GameController.Instance.faderBlack2;
	}
	
	public void Sleeeep(){
		timer = 6;
		textSleeping.SetActive(true);
		GameController.Instance.HideJOY();
		GameController.Instance.btnSleep.SetActive(false);
		_sleepTime = true;
	}
	
	private void OnTriggerEnter(Collider col){
		
		if (col.CompareTag("Player")){
			GameController.Instance.btnSleep.SetActive(true);
		}
	}
	
	private void OnTriggerExit(Collider col){
		
		if (col.CompareTag("Player")){
			GameController.Instance.btnSleep.SetActive(false);
		}
	}

	float fadeAlpha;
	private void Update(){
		if (timer > 0){
			timer -= Time.deltaTime;
			// Worked: timer 5 gives 1 (clear), 4.5 gives 0.5, 4 down to 2 gives 0 (fully black,
			// where the rest happens), and the screen is clear again by timer 1.
			fadeAlpha = Mathf.Abs(timer - 3) - 1;
			if (fadeAlpha > 1){
				fadeAlpha = 1;
			}else if (fadeAlpha < 0){
				fadeAlpha = 0;
				if (_sleepTime){
					// _sleepTime limits the time advance and the refill to one frame of the black
					// span.
					daynight.AddTime(0.3f);
					GameController.Instance.playerData.healthCurrent = GameController.Instance.playerData.healthMax;
					GameController.Instance.playerData.energyCurrent = GameController.Instance.playerData.energyMax;
					_sleepTime = false;
				}
			}
			faderBlack1.color = new Color(0,0,0,1-fadeAlpha);
			faderBlack2.color = new Color(0,0,0,1-fadeAlpha);
			if (timer <= 0){
				timer = 0;
				GameController.Instance.ShowJOY();
				textSleeping.SetActive(false);
			}
		}
	}
}
