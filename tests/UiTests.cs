/*
 * Exercises the game's UI scripts in a test scene: the shop and its buy buttons, the rewarded-ad
 * button, the loot journal, the intro camera, timed hints, the menu link buttons, the score label
 * and the stat bars. Each test builds a fresh scene and advances it frame by frame with
 * `Engine.Frame`. The asserts check scores, money and ammo, `Time.timeScale` and audio volume
 * after pauses, text written to labels, the logged analytics events, and objects or components
 * that have been removed.
 */
using System.Linq;
using Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    static Scene OpenShop()
    {
        var s = Scene.Build();
        s.shop.gameObject.SetActive(true);
        Engine.Frame();
        return s;
    }

    [Fact]
    public void BuyResTradesScoresForItemsWhenAffordable()
    {
        var s = OpenShop();
        s.gc.scores = 90;
        // With 90 scores the purchase is refused and no Wood is gathered.
        s.buy.BuyR();
        Assert.Equal(0, s.data.counterGathered[(int)ItemType.Wood]);
        s.gc.scores = 150;
        s.gc.SetPause(true);
        s.buy.BuyR();
        // 150 minus a price of 100 leaves 50, and the backpack gets 5 Wood.
        Assert.Equal(50, s.gc.scores);
        Assert.Equal(5, s.backpack.itemsDictionary[ItemType.Wood].count);
        // Buying unpauses the game that was paused just before, and closes the shop.
        Assert.Equal(1, Time.timeScale);
        Assert.False(s.shop.gameObject.activeSelf);
        Assert.Contains("Buy Item Buy Item=Wood", Flurry.Instance.events);
        Assert.Equal("x5", s.buy.txtCount.text);
    }

    [Fact]
    public void ShopSellsMagazinesSavesThemAndRelabels()
    {
        var s = OpenShop();
        s.shop.Open();
        // Opening the shop shows weapon 3's magazine count, 3, on its button.
        Assert.Equal("3", s.shop.btnTxt2[3].text);
        s.wc.weapons[3].bulletsInMag = 0;
        s.shop.Buy(3);
        Assert.Equal(200, s.pc.money);
        // The purchase costs money, adds a magazine (3 to 4) and refills the emptied clip to 12.
        Assert.Equal(4, s.wc.weapons[3].bulletsMag);
        Assert.Equal(12, s.wc.weapons[3].bulletsInMag);
        s.shop.SaveShopPrefs();
        Assert.Equal(4, PlayerPrefs.GetInt("w4"));
        // The ammo label changes only after 13 frames, and then shows clip / (magazines × clip),
        // 12/(4 × 12) = 12/48.
        Engine.Frame(13);
        Assert.Equal("12/48", s.pc.wtxt[3].text);
        s.shop.mags[3] = 0;
        s.shop.GetShopPrefs();
        Assert.Equal(4, s.shop.mags[3]);
    }

    [Fact]
    public void ShopMarksAndRefusesWhatIsTooDear()
    {
        var s = OpenShop();
        s.pc.money = 120;
        s.shop.Open();
        // With 120 money, weapon 3's button stays full green while weapon 4's is dimmed to 0.25,
        // marking it as too dear.
        Assert.Equal(1, s.shop.btnTxt[3].color.g);
        Assert.Equal(0.25f, s.shop.btnTxt[4].color.g);
        s.shop.Buy(4);
        // The refused purchase leaves both the money and the magazine count unchanged.
        Assert.Equal(120, s.pc.money);
        Assert.Equal(2, s.wc.weapons[4].bulletsMag);
    }

    [Fact]
    public void RewardedAdPaysAndFreesTheButton()
    {
        var s = Scene.Build();
        Engine.Frame();
        var button = s.reward.GetComponent<Button>();
        // The button is disabled while the ad runs, so a second click cannot start another ad.
        s.reward.OnClick();
        Assert.False(button.interactable);
        // After 80 frames the reward of 500 has been paid and the button works again.
        Engine.Frame(80);
        Assert.Equal(500, s.gc.scores);
        Assert.True(button.interactable);
        // Time scale and volume both go back to 1 after the ad.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("500 Gold Earned 500 Gold Earned=500 Gold Earned", Flurry.Instance.events);
        Assert.Null(GameObject.Find("GBNHZshowReward"));
    }

    [Fact]
    public void RewardedAdLeavesAPausedGamePaused()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.gc.SetPause(true);
        s.reward.OnClick();
        Engine.Frame(80);
        Assert.Equal(500, s.gc.scores);
        // The ad still pays out, but a game paused before the click stays at time scale 0.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LootJournalShowsEachLootMessageForItsTime()
    {
        var s = Scene.Build();
        // The journal starts hidden, so its first message turns it on before it has run.
        s.journal.gameObject.SetActive(false);
        // Sixty frames pass with the journal hidden before the first loot turns it on.
        Engine.Frame(60);
        s.gc.LootTheItem(ItemType.Wood);
        Assert.True(s.journal.gameObject.activeSelf);
        Engine.Frame(100);
        s.gc.LootTheItem(ItemType.Flower);
        // Lines are appended in loot order, each ending in a newline.
        Assert.Equal("+1 Wood\nYou found a flower\n", s.journal.text.text);
        Engine.Frame(50);
        // Fifty frames later the older Wood line has expired and the flower's remains.
        Assert.Equal("You found a flower\n", s.journal.text.text);
        Engine.Frame(200);
        // The journal hides itself once it has no lines left.
        Assert.False(s.journal.gameObject.activeSelf);
        // The flower's message is one-time; the wood's shows on every loot.
        s.gc.LootTheItem(ItemType.Flower);
        s.gc.LootTheItem(ItemType.Stone);
        // A second flower and a Stone add no line, so the journal stays hidden.
        Assert.False(s.journal.gameObject.activeSelf);
        s.gc.LootTheItem(ItemType.Wood);
        Assert.Equal("+1 Wood\n", s.journal.text.text);
    }

    [Fact]
    public void PlayIntroRemovesBlurAnimatorAndItself()
    {
        var s = Scene.Build();
        Engine.Frame();
        var cam = s.intro.gameObject;
        s.intro.FinishCamera();
        Engine.Frame();
        // FinishCamera destroys the component itself, along with the blur and the Animator on the
        // camera.
        Assert.True(s.intro == null);
        Assert.Null(cam.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>());
        Assert.Null(cam.GetComponent<Animator>());
    }

    [Fact]
    public void HideByTimerHidesEvenWhilePaused()
    {
        var s = Scene.Build();
        s.gc.SetPause(true);
        Engine.Frame(50);
        // After 50 paused frames the hint is still shown; two more frames hide it.
        Assert.True(s.hint.gameObject.activeSelf);
        Engine.Frame(2);
        Assert.False(s.hint.gameObject.activeSelf);
    }

    [Fact]
    public void HistoryPhraseHidesAndRestartsWhenShownAgain()
    {
        var s = Scene.Build();
        Engine.Frame(252);
        // After 252 frames the phrase has hidden itself.
        Assert.False(s.phrase.gameObject.activeSelf);
        s.phrase.gameObject.SetActive(true);
        // Turning it on again resets its timer to 5, so it is still shown 200 frames later.
        Assert.Equal(5, s.phrase.time);
        Engine.Frame(200);
        Assert.True(s.phrase.gameObject.activeSelf);
    }

    [Fact]
    public void UrlButtonsShowWhileAMenuIsOpen()
    {
        var s = Scene.Build();
        Engine.Frame();
        Assert.False(s.urls.btn1.activeSelf);
        s.shop.gameObject.SetActive(true);
        Engine.Frame();
        // Both link buttons appear once the shop, as an open menu, has had a frame.
        Assert.True(s.urls.btn1.activeSelf);
        Assert.True(s.urls.btn2.activeSelf);
    }

    [Fact]
    public void ScrollbarHandleStaysAtZero()
    {
        var s = Scene.Build();
        Engine.Frame();
        // The scrollbar's handle size is held at 0 after a frame.
        Assert.Equal(0, s.scroll.GetComponent<Scrollbar>().size);
    }

    [Fact]
    public void ScoresTextShowsTheScores()
    {
        var s = Scene.Build();
        s.gc.scores = 42;
        Engine.Frame();
        Assert.Equal("42", GameObject.Find("Scores").GetComponent<Text>().text);
    }

    [Fact]
    public void StatBarsShowThePlayersStats()
    {
        var s = Scene.Build();
        Engine.Frame();
        s.pc.GetHit(30);
        s.data.ChangeStats(0, -50, -25, -75, 0);
        s.data.foodMax = 300;
        Engine.Frame();
        // Health 100−30 = 70, then the other stats move by −50, −25 and −75 from 100, giving 50,
        // 75 and 25; the last stays at 100.
        Assert.Equal(new[] { 70, 50, 75, 25, 100 }, s.bars.Select(b => b.pcur));
        // Bar 2 reads its new maximum of 300: 75 / 300 = 0.25, while bar 0 is 70 / 100.
        Assert.Equal(0.25f, s.bars[2].indicatorImage.fillAmount);
        Assert.Equal(0.7f, s.bars[0].indicatorImage.fillAmount, 4);
        // A zero maximum is ignored: the bar keeps its last one.
        s.data.oxygenMax = 0;
        Engine.Frame();
        Assert.Equal(100, s.bars[4].pmax);
    }
}
