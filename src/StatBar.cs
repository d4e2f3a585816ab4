/*
 * Fills a bar image in proportion to pcur over pmax; SetCurrent clamps the value into 0..pmax,
 * SetMax ignores non-positive maxima, and Update reapplies the ratio each frame, so direct field
 * edits also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour{
	
	public int pcur;
	public int pmax;

	public GameObject BarIndicator;
	public GameObject BarBack;

	private float dx;
	
	public Image indicatorImage;
	
	public Color barColor = Color.white;

	private void Awake(){
		indicatorImage = BarIndicator.GetComponent<Image>();
		indicatorImage.color = barColor;
	}
	public void SetCurrent(int value){
		if (value < 0){
			pcur = 0;
		}else if (value > pmax){
			pcur = pmax;
		}else{
			pcur = value;
		}
		// For example, 30 of 120 gives a fillAmount of 0.25.
		dx = (float)pcur/pmax;
		if (dx > 1){
			dx = 1;
		}else if (dx < 0){
			dx = 0;
		}
		indicatorImage.fillAmount = dx;
	}
	
	public void SetMax(int value){
		if (value > 0){
			pmax = value;
		}
	}

	// Update is called once per frame
	private void Update () {
		dx = (float)pcur/pmax;
		if (dx > 1){
			dx = 1;
		}else if (dx < 0){
			dx = 0;
		}
		indicatorImage.fillAmount = dx;
	}
}
