using UnityEngine;
using System.Collections;

public class ImageFadeOut : MonoBehaviour
{

    public tk2dSprite img;

   

    private void Start()
    {
        // true runs the rising loop below; false would leave the image as it is.
        StartCoroutine(FadeImage(true));

    }
    IEnumerator FadeImage(bool fadeAway)
    {
        // fade from transparent to opaque
        if (fadeAway)
        {
            // loop over 1 second
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                // One step per frame; the last alpha set can be just under 1.
                yield return null;
            }
        }
    }
}
