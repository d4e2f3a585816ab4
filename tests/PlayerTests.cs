/*
 * Covers the player being hit, dying and reaching the lose and win screens, the clamps on
 * PlayerData stats, and weapon switching, firing, reloading and the melee trigger, each on a
 * freshly built scene.
 */
using Analytics;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// A hit of 30 takes health from 100 to 70. With 650 scores, health set to -5 must clamp to 0,
    /// show 1100 as the new-life text, open the lose screen, hide the joystick, stop time and end a
    /// timed Flurry event. Win is checked only by the lose screen coming back after it was hidden.
    /// </summary>
    [Fact]
    public void PlayerIsHitDiesAndLosesOrWins()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.pc.GetHit(30);
        Assert.Equal(70, s.data.healthCurrent);
        Assert.True(s.pc.getHitSound.isPlaying);
        s.gc.scores = 650;
        s.playerHealth.health = -5;
        Engine.Frame();
        Assert.Equal(0, s.playerHealth.health);
        Assert.Equal("1100", s.gc.textToNewLife.text);
        Assert.True(s.gc.ScreenLose.activeSelf);
        Assert.False(s.gc.joystick.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("end timed-event", Flurry.Instance.events);
        s.gc.ScreenLose.SetActive(false);
        s.pc.Win();
        Assert.True(s.gc.ScreenLose.activeSelf);
    }

    /// <summary>
    /// From full stats, +50 health clamps to 100 and then -20 leaves 80, -150 energy floors at 0,
    /// -30 food gives 70, and -500 health floors at 0.
    /// </summary>
    [Fact]
    public void PlayerDataKeepsStatsWithinZeroAndMax()
    {
        var s = Scene.Build();
        s.data.ChangeStats(50, -150, -30, 0, 0);
        s.data.ChangeHealth(-20);
        Assert.Equal(80, s.data.healthCurrent);
        Assert.Equal(0, s.data.energyCurrent);
        Assert.Equal(70, s.data.foodCurrent);
        s.data.ChangeHealth(-500);
        Assert.Equal(0, s.data.healthCurrent);
    }

    /// <summary>
    /// One shot from weapon 3 leaves 11 in the magazine and 36 spare, shown as 11/36. Switching by
    /// ItemType.Knife selects index 1, and its Fire enables the melee trigger until the animation
    /// event MeleeTriggerOff turns it off.
    /// </summary>
    [Fact]
    public void WeaponsFireSwitchAndSwingTheMeleeTrigger()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.wc.ChangeWeaponTo(3);
        Assert.True(s.wc.weapons[3].gameObject.activeSelf);
        Assert.False(s.wc.weapons[0].gameObject.activeSelf);
        s.wc.ArtTo(new Vector3(0, 0, 50));
        s.wc.Fire();
        Assert.Equal("11/36", s.pc.wtxt[3].text);
        var bullet = GameObject.Find("Bullet(Clone)");
        Engine.Frame();
        Assert.True(bullet.transform.position.z > 0.1f);
        s.wc.ChangeWeaponTo(ItemType.Knife);
        Assert.Equal(1, s.wc.currentWeaponId);
        s.wc.Fire();
        Assert.True(s.wc.weapons[1].trigger.enabled);
        s.player.GetComponent<AnimationEventsHelper>().MeleeTriggerOff();
        Assert.False(s.wc.weapons[1].trigger.enabled);
    }

    /// <summary>
    /// With an empty magazine and one spare, Fire reloads to 12 instead of shooting. Once nothing
    /// is left, Fire clears canFire, and a later Fire neither reloads nor shoots.
    /// </summary>
    [Fact]
    public void FireRechargesAnEmptyMagazineThenStops()
    {
        var s = Scene.Build();
        Engine.Frame();
        var pistol = s.wc.weapons[3];
        s.wc.ChangeWeaponTo(3);
        pistol.bulletsInMag = 0;
        pistol.bulletsMag = 1;
        s.wc.Fire();
        Assert.Equal(12, pistol.bulletsInMag);
        Assert.Equal(0, pistol.bulletsMag);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        pistol.bulletsInMag = 0;
        s.wc.Fire();
        Assert.False(pistol.canFire);
        s.wc.Fire();
        Assert.Equal(0, pistol.bulletsInMag);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }
}
