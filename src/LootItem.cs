/*
 * Has no members; the berry bush's Berries child carries one.
 */
using UnityEngine;

public class LootItem : MonoBehaviour {
}
