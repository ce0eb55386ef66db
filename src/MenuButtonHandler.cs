/*
 * Sets up the main menu: on Start it writes default PlayerPrefs values for any missing keys and
 * switches on the toggles whose stored setting is 1. Every frame it copies the toggle states back
 * into PlayerPrefs and refreshes the gold and key labels. Button handlers open the game scene,
 * quit, add gold from the shop packs and play a squash-and-stretch animation on dialogs.
 * PlayerPrefs is the only state shared between these handlers and the rest of the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MenuButtonHandler : MonoBehaviour {

    public Toggle musicTgl, soundTgl, hapticTgl;
    public Text musicText, soundText, hapticText, goldText, keyText;
    public GameObject confirmDialog, StoneDialog, settingDialog, shopDialog;


    /// <summary>
    /// Only missing keys are written, so values saved by earlier sessions are kept.
    /// </summary>
    private void Start()
    {
        if (!PlayerPrefs.HasKey("tutorial"))
            PlayerPrefs.SetInt("tutorial", 0);

        if (!PlayerPrefs.HasKey("comboTutorial"))
            PlayerPrefs.SetInt("comboTutorial", 0);

        if (!PlayerPrefs.HasKey("maxNumber"))
            PlayerPrefs.SetInt("maxNumber", 32);

        if (!PlayerPrefs.HasKey("sound"))
            PlayerPrefs.SetInt("sound", 1);

        if (!PlayerPrefs.HasKey("music"))
            PlayerPrefs.SetInt("music", 1);

        if (!PlayerPrefs.HasKey("haptic"))
            PlayerPrefs.SetInt("haptic", 1);

        if (!PlayerPrefs.HasKey("gold"))
            PlayerPrefs.SetInt("gold", 500);

        if (!PlayerPrefs.HasKey("key"))
            PlayerPrefs.SetInt("key", 0);

        if (!PlayerPrefs.HasKey("currentWaveLevel"))
            PlayerPrefs.SetInt("currentWaveLevel", 1);

        if (!PlayerPrefs.HasKey("showMaxCharacter"))
            PlayerPrefs.SetInt("showMaxCharacter", 1);

        // Toggles are only switched on here; a stored 0 leaves a toggle in its scene state, and
        // Update then writes that state back to PlayerPrefs.
        if (PlayerPrefs.GetInt("music") == 1) {
            musicTgl.isOn = true;
        }

        if (PlayerPrefs.GetInt("sound") == 1) {
            soundTgl.isOn = true;
        }

        if (PlayerPrefs.GetInt("haptic") == 1) {
            hapticTgl.isOn = true;
        }
    }

    private void Update()
    {
        // Reading PlayerPrefs every frame means gold added by the pack handlers shows up on the
        // next frame without an explicit refresh.
        goldText.text = "" + PlayerPrefs.GetInt("gold");
        keyText.text = "" + PlayerPrefs.GetInt("key");

        // Writing the setting every frame saves a toggle change as soon as it happens, with no
        // change listener.
        if (musicTgl.isOn)
        {
            musicText.text = "On";
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            musicText.text = "Off";
            PlayerPrefs.SetInt("music", 0);
        }

        if (soundTgl.isOn)
        {
            soundText.text = "On";
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            soundText.text = "Off";
            PlayerPrefs.SetInt("sound", 0);
        }

        if (hapticTgl.isOn)
        {
            hapticText.text = "On";
            PlayerPrefs.SetInt("haptic", 1);
        }
        else
        {
            hapticText.text = "Off";
            PlayerPrefs.SetInt("haptic", 0);
        }

        // Escape only shows the confirm dialog; quitting happens in OnConfirmExitClicked.
        if (Input.GetKeyDown(KeyCode.Escape))
            confirmDialog.SetActive(true);
    }

    public void OnPrivacyPolicyClicked()
    {
        Application.OpenURL("http://studio.example/defense2048/privacy_policy/privacy_policy.html");
    }

    public void OnConfirmExitClicked()
    {
        Application.Quit();
    }

    public void OnPlayClicked()
    {
        // Only the first click is recorded; the time is stored as text in the current culture's
        // date format.
        if (!PlayerPrefs.HasKey("playClickTime")) {
            PlayerPrefs.SetString("playClickTime", "" + System.DateTime.Now);
        }
        SceneManager.LoadScene("GameScene");
    }

    public void OnPack1BuyComplete()
    {
        Logger.instance.NewBusinessEvent("USD", 299, "GoldPacks", "1000GoldPack", "menuShop");
        PlayerPrefs.SetInt("gold", (PlayerPrefs.GetInt("gold") + 1000));
    }

    public void OnPack2BuyComplete()
    {
        Logger.instance.NewBusinessEvent("USD", 999, "GoldPacks", "5000GoldPack", "menuShop");
        PlayerPrefs.SetInt("gold", (PlayerPrefs.GetInt("gold") + 5000));
    }

    public void OnPack3BuyComplete()
    {
        Logger.instance.NewBusinessEvent("USD", 1499, "GoldPacks", "10000GoldPack", "menuShop");
        PlayerPrefs.SetInt("gold", (PlayerPrefs.GetInt("gold") + 10000));
        // This pack also stores showAds as 0.
        PlayerPrefs.SetInt("showAds", 0);
    }

    public void OnDialogOpenButtonClicked(GameObject obj)
    {
        StartCoroutine(StartBouncyAnimation(obj));
    }

    /// <summary>
    /// Runs three easing phases on the Y scale: squash to 0.9, stretch to 1.1, then settle at 1.
    /// Each frame moves Y a fraction deltaTime times the rate of the way to the target. For
    /// example, at 60 fps with rate 12 the fraction is 0.2, so the first step from 1 gives 0.98. A
    /// phase ends once Y is within 0.01 of its target.
    /// </summary>
    IEnumerator StartBouncyAnimation(GameObject obj)
    {
        float targetScaleY = 0.9f;
        while (Mathf.Abs(obj.gameObject.transform.localScale.y - targetScaleY) > 0.01)
        {
            obj.gameObject.transform.localScale = Vector2.Lerp(obj.gameObject.transform.localScale, new Vector2(obj.gameObject.transform.localScale.x, targetScaleY), Time.deltaTime * 12);
            yield return null;
        }

        targetScaleY = 1.1f;
        while (Mathf.Abs(obj.gameObject.transform.localScale.y - targetScaleY) > 0.01)
        {
            obj.gameObject.transform.localScale = Vector2.Lerp(obj.gameObject.transform.localScale, new Vector2(obj.gameObject.transform.localScale.x, targetScaleY), Time.deltaTime * 16);
            yield return null;
        }

        targetScaleY = 1;
        while (Mathf.Abs(obj.gameObject.transform.localScale.y - targetScaleY) > 0.01)
        {
            obj.gameObject.transform.localScale = Vector2.Lerp(obj.gameObject.transform.localScale, new Vector2(obj.gameObject.transform.localScale.x, targetScaleY), Time.deltaTime * 12);
            yield return null;
        }

        // Snaps the scale to exactly 1 because the last loop stops up to 0.01 short of it.
        obj.gameObject.transform.localScale = new Vector2(1, 1);

        yield return null;
    }
}
