/*
 * Tracks wave progress in the saved integer "currentWaveLevel". Start tints the bars of earlier
 * even levels. When shouldCheckLevelEnded is raised, Update finds the current wave parent; once it
 * has no children, Update destroys it, tints the bar and logs completion for even levels, advances
 * the level and raises GenerateNewWave.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour {
	List<GameObject> cracks;
	public static bool shouldCheckLevelEnded;
	public GameObject crack;
	public static bool GenerateNewWave;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("currentWaveLevel") > 1) {
			for (int i = 1; i < PlayerPrefs.GetInt ("currentWaveLevel"); i++) {
				if (i % 2 == 0) {
					// Green falls as the level rises: i = 4 gives (1, 0.8, 0).
					GameObject.Find ("wave" + i + "Bar").GetComponent<Image> ().color = new Color (1f, 1f - (i / 20f), 0f);
				}
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (DamageManager.shouldCheckLevelEnded) {
			GameObject waveParent = GameObject.Find ("waveParent" + PlayerPrefs.GetInt ("currentWaveLevel"));
			if (waveParent != null) {
				if (waveParent.transform.childCount == 0) {
					Destroy (waveParent);
					if (PlayerPrefs.GetInt ("currentWaveLevel") % 2 == 0) {
						GameObject.Find ("wave" + PlayerPrefs.GetInt ("currentWaveLevel") + "Bar").GetComponent<Image> ().color = new Color (1f, 1f - (PlayerPrefs.GetInt ("currentWaveLevel") / 20f), 0f);
						Logger.instance.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, "wave" + (PlayerPrefs.GetInt ("currentWaveLevel") / 2));
					}
					PlayerPrefs.SetInt ("currentWaveLevel", PlayerPrefs.GetInt ("currentWaveLevel") + 1);
					DamageManager.GenerateNewWave = true;
				}
				// Cleared only when the parent was found, so a missing parent keeps the check
				// running every frame.
				DamageManager.shouldCheckLevelEnded = false;
             
			}
		}
	}
}
