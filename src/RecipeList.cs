using UnityEngine;

/// <summary>
/// Recipe categories, numbered 0 to 4, with Main as the default.
/// </summary>
public enum RecipeList
{
    Main, Weapons, Foods, Chemistry, Buildings
}
