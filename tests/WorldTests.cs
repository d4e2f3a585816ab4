using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Entering the trigger boards the boat. Holding Vertical at 1 for 10 frames must carry it past
    /// z 10, with the player riding 0.3 above it and gravity off. After SkipBoat an immediate
    /// re-entry is ignored, and 260 frames later boarding works again.
    /// </summary>
    [Fact]
    public void BoatBoardsSteersCarriesAndLeaves()
    {
        var s = Scene.Build();
        Engine.Frame();
        Engine.Trigger(s.boat.gameObject, s.player);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Engine.Frame(10);
        Assert.True(s.boat.transform.position.z > 10);
        Assert.Equal(s.boat.transform.position.z, s.player.transform.position.z, 3);
        Assert.Equal(0.3f, s.player.transform.position.y - s.boat.transform.position.y, 3);
        Assert.False(s.player.GetComponent<Rigidbody>().useGravity);
        s.boatBtn.SkipBoat();
        Assert.False(s.boat.inBoat);
        Assert.True(s.player.GetComponent<Rigidbody>().useGravity);
        Engine.Trigger(s.boat.gameObject, s.player);
        Assert.False(s.boat.inBoat);
        Engine.Frame(260);
        Engine.Trigger(s.boat.gameObject, s.player);
        Assert.True(s.boat.inBoat);
    }

    /// <summary>
    /// After one frame in the coin's trigger, money reads 310, the coin is destroyed and the
    /// sndCoin object's audio is playing.
    /// </summary>
    [Fact]
    public void CoinPaysThePlayerAndGoes()
    {
        var s = Scene.Build();
        Engine.Frame();
        Engine.Trigger(s.coin.gameObject, s.player);
        Engine.Frame();
        Assert.Equal(310, s.pc.money);
        Assert.True(s.coin == null);
        Assert.True(GameObject.Find("sndCoin").GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// The second pack is cloned up front because the first is destroyed once used. Standing on the
    /// first for 10 frames lifts health from 900 to 950.
    /// </summary>
    [Fact]
    public void HealthPackHealsThePlayerNearIt()
    {
        var s = Scene.Build();
        Engine.Frame();
        var second = Object.Instantiate(s.pack, new Vector3(0, 0, 20), Quaternion.identity);
        s.playerHealth.health = 900;
        s.player.transform.position = s.pack.transform.position;
        Engine.Frame(10);
        Assert.Equal(950, s.playerHealth.health);
        Assert.True(s.pack == null);
        // Near full health a pack stops at the player's full 10000.
        s.playerHealth.health = 9990;
        s.player.transform.position = second.transform.position;
        Engine.Frame(10);
        Assert.Equal(10000, s.playerHealth.health);
        Assert.True(second == null);
    }

    /// <summary>
    /// Entering the craft area switches the recipe list to Weapons, stops time and shows the
    /// inventory instead of the playing panel, and leaving restores Main. Setting one tab on gives
    /// it the TabOn sprite and its sibling TabOff.
    /// </summary>
    [Fact]
    public void CraftAreaOpensItsRecipesAndTabsLightOne()
    {
        var s = Scene.Build();
        Engine.Frame();
        Engine.Trigger(s.area.gameObject, s.player);
        Assert.Equal(RecipeList.Weapons, s.data.recList);
        Assert.Equal(0, Time.timeScale);
        Assert.False(s.gc.plaingpanel.activeSelf);
        Assert.True(s.gc.inventorypanel.activeSelf);
        Engine.Trigger(s.area.gameObject, s.player, false);
        Assert.Equal(RecipeList.Main, s.data.recList);
        s.tabs[1].SetOn();
        Assert.Equal("TabOn", s.tabs[1].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("TabOff", s.tabs[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    /// <summary>
    /// Sleep runs in frames. At 75 the first fader is half dark and health is still 50. By 125 the
    /// second fader is opaque, and health and energy are back to 100. By 325 the day clock reads
    /// 0.3, the fader is clear and the joystick returns.
    /// </summary>
    [Fact]
    public void SleepingFadesSkipsTimeAndRestoresOnce()
    {
        var s = Scene.Build();
        Engine.Frame();
        Engine.Trigger(s.bed.gameObject, s.player);
        Assert.True(s.gc.btnSleep.activeSelf);
        s.data.ChangeStats(-50, -60, 0, 0, 0);
        s.bed.Sleeeep();
        Assert.True(s.gc.textSleeping.activeSelf);
        Assert.False(s.gc.joystick.activeSelf);
        Assert.False(s.gc.btnSleep.activeSelf);
        Engine.Frame(75);
        Assert.Equal(0.5f, s.gc.faderBlack1.color.a, 2);
        Assert.Equal(50, s.data.healthCurrent);
        Engine.Frame(50);
        Assert.Equal(1, s.gc.faderBlack2.color.a);
        Assert.Equal(100, s.data.healthCurrent);
        Assert.Equal(100, s.data.energyCurrent);
        Engine.Frame(200);
        Assert.Equal(0.3f, s.gc.daynight.time, 3);
        Assert.Equal(0, s.gc.faderBlack1.color.a);
        Assert.True(s.gc.joystick.activeSelf);
        Assert.False(s.gc.textSleeping.activeSelf);
    }

    /// <summary>
    /// Picking up the map piece stores Mapa1 as 1, hides its cover and destroys the piece. The
    /// marker maps world z to local x and world x to local y, each as value times k plus c. For a
    /// player at (10, 0, 100), x is 100·kx + cx and y is 10·ky + cy.
    /// </summary>
    [Fact]
    public void MapPartShowsTheMapWhereTheMarkerFollowsThePlayer()
    {
        var s = Scene.Build();
        Engine.Frame();
        var cover = s.mapPart.partmapa;
        Engine.Trigger(s.mapPart.gameObject, s.player);
        Engine.Frame();
        Assert.True(s.mapPart == null);
        Assert.Equal(1, PlayerPrefs.GetInt("Mapa1"));
        Assert.False(cover.activeSelf);
        s.player.transform.position = new Vector3(10, 0, 100);
        Engine.Frame();
        Assert.Equal(100 * s.marker.kx + s.marker.cx, s.marker.transform.localPosition.x, 3);
        Assert.Equal(10 * s.marker.ky + s.marker.cy, s.marker.transform.localPosition.y, 3);
        // Reopened after a move, the marker is placed before any frame runs.
        var map = s.marker.transform.parent.gameObject;
        map.SetActive(false);
        s.player.transform.position = new Vector3(20, 0, -10);
        map.SetActive(true);
        Assert.Equal(-10 * s.marker.kx + s.marker.cx, s.marker.transform.localPosition.x, 3);
        Assert.Equal(20 * s.marker.ky + s.marker.cy, s.marker.transform.localPosition.y, 3);
    }

    /// <summary>
    /// ilife is set ahead so that each 55-frame run reaches a later stage. At first the scale is
    /// 0.02 by 0.51 and the tree's loot count is 1. From 49 the count becomes 2. From 175 the scale
    /// x is 0.48 and gethealthcur is 7. From 200 the flower is gone.
    /// </summary>
    [Fact]
    public void FlowerGrowsAndSetsItsTreesLoot()
    {
        var s = Scene.Build();
        Engine.Frame(55);
        Assert.Equal(0.02f, s.flower.transform.localScale.x, 3);
        Assert.Equal(0.51f, s.flower.transform.localScale.y, 3);
        Assert.Equal(1, s.flower.treec.loot.ingredients[0].count);
        s.flower.ilife = 49;
        Engine.Frame(55);
        Assert.Equal(2, s.flower.treec.loot.ingredients[0].count);
        s.flower.ilife = 175;
        Engine.Frame(55);
        Assert.Equal(0.48f, s.flower.transform.localScale.x, 3);
        Assert.Equal(7, s.flower.gethealthcur);
        s.flower.ilife = 200;
        Engine.Frame(55);
        Assert.True(s.flower == null);
    }

    /// <summary>
    /// With no tree, the flower's gethealthcur of 5 raises health and oxygen from 50 to 55, and
    /// then the flower destroys itself.
    /// </summary>
    [Fact]
    public void FlowerWithoutATreeFeedsEveryStatAndGoes()
    {
        var s = Scene.Build();
        s.data.ChangeStats(-50, -50, -50, -50, -50);
        s.flower.treec = null;
        s.flower.gethealthcur = 5;
        Engine.Frame(55);
        Assert.Equal(55, s.data.healthCurrent);
        Assert.Equal(55, s.data.oxygenCurrent);
        Assert.True(s.flower == null);
    }

    /// <summary>
    /// After SetActive(false), the item stays hidden through 4000 frames and is back within 510
    /// more.
    /// </summary>
    [Fact]
    public void SpawnItemsBringsATakenItemBack()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.spawn.SetActive(false);
        Engine.Frame(4000);
        Assert.False(s.spawn.itemGO.activeSelf);
        Engine.Frame(510);
        Assert.True(s.spawn.itemGO.activeSelf);
    }

    /// <summary>
    /// While paused, 600 frames leave the fish in place. Once unpaused, it is gone within 505
    /// frames.
    /// </summary>
    [Fact]
    public void FishGoesAfterItsTimerButNotWhilePaused()
    {
        var s = Scene.Build();
        s.gc.SetPause(true);
        Engine.Frame(600);
        Assert.False(s.fish == null);
        s.gc.SetPause(false);
        Engine.Frame(505);
        Assert.True(s.fish == null);
    }

    /// <summary>
    /// A grenade 2 units away takes the player from 10000 to 9700 within 155 frames and leaves an
    /// Explosion clone. A pistol bullet hitting the helicopter turns on its gravity, disables
    /// helicmove and helicfire, and leaves it with more than one child.
    /// </summary>
    [Fact]
    public void GrenadeHurtsByDistanceAndBulletsDownTheHelicopter()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.grenade.transform.position = new Vector3(2, 0, 0);
        Engine.Frame(155);
        Assert.Equal(9700, s.playerHealth.health);
        Assert.True(s.grenade == null);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        s.wc.ChangeWeaponTo(3);
        s.wc.Fire();
        Engine.Collide(GameObject.Find("Bullet(Clone)"), s.helic, Vector3.zero);
        Assert.True(s.helic.GetComponent<Rigidbody>().useGravity);
        Assert.False(s.helic.GetComponent<helicmove>().enabled);
        Assert.False(s.helic.GetComponentInChildren<helicfire>().enabled);
        Assert.True(s.helic.transform.childCount > 1);
    }

    /// <summary>
    /// On the first frame a clip from sounds is set but not yet playing, and it plays 51 frames
    /// later.
    /// </summary>
    [Fact]
    public void RandomSoundPicksAClipAndPlaysItASecondLater()
    {
        var s = Scene.Build();
        Engine.Frame();
        Assert.Contains(s.sound.snd.clip, s.sound.sounds);
        Assert.False(s.sound.snd.isPlaying);
        Engine.Frame(51);
        Assert.True(s.sound.snd.isPlaying);
    }

    /// <summary>
    /// Setting doIt swaps the objects on the next frame and clears the flag. The changer then has
    /// three children, the third a PalmTree at z 8, and no Tree component is left below it.
    /// </summary>
    [Fact]
    public void ChangeObjectToPrefabSwapsTheTrees()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.changer.doIt = true;
        Engine.Frame();
        Assert.False(s.changer.doIt);
        Assert.Equal(3, s.changer.transform.childCount);
        Assert.Equal("PalmTree", s.changer.transform.GetChild(2).name);
        Assert.Equal(8, s.changer.transform.GetChild(2).position.z, 3);
        Assert.Null(s.changer.GetComponentInChildren<Tree>());
    }

    /// <summary>
    /// The first build lands in slot 1, so bd1t holds the type name and bd1z its z, while bd0t
    /// stays unset. Loading waits: there is no clone after 10 frames and one at y 2 on the
    /// eleventh.
    /// </summary>
    [Fact]
    public void BuildsAreSavedAndLoadedOnTheEleventhFrame()
    {
        var s = Scene.Build();
        var wall = new GameObject("Wall").transform;
        wall.position = new Vector3(1, 2, 3);
        s.saver.AddBuild(ItemType.BWall, wall);
        s.saver.SaveAllBuilds();
        Assert.Equal("BWall", PlayerPrefs.GetString("bd1t"));
        Assert.Equal(3, PlayerPrefs.GetFloat("bd1z"));
        Assert.False(PlayerPrefs.HasKey("bd0t"));
        Engine.Frame(10);
        Assert.Null(GameObject.Find("BWall(Clone)"));
        Engine.Frame();
        Assert.Equal(2, GameObject.Find("BWall(Clone)").transform.position.y, 3);
    }

    /// <summary>
    /// The slot index moves before each write and wraps after 2. Floor, Wall and Roof fill slots 1,
    /// 2 and 0, then Stair overwrites slot 1, leaving currentNum at 1.
    /// </summary>
    [Fact]
    public void BuildRingOverwritesTheOldestSlot()
    {
        var s = Scene.Build();
        var t = new GameObject("Build").transform;
        foreach (var it in new[] { ItemType.BFloor, ItemType.BWall, ItemType.BRoof, ItemType.BStair }) s.saver.AddBuild(it, t);
        Assert.Equal(ItemType.BRoof, s.saver.builds[0].it);
        Assert.Equal(ItemType.BStair, s.saver.builds[1].it);
        Assert.Equal(ItemType.BWall, s.saver.builds[2].it);
        Assert.Equal(1, s.saver.currentNum);
    }
}
