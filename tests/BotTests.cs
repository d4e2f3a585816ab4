/*
 * Exercises the bot spawner, the shooting bot's approach, firing, death and despawn, and the bot
 * health bar. Each test starts from a fresh Scene.Build and moves time on with Engine.Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BotTests
{
    /// <summary>
    /// Expects no bot through 240 frames, the first one by frame 255, and the count held at three
    /// however long the spawner keeps running.
    /// </summary>
    [Fact]
    public void BotAdderSpawnsOneEveryDelayUpToTheMaximum()
    {
        var s = Scene.Build();
        Engine.Frame(240);
        Assert.Equal(0, s.gc.botNum);
        Engine.Frame(15);
        Assert.Equal(1, s.gc.botNum);
        Engine.Frame(1000);
        Assert.Equal(3, s.gc.botNum);
    }

    [Fact]
    public void BotAdderWithoutNewBotsSpawnsOneAtStart()
    {
        var s = Scene.Build();
        s.adder.makeNewBots = false;
        Engine.Frame(2);
        Assert.Equal(1, s.gc.botNum);
        Engine.Frame(500);
        Assert.Equal(1, s.gc.botNum);
    }

    /// <summary>
    /// Turns off repeated spawning and runs two frames so that only the single start bot exists,
    /// then finds it by type.
    /// </summary>
    static ShootingBotController SpawnBot(Scene s)
    {
        s.adder.makeNewBots = false;
        Engine.Frame(2);
        return Object.FindObjectOfType<ShootingBotController>();
    }

    /// <summary>
    /// The skin is read before death so the test can check that the MaterialChanger left behind
    /// carries the same material. A magazine below 30 shows that at least one shot was fired.
    /// Zeroing health and running one frame must destroy the bot, drop the count and leave a coin.
    /// </summary>
    [Fact]
    public void ShootingBotWalksUpShootsAndDies()
    {
        var s = Scene.Build();
        var bot = SpawnBot(s);
        var start = Vector3.Distance(bot.transform.position, s.player.transform.position);
        Engine.Frame(300);
        Assert.True(Vector3.Distance(bot.transform.position, s.player.transform.position) < start - 3);
        Assert.Contains(bot.weapons.weapons, w => w.bulletsInMag < 30);
        var skin = bot.meshObj.material;
        bot.GetComponent<Player>().health = 0;
        Engine.Frame();
        Assert.True(bot == null);
        Assert.Equal(0, s.gc.botNum);
        Assert.NotNull(GameObject.Find("Coin(Clone)"));
        Assert.Same(skin, Object.FindObjectOfType<MaterialChanger>().meshObj.material);
    }

    /// <summary>
    /// Moving the player 100 units away is enough for the bot to be removed within 30 frames.
    /// </summary>
    [Fact]
    public void ShootingBotDespawnsFarFromThePlayer()
    {
        var s = Scene.Build();
        var bot = SpawnBot(s);
        s.player.transform.position = new Vector3(100, 0, 0);
        Engine.Frame(30);
        Assert.True(bot == null);
        Assert.Equal(0, s.gc.botNum);
    }

    /// <summary>
    /// After one frame, the red and white bars are expected to split the width 0.25 to 0.75 for the
    /// scene's bot.
    /// </summary>
    [Fact]
    public void BotHPBarShowsTheHealthLeft()
    {
        var s = Scene.Build();
        Engine.Frame();
        Assert.Equal(0.25f, s.hpBar.redBar.localScale.x);
        Assert.Equal(0.75f, s.hpBar.whiteBar.localScale.x);
    }
}
