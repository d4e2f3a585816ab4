using UnityEngine;

public class TreeController : MonoBehaviour {
    // What the tree gives when looted; a Flower at its foot sets the first ingredient's count.
    public CraftingRecipe loot;
}
