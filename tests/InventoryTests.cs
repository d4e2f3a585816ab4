/*
 * Drives the inventory UI through a test scene: items are looted into the backpack, then dragged
 * onto the hot, equipped and craft panels, onto slots, or clicked as recipes. Each test builds its
 * own scene, with `Engine.Frame` advancing the game a frame and `Engine.Drag` doing a whole
 * drag-and-drop. The asserts pin down each panel's rules: which item kinds a panel accepts, how
 * its counts follow the backpack, and what a drop back to the backpack or into empty space does.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    /// <summary>
    /// Opens the inventory and runs one frame before any loot, so the panels are live when items
    /// arrive; each argument is one loot, so passing Coconut twice leaves a backpack count of 2.
    /// </summary>
    static Scene OpenInventory(params ItemType[] loot)
    {
        var s = Scene.Build();
        s.gc.inventorypanel.SetActive(true);
        Engine.Frame();
        foreach (var type in loot) s.gc.LootTheItem(type);
        return s;
    }

    /// <summary>
    /// Drops the backpack's button for that item onto the panel at (1,1), then runs a frame so
    /// anything the drop removes has gone before the caller asserts.
    /// </summary>
    static void DragFromBackpack(Scene s, ItemType type, InventoryPanel panel)
    {
        Engine.Drag(s.backpack.itemsDictionary[type].gameObject, panel.gameObject, new Vector2(1, 1));
        Engine.Frame();
    }

    [Fact]
    public void LootTheItemCountsIntoTheBackpack()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.gc.LootTheItem(ItemType.Wood);
        s.gc.LootTheItem(ItemType.Wood);
        var item = s.backpack.itemsDictionary[ItemType.Wood];
        // Two loots of the same kind give one backpack button whose gathered count is 2.
        Assert.Equal(2, s.data.counterGathered[(int)ItemType.Wood]);
        Assert.Same(s.backpack.transform, item.transform.parent);
        Assert.Equal("Wood", item.GetComponent<Image>().sprite.name);
        s.gc.inventorypanel.SetActive(true);
        Engine.Frame();
        // The count label shows "2" only after the panel is opened and a frame runs.
        Assert.Equal("2", item.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void HotPanelTakesADropAndFollowsTheCount()
    {
        var s = OpenInventory(ItemType.Coconut, ItemType.Coconut);
        DragFromBackpack(s, ItemType.Coconut, s.hot);
        Assert.True(s.backpack.itemsDictionary.ContainsKey(ItemType.Coconut));
        // The hot panel takes the whole backpack count (2) and leaves the backpack's own entry in
        // place.
        Assert.Equal(2, s.hot.itemsDictionary[ItemType.Coconut].count);
        s.gc.LootTheItem(ItemType.Coconut);
        // A third loot raises both counts to 3, so the hot entry stays tied to the gathered count.
        Assert.Equal(3, s.hot.itemsDictionary[ItemType.Coconut].count);
        Assert.Equal(3, s.backpack.itemsDictionary[ItemType.Coconut].count);
        // At a zero count the item leaves the panel and its button goes.
        var button = s.hot.itemsDictionary[ItemType.Coconut];
        s.hot.UpdateItemCount(ItemType.Coconut, 0);
        Engine.Frame();
        Assert.False(s.hot.itemsDictionary.ContainsKey(ItemType.Coconut));
        Assert.True(button == null);
        // A refresh takes an item whose gathered count is zero off the panel, and the next passes it by.
        DragFromBackpack(s, ItemType.Coconut, s.hot);
        // The gathered count is zeroed directly, so only the refresh that a later loot runs can
        // notice it; the frame between the two Wood loots lets that removal finish.
        s.data.counterGathered[(int)ItemType.Coconut] = 0;
        s.gc.LootTheItem(ItemType.Wood);
        Engine.Frame();
        s.gc.LootTheItem(ItemType.Wood);
        Assert.False(s.hot.itemsDictionary.ContainsKey(ItemType.Coconut));
        Assert.Equal(0, s.hot.transform.childCount);
    }

    [Fact]
    public void HotPanelTakesFourUsableKinds()
    {
        var s = OpenInventory(ItemType.Wood, ItemType.Coconut, ItemType.Banana, ItemType.HealthPack, ItemType.Pistol, ItemType.Meat);
        foreach (var type in new[] { ItemType.Wood, ItemType.Coconut, ItemType.Coconut, ItemType.Banana, ItemType.HealthPack, ItemType.Pistol, ItemType.Meat })
        {
            DragFromBackpack(s, type, s.hot);
        }
        // Wood and Meat are refused, and the second Coconut drag adds no new key, so the panel
        // keeps the four accepted kinds in the order they were dropped.
        Assert.Equal(new[] { ItemType.Coconut, ItemType.Banana, ItemType.HealthPack, ItemType.Pistol }, s.hot.itemsDictionary.Keys);
        // Six in the backpack, four on the hot panel, and no refused copy left over.
        Assert.Equal(10, s.hot.transform.parent.GetComponentsInChildren<InventoryItem>().Length);
    }

    [Fact]
    public void EquippingSwitchesWeaponsOnePerClass()
    {
        var s = OpenInventory(ItemType.Knife, ItemType.Axe, ItemType.ClothShirt, ItemType.Wood);
        DragFromBackpack(s, ItemType.Knife, s.equipped);
        // Equipping the Knife selects weapon 1.
        Assert.Equal(1, s.wc.currentWeaponId);
        DragFromBackpack(s, ItemType.ClothShirt, s.equipped);
        DragFromBackpack(s, ItemType.Axe, s.equipped);
        DragFromBackpack(s, ItemType.Wood, s.equipped);
        // The Axe takes the Knife's place as weapon 2, and dropping Wood changes nothing.
        Assert.Equal(2, s.wc.currentWeaponId);
        Assert.True(s.wc.weapons[2].gameObject.activeSelf);
        // Two children: the shirt and the Axe, since each class holds one item and the Axe
        // replaced the Knife.
        Assert.Equal(2, s.equipped.transform.childCount);
        Assert.Contains(ItemType.ClothShirt, s.equipped.itemsDictionary.Keys);
        Assert.Contains(ItemType.Axe, s.equipped.itemsDictionary.Keys);
        Engine.Drag(s.equipped.itemsDictionary[ItemType.Axe].gameObject, s.backpack.gameObject, new Vector2(1, 1));
        Assert.False(s.equipped.itemsDictionary.ContainsKey(ItemType.Axe));
    }

    [Fact]
    public void CraftPanelTakesUnitsUpToTheBackpacksCount()
    {
        var s = OpenInventory(ItemType.Wood, ItemType.Wood);
        DragFromBackpack(s, ItemType.Wood, s.craft);
        // Each drop onto the craft panel moves a single unit.
        Assert.Equal(1, s.craft.itemsDictionary[ItemType.Wood].count);
        DragFromBackpack(s, ItemType.Wood, s.craft);
        DragFromBackpack(s, ItemType.Wood, s.craft);
        // A third drop is refused because the backpack holds only 2, and the units stack on one
        // button.
        Assert.Equal(2, s.craft.itemsDictionary[ItemType.Wood].count);
        Assert.Equal(1, s.craft.transform.childCount);
        var inCraft = s.craft.itemsDictionary[ItemType.Wood];
        Engine.Drag(inCraft.gameObject, s.backpack.gameObject, new Vector2(1, 1));
        // Dragging back to the backpack removes one unit from craft and leaves the button there;
        // the backpack count stays at 2.
        Assert.Equal(1, inCraft.count);
        Assert.Same(s.craft.transform, inCraft.transform.parent);
        Assert.Equal(2, s.backpack.itemsDictionary[ItemType.Wood].count);
    }

    [Fact]
    public void SlotTakesADraggedItemAndAMissedDropSnapsBack()
    {
        var s = OpenInventory();
        var item = s.dragItem.transform;
        Engine.Drag(item.gameObject, s.slots[1].gameObject, new Vector2(5, 5));
        // The slot records the dropped object as its item, and raycast blocking is switched back
        // on after the drop.
        Assert.Same(s.slots[1].item, item.gameObject);
        Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);
        // A drop onto nothing returns the item to its last slot at x = 5, not at the release point
        // 9.
        Engine.Drag(item.gameObject, null, new Vector2(9, 9));
        Assert.Same(s.slots[1].transform, item.parent);
        Assert.Equal(5, item.position.x, 3);
    }

    [Fact]
    public void RecipeItemShowsItsRecipeAndUpdatesItsText()
    {
        var s = OpenInventory();
        s.recipe.ItemClick();
        Assert.Equal("Axe\nWood x2\nStone x1", s.details.text.text);
        s.recipe.UpdateText("Axe: ready");
        // UpdateText clears the label at once and writes the new text on the next frame.
        Assert.Equal("", s.recipe.text.text);
        Engine.Frame();
        Assert.Equal("Axe: ready", s.recipe.text.text);
    }
}
