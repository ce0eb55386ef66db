/*
 * Boss enemy whose health scales with the saved wave level and is shown as the fill of a
 * "bossLife" image every frame. Each hit from an object whose name contains "CanBall" costs one
 * life, destroys the ball and flashes the sprite red. On death the boss counts a kill and may
 * vibrate before destroying itself. It also spawns a chest, but only while the static
 * chestGenerated flag is false, so the flag is shared by every Boss. Touching a "finish" object
 * logs a failed progression and sets the shared enemyCrossedCastle flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour
{
    public GameObject chest;
    public static bool enemyCrossedCastle;
    public static bool chestGenerated;

    int life = 40;
    float maxLife;

    // Start is called before the first frame update
    void Start()
    {
       GameObject go =  GameObject.Find("bossLife");
        if(go != null)
        {
            go.GetComponent<Image>().fillAmount = 1;
        }
        // Integer division: level 5 gives 5 / 2 = 2 and 80 life, while levels 0 and 1 give 0.
        life *= PlayerPrefs.GetInt("currentWaveLevel") / 2;
        maxLife = life;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject go = GameObject.Find("bossLife");
        if (go != null)
        {
            // maxLife is a float, so this is real division, e.g. 30 / 80 = 0.375.
            go.GetComponent<Image>().fillAmount = life / maxLife;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name.Contains("CanBall"))
        {
            life--;
            Destroy(collision.gameObject);
            StartCoroutine(Tint());
            // Checking enabled stops a second hit in the same frame from repeating the death
            // logic, because Destroy only takes effect at the end of the frame.
            if (life <= 0 && enabled)
            {
                enabled = false;
                GameOverManager.killCount++;
                if (chestGenerated == false)
                { 
                   GameObject newChest = Instantiate(chest);
                   newChest.transform.position = new Vector3(0, 2, 0);

                   GameObject.Find("chestBg").transform.localPosition = new Vector3(0, 0, 1);
                    print("chest Generated with bool: "+chestGenerated.ToString());
                    chestGenerated = true;
                }
                if (PlayerPrefs.GetInt("haptic") == 1)
                {
                    Handheld.Vibrate();
                }
                Destroy(gameObject);
            }
        }

        if (collision.gameObject.name.Contains("finish"))
        {
            // The wave label uses the same halved level as the life scaling.
            Logger.instance.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "wave" + (PlayerPrefs.GetInt("currentWaveLevel")/2).ToString());
            enemyCrossedCastle = true;
        }
     }

    /// <summary>
    /// Shows red for 0.1 seconds; the coroutine ends with the object if it is destroyed first.
    /// </summary>
    IEnumerator Tint()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
