/*
 * Shows a loading label when play is clicked and pulses its alpha while waiting. It then loads
 * GameScene asynchronously after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {
	private bool loadScene = false;
	[SerializeField] private int scene;
	[SerializeField] private Text loadingText;

	// Use this for initialization
	void Start () {
		loadingText.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (loadScene == true)
			loadingText.color = new Color (loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong (Time.time, 1));
	}
	public void onPlayClick(){
		loadingText.gameObject.SetActive(true);
		// The flag keeps repeated clicks from starting a second load.
		if (loadScene == false) {
			loadScene = true;
			StartCoroutine (LoadNewScene ());
		}
	}
	IEnumerator LoadNewScene() 
	{
		yield return new WaitForSeconds(1);
		AsyncOperation async = SceneManager.LoadSceneAsync("GameScene");
		while (!async.isDone) {
			yield return null;
		}
	}


}
