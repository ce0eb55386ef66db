/*
 * Opens MainMenu from a fresh install, sometimes with saved prefs, and works its buttons by text
 * commands. It covers the settings toggles, the exit confirmation, the privacy page, the play
 * button and its loading screen, gold pack purchases, the bouncing dialog and the stone shop
 * pages. Results are read from Text labels, prefs, the active scene and console lines that stand
 * for sounds, vibration, analytics and opened pages.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SettingsTogglesShowAndStoreTheirState()
    {
        Menu();
        foreach (string setting in new[] { "music", "sound", "haptic" })
        {
            // Each toggle writes its state to the pref of the same name, as 1 or 0, and relabels
            // its Text.
            Run("click " + setting + "Tgl set_isOn false");
            Assert.Equal("Off", Get<Text>(setting + "Text").text);
            Assert.Equal(0, PlayerPrefs.GetInt(setting));
            Run("click " + setting + "Tgl set_isOn true");
            Assert.Equal("On", Get<Text>(setting + "Text").text);
            Assert.Equal(1, PlayerPrefs.GetInt(setting));
        }
        PlayerPrefs.SetInt("gold", 750);
        PlayerPrefs.SetInt("key", 3);
        // Prefs changed directly reach the gold and key labels, which one 0.1 second wait shows.
        Run("wait 0.1");
        Assert.Equal("750", Get<Text>("goldText").text);
        Assert.Equal("3", Get<Text>("keyText").text);
    }

    [Fact]
    public void EscapeAsksAndConfirmingQuits()
    {
        Menu();
        Run("key Escape");
        Assert.True(Active("confirmDialog"));
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // Quitting is seen through Application.quitting; the handler is removed again because the
        // event outlives the test.
        Application.quitting += onQuit;
        Run("click menu OnConfirmExitClicked");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void PrivacyPolicyOpensItsPage()
    {
        Menu();
        Run("click menu OnPrivacyPolicyClicked");
        Assert.Contains("Open URL http://studio.example/defense2048/privacy_policy/privacy_policy.html", Output);
    }

    [Fact]
    public void PlayAgainKeepsTheFirstPlayTime()
    {
        // The pref is a string, so the test reads the raw stored value; a second play leaves the
        // first time in place.
        PlayerPrefs.SetString("playClickTime", "first");
        Menu();
        Run("click menu OnPlayClicked");
        Assert.Equal("first", PlayerPrefs.values["playClickTime"]);
    }

    [Fact]
    public void LoadingScreenPulsesAndLoadsTheGameAfterOneSecondOnce()
    {
        Menu();
        // The lower-case onPlayClick starts the loading screen, whose text alpha changes within
        // 0.1 second.
        Run("click menu onPlayClick");
        Assert.True(Active("loadingText"));
        float alpha = Get<Text>("loadingText").color.a;
        Run("wait 0.1");
        Assert.NotEqual(alpha, Get<Text>("loadingText").color.a);
        // Counting from the first click, 0.1 + 0.4 puts the second click at 0.5 seconds, and at
        // 0.85 seconds the menu is still up, so the second click neither loads at once nor brings
        // the load forward.
        Run("wait 0.4", "click menu onPlayClick", "wait 0.35");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // At 1.05 seconds the game has loaded, one second after the first click rather than the
        // second.
        Run("wait 0.2");
        Assert.Equal("GameScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GoldPacksAddGoldAndReportTheSale()
    {
        Menu();
        Run("click menu OnPack1BuyComplete", "click menu OnPack2BuyComplete", "click menu OnPack3BuyComplete");
        // Starting gold of 500 plus the three packs, 1000, 5000 and 10000, makes 16500.
        Assert.Equal(500 + 1000 + 5000 + 10000, PlayerPrefs.GetInt("gold"));
        Assert.Contains("GameAnalytics business USD 299 GoldPacks 1000GoldPack menuShop", Output);
        Assert.Contains("GameAnalytics business USD 999 GoldPacks 5000GoldPack menuShop", Output);
        Assert.Contains("GameAnalytics business USD 1499 GoldPacks 10000GoldPack menuShop", Output);
        // GetInt gives 0 for a missing key too, so HasKey shows that the purchase actually wrote
        // showAds as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("showAds"));
        Assert.True(PlayerPrefs.HasKey("showAds"));
    }

    [Fact]
    public void DialogBouncesAndSettles()
    {
        Menu();
        Run("click menu OnDialogOpenButtonClicked shopDialog");
        Transform dialog = Scenes.Find("shopDialog").transform;
        float low = 1, high = 1;
        // Sixty frames, about one second, track the lowest and highest vertical scale the opening
        // animation reaches.
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
            low = System.Math.Min(low, dialog.localScale.y);
            high = System.Math.Max(high, dialog.localScale.y);
        }
        // The dialog dips to about 0.9 and overshoots to about 1.1 before settling at exactly 1.
        Assert.InRange(low, 0.89f, 0.92f);
        Assert.InRange(high, 1.08f, 1.11f);
        Assert.Equal(1, dialog.localScale.x);
        Assert.Equal(1, dialog.localScale.y);
    }

    [Fact]
    public void StoneShopUnlocksTheNextStoneWithKeys()
    {
        Menu("key=5");
        Run("page 0");
        // Five keys are enough for page 0, whose price reads x5, so the button is shown, enabled
        // and fully opaque.
        Assert.Equal("x5", Get<Text>("keyAmountText").text);
        Assert.True(Active("unlockWithKeyButton"));
        Assert.True(Get<Button>("unlockWithKeyButton").enabled);
        Assert.Equal(1, Get<Image>("unlockWithKeyButton").color.a);
        GameObject lockObj = Scenes.Find("character1Lock");
        Run("click store OnCharacterBuyWithKeyClicked");
        // The unlock spends all five keys and shakes the lock by rotating it.
        Assert.Equal(0, PlayerPrefs.GetInt("key"));
        Assert.Contains("Vibrate", Output);
        Assert.Contains("Play sound soundHolderUnlock", Output);
        Assert.NotEqual(0, lockObj.transform.localRotation.eulerAngles.z);
        // Half a second later the lock sprite shows as opened, while maxNumber is still 32.
        Run("wait 0.5");
        Assert.Equal("openedLock", lockObj.GetComponent<Image>().sprite.name);
        Assert.Equal(32, PlayerPrefs.GetInt("maxNumber"));
        // After another second the lock has dropped to y -400 or below and been hidden, and only
        // then does maxNumber become 64.
        Run("wait 1");
        Assert.True(lockObj.transform.localPosition.y <= -400);
        Assert.Equal(64, PlayerPrefs.GetInt("maxNumber"));
        Assert.False(lockObj.activeSelf);
        Run("page 1");
        // Page 1 prices its stone at 10 keys, and page 2 asks for the previous stone instead.
        Assert.Equal("x10", Get<Text>("keyAmountText").text);
        Run("page 2");
        Assert.True(Active("unlockPrevious"));
    }

    [Fact]
    public void StoneShopKeyButtonIsOffWithTooFewKeys()
    {
        Menu("key=4");
        Run("page 0");
        // Four keys are one short of five, so the button is disabled and drawn at half alpha.
        Assert.False(Get<Button>("unlockWithKeyButton").enabled);
        Assert.Equal(0.5f, Get<Image>("unlockWithKeyButton").color.a);
    }

    [Fact]
    public void StoneBoughtWithMoneyIsReportedAndUnlocked()
    {
        Menu();
        Run("page 0", "click store OnCharacterBuyWithMoneyClicked", "wait 2");
        // The money route reports a sale of 299 for Stone64 and unlocks it within two seconds.
        Assert.Contains("GameAnalytics business USD 299 Stone Stone64 StoneShop", Output);
        Assert.Equal(64, PlayerPrefs.GetInt("maxNumber"));
    }
}
