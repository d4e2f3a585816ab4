/*
 * Item definitions set up in the scene. ItemStats holds one item's class, type, name, use,
 * starting count, optional loot and use messages, and inventory sprite. ItemsSetup merges the
 * weapon, food and other lists into one lookup by type, from which item sprites are read.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemStats {
    public ItemClass itemClass;
    public ItemType type;
    public string itemName;
    public ItemUsingType usingType;
    public int countOnStart = 1;

    public bool hasMessageAfterLoot = false;
    public bool oneTimeMessageAfterLoot = false;
    public string messageAfterLoot;
    public bool hasMessageAfterUse = false;
    public bool oneTimeMessageAfterUse = false;
    public string messageAfterUse;


    public bool showCount = true;
    public Sprite inventoryItemSprite;
}

public class ItemsSetup : MonoBehaviour {
	 private static ItemsSetup _instance;
	 public static ItemsSetup Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<ItemsSetup>();
				}

				return _instance;
		  }
	 }

	 public ItemStats[] weapons;
	 public FoodStats[] foods;
	 public ItemStats[] others;

	 private Dictionary<ItemType, ItemStats> _itemsDictionary;
	 public Dictionary<ItemType, ItemStats> itemsDictionary {
		  get {
				// Built once on first access, so later changes to the arrays are not seen; a type
				// that appears twice across the three lists makes Add throw ArgumentException.
				if (_itemsDictionary == null) {
					 _itemsDictionary = new Dictionary<ItemType, ItemStats>();
					 foreach (var weaponStats in weapons) {
						  _itemsDictionary.Add(weaponStats.type, weaponStats);
					 }
					 foreach (var foodStats in foods) {
						  _itemsDictionary.Add(foodStats.type, foodStats);
					 }
					 foreach (var otherStats in others) {
						  _itemsDictionary.Add(otherStats.type, otherStats);
					 }
				}

				return _itemsDictionary;
		  }
	 }

	 public Sprite GetItemSprite(ItemType type) {
		  // Throws KeyNotFoundException for a type that is in none of the lists.
		  return itemsDictionary[type].inventoryItemSprite;
	 }

	 public CraftingRecipe[] recipes;
}
