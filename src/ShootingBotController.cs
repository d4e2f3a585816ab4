/*
 * Drives an enemy bot as a state loop. In state 0 it walks toward the object named FPSController
 * with a random offset. When the player is within 15 units and a forward raycast hits a
 * Player-tagged collider, it switches to state 1. In state 1 it stands, faces the player, fires at
 * random and sometimes returns to walking. Start counts the bot into GameController.botNum, and
 * both ways the bot is removed (straying past 35 units, or Death) decrement that count.
 */
using UnityEngine;

public class ShootingBotController : MonoBehaviour 
{
    public bool isActive = true;

	public int health;

	Transform player;
	/// <summary>
	/// Offset added to the walk destination so bots don't all converge on the same point.
	/// </summary>
	Vector3 p_dv;
	NavMeshAgent agent;
	public int state; // 0 - go to player, 1 - shooting

    public WeaponController weapons;
    public GameObject[] weaponsMesh;

	public GameObject coin;

    public Animation anim;
    public Animator animator;
    public Animator animatorW;
    public GameObject BotRagDoll;

    public GameObject sndDeath;

    public int botID = 0;

    public Material[] Shaders;
    /// <summary>
    /// Index of this bot's weapon, from 0 to 3, used for weaponsMesh and ChangeWeaponTo.
    /// </summary>
    private int a;

	public SkinnedMeshRenderer meshObj;

	void Start () 
	{
		// The integer Random.Range excludes its upper bound, so any entry of Shaders can be
		// picked.
		var b = Random.Range(0, Shaders.Length);
		meshObj.material = Shaders[b];

		GameObject.Find("GameController").GetComponent<GameController>().botNum ++;
		player = GameObject.Find("FPSController").transform;
		agent = GetComponent<NavMeshAgent>();

		p_dv = Vector3.zero;
		state = 0;

        a = Random.Range(0, 4);
	}
	
	void Update () 
	{
        if (isActive)
        {
            if (state == 0)
            {
                // While walking, this resets the weapon, shows weaponsMesh[a] and sets the walking
                // animation on every frame.
                weapons.ChangeWeaponToZERO();
                weaponsMesh[a].SetActive(true);
                animator.SetInteger("WeaponType_int", 0);
                animator.SetFloat("Speed_f", 0.6f);
                animatorW.SetInteger("WeaponType_int", 0);
                animator.SetBool("Shoot_b", false);
                animatorW.SetBool("Shoot_b", false);
                animator.Play("Walking");
                if (agent.isActiveAndEnabled)
                {
                    agent.Resume();
                }
                // SetDestination needs an enabled agent placed on the NavMesh.
                if (agent.isActiveAndEnabled && agent.isOnNavMesh)
                {
                    agent.SetDestination(player.position + p_dv);
                }

                // The sight check runs only on every tenth frame and only within 15 units.
                if (Vector3.Distance(transform.position, player.position) < 15.0f && Time.frameCount % 10 == 0)
                {
                    transform.LookAt(player.position);
                    // Keeps only the yaw, so the bot stays upright when the player is higher or
                    // lower.
                    float d = transform.rotation.eulerAngles.y;
                    transform.rotation = Quaternion.Euler(new Vector3(0, d, 0));

                    RaycastHit hit;
                    Ray ray = new Ray(transform.position, transform.forward);
                    // The ray has no length limit, and the first collider it hits must be tagged
                    // Player, so a wall in between keeps the bot walking.
                    if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Player")
                    {
                        state = 1;
                    }

                }

                // Every 80 frames the offset is re-rolled within ±3 on x and z; for example, rolls
                // of -0.5 and 0.2 give (-1.5, 0, 0.6).
                if (Time.frameCount % 80 == 0)
                {
                    float vv = 3.0f;
                    p_dv = new Vector3(Random.Range(-1.0f, 1.0f) * vv, 0.0f, Random.Range(-1.0f, 1.0f) * vv);
                }
            }


            if (state == 1)
            {
                // shooooting

                animator.SetFloat("Speed_f", 0.0f);

                // The agent is stopped on every frame in this state, so the bot holds its position
                // while shooting.
                agent.Stop();
                if (Time.frameCount % 3 == 0)
                {
                    transform.LookAt(player.position);
                    float v = transform.rotation.eulerAngles.y;
                    transform.rotation = Quaternion.Euler(new Vector3(0, v, 0));


                    // A 1-in-5 roll on each third-frame check means roughly one shot every 15
                    // frames.
                    if (Random.Range(0, 5) == 1)
                    {
                        // The aim point is jittered by up to 0.5 on each axis, so not every shot
                        // lands on the player's position.
                        weapons.ArtTo(player.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f)));
                        weapons.Fire();

                        weaponsMesh[a].SetActive(false);

						
                        // The animation type comes from the weapon that just fired, before
                        // ChangeWeaponTo(a) switches weapons: id 0 maps to 1, 1 to 2, 2 to 9 and 3
                        // to 4.
                        if (weapons.currentWeaponId == 0)
                        {
                            animator.SetInteger("WeaponType_int", 1);
                            animator.SetBool("Shoot_b", true);
                            animatorW.SetInteger("WeaponType_int", 1);
                            animatorW.SetBool("Shoot_b", true);
                        }
                        if (weapons.currentWeaponId == 1)
                        {
                            animator.SetInteger("WeaponType_int", 2);
                            animator.SetBool("Shoot_b", true);
                            animatorW.SetInteger("WeaponType_int", 2);
                            animatorW.SetBool("Shoot_b", true);
                        }
                        if (weapons.currentWeaponId == 2)
                        {
                            animator.SetInteger("WeaponType_int", 9);
                            animator.SetBool("Shoot_b", true);
                            animatorW.SetInteger("WeaponType_int", 9);
                            animatorW.SetBool("Shoot_b", true);
                        }
                        if (weapons.currentWeaponId == 3)
                        {
                            animator.SetInteger("WeaponType_int", 4);
                            animator.SetBool("Shoot_b", true);
                            animatorW.SetInteger("WeaponType_int", 4);
                            animatorW.SetBool("Shoot_b", true);
                        }

                        weapons.ChangeWeaponTo(a);                        
                    }


                    // A 1-in-30 roll per check sends the bot back to walking and restarts the
                    // agent.
                    if (Random.Range(0, 30) == 1)
                    {
                        animator.SetFloat("Speed_f", 0.6f);
                        state = 0;
                        agent.Resume();
                    }



                }
            }


            if (state == 2)
            {
                // The state 1 block has already run this frame, so shooting starts on the next
                // frame.
                state = 1;
            }

            if (Time.frameCount % 30 == 0)
            {
                // A bot more than 35 units from the player is removed and uncounted.
                if (Vector3.Distance(player.position, transform.position) > 35)
                {
                    GameObject.Find("GameController").GetComponent<GameController>().botNum--;
                    Destroy(gameObject);
                }
            }
        }
        else
        {

        }
	}

    public void Resume()
    {
    }

    public void Death()
    {
        // Only rolls of 2, 3 or 4 pass, so the death sound plays 3 times in 5.
        if (Random.Range(0, 5) > 1)
        {
            Instantiate(sndDeath, transform.position, Quaternion.Euler(Vector3.zero));
            Debug.LogError("ddddddddiiiiiiiiiiiiiiiieeee");
        }

        GameObject.Find("GameController").GetComponent<GameController>().botNum--;
        isActive = false;
        // DeathAction destroys the object, but Destroy waits until the frame ends, so the
        // animator, agent and ragdoll lines below still run.
        DeathAction();
        animator.SetBool("Death_b", true);
        if (agent.isActiveAndEnabled)
        {
            agent.Stop();
        }

		// The ragdoll faces 180° on y with up to 5° of tilt, independent of the bot's own facing.
		var rag = (GameObject)Instantiate(BotRagDoll, transform.position,Quaternion.Euler(new Vector3(Random.Range(-5f,5f), 180f, Random.Range(-5f,5f))));
		rag.GetComponent<MaterialChanger>().ChandeMaterial(meshObj.material);
    }

    void DeathAction()
    {

		// The coin spawns 0.5 units above the bot.
		Instantiate(coin, transform.position + new Vector3(0,0.5f,0), Quaternion.Euler(Vector3.zero));
        Debug.LogWarning("kill bot");
		Debug.LogWarning("delete bot");
        Destroy(gameObject);
    }
}
