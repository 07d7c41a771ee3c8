/*
 * Plays the menu intro as a chain of DOTween callbacks: the logo jumps, then its Animator starts
 * and the play button scales up, then the play Animator starts and the rate button jumps, then its
 * Animator starts. Start also fixes a 2:3 camera aspect, leaves full screen and starts BgSound
 * only if it is idle. Objects are found by name, so each named object must exist in the scene.
 */
using UnityEngine;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{
    private void Start()
    {
        Camera.main.aspect = 2.0f / 3.0f;
        Screen.fullScreen = false;
        if(!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying){
          GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        }

        GameObject.Find("logo").transform.DOLocalJump(new Vector3(0f, 1.73f, 1f), 1f, 2, 1f, false).SetEase(Ease.Flash).OnComplete(delegate ()
        {
          showPlayBtn();
        });
    }
    private void showPlayBtn(){
      GameObject.Find("logo").GetComponent<Animator>().enabled = true;
      GameObject.Find("play").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.Flash).OnComplete(delegate ()
      {
        PlayBtnAnim();
      });
    }
    private void PlayBtnAnim(){
      GameObject.Find("play").GetComponent<Animator>().enabled = true;
      GameObject.Find("rate us").transform.DOLocalJump(new Vector3(-2.12f, -3.74f, 1f), 0.7f, 2, 1f, false).SetEase(Ease.Flash).OnComplete(delegate ()
      {
        rateBtnAnim();
      });
    }
    private void rateBtnAnim(){
        GameObject.Find("rate us").GetComponent<Animator>().enabled = true;
    }
    private void play()
    {
    Application.LoadLevel(1);
    }

    private void rate()
    {
         TsAdsManager.RateUs();
    }

    private void Update()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        // Turns 40 degrees per second about z; scaling by deltaTime keeps the speed independent of
        // frame rate.
        flare.transform.Rotate(0, 0, 40 * Time.deltaTime * 1);
    }

    public GameObject flare;
}
