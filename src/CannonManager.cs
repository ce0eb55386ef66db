/*
 * Drives four UI cannons that launch physics cannonballs and show a per-cannon count indicator.
 * FireCannon picks a cannon by index, starts a coroutine that spawns the requested number of balls
 * one every 0.2 seconds, and fades that cannon's text and image in; two more coroutines fade them
 * out again. Setting the static enableComboAttack flag makes the next Update fire 20 balls from
 * every cannon together, enable the InputManager on the object named "Canvas", and clear the flag
 * so the burst starts once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class CannonManager : MonoBehaviour
{

    public GameObject cannonBallBase;
    public GameObject cannon1;
    public GameObject cannon2;
    public GameObject cannon3;
    public GameObject cannon4;
    /// <summary>
    /// Static, so other scripts can raise it without a reference; Update polls it every frame and
    /// resets it after starting one burst.
    /// </summary>
    public static bool enableComboAttack = false;

    public Text arrowInd1Txt;
    public Text arrowInd2Txt;
    public Text arrowInd3Txt;
    public Text arrowInd4Txt;

    public Image arrowInd1Img;
    public Image arrowInd2Img;
    public Image arrowInd3Img;
    public Image arrowInd4Img;

    // Start is called before the first frame update
    void Start()
    {
        // A near-instant fade to zero hides every indicator at startup, so each one appears only
        // when FireCannon fades it back to full alpha.
        arrowInd1Txt.CrossFadeAlpha(0, 0.01f, false);
        arrowInd2Txt.CrossFadeAlpha(0, 0.01f, false);
        arrowInd3Txt.CrossFadeAlpha(0, 0.01f, false);
        arrowInd4Txt.CrossFadeAlpha(0, 0.01f, false);
        arrowInd1Img.CrossFadeAlpha(0, 0.01f, false);
        arrowInd2Img.CrossFadeAlpha(0, 0.01f, false);
        arrowInd3Img.CrossFadeAlpha(0, 0.01f, false);
        arrowInd4Img.CrossFadeAlpha(0, 0.01f, false);
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared in the same frame, so one raise starts exactly one set of four
        // coroutines rather than a new set every frame.
        if (enableComboAttack == true)
        {
            StartCoroutine(generateCannonBallsFor1(20)); //Barrel 1
            StartCoroutine(generateCannonBallsFor2(20)); //Barrel 2
            StartCoroutine(generateCannonBallsFor3(20)); //Barrel 3
            StartCoroutine(generateCannonBallsFor4(20)); //Barrel 4
            GameObject.Find("Canvas").GetComponent<InputManager>().enabled = true;

            enableComboAttack = false;
        }
    }

    /// <summary>
    /// cannonNumber is zero-based: 0 fires cannon1 and 3 fires cannon4, and any other value does
    /// nothing. ballCounter is both the number of balls spawned and the number written to that
    /// cannon's indicator.
    /// </summary>
    public void FireCannon(int cannonNumber, int ballCounter) 
    {
        if(cannonNumber == 0) // Cannon 1
        {
            StartCoroutine(generateCannonBallsFor1(ballCounter));
            arrowInd1Txt.text = "" + ballCounter;
            // The indicator fades in over 0.1s, then the two Reduce coroutines wait 0.4s and fade
            // it out over 2s. Firing the same cannon again before that ends adds another,
            // overlapping fade-out coroutine.
            arrowInd1Txt.CrossFadeAlpha(1, 0.1f, false);
            arrowInd1Img.CrossFadeAlpha(1, 0.1f, false);
            StartCoroutine(ReduceIndicatorTxt(arrowInd1Txt));
            StartCoroutine(ReduceIndicatorImg(arrowInd1Img));
        }else if (cannonNumber == 1) // Cannon 2
        {
            StartCoroutine(generateCannonBallsFor2(ballCounter));
            arrowInd2Txt.text = "" + ballCounter;
            arrowInd2Txt.CrossFadeAlpha(1, 0.1f, false);
            arrowInd2Img.CrossFadeAlpha(1, 0.1f, false);
            StartCoroutine(ReduceIndicatorTxt(arrowInd2Txt));
            StartCoroutine(ReduceIndicatorImg(arrowInd2Img));
        }
        else if(cannonNumber == 2) // Cannon 3
        {
            StartCoroutine(generateCannonBallsFor3(ballCounter));
            arrowInd3Txt.text = "" + ballCounter;
            arrowInd3Txt.CrossFadeAlpha(1, 0.1f, false);
            arrowInd3Img.CrossFadeAlpha(1, 0.1f, false);
            StartCoroutine(ReduceIndicatorTxt(arrowInd3Txt));
            StartCoroutine(ReduceIndicatorImg(arrowInd3Img));
        }
        else if(cannonNumber == 3) // Cannon 4
        {
            StartCoroutine(generateCannonBallsFor4(ballCounter));
            arrowInd4Txt.text = "" + ballCounter;
            arrowInd4Txt.CrossFadeAlpha(1, 0.1f, false);
            arrowInd4Img.CrossFadeAlpha(1, 0.1f, false);
            StartCoroutine(ReduceIndicatorTxt(arrowInd4Txt));
            StartCoroutine(ReduceIndicatorImg(arrowInd4Img));
        }
    }

    /// <summary>
    /// Each pass re-aims cannon1 at a random integer angle from 60 to 119 (the int Range excludes
    /// 120) and pushes a new ball along it. Example with an unrotated parent: at 60 the force is
    /// ((90-60)*2, 400) = (60, 400) and the ball tilts 180-30/2 = 165; at 119 the x force is
    /// (90-119)*2 = -58, so the ball goes left.
    /// </summary>
    IEnumerator generateCannonBallsFor1(int ballCounter)
    {
        for (int i = 0; i < ballCounter; i++)
        {
            var clone = Instantiate(cannonBallBase);            
            cannon1.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(60, 120));
            clone.GetComponent<Rigidbody2D>().AddForce(new Vector2((90 - cannon1.GetComponent<RectTransform>().rotation.eulerAngles.z) * 2, 400));
            clone.transform.localRotation = Quaternion.Euler(0, 0, 180 - (90 - cannon1.GetComponent<RectTransform>().rotation.eulerAngles.z) / 2);
            // The cannon's RectTransform position is used as a screen point and converted to world
            // space; the +0.02 lifts the spawn just above it, and the two-argument Vector3 puts
            // the ball at z 0.
            clone.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(cannon1.GetComponent<RectTransform>().transform.position).x, Camera.main.ScreenToWorldPoint(cannon1.GetComponent<RectTransform>().transform.position).y + 0.02f); //Spawn Position
            yield return new WaitForSeconds(0.2f);
            // Destroy is scheduled after the 0.2s wait, so each ball lives about 2.2s. The whole
            // run takes ballCounter*0.2s, and a zero or negative count spawns nothing.
            Destroy(clone, 2);
        }
    }

    /// <summary>
    /// Same spawning loop as generateCannonBallsFor1, aimed and positioned from cannon2.
    /// </summary>
    IEnumerator generateCannonBallsFor2(int ballCounter)
    {
        for (int i = 0; i < ballCounter; i++)
        {
            var clone = Instantiate(cannonBallBase);
            cannon2.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(60, 120));
            clone.GetComponent<Rigidbody2D>().AddForce(new Vector2((90 - cannon2.GetComponent<RectTransform>().rotation.eulerAngles.z) * 2, 400));
            clone.transform.localRotation = Quaternion.Euler(0, 0, 180 - (90 - cannon2.GetComponent<RectTransform>().rotation.eulerAngles.z) / 2);
            clone.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(cannon2.GetComponent<RectTransform>().transform.position).x, Camera.main.ScreenToWorldPoint(cannon2.GetComponent<RectTransform>().transform.position).y + 0.02f); //Spawn Position
            yield return new WaitForSeconds(0.2f);
            Destroy(clone, 2);
        }
    }

    /// <summary>
    /// Same spawning loop, aimed and positioned from cannon3.
    /// </summary>
    IEnumerator generateCannonBallsFor3(int ballCounter)
    {
        for (int i = 0; i < ballCounter; i++)
        {
            var clone = Instantiate(cannonBallBase);
            cannon3.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(60, 120));
            clone.GetComponent<Rigidbody2D>().AddForce(new Vector2((90 - cannon3.GetComponent<RectTransform>().rotation.eulerAngles.z) * 2, 400));
            clone.transform.localRotation = Quaternion.Euler(0, 0, 180 - (90 - cannon3.GetComponent<RectTransform>().rotation.eulerAngles.z) / 2);
            clone.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(cannon3.GetComponent<RectTransform>().transform.position).x, Camera.main.ScreenToWorldPoint(cannon3.GetComponent<RectTransform>().transform.position).y + 0.02f); //Spawn Position
            yield return new WaitForSeconds(0.2f);
            Destroy(clone, 2);
        }
    }

    /// <summary>
    /// Same spawning loop, aimed and positioned from cannon4.
    /// </summary>
    IEnumerator generateCannonBallsFor4(int ballCounter)
    {
        for (int i = 0; i < ballCounter; i++)
        {
            var clone = Instantiate(cannonBallBase);
            
            cannon4.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(60, 120));
            clone.GetComponent<Rigidbody2D>().AddForce(new Vector2((90 - cannon4.GetComponent<RectTransform>().rotation.eulerAngles.z) * 2, 400));
            clone.transform.localRotation = Quaternion.Euler(0, 0, 180 - (90 - cannon4.GetComponent<RectTransform>().rotation.eulerAngles.z) / 2);
            clone.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(cannon4.GetComponent<RectTransform>().transform.position).x, Camera.main.ScreenToWorldPoint(cannon4.GetComponent<RectTransform>().transform.position).y + 0.02f); //Spawn Position
            yield return new WaitForSeconds(0.2f);
            Destroy(clone, 2);
        }
    }

    /// <summary>
    /// The 0.4s wait keeps the freshly faded-in number readable before the 2s fade to transparent
    /// begins.
    /// </summary>
    IEnumerator ReduceIndicatorTxt(Text obj)
    {
        yield return new WaitForSeconds(0.4f);
        obj.CrossFadeAlpha(0, 2f, false);
    }


    /// <summary>
    /// Image counterpart of ReduceIndicatorTxt with the same timing, so an indicator's icon and
    /// number fade out together.
    /// </summary>
    IEnumerator ReduceIndicatorImg(Image obj)
    {
        yield return new WaitForSeconds(0.4f);
        obj.CrossFadeAlpha(0, 2f, false);
    }
}
