/*
 * Has no members; it is added to the helicopter object itself.
 */
using UnityEngine;

public class helicmove : MonoBehaviour {
}
