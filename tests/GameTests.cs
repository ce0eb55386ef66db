/*
 * Plays GameScene from a fresh install through the base class helpers, drives it with text
 * commands, and checks what each action leaves behind: Text contents, active objects, time scale,
 * saved prefs and console lines such as played sounds. It covers the waves, score, board layout,
 * arrow, hammer and switcher boosters, combo and cannons. BallsOver samples the scene frame by
 * frame so the cannon tests can count the balls, group them by cannon and measure the gaps between
 * shots.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>Runs frames and gives each cannon ball that appeared with the time it appeared.</summary>
    static Dictionary<GameObject, float> BallsOver(float seconds)
    {
        Dictionary<GameObject, float> seen = new Dictionary<GameObject, float>();
        // Steps 60 frames for each second asked, so 4.5 gives 270 frames and 0.5 gives 30; a ball
        // is only caught on a frame where it exists.
        for (int i = 0; i < seconds * 60; i++)
        {
            foreach (GameObject ball in Engine.Objects(false).Where(g => g.name == "CanBall(Clone)"))
            {
                // TryAdd keeps the first time a ball is seen, so a ball alive for many frames
                // counts once, with the time it appeared. Keys are object references, so clones
                // with the same name stay apart.
                seen.TryAdd(ball, Time.time);
            }
            Engine.Step();
        }
        return seen;
    }

    [Fact]
    public void FirstWaveIsAnnouncedWithTheWarHornForThreeSeconds()
    {
        Play();
        // With no saved level, the first wave is labelled Wave 1 straight after Play.
        Assert.Equal("Wave 1", Get<Text>("waveComingText").text);
        Assert.True(Active("waveComingText"));
        Assert.Contains("Play sound soundHolderWarHorn", Output);
        // The label stays up for three seconds of game time and is hidden by then.
        Run("wait 3");
        Assert.False(Active("waveComingText"));
    }

    [Fact]
    public void LaterWaveLabelCountsTwoLevelsAWave()
    {
        // Level 5 shows Wave 3, which fits two levels a wave rounding up: (5 + 1) / 2 = 3.
        Play("currentWaveLevel=5");
        Assert.Equal("Wave 3", Get<Text>("waveComingText").text);
    }

    [Fact]
    public void ScoreShowsAndKeepsTheHighScore()
    {
        Play();
        // Setting 120 then 40 shows the latest score, while the high score keeps the larger one
        // and saves it.
        Run("click scriptHolder set_Score 120", "click scriptHolder set_Score 40");
        Assert.Equal("40", Get<Text>("ScoreText").text);
        Assert.Equal("120", Get<Text>("HighScoreText").text);
        Assert.Equal(120, PlayerPrefs.GetInt("HighScore"));
        // A reloaded scene starts the score at 0 but reads the high score back from prefs.
        Scenes.Load("GameScene");
        Assert.Equal("0", Get<Text>("ScoreText").text);
        Assert.Equal("120", Get<Text>("HighScoreText").text);
    }

    [Fact]
    public void BoardCellsFillTheBoardLessPaddingAndSpacing()
    {
        Play();
        AutoGridLayout grid = Get<AutoGridLayout>("board");
        // The default 100 by 100 cell is a 400 by 400 board split into four columns and four rows,
        // with no padding or spacing.
        Assert.Equal(new Vector2(100, 100), grid.cellSize);
        grid.padding.left = 10;
        grid.padding.top = 20;
        grid.spacing = new Vector2(4, 8);
        // The layout picks up the new padding and spacing on a later frame, hence the wait.
        Run("wait 0.1");
        // Three gaps sit between four cells: width (400 - 10 - 12) / 4 = 94.5 and height (400 - 20
        // - 24) / 4 = 89. Only left and top padding are set, so they are all that is subtracted.
        Assert.Equal(new Vector2((400 - 10 - 3 * 4) / 4f, (400 - 20 - 3 * 8) / 4f), grid.cellSize);
    }

    [Fact]
    public void BoardWithNoRowsTakesOneRow()
    {
        Play();
        AutoGridLayout grid = Get<AutoGridLayout>("board");
        // The row count is a private field, so reflection sets it to 0.
        typeof(AutoGridLayout).GetField("m_Row", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grid, 0);
        Run("wait 0.1");
        // Zero rows is treated as one row, so all 16 cells share the width at 400 / 16 = 25 each
        // and take the full 400 height.
        Assert.Equal(new Vector2(400 / 16f, 400), grid.cellSize);
    }

    [Fact]
    public void ArrowShrinksInOneSecond()
    {
        Play();
        Run("wait 1.2");
        Vector3 scale = Scenes.Find("arrow").transform.localScale;
        // The range leaves room around the shrunken size for frame timing after one second of
        // shrinking.
        Assert.InRange(scale.x, 0.06f, 0.1f);
        Assert.InRange(scale.y, 0.06f, 0.1f);
    }

    [Fact]
    public void ArrowIsSilentWithSoundOff()
    {
        Play("sound=0");
        // With sound=0 in prefs, the arrow's AudioSource is disabled.
        Assert.False(Get<AudioSource>("arrow").enabled);
    }

    [Fact]
    public void HammerClearsTheTileItHits()
    {
        Play();
        // set_Number calls the tile's property setter, and the tile's Text follows the number.
        Run("click tile3 set_Number 8");
        Assert.Equal("8", Get<Text>("tile3").text);
        // Choosing the hammer pauses time, shows the overlay and its explanation, marks the hammer
        // as armed in prefs, and turns off touch input until a tile is picked.
        Run("click scriptHolder OnHammerClicked");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("HammerOverlayImg2") && Active("hammerExplanationText"));
        Assert.Equal(1, PlayerPrefs.GetInt("hammer"));
        Assert.False(Get<TouchInputManager>("Canvas").enabled);
        Run("click scriptHolder TileClicked tile3");
        // The hit tile goes to 0 with an empty label, and everything the hammer click set up is
        // undone.
        Assert.Equal(0, Get<Tile>("tile3").Number);
        Assert.Equal("", Get<Text>("tile3").text);
        Assert.Equal(0, PlayerPrefs.GetInt("hammer"));
        Assert.False(Active("HammerOverlayImg2") || Active("hammerExplanationText"));
        Assert.True(Get<TouchInputManager>("Canvas").enabled);
        // Gold starts at the first-launch 500, and the hammer price comes off it once.
        Assert.Equal(500 - Get<GoldHandler>("scriptHolder").hammerPrice, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Play sound soundHolderHammer", Output);
    }

    [Fact]
    public void SwitcherSwapsTwoTiles()
    {
        Play();
        Run("click tile1 set_Number 2", "click tile2 set_Number 4", "click scriptHolder OnSwitcherClicked");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("switcher"));
        // The first tile picked is marked by scaling it to 1.2.
        Run("click scriptHolder TileClicked tile1");
        Assert.Equal(1.2f, Scenes.Find("tile1").transform.localScale.x);
        // The second pick swaps the two numbers, 2 and 4, and both tiles go back to scale 1.
        Run("click scriptHolder TileClicked tile2");
        Assert.Equal(4, Get<Tile>("tile1").Number);
        Assert.Equal(2, Get<Tile>("tile2").Number);
        Assert.Equal(1, Scenes.Find("tile1").transform.localScale.x);
        Assert.Equal(1, Scenes.Find("tile2").transform.localScale.x);
        Assert.Equal(0, PlayerPrefs.GetInt("switcher"));
        // The switcher price comes off the starting 500 once, and time runs again.
        Assert.Equal(500 - Get<GoldHandler>("scriptHolder").switcherPrice, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FullComboFiresTwentyBallsFromEachCannon()
    {
        Play();
        // The combo button starts empty and disabled.
        Assert.Equal(0, Get<Image>("comboBtn").fillAmount);
        Assert.False(Get<Button>("comboBtn").enabled);
        // A full bar enables and enlarges the button on the next frame.
        Run("click comboBtn set_fillAmount 1", "wait 0.1");
        Assert.True(Get<Button>("comboBtn").enabled);
        Assert.True(Scenes.Find("comboBtn").transform.localScale.x > 1);
        // Input is switched off first, so the check after the combo shows the combo turning it
        // back on.
        Get<TouchInputManager>("Canvas").enabled = false;
        Run("click scriptHolder OnComboClicked");
        Assert.Equal(0, Get<Image>("comboBtn").fillAmount);
        Assert.Equal(0, Get<Image>("comboBar").fillAmount);
        Assert.Contains("Vibrate", Output);
        Assert.True(Get<TouchInputManager>("Canvas").enabled);
        // Balls are grouped by x, since each cannon fires from its own x, so four cannons give
        // four groups; 4.5 seconds covers all twenty shots from each.
        var perCannon = BallsOver(4.5f).GroupBy(b => b.Key.transform.position.x).Select(g => g.Count());
        Assert.Equal(new[] { 20, 20, 20, 20 }, perCannon);
    }

    [Fact]
    public void ComboTutorialPausesUntilTheComboIsUsed()
    {
        Play("comboTutorial=1");
        Run("click comboBtn set_fillAmount 1");
        Assert.True(Active("HammerOverlayImg") && Active("comboHand") && Active("ComboText"));
        Assert.Equal(0, Time.timeScale);
        Run("click scriptHolder OnComboClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("comboTutorial"));
        Assert.False(Active("HammerOverlayImg") || Active("comboHand") || Active("ComboText"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ComboButtonStaysOffUntilTheBarIsFull()
    {
        Play();
        // 0.9 is not full, so the button stays disabled.
        Run("click comboBtn set_fillAmount 0.9", "wait 0.1");
        Assert.False(Get<Button>("comboBtn").enabled);
    }

    [Fact]
    public void CannonFiresItsBallsUpwardOneEveryFifthOfASecond()
    {
        Play();
        // Cannon index 0 fires 5 balls, and its count shows on the first indicator.
        Run("click scriptHolder FireCannon 0 5");
        Assert.Equal("5", Get<Text>("arrowInd1Txt").text);
        // At one ball every fifth of a second, the five shots span about 0.8 seconds and each ball
        // lives about two, so 3.3 seconds sees every ball appear and go.
        Dictionary<GameObject, float> balls = BallsOver(3.3f);
        Assert.Equal(5, balls.Count);
        float[] times = balls.Values.OrderBy(t => t).ToArray();
        // Zipping the sorted times with themselves shifted by one gives the four gaps between
        // shots.
        Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.18f, 0.22f));
        foreach (GameObject ball in balls.Keys)
        {
            // Each ball starts at cannon1's position converted from screen to world, matched
            // exactly on x.
            Assert.Equal(Camera.main.ScreenToWorldPoint(Scenes.Find("cannon1").transform.position).x, ball.transform.position.x);
            Vector2 force = ball.GetComponent<Rigidbody2D>().force;
            Assert.Equal(400, force.y);
            // The upward push is always 400, while the sideways part may vary within the range.
            Assert.InRange(force.x, -58, 60);
        }
        // No ball is left by the end, and the next test pins down the lifetime.
        Assert.DoesNotContain(Engine.Objects(false), g => g.name == "CanBall(Clone)");
    }

    [Fact]
    public void CannonBallsLiveAboutTwoSeconds()
    {
        Play();
        // One ball is still present at 2.1 seconds and gone by 2.3.
        Run("click scriptHolder FireCannon 0 1", "wait 2.1");
        Assert.NotNull(GameObject.Find("CanBall(Clone)"));
        Run("wait 0.2");
        Assert.Null(GameObject.Find("CanBall(Clone)"));
    }

    [Fact]
    public void NoSuchCannonFiresNothing()
    {
        Play();
        // Index 4 is past the four cannons 0 to 3, so nothing is fired and no indicator gets a
        // count.
        Run("click scriptHolder FireCannon 4 3");
        Assert.Empty(BallsOver(0.5f));
        Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.Equal("", Get<Text>("arrowInd" + i + "Txt").text));
    }
}
