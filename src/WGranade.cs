/*
 * Runs an explosive that goes off delay seconds after it spawns, or on its first collision when
 * isBullet is set. The explosion spawns effect and sound prefabs, lowers the health of every
 * Player or Animal object within 5 units, then destroys itself. A collision with an object tagged
 * PlayerBullet also knocks tanks loose and brings down helicopters.
 */
using UnityEngine;
using System.Collections;

public class WGranade : MonoBehaviour 
{
	public GameObject postEffect;
	public float delay;
	public float radius;
	public float energy;
	public bool isBullet;
	public GameObject explSnd;
	public bool byPlayer;
	bool exploded;


	void Start () 
	{
		StartCoroutine("Action");
	}

	IEnumerator Action()
	{
		yield return new WaitForSeconds(delay);
		Explossion();
	}

	void Explossion()
	{
		// Destroy waits for the frame's end, so a second contact or the timer must not explode it again.
		if(exploded) return;
		exploded = true;
		Instantiate(postEffect, transform.position, Quaternion.Euler(Vector3.zero));
		Instantiate(explSnd, transform.position, Quaternion.Euler(Vector3.zero));
		GameObject[] objs = GameObject.FindGameObjectsWithTag("Player");

		foreach(GameObject obj in objs)
		{
			float dist = Vector3.Distance(transform.position, obj.transform.position);
			if(dist < 5f)
			{
				// Damage falls off linearly with distance: with energy 20, a target 2 units away
				// takes (5 - 2) × 20 = 60 and one at 4.9 units takes 2.
				int dm = (int)((5f - dist) * energy);
				obj.GetComponent<Player>().health -= dm;
			}
		}

		GameObject[] objs2 = GameObject.FindGameObjectsWithTag("Animal");
		
		foreach(GameObject obj in objs2)
		{
			float dist = Vector3.Distance(transform.position, obj.transform.position);
			if(dist < 5f)
			{
				int dm = (int)((5f - dist) * energy);
				// Animal-tagged objects need a Player component to take this damage.
				obj.GetComponent<Player>().health -= dm;
			}
		}

		Destroy(gameObject);
	}

	void OnCollisionEnter(Collision coll)
	{
		if(isBullet)
		{
			Explossion();
		}
		
		if (this.transform.tag=="PlayerBullet" && coll.gameObject.tag=="tank")
		{
			// Turning off isKinematic lets physics move the tank.
			coll.gameObject.GetComponent<Rigidbody>().isKinematic=false;
		}
		if (this.transform.tag=="PlayerBullet" && coll.gameObject.tag=="Helic")
		{
			coll.gameObject.GetComponent<Rigidbody>().useGravity  =true;
			
			// The loop bound is re-rolled on each pass, so the number of fire effects varies.
			for(int i =0;i<Random.Range(1,5);i++)
			{
				// The integer ranges place each fire 0 to 4 units along x and -5 to 4 units along
				// z; parenting makes the fire follow the falling helicopter.
				GameObject explosion = Instantiate(Resources.Load("Fx_fire"), (coll.gameObject.transform.position+new Vector3(Random.Range(0,5),0f,Random.Range(-5,5))), Quaternion.identity) as GameObject;
				explosion.transform.parent = coll.gameObject.transform;
			}
			
			// Turns off the helicopter's movement and firing scripts after it is hit.
			coll.gameObject.GetComponent<helicmove>().enabled = false;
			coll.gameObject.GetComponentInChildren<helicfire>().enabled = false;
		}
	}
}
