/*
 * Every item kind, grouped by value range: weapons from 0, food from 100, and materials, tools,
 * clothing and building parts from 300 and 500.
 */
using UnityEngine;

public enum ItemType
{
    /// <summary>
    /// Setting None to -1 leaves Fists at 0, so weapons run from 0 to 11.
    /// </summary>
    None = -1,

    #region Weapon

    Fists,
    PickAxe,
    Knife,
    Club,
    Axe,
    Sword,
    Spear,
    Pistol,
    Bow,
    Arrow,
    Rifle,
    FishingPole,

    #endregion


    #region Food

    /// <summary>
    /// Food starts again at 100, so HealPotion is 112; adding a member inside a block shifts every
    /// later value in that block.
    /// </summary>
    Coconut = 100,
    Banana,
    Potatoes,
    Berries,
    HealthPack,
    Fish,
    Meat,
    FriedMeat,
    Chocolate,
    Soda,
    Water,
    Drugs,
    HealPotion,

    #endregion


    #region Other

    /// <summary>
    /// Wood is 300 and the block ends with Matches at 307.
    /// </summary>
    Wood = 300,
    Stone,
    Iron,
    Flower,
    Bottle,
    Stick,
    Campfire,
    Matches,

    /// <summary>
    /// The members from here to BMetalTrap have no explicit values and count on from 500, so
    /// BMetalTrap is 543.
    /// </summary>
    Map = 500,
    Daybook,
    Flashlight,
    Sunglasses,
    Sandwatches,
    TownSign,
    Newspaper,
    Radio,
    AntiRadSuit,
    AirTank,
    Portal,

    Cave,
    AnimalSkin,
    Charcoal,
    Flint,
    Fiber,
    Cloth,
    Leather,
    Rope,

    CornSeed,
    SunflowerSeed,
    CarrotSeed,
    Carrot,
    Oil,

    ClothShirt,
    ClothPlants,
    ClothBoots,
    FirstAidAdd,

    BFloor,
    BWall,
    BWallWW,
    BWallWD,
    BTable,
    BTableM,
    BTableS,
    BStair,
    BBox,
    BBed,
    BRoof,
    BTorch,
    BTableW,
    BTableA,
    BTableB,

    BMetalTrap,

#endregion
}
