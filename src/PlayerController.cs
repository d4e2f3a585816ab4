/*
 * Runs the human player's side of the game. Start loads saved money, GetHit plays a sound and
 * lowers health through playerData, and the text labels show each weapon's ammo. Death records the
 * score needed for a new life and then calls Lose. Win and Lose both clear isActive, show the
 * ScreenLose panel, hide the joystick and set timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Analytics;

public class PlayerController : MonoBehaviour 
{
    public AudioSource getHitSound;
    public bool isActive;
	public int money;
	public Text[] wtxt;

	private WeaponController wc;
	public PlayerData playerData;
	

	void Start () 
	{
        isActive = true;
		wc = GetComponent<WeaponController>();
		// A first run with no saved money starts with 300.
		money = PlayerPrefs.HasKey("money") ? PlayerPrefs.GetInt("money") : 300;
		UpdateScore();
	}

    public void GetHit(int damage)
    {
        getHitSound.Play();

        playerData.ChangeHealth(-damage);
    }

	public void UpdMissionGUI()
	{	
	}
	
	public void UpdateScore()
	{
	}
	
	/// <summary>
	/// Shop.SaveShopPrefs starts this coroutine by name. It writes "in magazine/spare magazines ×
	/// magazine size" into seven labels, so 12 in the magazine with 3 spare magazines of 30 shows
	/// "12/90". wtxt and wc.weapons need at least seven entries.
	/// </summary>
	IEnumerator UpdateWGUIALL()
	{
		yield return new WaitForSeconds(0.25f);
		for(var i = 0 ; i < 7 ; i++)
		{						
			wtxt[i].text = wc.weapons[i].bulletsInMag.ToString()+"/"+(wc.weapons[i].bulletsMag * wc.weapons[i].bulletsMagSize).ToString();
		}
	}

	public void UpdateWGUI()
	{
		// Refreshes only the label of the weapon currently held, in the same format.
		wtxt[wc.currentWeaponId].text = wc.weapons[wc.currentWeaponId].bulletsInMag.ToString()+"/"+(wc.weapons[wc.currentWeaponId].bulletsMag * wc.weapons[wc.currentWeaponId].bulletsMagSize).ToString();
	}

    void Update()
    {
		// Runs only on every twentieth frame.
		if(Time.frameCount % 20 == 0)
		{
			UpdateMissionGUI();
		}
    }

	public void UpdateMissionGUI()
	{
	}

    public void Death()
    {
        isActive = false;
        // Rounds scores down to a multiple of 200 and adds 500: scores 950 gives (int)4.75 = 4, so
        // 500 + 800 = 1300.
        GameController.Instance.scoresToNewLife = 500 + 200 * (int)(GameController.Instance.scores / 200f);
        GameController.Instance.textToNewLife.text = GameController.Instance.scoresToNewLife.ToString();
        Debug.LogWarning("YOU DIE!");

        GameObject.Find("sndDie").GetComponent<AudioSource>().Play();
        Flurry.Instance.EndLogEvent("timed-event");

        Lose();
    }

	public void HideGameGUI()
	{
		GameObject.Find("Game").SetActive(false);
	}

    public void Win()
    {
        isActive = false;
        Debug.LogWarning("YOU WIN!");

        GameController.Instance.ScreenLose.SetActive(true);
        GameController.Instance.HideJOY();

        // A timeScale of 0 stops scaled time, so WaitForSeconds coroutines and time-based movement
        // halt.
        Time.timeScale = 0;      
    }

    public void Lose()
    {
        isActive = false;
        Debug.LogWarning("YOU LOSE!");

        GameController.Instance.ScreenLose.SetActive(true);
        GameController.Instance.HideJOY();

        Time.timeScale = 0;
    }

    public void StopAll()
    {
    }

    public void StartAll()
    {
    }
}
