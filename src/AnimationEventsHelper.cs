using UnityEngine;

/// <summary>
/// Forwards animation event calls to weaponController, which must be assigned.
/// </summary>
public class AnimationEventsHelper : MonoBehaviour {
    public WeaponController weaponController;
    // This funtion is called from animation events
    public void MeleeTriggerOff()
    {
        weaponController.SwitchMeleeTrigger(false);
    }
}
