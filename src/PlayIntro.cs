/*
 * Lets an intro camera end itself: FinishCamera removes the blur effect, the animator and then
 * this component.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PlayIntro : MonoBehaviour {
	
	public BlurOptimized bo;
	
	public Animator a;

	// Use this for initialization
	void Start () {
		bo = GetComponent<BlurOptimized>();
		a = GetComponent<Animator>();
	}
	
	public void FinishCamera(){

		if (bo != null){
			Destroy(bo);
		}
		if (a != null){
			Destroy(a);
		}
		Destroy(this);
	}
}
