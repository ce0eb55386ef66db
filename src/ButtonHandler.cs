/*
 * Drives the game scene's UI. It reacts to button and tile presses, keeps the combo button, chest
 * dialog and wave banner in step each frame, and writes board and reward values to PlayerPrefs.
 * Several PlayerPrefs keys act as mode flags shared between calls: "hammer" and "switcher" are
 * raised by the power-up buttons and consumed by TileClicked, while "comboTutorial" decides
 * whether a full combo button pauses for the tutorial or starts the Scale pulse. Pausing means
 * Time.timeScale = 0 plus disabling the Canvas TouchInputManager, and the hammer, switcher and
 * combo-tutorial pauses are ended by restoring both. The sixteen "boardStateValueFor" keys mirror
 * tileNums.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonHandler : MonoBehaviour
{
    /// <summary>
    /// maxSize, growFactor and waitTime drive the Scale pulse. At 0.5 scale units per second, going
    /// from 1 to 1.2 takes about 0.4 s, followed by a 0.4 s hold.
    /// </summary>
    float maxSize = 1.2f;
    float growFactor = 0.5f;
    float waitTime = 0.4f;
    public GameObject HammerOverlayImg;
    public GameObject HammerOverlayImg2;
    public Button comboBtn;
    public GameObject comboBar;

    /// <summary>
    /// Guards the Scale pulse so Update starts it only once per full fill. OnComboClicked sets it
    /// back to true so the next fill can start it again.
    /// </summary>
    bool oneTimeCombo = true;
    /// <summary>
    /// Static, so it outlives this component and scene loads. It holds the first tile chosen in
    /// switcher mode until the second click swaps the two tiles and clears it.
    /// </summary>
    static Tile switcherFirstOne;

    public GameObject chestDialog;

    public GameObject regularChestBtn;
    public GameObject videoChestBtn;
    /// <summary>
    /// Public static and reset to false in Start. This class only reads it and clears it; when
    /// true, the chest rewards are doubled in gold and keys.
    /// </summary>
    public static bool isWatchedAdForChest = false;
    public Text goldText;
    public Text keyText;
    public Text waveText;
    public GameObject maxDialogOverlay;
    public GameObject maxDialog;
    public GameObject reviewDialog;
    AdController admanager;

    public GameObject confirmDialog;
    public GameObject videoContinueBtn;

    /// <summary>
    /// Raised before the matching rewarded video is requested. This class clears rewardedForChest
    /// after a claim but never clears rewardedForGameOver.
    /// </summary>
    public static bool rewardedForChest = false;
    public static bool rewardedForGameOver = false;
    public GameObject ComboText;
    public GameObject comboHand;
    public GameObject chestOverlay;
    public GameObject hammerExplanationText;
    public GameObject switcherExplanationText;
    public GameObject soundHolderHammer;
    public GameObject soundHolderSwitcher;
    public GameObject soundHolderWarHorn;
    public Text waveComingText;
    GameManager gm;
    public Tile[] tileNums;
    // Start is called before the first frame update
    void Start()
    {
        comboBtn.enabled = false;
        isWatchedAdForChest = false;
        waveComingText.gameObject.SetActive(false);
        gm = FindObjectOfType<GameManager>();
        // Wave 1 shows "Wave 1" directly. Later levels divide by two with integer division and add
        // one, so currentWaveLevel 5 gives 5 / 2 = 2 and shows "Wave 3".
        if (PlayerPrefs.GetInt("currentWaveLevel") == 1)
        {
            waveComingText.GetComponent<Text>().text = "Wave " + PlayerPrefs.GetInt("currentWaveLevel");
            StartCoroutine(WaveComingText());
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                soundHolderWarHorn.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            int currentwave = PlayerPrefs.GetInt("currentWaveLevel") / 2;
            waveComingText.GetComponent<Text>().text = "Wave " + (currentwave+1);
            StartCoroutine(WaveComingText());
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                soundHolderWarHorn.GetComponent<AudioSource>().Play();
            }
        }
    }




    // Update is called once per frame
    void Update()
    {
        // Exact comparison, so the combo logic only fires once the fill reaches exactly 1. While
        // "comboTutorial" is 1, every full frame re-applies the tutorial pause until
        // OnComboClicked clears that key.
        if (comboBtn.GetComponent<Image>().fillAmount == 1
           && oneTimeCombo)
        {
            if (PlayerPrefs.GetInt("comboTutorial") == 1)
            {
                HammerOverlayImg.SetActive(true);
                comboHand.SetActive(true);
                ComboText.SetActive(true);
                Time.timeScale = 0f;
                GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = false;
            }
            comboBtn.enabled = true;
            if (PlayerPrefs.GetInt("comboTutorial") == 0)
            {
                oneTimeCombo = false;
                StartCoroutine(Scale());
            }
        }
        else if (comboBtn.GetComponent<Image>().fillAmount == 1)
        {
            comboBtn.enabled = true;
        }
        else
        {
            comboBar.GetComponent<Image>().color = new Color(0, 255, 0);
            comboBtn.enabled = false;
        }

        if (comboBar.GetComponent<Image>().fillAmount == 1)
        {
            comboBar.GetComponent<Image>().color = Random.ColorHSV();
        }

        // Mirrors the chest rewards later granted by OnChestClaimRegularClicked. At
        // currentWaveLevel 6 it shows 120 gold and 3 keys normally, or 240 gold and 6 keys once
        // the ad is watched.
        if (isWatchedAdForChest)
        {
            goldText.text = "" + PlayerPrefs.GetInt("currentWaveLevel") * 20 * 2;
            keyText.text = "" + PlayerPrefs.GetInt("currentWaveLevel");
            waveText.text = "Wave " + PlayerPrefs.GetInt("currentWaveLevel") / 2 + " Cleared!";
        }
        else
        {
            goldText.text = "" + PlayerPrefs.GetInt("currentWaveLevel") * 20;
            keyText.text = "" + PlayerPrefs.GetInt("currentWaveLevel") / 2;
            waveText.text = "Wave " + PlayerPrefs.GetInt("currentWaveLevel") / 2 + " Cleared!";
        }

        // Escape is the platform back key, so it opens the same confirm dialog as
        // OnBackBtnClicked.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            confirmDialog.SetActive(true);
        }

        // The video chest button only appears when a rewarded ad is loaded and not yet used. The
        // regular button is moved off x = 0 while the video button is visible and recentred when
        // it is hidden.
        if (AdController.rewardedLoaded && !isWatchedAdForChest)
        {
            regularChestBtn.GetComponent<RectTransform>().localPosition = new Vector3(-101.83f, regularChestBtn.GetComponent<RectTransform>().localPosition.y, 0);
            videoChestBtn.SetActive(true);
        }
        else
        {
            videoChestBtn.SetActive(false);
            regularChestBtn.GetComponent<RectTransform>().localPosition = new Vector3(0, regularChestBtn.GetComponent<RectTransform>().localPosition.y, 0);
        }
    }


    /// <summary>
    /// Nudges the tutorial hand each call while it is above y = -620. Below -621 it schedules
    /// WaitaSec, which puts the hand back at its start after 0.3 s of scaled time.
    /// </summary>
    private void moveTutorialHand()
    {
        if (comboHand.transform.localPosition.y > -620)
        {
            comboHand.SetActive(true);
            comboHand.transform.Translate(new Vector3(0, 1, 0));
        }
        else if (comboHand.transform.localPosition.y < -621)
        {
            StartCoroutine(WaitaSec());
        }


    }

    private IEnumerator WaitaSec()
    {
        yield return new WaitForSeconds(0.3f);
        comboHand.transform.localPosition = new Vector3(-37, -550, 0);
    }

    public void OnBackBtnClicked()
    {
        confirmDialog.SetActive(true);
    }
    public void OnConfirmExitClicked()
    {
        // Board tiles are only saved after the first wave. tileNums must hold at least 16 tiles,
        // one per board cell in index order.
        if (PlayerPrefs.GetInt("currentWaveLevel") > 1)
        {
            for (int i = 0; i < 16; i++)
            {
                PlayerPrefs.SetInt("boardStateValueFor" + i, tileNums[i].Number);
            }
        }
        SceneManager.LoadScene("MainMenu");
        
    }

    /// <summary>
    /// Clears the static game counters and the saved board so the next run starts from wave 1.
    /// LoadScene takes effect after the current frame, so the resets after it still run.
    /// </summary>
    public void OnHomeClicked()
    {
        Boss.enemyCrossedCastle = false;
        Enemy.enemyCrossedCastle = false;
        GameOverManager.killCount = 0;
        GameOverManager.time = 10;
        SceneManager.LoadScene("MainMenu");
        PlayerPrefs.SetInt("currentWaveLevel", 1);
        for (int i = 0; i < 16; i++)
        {
            PlayerPrefs.DeleteKey("boardStateValueFor" + i);
        }
        GameManager.boardCantMove = false;
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;

    }
    public void OnContinueWithAdClicked()
    {
        // Logs the event, then requests the video from the AdController on "scriptHolder". The
        // board is unlocked, the game-over timer is reset to 10 and touch input is re-enabled
        // without waiting for the ad result.
        Logger.instance.NewDesignEvent("advertisement:rewarded:gameover", 1);
        rewardedForGameOver = true;
        GameObject.Find("scriptHolder").GetComponent<AdController>().ShowRewardedVideo();
        GameManager.boardCantMove = false;
        GameOverManager.time = 10;
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;

    }

    /// <summary>
    /// Same reset as OnHomeClicked, but it reloads GameScene instead of returning to the menu.
    /// </summary>
    public void OnRestartClicked()
    {
        
        PlayerPrefs.SetInt("currentWaveLevel", 1);
        GameOverManager.time = 10;
        Boss.enemyCrossedCastle = false;
        Enemy.enemyCrossedCastle = false;
        GameOverManager.killCount = 0;
        SceneManager.LoadScene("GameScene");
        for (int i = 0; i < 16; i++)
        {
            PlayerPrefs.DeleteKey("boardStateValueFor" + i);
        }
        GameManager.boardCantMove = false;
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;

    }

    /// <summary>
    /// During the tutorial this also clears the "comboTutorial" key, hides the overlay and resumes
    /// time, then falls through to the common block. The reset and vibration therefore run twice in
    /// that case.
    /// </summary>
    public void OnComboClicked()
    {
        if (PlayerPrefs.GetInt("comboTutorial") == 1)
        {
            comboBtn.GetComponent<Image>().fillAmount = 0;
            comboBar.GetComponent<Image>().fillAmount = 0;
            CannonManager.enableComboAttack = true;
            if (PlayerPrefs.GetInt("haptic") == 1)
            {
                Handheld.Vibrate();
            }
            StopAllCoroutines();
            oneTimeCombo = true;
            PlayerPrefs.SetInt("comboTutorial", 0);
            HammerOverlayImg.SetActive(false);
            comboHand.SetActive(false);
            ComboText.SetActive(false);
            Time.timeScale = 1f;
            GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;
        }



        comboBtn.GetComponent<Image>().fillAmount = 0;
        comboBar.GetComponent<Image>().fillAmount = 0;
        CannonManager.enableComboAttack = true;
        if (PlayerPrefs.GetInt("haptic") == 1)
        {
            Handheld.Vibrate();
        }
        // Ends the Scale pulse along with any other coroutine running on this component, such as
        // the wave banner fade. Setting oneTimeCombo back to true lets the next full fill pulse
        // again.
        StopAllCoroutines();
        oneTimeCombo = true;
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;

    }

    /// <summary>
    /// Pauses and raises the "hammer" flag. The next TileClicked call then clears a tile instead of
    /// the game taking input.
    /// </summary>
    public void OnHammerClicked()
    {
        Time.timeScale = 0f;
        HammerOverlayImg2.SetActive(true);
        hammerExplanationText.SetActive(true);
        PlayerPrefs.SetInt("hammer", 1);
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = false;
        GameOverManager.oneTimeStart = true;
        GameManager.boardCantMove = false;
    }
    public void OnSwitcherClicked()
    {
        Time.timeScale = 0f;
        HammerOverlayImg2.SetActive(true);
        switcherExplanationText.SetActive(true);
        PlayerPrefs.SetInt("switcher", 1);
        // Resets the selection step so the next tile click is treated as the first of the pair.
        PlayerPrefs.SetInt("switcherFirstSelected", 0);
        GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = false;
        GameOverManager.oneTimeStart = true;
        GameManager.boardCantMove = false;
    }
    public void TileClicked(Tile clicked)
    {
        // Hammer is checked first, so if both flags were set the hammer wins. The cleared tile
        // gets Number 0, gold is charged through GoldHandler, and the state returns to Playing.
        if (PlayerPrefs.GetInt("hammer") == 1)
        {
            clicked.Number = 0;
            HammerOverlayImg2.SetActive(false);
            hammerExplanationText.SetActive(false);
            PlayerPrefs.SetInt("hammer", 0);
            GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;
            GameObject.Find("scriptHolder").GetComponent<GoldHandler>().DecreaseGoldForHammer();
            Time.timeScale = 1f;
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                soundHolderHammer.GetComponent<AudioSource>().Play();
            }

            gm.State = GameState.Playing;


        }
        else if (PlayerPrefs.GetInt("switcher") == 1)
        {
            // The first click only records and enlarges the tile. The second click swaps the two
            // Numbers, restores both scales, clears both flags, charges gold and resumes. Clicking
            // the same tile twice swaps it with itself.
            if (PlayerPrefs.GetInt("switcherFirstSelected") == 0)
            {
                PlayerPrefs.SetInt("switcherFirstSelected", 1);
                switcherFirstOne = clicked;
                clicked.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }
            else if (PlayerPrefs.GetInt("switcherFirstSelected") == 1)
            {
                // The first tile is looked up again by its GameObject name, and its Number is
                // written through that lookup.
                GameObject firstObject = GameObject.Find(switcherFirstOne.name);
                clicked.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
                int temp = clicked.Number;
                clicked.Number = switcherFirstOne.Number;
                firstObject.GetComponent<Tile>().Number = temp;
                HammerOverlayImg2.SetActive(false);
                switcherExplanationText.SetActive(false);
                switcherFirstOne = null;
                PlayerPrefs.SetInt("switcherFirstSelected", 0);
                PlayerPrefs.SetInt("switcher", 0);
                GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;
                firstObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                clicked.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("scriptHolder").GetComponent<GoldHandler>().DecreaseGoldForSwitcher();
                Time.timeScale = 1f;
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    soundHolderSwitcher.GetComponent<AudioSource>().Play();
                }
            }
            // Runs after both the first and second switcher click, so the state is set to Playing
            // even while selection is still waiting for the second tile.
            if (!GameManager.boardCantMove)
            {
                gm.State = GameState.Playing;
            }
        }
    }

    public void OnStoreClosed()
    {
        // The max dialog is only dismissed, and time only resumed, once the stored "maxNumber"
        // exceeds 32. Otherwise closing the store leaves it open.
        if (PlayerPrefs.GetInt("maxNumber") > 32)
        {
            maxDialog.SetActive(false);
            maxDialogOverlay.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Announces the next wave using the same level / 2 + 1 formula as Start, then pays out. With
    /// the ad watched, gold gains level × 40 and keys gain the full level; otherwise gold gains
    /// level × 20 and keys gain level / 2 with integer division. Both paths set
    /// DamageManager.shouldCheckLevelEnded and re-enable touch input.
    /// </summary>
    public void OnChestClaimRegularClicked()
    {
        waveComingText.GetComponent<Text>().text = "Wave " + (PlayerPrefs.GetInt("currentWaveLevel") / 2 + 1);
        StartCoroutine(WaveComingText());
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundHolderWarHorn.GetComponent<AudioSource>().Play();
        }

        if (isWatchedAdForChest)
        {
            chestDialog.SetActive(false);
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + PlayerPrefs.GetInt("currentWaveLevel") * 20 * 2);
            PlayerPrefs.SetInt("key", PlayerPrefs.GetInt("key") + PlayerPrefs.GetInt("currentWaveLevel"));
            DamageManager.shouldCheckLevelEnded = true;
            // Resets the chest buttons to the layout they have when a video is available, ready
            // for the next chest.
            regularChestBtn.GetComponent<RectTransform>().localPosition = new Vector3(-101.83f, regularChestBtn.GetComponent<RectTransform>().localPosition.y, 0f);
            videoChestBtn.SetActive(true);
            isWatchedAdForChest = false;
            chestOverlay.SetActive(false);
            rewardedForChest = false;
            GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;
        }
        else
        {
            chestDialog.SetActive(false);
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + PlayerPrefs.GetInt("currentWaveLevel") * 20);
            PlayerPrefs.SetInt("key", PlayerPrefs.GetInt("key") + PlayerPrefs.GetInt("currentWaveLevel") / 2);
            videoChestBtn.SetActive(true);
            DamageManager.shouldCheckLevelEnded = true;
            chestOverlay.SetActive(false);
            GameObject.Find("Canvas").GetComponent<TouchInputManager>().enabled = true;
        }
    }

    IEnumerator WaveComingText()
    {
        waveComingText.gameObject.SetActive(true);
        print("wave comingg active true");
        // CrossFadeAlpha changes the canvas renderer alpha, not Text.color, so the alpha is set back
        // to 1 afterwards to leave the label ready for the next wave.
        waveComingText.CrossFadeAlpha(0, 3, false);
        // WaitForSeconds and the fade use scaled time, so the banner stays up longer while the
        // game is paused.
        yield return new WaitForSeconds(3);
        waveComingText.gameObject.SetActive(false);
        print("wave comingg active false");
        waveComingText.GetComponent<Text>().color = new Color(1, 1, 1, 1);
        waveComingText.CrossFadeAlpha(1, 0, false);
    }
    

    /// <summary>
    /// Raises rewardedForChest, logs the event and requests the video. It hides the video button
    /// and previews the doubled rewards right away, but the doubled payout depends on
    /// isWatchedAdForChest being true at claim time.
    /// </summary>
    public void OnChestClaimVideoClicked()
    {
        print("chest video clicked");
        rewardedForChest = true;
        Logger.instance.NewDesignEvent("advertisement:rewarded:chest", 1);
        GameObject.Find("scriptHolder").GetComponent<AdController>().ShowRewardedVideo();
        videoChestBtn.SetActive(false);
        regularChestBtn.GetComponent<RectTransform>().localPosition = new Vector3(0, regularChestBtn.GetComponent<RectTransform>().localPosition.y, 0);
        goldText.text = "" + PlayerPrefs.GetInt("currentWaveLevel") * 20 * 2;
        keyText.text = "" + PlayerPrefs.GetInt("currentWaveLevel");

    }

    public void OnOpenCharacterMenuClicked()
    {
        maxDialog.SetActive(false);
        maxDialogOverlay.SetActive(false);

    }

    public void OnCloseReviewClicked()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Grows the combo button until its x scale reaches maxSize, holds, shrinks it back to 1,
    /// holds, then starts itself again, so the pulse only stops through StopAllCoroutines. Growth
    /// uses Time.deltaTime, so it stalls while timeScale is 0.
    /// </summary>
    IEnumerator Scale()
    {

        while (maxSize > comboBtn.GetComponent<RectTransform>().localScale.x)
        {
            comboBtn.GetComponent<RectTransform>().localScale += new Vector3(1, 1, 1) * Time.deltaTime * growFactor;

            yield return null;
        }
        yield return new WaitForSeconds(waitTime);
        while (1 < comboBtn.GetComponent<RectTransform>().localScale.x)
        {
            comboBtn.GetComponent<RectTransform>().localScale += new Vector3(1, 1, 1) * -Time.deltaTime * growFactor;

            yield return null;

        }
        yield return new WaitForSeconds(waitTime);

        StartCoroutine(Scale());

    }

    /// <summary>
    /// Saves the board when the app loses focus, as well as on quit, so a run beyond wave 1 can be
    /// restored.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (!focus && PlayerPrefs.GetInt("currentWaveLevel") > 1)
        {
            for (int i = 0; i < 16; i++)
            {
                PlayerPrefs.SetInt("boardStateValueFor" + i, tileNums[i].Number);
            }
        }

        //if we are focused then do nothing
    }
    private void OnApplicationQuit()
    {
        if (PlayerPrefs.GetInt("currentWaveLevel") > 1)
        {
            for (int i = 0; i < 16; i++)
            {
                PlayerPrefs.SetInt("boardStateValueFor" + i, tileNums[i].Number);
            }
        }
        
    }

    /// <summary>
    /// Stores "reviewed" = 1, hides the review dialog, opens the store page and resumes time.
    /// </summary>
    public void OnStarClicked(int level)
    {
        PlayerPrefs.SetInt("reviewed", 1);
        reviewDialog.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.defense2048");
        Time.timeScale = 1f;
    }
}
