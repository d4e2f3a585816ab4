/*
 * Sells ammo for the player's seven weapons. Open copies the player's money and each weapon's
 * spare magazine count into this shop, then redraws the buttons. Buy spends money on one magazine
 * and writes the new money and count back to the player and weapon. SaveShopPrefs stores the
 * counts under keys w1 to w7, reloads any empty weapon and refreshes the ammo labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour 
{
	public string[] weaponName;
	public Image[] btnImg;
	public Text[]  btnTxt;
	public Text[]  btnTxt2;
	public int[] mags;
	public int[] price;
	public int money;

	public void Open()
	{
		WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();


		money = GameObject.Find("FPSController").GetComponent<PlayerController>().money;
		mags[0] = wc.weapons[0].bulletsMag;
		mags[1] = wc.weapons[1].bulletsMag;
		mags[2] = wc.weapons[2].bulletsMag;
		mags[3] = wc.weapons[3].bulletsMag;
		mags[4] = wc.weapons[4].bulletsMag;
		mags[5] = wc.weapons[5].bulletsMag;
		mags[6] = wc.weapons[6].bulletsMag;
		UpdateBtn(0);
		UpdateBtn(1);
		UpdateBtn(2);
		UpdateBtn(3);
		UpdateBtn(4);
		UpdateBtn(5);
		UpdateBtn(6);
	}

	public void GetShopPrefs()
	{
		// Keys that were never saved read as 0.
		mags[0] = PlayerPrefs.GetInt("w1");
		mags[1] = PlayerPrefs.GetInt("w2");
		mags[2] = PlayerPrefs.GetInt("w3");
		mags[3] = PlayerPrefs.GetInt("w4");
		mags[4] = PlayerPrefs.GetInt("w5");
		mags[5] = PlayerPrefs.GetInt("w6");
		mags[6] = PlayerPrefs.GetInt("w7");
	}

	public void SaveShopPrefs()
	{
		PlayerPrefs.SetInt("w1", mags[0]);
		PlayerPrefs.SetInt("w2", mags[1]);
		PlayerPrefs.SetInt("w3", mags[2]);
		PlayerPrefs.SetInt("w4", mags[3]);
		PlayerPrefs.SetInt("w5", mags[4]);
		PlayerPrefs.SetInt("w6", mags[5]);
		PlayerPrefs.SetInt("w7", mags[6]);
		WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();
		for(var i = 0; i < 7; i++)
		{
			// Weapons with an empty magazine are reloaded right away so they can fire after the
			// shop closes.
			if(wc.weapons[i].bulletsInMag == 0)
			{
				if(wc.weapons[i])wc.weapons[i].WeaponRechargeNow();
			}
		}
		
		GameObject.Find("FPSController").GetComponent<PlayerController>().StartCoroutine("UpdateWGUIALL");
		GameObject.Find("FPSController").GetComponent<PlayerController>().UpdateScore();
	}

	public void Buy(int id)
	{
		// Buying compares against the shop's copy of money, which Open loads.
		if(money >= price[id])
		{
			WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();

			// A purchase also tops up the current magazine, so 5 of 30 rounds becomes 30.
			if(wc.weapons[id].bulletsInMag < wc.weapons[id].bulletsMagSize)
			    wc.weapons[id].bulletsInMag = wc.weapons[id].bulletsMagSize;

			mags[id] ++;
			money -= price[id];
			GameObject.Find("FPSController").GetComponent<PlayerController>().money = money;
			
			UpdateBtn(id);

			// The weapon's count is set from mags, the copy taken in Open or GetShopPrefs, not
			// added to.
			wc.weapons[id].bulletsMag = mags[id];
			wc.weapons[id].canFire = true;
		}
	}

	void UpdateBtn(int id)
	{
		btnTxt[id].text = weaponName[id];
		btnTxt2[id].text = mags[id].ToString();
		// A weapon the player can't afford has its label drawn in red.
		if(money >= price[id])
		{
			btnTxt[id].color = new Color(1,1,1);
		}
		else
		{
			btnTxt[id].color = new Color(0.75f,0.25f,0.25f);
		}
	}
}
