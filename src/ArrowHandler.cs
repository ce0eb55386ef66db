/*
 * Shrinks the object from its starting scale to 0.08 on X and Y over one second through a
 * coroutine started on the first frame. It also decides whether the attached AudioSource plays.
 * When the "sound" preference is 1, the source is enabled on a coin flip. Otherwise it is
 * disabled. A second coroutine eases only the Y scale toward targetScaleY.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ScaleOverTime(1f));
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // Random.Range with ints excludes the upper bound, so this is 0 or 1; on 1 the
            // AudioSource keeps whatever enabled state it already had.
            if (Random.Range(0, 2) == 0)
            {
                GetComponent<AudioSource>().enabled = true;
            }
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    float targetScaleY = .1f;
    IEnumerator ScaleOver()
    {
        while(Mathf.Abs(gameObject.transform.localScale.y - targetScaleY) > .01)
        {
            // Each frame closes a fraction of the remaining gap (about 12 × deltaTime), so the
            // approach slows down, and the loop ends once the difference is within 0.01.
            gameObject.transform.localScale = Vector2.Lerp(gameObject.transform.localScale, new Vector2(gameObject.transform.localScale.x, targetScaleY), Time.deltaTime * 12f);
            yield return null;
        }
        yield return null;
    }

    IEnumerator ScaleOverTime(float time)
    {

        Vector3 originalScale = gameObject.transform.localScale;
        Vector3 destinationScale = new Vector3(.08f, .08f, 1f);

        float currentTime = 0.0f;

        do
        {
            // Interpolating from the captured original scale rather than the current one keeps the
            // shrink linear in time; the first frame uses t = 0.
            gameObject.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);
    }
}
