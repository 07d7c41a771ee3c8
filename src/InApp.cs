/*
 * Handles a completed purchase by switching on the product id: matching ids set PlayerPrefs flags
 * to 1, make btn3 and/or btn5 interactable and load scene index 1. Bundle ids set all four level
 * flags plus AdsLock and call TsAdsManager.HideAdmob, single-item ids set one level flag, and any
 * other id changes nothing.
 */
using UnityEngine;
using Sdkbox;
using UnityEngine.UI;

public class InApp : MonoBehaviour
{
    private void Start()
    {

    }

    public void onSuccess(Product val)
    {
        switch (val.id)
        {
            case "android.test.purchased":
                // The test id only takes effect in debug builds; in a release build it breaks out
                // and nothing changes.
                if (!Debug.isDebugBuild)
                {
                    break;
                }
                btn3.GetComponent<Button>().interactable = true;
                btn5.GetComponent<Button>().interactable = true;
                PlayerPrefs.SetInt("LEVEL_2_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_3_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_4_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_5_LOCKED", 1);
                PlayerPrefs.SetInt("AdsLock", 1);

                TsAdsManager.HideAdmob();
                Application.LoadLevel(1);
                break;
            case "syvador.candy.making.allreset":
                btn3.GetComponent<Button>().interactable = true;
                btn5.GetComponent<Button>().interactable = true;
                PlayerPrefs.SetInt("LEVEL_2_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_3_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_4_LOCKED", 1);
                PlayerPrefs.SetInt("LEVEL_5_LOCKED", 1);
                PlayerPrefs.SetInt("AdsLock", 1);

                TsAdsManager.HideAdmob();
                Application.LoadLevel(1);
                break;
            case "syvador.candy.making.gummy":
                // This single-item case sets just the level 3 flag and btn3; the next case does
                // the same for level 5 and btn5.
                PlayerPrefs.SetInt("LEVEL_3_LOCKED", 1);
                btn3.GetComponent<Button>().interactable = true;
                Application.LoadLevel(1);
                break;
            case "syvador.candy.making.pretzels":
                PlayerPrefs.SetInt("LEVEL_5_LOCKED", 1);
                btn5.GetComponent<Button>().interactable = true;
                Application.LoadLevel(1);
                break;
        }


    }

    private void Update()
    {
    }

    /// <summary>
    /// Both must be assigned in the Inspector, since any matching case calls GetComponent on them.
    /// </summary>
    public GameObject btn3, btn5;
}
