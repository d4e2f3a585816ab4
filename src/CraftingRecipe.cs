using UnityEngine;

/// <summary>
/// A struct, so DataLoader can fill a new array element by element.
/// </summary>
[System.Serializable]
public struct CraftingRecipe {
    public ItemType result;
    public CraftingIngredient[] ingredients;
}
