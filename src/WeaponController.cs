using UnityEngine;

/// <summary>
/// A character's weapons, of which only the current one is shown.
/// </summary>
public class WeaponController : MonoBehaviour {
    public Weapon[] weapons;
    public int currentWeaponId;
    Vector3 aim;
    public void ChangeWeaponTo (int id) {
        currentWeaponId = id;
        for (int i = 0; i < weapons.Length; i++) {
            weapons [i].gameObject.SetActive (i == id);
        }
    }
    public void ChangeWeaponTo (ItemType type) {
        for (int i = 0; i < weapons.Length; i++) {
            if (weapons [i].type == type) {
                ChangeWeaponTo (i);
            }
        }
    }
    public void ChangeWeaponToZERO () {
        ChangeWeaponTo (0);
    }
    public void ArtTo (Vector3 point) {
        aim = point;
    }
    /// <summary>
    /// A melee weapon swings its trigger on. A gun spends a round on a bullet launched at the aimed
    /// point, or recharges when the magazine is empty.
    /// </summary>
    public void Fire () {
        var weapon = weapons [currentWeaponId];
        if (weapon.bullet == null) {
            SwitchMeleeTrigger (true);
            return;
        }
        if (!weapon.canFire) {
            return;
        }
        if (weapon.bulletsInMag > 0) {
            weapon.bulletsInMag--;
            var bullet = Instantiate (weapon.bullet, weapon.transform.position, Quaternion.identity);
            bullet.transform.LookAt (aim);
            bullet.GetComponent<Rigidbody> ().AddForce (bullet.transform.forward * weapon.force);
        } else {
            weapon.WeaponRechargeNow ();
        }
        var player = GetComponent<PlayerController> ();
        if (player != null) {
            player.UpdateWGUI ();
        }
    }
    public void SwitchMeleeTrigger (bool on) {
        weapons [currentWeaponId].trigger.enabled = on;
    }
}
