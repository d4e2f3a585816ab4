using UnityEngine;

/// <summary>
/// Heals the player once they come within one unit, then removes itself so the pack is used only
/// once.
/// </summary>
public class HealthPack : MonoBehaviour 
{
	public int addH;
	public Player player;
    public Transform pos;

	private void Update() 
	{
        // Checks range only every tenth frame, so a fast pass can miss the pack.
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

        // Caps health at 1000, below the player's starting 10000, so picking a pack up at full
        // health lowers it.
        if (player.health > 1000)
        {
            player.health = 1000;
        }

        Destroy(gameObject);
	}
}
