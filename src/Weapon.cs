using UnityEngine;

/// <summary>
/// One weapon of a WeaponController. Without a bullet prefab it is a melee weapon that hits with its
/// trigger collider.
/// </summary>
public class Weapon : MonoBehaviour {
    public ItemType type;
    public int bulletsInMag;
    public int bulletsMag;
    public int bulletsMagSize;
    public bool canFire = true;
    public GameObject bullet;
    public float force = 1000f;
    public Collider trigger;
    /// <summary>
    /// A spare magazine refills the loaded one; with none left the weapon can't fire.
    /// </summary>
    public void WeaponRechargeNow () {
        if (bulletsMag > 0) {
            bulletsMag--;
            bulletsInMag = bulletsMagSize;
        } else {
            canFire = false;
        }
    }
}
