/*
 * Adds nothing to ItemStats; only the type itself differs.
 */
using UnityEngine;

[System.Serializable]
public class FoodStats : ItemStats {
}
