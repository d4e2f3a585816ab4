/*
 * Picks a random clip from sounds at start and plays it through snd one second later.
 */
using UnityEngine;
using System.Collections;

public class RandomSound : MonoBehaviour 
{
	public AudioSource snd;
	public AudioClip[] sounds;

	void Start () 
	{
		StartCoroutine("Play");
	}
	
	IEnumerator Play()
	{
		var r = Random.Range(0, sounds.Length);
		snd.clip = sounds[r];
		yield return new WaitForSeconds(1.0f);
		snd.Play();
	}
}
