/*
 * Spawns bot prefabs at a random point up to radius away on X and Z, with random yaw, whenever
 * GameController.CanMakeBot allows. With makeNewBots it tries every botTimeDelay seconds, the
 * first try coming one delay after Start. Otherwise it tries once, at Start.
 */
using UnityEngine;

public class BotAdder : MonoBehaviour
{
    public float radius;
    public float botTimeDelay;
    public GameObject bot;
    public bool makeNewBots;

    private float _t;
    private GameController gm;



	void Start ()
	{
        gm = GameController.Instance;
        if (makeNewBots)
            _t = botTimeDelay;
        else
            MakeBot();

        
	}

    
	void Update () 
    {
        if (makeNewBots)
        {
            _t -= Time.deltaTime;
            if (_t <= 0)
            {
                _t = botTimeDelay;
                MakeBot();
            }
        }
	}

    void MakeBot()
    {
        if (gm.CanMakeBot())
            Instantiate(bot, transform.position + new Vector3(Random.Range(-radius, radius), 0, Random.Range(-radius, radius)), Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
    }
}
