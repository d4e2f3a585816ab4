/*
 * Has no members; the helicopter's Gun child carries one.
 */
using UnityEngine;

public class helicfire : MonoBehaviour {
}
