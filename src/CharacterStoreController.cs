/*
 * Runs a six-page store where progress is one saved integer, PlayerPrefs "maxNumber", which
 * doubles from 32 up to 2048 as stones are unlocked. Every frame, Update reads the snapped scroll
 * page and that integer to decide which buttons, price label and lock overlays are visible, and
 * stores in maxNumberToSet the value the next unlock will write. Outside the scene named
 * "GameScene", the click handlers start a chain of coroutines. Shake wobbles the lock and opens
 * it, LockDrop slides it away and saves maxNumberToSet, and TextDrop lowers the page's number
 * label and resets the shared shake counter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.SceneManagement;


public class CharacterStoreController : MonoBehaviour {

	/// <summary>
	/// Shown only on the page whose stone is next to unlock; when the key count is below the price,
	/// Update leaves it visible but dims it to half alpha and disables its Button.
	/// </summary>
	public GameObject unlockWithKeyButton;
	/// <summary>
	/// Only one money button is ever visible, the one matching the page: page 0 shows this one,
	/// page 1 the second, and so on up to page 5 and the sixth.
	/// </summary>
	public GameObject unlockWithMoneyButton;
	public GameObject unlockWithMoneyButton2;
	public GameObject unlockWithMoneyButton3;
	public GameObject unlockWithMoneyButton4;
	public GameObject unlockWithMoneyButton5;
	public GameObject unlockWithMoneyButton6;
	/// <summary>
	/// Shown when the viewed page's stone is already unlocked, that is when "maxNumber" is above
	/// that page's value.
	/// </summary>
	public GameObject unlockedStone;
	/// <summary>
	/// Price label such as "x5"; both click handlers parse its digits to learn how many keys to
	/// subtract, so it must contain only the price digits.
	/// </summary>
	public Text keyAmountText;
	/// <summary>
	/// Shown on pages 1 to 5 when an earlier stone is still locked, that is when "maxNumber" is
	/// below the page's value.
	/// </summary>
	public GameObject unlockPrevious;
	public Text currentKeyAmountTxt;

	/// <summary>
	/// Lock overlays, one per page; Update hides lock i once "maxNumber" is above 32·2^(i-1), for
	/// example lock 3 disappears at 256.
	/// </summary>
	public GameObject character1Lock;
	public GameObject character2Lock;
	public GameObject character3Lock;
	public GameObject character4Lock;
	public GameObject character5Lock;
	public GameObject character6Lock;
	/// <summary>
	/// Page indicator toggles; Update sets them only on pages 2 to 5, so on pages 0 and 1 they keep
	/// whatever state they last had.
	/// </summary>
	public Toggle toggl1;
	public Toggle toggl2;
	public Toggle toggl3;
	public Toggle toggl4;
	public Toggle toggl5;
	public Toggle toggl6;
	/// <summary>
	/// Number labels that TextDrop lowers after an unlock; on pages already unlocked, Update snaps
	/// them back to (0, 10, 0) every frame.
	/// </summary>
	public Text tileNum1;
	public Text tileNum2;
	public Text tileNum3;
	public Text tileNum4;
	public Text tileNum5;
	public Text tileNum6;
	/// <summary>
	/// Swapped in by Shake after its last wobble, before the lock starts to fall.
	/// </summary>
	public Sprite openedLock;
	public GameObject soundHolderUnlock;
	/// <summary>
	/// Counts Shake steps across its recursive coroutine calls; shaking ends at 8, and only the end
	/// of TextDrop sets it back to 0.
	/// </summary>
	int countLockShake = 0;

	void Start ()
	{
        
	}

	/// <summary>
	/// Value the next unlock writes to "maxNumber"; Update sets it to double the stored value while
	/// a next-to-unlock page is shown, and being static it is shared by every instance.
	/// </summary>
	static int maxNumberToSet = 32;

	/// <summary>
	/// Keeps only the digit characters, for example "x15" becomes "15"; with no digits the result
	/// is empty and int.Parse throws a FormatException.
	/// </summary>
	static string GetNumbers(string input){
		return new string(input.Where(c => char.IsDigit(c)).ToArray());
	}

	/// <summary>
	/// Inside "GameScene" it pays and writes the new "maxNumber" at once, with no animation.
	/// Elsewhere it pays, vibrates if "haptic" is 1, and shakes the lock for the still-unchanged
	/// stored value; LockDrop saves the new value at the end.
	/// </summary>
	public void OnCharacterBuyWithKeyClicked() {
		if (SceneManager.GetActiveScene().name == "GameScene") {
			PlayerPrefs.SetInt ("key", PlayerPrefs.GetInt ("key") - int.Parse (GetNumbers (keyAmountText.text)));
			PlayerPrefs.SetInt ("maxNumber", maxNumberToSet);
		}
		else
		{
			// Example: "key" 12 and label "x10" leave 2 keys.
			PlayerPrefs.SetInt ("key", PlayerPrefs.GetInt ("key") - int.Parse (GetNumbers (keyAmountText.text)));
			if (PlayerPrefs.GetInt ("haptic") == 1) {
				Handheld.Vibrate ();
			}
			// The stored value still holds the old level here, so 64 selects the second lock; a
			// value that matches no branch, such as 2048, starts no animation, and then LockDrop
			// never writes "maxNumber".
			if (PlayerPrefs.GetInt ("maxNumber") == 32) {
				StartCoroutine (Shake (character1Lock));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 64) {
				StartCoroutine (Shake (character2Lock));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 128) {
				StartCoroutine (Shake (character3Lock));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 256) {
				StartCoroutine (Shake (character4Lock));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 512) {
				StartCoroutine (Shake (character5Lock));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 1024) {
				StartCoroutine (Shake (character6Lock));
			}

		}

	}
	/// <summary>
	/// Outside "GameScene" no keys are taken, only the animation and the log entry. Inside it, keys
	/// are taken and "maxNumber" is overwritten before the branch chain, so the chain then matches
	/// the newly reached value.
	/// </summary>
	public void OnCharacterBuyWithMoneyClicked() {
		if (SceneManager.GetActiveScene().name == "GameScene") {
			PlayerPrefs.SetInt ("key", PlayerPrefs.GetInt ("key") - int.Parse (GetNumbers (keyAmountText.text)));
			PlayerPrefs.SetInt ("maxNumber", maxNumberToSet);
		}

		if (PlayerPrefs.GetInt ("haptic") == 1) {
			Handheld.Vibrate ();
		}
		// Each branch logs a business event with the fixed amount 299 in "USD" and an item id
		// naming the doubled value; for example, 32 logs "Stone64".
		if (PlayerPrefs.GetInt ("maxNumber") == 32) {
			StartCoroutine (Shake (character1Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone64", "StoneShop");
		} else if (PlayerPrefs.GetInt ("maxNumber") == 64) {
			StartCoroutine (Shake (character2Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone128", "StoneShop");
		} else if (PlayerPrefs.GetInt ("maxNumber") == 128) {
			StartCoroutine (Shake (character3Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone256", "StoneShop");
		} else if (PlayerPrefs.GetInt ("maxNumber") == 256) {
			StartCoroutine (Shake (character4Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone512", "StoneShop");
		} else if (PlayerPrefs.GetInt ("maxNumber") == 512) {
			StartCoroutine (Shake (character5Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone1024", "StoneShop");
		} else if (PlayerPrefs.GetInt ("maxNumber") == 1024) {
			StartCoroutine (Shake (character6Lock));
			Logger.instance.NewBusinessEvent ("USD", 299, "Stone", "Stone2048", "StoneShop");
		}
	}

	/// <summary>
	/// Each call sets one rotation, counts a step, waits 0.05 s and then starts a fresh Shake until
	/// the counter reaches 8, so about eight steps take roughly 0.4 s. It then shows the opened
	/// sprite, waits once more and hands the object to LockDrop.
	/// </summary>
	IEnumerator Shake(GameObject obj)
	{
		// Every recursive step comes back here, so the unlock sound is started again on each
		// wobble.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			soundHolderUnlock.GetComponent<AudioSource> ().Play ();
		}
		float magnitude = 10;
		// Angle is sin(Time.time·15)·10 degrees, always within ±10; the sign depends on the time
		// at each step, which gives the back-and-forth look.
		obj.GetComponent<RectTransform> ().localRotation = Quaternion.Euler(0, 0,Mathf.Sin (Time.time * 15) * magnitude);
		countLockShake++;
		yield return new WaitForSeconds(0.05f);
		if (countLockShake < 8) {
			StartCoroutine (Shake (obj));
		} else {
			obj.GetComponent<Image> ().sprite = openedLock;
			yield return new WaitForSeconds(0.05f);
			StartCoroutine (LockDrop (obj));
		}

	}

	/// <summary>
	/// Moves the lock 30 units down per 0.05 s step and restarts itself while the lock is above y =
	/// -400. Example from y = 0: after 13 steps it is at -390 and continues, and after 14 it is at
	/// -420 and stops.
	/// </summary>
	IEnumerator LockDrop(GameObject obj)
	{
		RectTransform lockRect = obj.GetComponent<RectTransform> ();
		lockRect.localPosition = lockRect.localPosition + new Vector3 (0, -30, 0);
		yield return new WaitForSeconds (0.05f);
		// Each step that continues also starts a new TextDrop chain on the page's label, so
		// several chains lower the same label at once and bring it down faster than one would.
		if (obj.GetComponent<RectTransform> ().localPosition.y> -400) {
			StartCoroutine (LockDrop (obj));

			// The stored value is still the old level here, so the label picked matches the lock
			// being dropped.
			if (PlayerPrefs.GetInt ("maxNumber") == 32) {
				StartCoroutine (TextDrop (tileNum1));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 64) {
				StartCoroutine (TextDrop (tileNum2));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 128) {
				StartCoroutine (TextDrop (tileNum3));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 256) {
				StartCoroutine (TextDrop (tileNum4));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 512) {
				StartCoroutine (TextDrop (tileNum5));
			} else if (PlayerPrefs.GetInt ("maxNumber") == 1024) {
				StartCoroutine (TextDrop (tileNum6));
			}

		} else {
			// The value saved is whatever Update last stored in maxNumberToSet at the moment the
			// drop ends, not at the moment of the click.
			PlayerPrefs.SetInt ("maxNumber", maxNumberToSet);
			obj.SetActive (false);
		}

	}
	/// <summary>
	/// Lowers the label 15 units per 0.05 s step while it is above y = 10. After that it snaps the
	/// label to (0, 10, 0), which also zeroes x and z, and clears countLockShake so the next Shake
	/// runs eight steps again.
	/// </summary>
	IEnumerator TextDrop(Text obj)
	{
		
		RectTransform textRect = obj.GetComponent<RectTransform> ();
		textRect.localPosition = textRect.localPosition + new Vector3 (0, -15, 0);

		yield return new WaitForSeconds (0.05f);

		if (obj.GetComponent<RectTransform> ().localPosition.y > 10) {
			StartCoroutine (TextDrop (obj));
			
		} else {

			obj.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			StopCoroutine (TextDrop (obj));
			countLockShake = 0;

		}
	}


	/// <summary>
	/// Each frame it refreshes the key count, then configures the visible page, then sets every
	/// lock overlay from "maxNumber".
	/// </summary>
	void Update()
	{
		currentKeyAmountTxt.text = "" + PlayerPrefs.GetInt ("key");
		// Page n stands for the value 32·2^n. Equal means this stone is next, so the buttons and
		// price show. Lower means an earlier stone is locked, so unlockPrevious shows. Higher
		// means unlocked. Page 0 has no lower case, so any value other than 32 counts as unlocked.
		if (ScrollSnapBase.currentPage == 0) {
			if (PlayerPrefs.GetInt ("maxNumber") == 32) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (true);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				keyAmountText.text = "x5";
				// Set only in the next-to-unlock case, so maxNumberToSet keeps the value from the
				// last such page shown.
				maxNumberToSet = 64; 

				// Page 0 costs 5 keys; the button stays visible, but with 4 keys it is dimmed and
				// cannot be clicked.
				if (PlayerPrefs.GetInt ("key") < 5) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				// Keeps an unlocked page's label at its resting spot, the same place TextDrop
				// leaves it.
				tileNum1.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);

			}

		} else if (ScrollSnapBase.currentPage == 1) {
			if (PlayerPrefs.GetInt ("maxNumber") == 64) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (true);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				// Prices rise by 5 per page: 5, 10, 15, 20, 25, 30.
				keyAmountText.text = "x10";
				maxNumberToSet = 128; 
				if (PlayerPrefs.GetInt ("key") < 10) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("maxNumber") < 64) {
				unlockPrevious.SetActive (true);
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);

			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				tileNum2.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			}
		} else if (ScrollSnapBase.currentPage == 2) {
			// Only the toggle for the current page is switched on.
			toggl1.isOn = false;
			toggl2.isOn = false;
			toggl3.isOn = true;
			toggl4.isOn = false;
			toggl5.isOn = false;
			toggl6.isOn = false;
			if (PlayerPrefs.GetInt ("maxNumber") == 128) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (true);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				keyAmountText.text = "x15";
				maxNumberToSet = 256; 

				if (PlayerPrefs.GetInt ("key") < 15) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("maxNumber") < 128) {
				unlockPrevious.SetActive (true);
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);

			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				tileNum3.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			}
		} else if (ScrollSnapBase.currentPage == 3) {
			toggl1.isOn = false;
			toggl2.isOn = false;
			toggl3.isOn = false;
			toggl4.isOn = true;
			toggl5.isOn = false;
			toggl6.isOn = false;
			if (PlayerPrefs.GetInt ("maxNumber") == 256) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (true);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				keyAmountText.text = "x20";
				maxNumberToSet = 512; 

				if (PlayerPrefs.GetInt ("key") < 20) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("maxNumber") < 256) {
				unlockPrevious.SetActive (true);
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);

			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				tileNum4.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			}
		} else if (ScrollSnapBase.currentPage == 4) {
			toggl1.isOn = false;
			toggl2.isOn = false;
			toggl3.isOn = false;
			toggl4.isOn = false;
			toggl5.isOn = true;
			toggl6.isOn = false;
			if (PlayerPrefs.GetInt ("maxNumber") == 512) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (true);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				keyAmountText.text = "x25";
				maxNumberToSet = 1024;

				if (PlayerPrefs.GetInt ("key") < 25) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("maxNumber") < 512) {
				unlockPrevious.SetActive (true);
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);

			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				tileNum5.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			}
		} else if (ScrollSnapBase.currentPage == 5) {
			toggl1.isOn = false;
			toggl2.isOn = false;
			toggl3.isOn = false;
			toggl4.isOn = false;
			toggl5.isOn = false;
			toggl6.isOn = true;
			if (PlayerPrefs.GetInt ("maxNumber") == 1024) {
				unlockWithKeyButton.SetActive (true);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (true);
				unlockedStone.SetActive (false);
				unlockPrevious.SetActive (false);
				keyAmountText.text = "x30";
				maxNumberToSet = 2048; 
				if (PlayerPrefs.GetInt ("key") < 30) {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.5f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = false;
				} else {
					unlockWithKeyButton.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					unlockWithKeyButton.GetComponent<Button> ().enabled = true;
				}
			} else if (PlayerPrefs.GetInt ("maxNumber") < 1024) {
				unlockPrevious.SetActive (true);
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (false);
			} else {
				unlockWithKeyButton.SetActive (false);
				unlockWithMoneyButton.SetActive (false);
				unlockWithMoneyButton2.SetActive (false);
				unlockWithMoneyButton3.SetActive (false);
				unlockWithMoneyButton4.SetActive (false);
				unlockWithMoneyButton5.SetActive (false);
				unlockWithMoneyButton6.SetActive (false);
				unlockedStone.SetActive (true);
				tileNum6.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 10, 0);
			}
		}		
		// Each level hides the locks of every stone at or below it, and 2048 hides all six; a
		// value outside this list leaves the overlays as they were last set.
		if (PlayerPrefs.GetInt ("maxNumber") == 32) {
			character1Lock.SetActive (true);
			character2Lock.SetActive (true);
			character3Lock.SetActive (true);
			character4Lock.SetActive (true);
			character5Lock.SetActive (true);
			character6Lock.SetActive (true);
		} else if(PlayerPrefs.GetInt ("maxNumber") == 64) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (true);
			character3Lock.SetActive (true);
			character4Lock.SetActive (true);
			character5Lock.SetActive (true);
			character6Lock.SetActive (true);
		
		}else if(PlayerPrefs.GetInt ("maxNumber") == 128) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (false);
			character3Lock.SetActive (true);
			character4Lock.SetActive (true);
			character5Lock.SetActive (true);
			character6Lock.SetActive (true);

		}else if(PlayerPrefs.GetInt ("maxNumber") == 256) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (false);
			character3Lock.SetActive (false);
			character4Lock.SetActive (true);
			character5Lock.SetActive (true);
			character6Lock.SetActive (true);

		}else if(PlayerPrefs.GetInt ("maxNumber") == 512) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (false);
			character3Lock.SetActive (false);
			character4Lock.SetActive (false);
			character5Lock.SetActive (true);
			character6Lock.SetActive (true);

		}else if(PlayerPrefs.GetInt ("maxNumber") == 1024) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (false);
			character3Lock.SetActive (false);
			character4Lock.SetActive (false);
			character5Lock.SetActive (false);
			character6Lock.SetActive (true);
		}else if(PlayerPrefs.GetInt ("maxNumber") == 2048) {
			character1Lock.SetActive (false);
			character2Lock.SetActive (false);
			character3Lock.SetActive (false);
			character4Lock.SetActive (false);
			character5Lock.SetActive (false);
			character6Lock.SetActive (false);
		}
	}
}
