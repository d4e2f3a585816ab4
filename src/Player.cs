/*
 * Holds the health value for both bots and the human player. Start sets health to 100 for a bot
 * and 10000 for the player, and other scripts subtract from it. Update clamps health at zero and
 * calls the matching controller's Death while that controller is active.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public bool isBot;
	public int health;

	void Start () 
	{
        if (isBot)
        {
            health = 100;
        }
        else
        {
            health = 10000;
        }
	}
	
	void Update () 
	{
        if (isBot)
        {
            if (health <= 0)
            {            
                health = 0;

                // Each Death clears isActive, so it runs once even though this check repeats every
                // frame.
                if (GetComponent<ShootingBotController>().isActive)
                {
                    GetComponent<ShootingBotController>().Death();
                }
            }
        }
        else
        {
            if (health <= 0)
            {
                health = 0;

                if (GetComponent<PlayerController>().isActive)
                {
                    GetComponent<PlayerController>().Death();
                }
            }
        }
	}

    public void SetActive(bool on)
    {
        if (isBot)
        {
            GetComponent<ShootingBotController>().isActive = on;
            // For a bot, Resume is called whether on is true or false.
            GetComponent<ShootingBotController>().Resume();
        }
        else
        {
            GetComponent<PlayerController>().isActive = on;
        }
    }
}
