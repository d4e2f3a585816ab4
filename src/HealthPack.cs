/*
 * Heals the player when the object assigned to pos comes within 1 unit of this pack. The distance
 * is checked every tenth frame, and the pack then plays a named sound and adds addH to
 * player.health.
 */
using UnityEngine;

public class HealthPack : MonoBehaviour 
{
	public int addH;
	public Player player;
    public Transform pos;

	private void Update() 
	{
        if (Time.frameCount % 10 == 0)
        {
            if (Vector3.Distance(pos.position, transform.position) < 1.0f)
            {
                NearPlayer();
            }
        }
	}

	void NearPlayer()
	{
        GameObject.Find("sndHealthPack").GetComponent<AudioSource>().Play();

		player.health += addH;

        // Caps health at the player's full 10000, the value Player.Start gives.
        if (player.health > 10000)
        {
            player.health = 10000;
        }

        // Removing the pack ends its Update checks, so it heals only once.
        Destroy(gameObject);
	}
}
