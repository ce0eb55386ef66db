/*
 * Plays GameScene from the boss fight to the next wave, covering boss hits, the chest and its
 * rewards, wave labels and progress, continuing after an ad, restarting and going home, and saving
 * the board when leaving. It also covers the max dialog, the review stars and the in-game stone
 * shop. HitBoss fakes each hit by firing one ball and handing it to the boss's trigger method by
 * name. Kill count, the crossing flag and the ad flags are statics that live across tests, so some
 * tests reset them before checking.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WaveTests : GameTest
{
    /// <summary>Fires one ball at a time into the boss.</summary>
    void HitBoss(int times)
    {
        for (int i = 0; i < times; i++)
        {
            // The ball must exist when the trigger runs, because it is found by its clone name;
            // each pass fires once and hits once.
            Run("click scriptHolder FireCannon 0 1", "click Boss OnTriggerEnter2D CanBall(Clone)");
        }
    }

    [Fact]
    public void FirstBossFallsToOneBallAndLeavesAChest()
    {
        Play();
        // The base class does not reset killCount, so it is cleared here.
        GameOverManager.killCount = 0;
        HitBoss(1);
        // A level 1 boss dies to a single hit, and the ball is removed with it.
        Assert.Null(GameObject.Find("CanBall(Clone)"));
        Assert.Null(GameObject.Find("Boss"));
        Assert.Equal(1, GameOverManager.killCount);
        Assert.Equal(new Vector3(0, 2, 0), GameObject.Find("chest(Clone)").transform.position);
        Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("chestBg").transform.localPosition);
        // The base constructor cleared chestGenerated, so the log reports False for this first
        // chest.
        Assert.Contains("chest Generated with bool: False", Output);
        Assert.Contains("Vibrate", Output);
        // A scene reload leaves the static chest flag as it was, and here the second kill leaves
        // no chest.
        Scenes.Load("GameScene");
        HitBoss(1);
        Assert.Null(GameObject.Find("Boss"));
        Assert.Null(GameObject.Find("chest(Clone)"));
    }

    [Fact]
    public void LaterBossLosesOneLifeAHitAndFlashesRed()
    {
        Play("currentWaveLevel=4");
        HitBoss(1);
        // A level 4 boss has 80 lives, so one hit leaves 79 / 80 of the bar.
        Assert.Equal(79 / 80f, Get<Image>("bossLife").fillAmount);
        Assert.Equal(Color.red, Get<SpriteRenderer>("Boss").color);
        // The red hit flash is back to white within 0.1 second.
        Run("wait 0.1");
        Assert.Equal(Color.white, Get<SpriteRenderer>("Boss").color);
        // The flag is static and an earlier test may have left it set, so it is cleared first.
        Boss.enemyCrossedCastle = false;
        // A trigger from an object named finish counts as crossing the castle and reports a failed
        // wave 2, since level 4 is wave 2.
        Run("click Boss OnTriggerEnter2D finish");
        Assert.Contains("GameAnalytics progression Fail wave2", Output);
        Assert.True(Boss.enemyCrossedCastle);
    }

    [Fact]
    public void RegularChestPaysAndStartsTheNextWave()
    {
        Play();
        HitBoss(1);
        Run("click chestDialog SetActive true", "click chestOverlay SetActive true");
        // At level 1 the chest offers 20 gold and no key, and the cleared label reads Wave 0.
        Assert.Equal("20", Get<Text>("goldText").text);
        Assert.Equal("0", Get<Text>("keyText").text);
        Assert.Equal("Wave 0 Cleared!", Get<Text>("waveText").text);
        // After the claim, gold is 500 + 20, the dialogs close, the next wave's label fades in,
        // the old wave parent is gone, and the level moves to 2, still labelled Wave 1.
        Run("wait 3", "click scriptHolder OnChestClaimRegularClicked");
        Assert.Equal(520, PlayerPrefs.GetInt("gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("key"));
        Assert.False(Active("chestDialog") || Active("chestOverlay"));
        Assert.True(Active("waveComingText"));
        Assert.Equal("Wave 1", Get<Text>("waveComingText").text);
        Assert.InRange(Get<Text>("waveComingText").canvasRenderer.GetAlpha(), 0.9f, 1);
        Assert.Null(GameObject.Find("waveParent1"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentWaveLevel"));
    }

    [Fact]
    public void EvenWaveClearedColoursItsBarAndIsReported()
    {
        Play("currentWaveLevel=2");
        // A level 2 boss takes 40 hits.
        HitBoss(40);
        Run("click scriptHolder OnChestClaimRegularClicked");
        // Clearing this even level colours its bar yellow, reports wave 1 complete and moves on to
        // level 3.
        Assert.Equal(new Color(1, 0.9f, 0), Get<Image>("wave2Bar").color);
        Assert.Contains("GameAnalytics progression Complete wave1", Output);
        Assert.Equal(3, PlayerPrefs.GetInt("currentWaveLevel"));
    }

    [Fact]
    public void ClaimWithTheBossAliveKeepsTheLevel()
    {
        Play("currentWaveLevel=2");
        // With the boss alive, the claim neither advances the level nor removes the wave.
        Run("click scriptHolder OnChestClaimRegularClicked", "wait 0.1");
        Assert.NotNull(GameObject.Find("waveParent2"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentWaveLevel"));
    }

    [Fact]
    public void VideoChestDoublesTheReward()
    {
        Play();
        HitBoss(1);
        Run("click chestDialog SetActive true");
        Assert.True(Active("videoChestBtn"));
        // With the video button showing, the regular button sits at x -101.83.
        Assert.Equal(-101.83f, Scenes.Find("regularChestBtn").transform.localPosition.x);
        // The rewarded video is logged and doubles the chest to 40 gold and 1 key.
        Run("click scriptHolder OnChestClaimVideoClicked");
        Assert.Contains("GameAnalytics design advertisement:rewarded:chest 1", Output);
        Assert.Contains("Rewarded video played", Output);
        Assert.Equal("40", Get<Text>("goldText").text);
        Assert.Equal("1", Get<Text>("keyText").text);
        Run("click scriptHolder OnChestClaimRegularClicked");
        // The regular claim pays the doubled reward of 500 + 40 gold and one key, and clears both
        // ad flags for the next chest.
        Assert.Equal(540, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("key"));
        Assert.False(ButtonHandler.isWatchedAdForChest || ButtonHandler.rewardedForChest);
    }

    [Fact]
    public void ContinueWithAdResumesTheGame()
    {
        Play();
        // A stuck board, an expired timer and disabled input set up the game-over state that the
        // ad should undo.
        GameManager.boardCantMove = true;
        GameOverManager.time = 0;
        Get<TouchInputManager>("Canvas").enabled = false;
        Run("click scriptHolder OnContinueWithAdClicked");
        Assert.Contains("GameAnalytics design advertisement:rewarded:gameover 1", Output);
        Assert.Contains("Rewarded video played", Output);
        Assert.False(ButtonHandler.rewardedForGameOver);
        Assert.False(GameManager.boardCantMove);
        // The timer is set back to 10.
        Assert.Equal(10, GameOverManager.time);
        Assert.True(Get<TouchInputManager>("Canvas").enabled);
    }

    [Fact]
    public void RestartAndHomeStartOverFromTheFirstWave()
    {
        // Level 3 and a saved first tile are set so that the restart has something to wipe.
        Play("currentWaveLevel=3", "boardStateValueFor0=8");
        GameObject oldHolder = Scenes.Find("scriptHolder");
        Run("click scriptHolder OnRestartClicked");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // A new scriptHolder instance shows the scene was reloaded, not just reset.
        Assert.NotSame(oldHolder, Scenes.Find("scriptHolder"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentWaveLevel"));
        Assert.False(PlayerPrefs.HasKey("boardStateValueFor0"));
        // The level is raised again so the home button's reset to 1 can be seen on its own.
        PlayerPrefs.SetInt("currentWaveLevel", 3);
        Run("wait 0.1", "click scriptHolder OnHomeClicked");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("currentWaveLevel"));
    }

    [Fact]
    public void LeavingPastTheFirstWaveSavesTheBoard()
    {
        Play("currentWaveLevel=2");
        // Escape opens the exit confirmation, and the back button does the same once it is closed.
        Run("key Escape");
        Assert.True(Active("confirmDialog"));
        Run("click confirmDialog SetActive false", "click scriptHolder OnBackBtnClicked");
        Assert.True(Active("confirmDialog"));
        // Leaving at level 2 saves every tile by its index, including untouched ones such as tile
        // 7.
        Run("click tile0 set_Number 2", "click tile15 set_Number 16", "click scriptHolder OnConfirmExitClicked");
        Assert.Equal(2, PlayerPrefs.GetInt("boardStateValueFor0"));
        Assert.Equal(16, PlayerPrefs.GetInt("boardStateValueFor15"));
        Assert.True(PlayerPrefs.HasKey("boardStateValueFor7"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LeavingTheFirstWaveSavesNothing()
    {
        Play();
        // Leaving at level 1 saves no board.
        Run("click tile0 set_Number 2", "click scriptHolder OnConfirmExitClicked");
        Assert.False(PlayerPrefs.HasKey("boardStateValueFor0"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LosingFocusOrQuittingSavesTheBoard()
    {
        Play("currentWaveLevel=2");
        // Losing focus saves the board at once, and quitting saves it again with the newer number.
        Run("click tile0 set_Number 4", "click scriptHolder OnApplicationFocus false");
        Assert.Equal(4, PlayerPrefs.GetInt("boardStateValueFor0"));
        Run("click tile0 set_Number 8", "quit");
        Assert.Equal(8, PlayerPrefs.GetInt("boardStateValueFor0"));
    }

    [Fact]
    public void MaxDialogClosesOnlyOnceABiggerStoneIsOwned()
    {
        Play();
        Run("click maxDialog SetActive true", "click maxDialogOverlay SetActive true");
        Time.timeScale = 0;
        // While maxNumber is still the default 32, closing the store leaves the dialog up and time
        // stopped.
        Run("click scriptHolder OnStoreClosed");
        Assert.True(Active("maxDialog"));
        Assert.Equal(0, Time.timeScale);
        // Owning the 64 stone lets the same call close both and resume time.
        PlayerPrefs.SetInt("maxNumber", 64);
        Run("click scriptHolder OnStoreClosed");
        Assert.False(Active("maxDialog") || Active("maxDialogOverlay"));
        Assert.Equal(1, Time.timeScale);
        // Opening the character menu also closes the dialog.
        Run("click maxDialog SetActive true", "click maxDialogOverlay SetActive true", "click scriptHolder OnOpenCharacterMenuClicked");
        Assert.False(Active("maxDialog") || Active("maxDialogOverlay"));
    }

    [Fact]
    public void StarsOpenTheStorePageAndResume()
    {
        Play();
        Run("click reviewDialog SetActive true");
        Time.timeScale = 0;
        // Choosing 4 stars marks the game as reviewed, hides the dialog, opens the store page and
        // resumes time.
        Run("click scriptHolder OnStarClicked 4");
        Assert.Equal(1, PlayerPrefs.GetInt("reviewed"));
        Assert.False(Active("reviewDialog"));
        Assert.Contains("Open URL https://play.google.com/store/apps/details?id=com.example.defense2048", Output);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        // Closing the review without choosing stars also resumes time.
        Run("click scriptHolder OnCloseReviewClicked");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StoneShopInTheGameUnlocksAtOnce()
    {
        Play("key=5");
        // Unlike the menu, the in-game shop sets maxNumber to 64 with no wait.
        Run("page 0", "click store OnCharacterBuyWithKeyClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("key"));
        Assert.Equal(64, PlayerPrefs.GetInt("maxNumber"));
    }
}
