/*
 * Lets the player ride a boat. Touching its trigger with the Player tag while timer is exactly
 * zero mounts them. FixedUpdate then steers the boat's Rigidbody from the input axes, and Update
 * keeps the player pinned 0.3 above it. SetInBoatFalse dismounts the player. BoatBtn's skip button
 * calls it, and it restores gravity, head bob and step volume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Boat : MonoBehaviour {
    public float timer;
    public float speed;
    public float speedRot;
    Rigidbody rb;
    public Transform pltr;
    public bool inBoat;
    public GameObject btn;
    AudioSource sndSteps;
    /// <summary>
    /// Setting timer to 5 makes OnTriggerEnter ignore the player until Update has counted it down
    /// and clamped it back to exactly 0, so a dismount cannot instantly remount. Scale 0 hides the
    /// skip button.
    /// </summary>
    public void SetInBoatFalse () {
        timer = 5f;
        inBoat = false;
        pltr.GetComponent<Rigidbody> ().useGravity = true;
        pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().m_UseHeadBob = true;
        btn.transform.localScale = new Vector3 (0, 0, 0);
        sndSteps.volume = 1;
    }
    void Awake () {
        btn = GameObject.Find ("btnBoatSkip");
        pltr = GameObject.Find ("FPSController").transform;
        sndSteps = GameObject.Find ("FPSController").GetComponent<AudioSource> ();
        rb = GetComponent<Rigidbody> ();
    }
    void OnTriggerEnter (Collider col) {
        if (col.CompareTag ("Player")) {
            if (timer == 0) {
                inBoat = true;
                sndSteps.volume = 0;
                pltr.GetComponent<Rigidbody> ().useGravity = false;
                pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().m_UseHeadBob = false;
                btn.transform.localScale = new Vector3 (1, 1, 1);
                // Only the yaw comes from the boat, so the player faces its bow. Registering this
                // boat on BoatBtn lets the skip button dismount it.
                pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                btn.GetComponent<BoatBtn> ().boat = gameObject;
            }
        }
    }
    void FixedUpdate () {
        if (inBoat) {
            // The 0.3 dead zone ignores small stick drift. For example, an axis of 0.2 adds no
            // force, while 0.5 pushes at half of speed.
            if (Mathf.Abs (CrossPlatformInputManager.GetAxis ("Vertical")) > 0.3f) {
                pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                rb.AddForce (transform.forward * speed * CrossPlatformInputManager.GetAxis ("Vertical"));
            }
            if (Mathf.Abs (CrossPlatformInputManager.GetAxis ("Horizontal")) > 0.3f) {
                pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                rb.AddTorque (transform.up * speedRot * CrossPlatformInputManager.GetAxis ("Horizontal"));
            }
        }
    }
    void Update () {
        if (timer > 0) {
            timer -= Time.deltaTime;
        } else {
            timer = 0;
        }
        if (inBoat) {
            pltr.position = transform.position + new Vector3 (0, 0.3f, 0);
        }
    }
}
