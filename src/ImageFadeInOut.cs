using UnityEngine;
using System.Collections;

public class ImageFadeInOut : MonoBehaviour
{

    public tk2dSprite img;

    public void Start()
    {
        // false means fade in, from transparent to opaque.
        StartCoroutine(FadeImage(false));
    }
    
    IEnumerator FadeImage(bool fadeAway)
    {
        // fade from opaque to transparent
        if (fadeAway)
        {
            // loop over 1 second backwards
            for (float i = 1; i >= 0; i -= Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                // Waits one frame, so the fade takes about one second whatever the frame rate.
                yield return null;
            }
        }
        // fade from transparent to opaque
        else
        {
            // loop over 1 second
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                // The loop stops once i passes 1 without setting it to 1, so the final alpha is
                // the last value below it, for example 0.99.
                yield return null;
            }
        }
    }
}
