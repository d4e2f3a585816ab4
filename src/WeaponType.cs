using UnityEngine;

/// <summary>
/// Weapon kinds numbered 1 to 5; zero has no name here.
/// </summary>
public enum WeaponType
{
    Gun = 1, Grenade, Melee, Bow, FishingRod
}
