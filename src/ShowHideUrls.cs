/*
 * Each frame shows both buttons while any menu object is itself active and hides them otherwise;
 * activeSelf ignores parents, and SetActive runs only on change.
 */
using UnityEngine;

public class ShowHideUrls : MonoBehaviour {

	public GameObject[] menu;
	
	public GameObject btn1;
	public GameObject btn2;
	
	bool b;
	
	// Update is called once per frame
	void Update () {
		b = false;
		foreach (GameObject obj in menu){
			if (obj.activeSelf){
				b = true;
			}
		}
		if (b){
			if (!btn1.activeSelf){
				btn1.SetActive(true);
			}
			if (!btn2.activeSelf){
				btn2.SetActive(true);
			}
		}else{
			if (btn1.activeSelf){
				btn1.SetActive(false);
			}
			if (btn2.activeSelf){
				btn2.SetActive(false);
			}
		}
	}
}
