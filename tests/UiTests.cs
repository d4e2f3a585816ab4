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
        s.buy.BuyR();
        Assert.Equal(0, s.data.counterGathered[(int)ItemType.Wood]);
        s.gc.scores = 150;
        s.gc.SetPause(true);
        s.buy.BuyR();
        Assert.Equal(50, s.gc.scores);
        Assert.Equal(5, s.backpack.itemsDictionary[ItemType.Wood].count);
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
        Assert.Equal("3", s.shop.btnTxt2[3].text);
        s.wc.weapons[3].bulletsInMag = 0;
        s.shop.Buy(3);
        Assert.Equal(200, s.pc.money);
        Assert.Equal(4, s.wc.weapons[3].bulletsMag);
        Assert.Equal(12, s.wc.weapons[3].bulletsInMag);
        s.shop.SaveShopPrefs();
        Assert.Equal(4, PlayerPrefs.GetInt("w4"));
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
        Assert.Equal(1, s.shop.btnTxt[3].color.g);
        Assert.Equal(0.25f, s.shop.btnTxt[4].color.g);
        s.shop.Buy(4);
        Assert.Equal(120, s.pc.money);
        Assert.Equal(2, s.wc.weapons[4].bulletsMag);
    }

    [Fact]
    public void RewardedAdPaysAndFreesTheButton()
    {
        var s = Scene.Build();
        Engine.Frame();
        var button = s.reward.GetComponent<Button>();
        s.reward.OnClick();
        Assert.False(button.interactable);
        Engine.Frame(80);
        Assert.Equal(500, s.gc.scores);
        Assert.True(button.interactable);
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
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LootJournalShowsEachLineForItsTime()
    {
        var s = Scene.Build();
        Engine.Frame(60);
        Assert.False(s.journal.gameObject.activeSelf);
        s.journal.AddText("Wood", true);
        Engine.Frame(100);
        s.journal.AddText("Stone");
        Assert.Equal("Wood\nStone\n", s.journal.text.text);
        Engine.Frame(50);
        Assert.Equal("Stone\n", s.journal.text.text);
        Engine.Frame(200);
        Assert.False(s.journal.gameObject.activeSelf);
        Assert.Empty(s.journal.messages);
    }

    [Fact]
    public void PlayIntroRemovesBlurAnimatorAndItself()
    {
        var s = Scene.Build();
        Engine.Frame();
        var cam = s.intro.gameObject;
        s.intro.FinishCamera();
        Engine.Frame();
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
        Assert.True(s.hint.gameObject.activeSelf);
        Engine.Frame(2);
        Assert.False(s.hint.gameObject.activeSelf);
    }

    [Fact]
    public void HistoryPhraseHidesAndRestartsWhenShownAgain()
    {
        var s = Scene.Build();
        Engine.Frame(252);
        Assert.False(s.phrase.gameObject.activeSelf);
        s.phrase.gameObject.SetActive(true);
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
        Assert.True(s.urls.btn1.activeSelf);
        Assert.True(s.urls.btn2.activeSelf);
    }

    [Fact]
    public void ScrollbarHandleStaysAtZero()
    {
        var s = Scene.Build();
        Engine.Frame();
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
    public void StatBarFillsWithinItsMaximum()
    {
        var s = Scene.Build();
        var bar = s.bars[0];
        Engine.Frame();
        bar.SetMax(120);
        bar.SetCurrent(30);
        Assert.Equal(0.25f, bar.indicatorImage.fillAmount);
        bar.SetMax(0);
        bar.SetCurrent(500);
        Assert.Equal(120, bar.pcur);
        bar.SetCurrent(-5);
        Assert.Equal(0, bar.indicatorImage.fillAmount);
    }
}
