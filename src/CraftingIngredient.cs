/*
 * Pairs an item type with how many of it are needed.
 */
using UnityEngine;

[System.Serializable]
public struct CraftingIngredient {
    public ItemType type;
    public int count;
}
