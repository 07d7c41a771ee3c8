/*
 * Runs a level-select screen with a loading bar and a store panel. Start fixes the camera aspect
 * and, for levels 2 to 5, enables each button and clears its overlay image when that level's
 * PlayerPrefs key holds 1. Update spins five flare images and widens the bar sprite while isOk is
 * set. Once the bar is full it shows an interstitial, enables buttons 3 and 5, slides the main
 * image and lets Escape return to scene 0. The button handlers load scenes by build index or swap
 * between the two canvases.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Select : MonoBehaviour
{
	public Image flare1;
	public Image flare2;
	public Image flare3;
	public Image flare4;
	public Image flare5;

	public GameObject canvas1;
	public GameObject canvas2;

	public bool isOk;

	public GameObject Obj;

	public GameObject btn3;
	public GameObject btn5;
	public GameObject shopbtn;

	bool backToMain;

	// Use this for initialization
	void Start () 
	{
		Camera.main.aspect = 0.6666667f;

		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			PlayerPrefs.SetInt("AdsLock",0);
		}

		// isOk starts the bar filling in Update, and Obj stays visible until the bar is full.
		isOk = true;
		Obj.SetActive(true);

		// A stored 1 enables the level's button and sets its overlay alpha to 0; GameObject.Find
		// only returns active objects, so these names must be active in the scene.
		if(PlayerPrefs.GetInt("LEVEL_2_LOCKED") == 1)
		{
			print("lock22");
			GameObject.Find("button2").GetComponent<Button>().enabled = true;  
			GameObject.Find("Image2").GetComponent<Image>().color = new Color(1f,1f,1f,0f);  
		}
		if(PlayerPrefs.GetInt("LEVEL_3_LOCKED") == 1)
		{
			print("lock33");
			GameObject.Find("button3").GetComponent<Button>().enabled = true;  
			GameObject.Find("Image3").GetComponent<Image>().color = new Color(1f,1f,1f,0f);  
		}
		if(PlayerPrefs.GetInt("LEVEL_4_LOCKED") == 1)
		{
			print("lock44");
			GameObject.Find("button4").GetComponent<Button>().enabled = true;  
			GameObject.Find("Image4").GetComponent<Image>().color = new Color(1f,1f,1f,0f);  
		}
		if(PlayerPrefs.GetInt("LEVEL_5_LOCKED") == 1)
		{
			print("lock55");
			GameObject.Find("button5").GetComponent<Button>().enabled = true;  
			GameObject.Find("Image5").GetComponent<Image>().color = new Color(1f,1f,1f,0f);  
		}
	}
	
	/// <summary>
	/// Loads build index num + 1, so 1 loads scene 2 and 5 loads scene 6. Levels 3 and 5 open the
	/// store canvas when their key is not 1, and other numbers only play the click.
	/// </summary>
	public void sel(int num)
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.btnSound);
		if(num == 1)
		{
			Application.LoadLevel(2);
		}
		else if(num == 2)
		{
			Application.LoadLevel(3);
		}
		else if(num == 3)
		{
			if(PlayerPrefs.GetInt("LEVEL_3_LOCKED") == 1)
			{
				Application.LoadLevel(4);
			}
			else
			{
				canvas1.SetActive(false);
				canvas2.SetActive(true);
			}
		}
		else if(num == 4)
		{
			Application.LoadLevel(5);
		}
		else if(num == 5)
		{
			if(PlayerPrefs.GetInt("LEVEL_5_LOCKED") == 1)
			{
				Application.LoadLevel(6);
			}
			else
			{
				canvas1.SetActive(false);
				canvas2.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Swaps to the store canvas and tweens bg from its current scale to 1 over 0.7 s at a constant
	/// rate.
	/// </summary>
	public void shopBtn()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.btnSound);
		canvas1.SetActive(false);
		canvas2.SetActive(true);
		GameObject.Find("bg").transform.DOScale(new Vector3(1f,1f,1f),0.7f).SetEase(Ease.Linear);
	}
	
	/// <summary>
	/// Reverses shopBtn's canvas swap but leaves bg at whatever scale it reached.
	/// </summary>
	public void closeStore()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.btnSound);
		canvas1.SetActive(true);
		canvas2.SetActive(false);
	}

	public void mainMenu()
	{
		SoundManager.instance.PlayEffect(SoundManager.instance.btnSound);
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Runs from the mainimg tween's completion callback, so the shop button only becomes usable
	/// after that 3 s slide ends.
	/// </summary>
	void showShopBtn()
	{
		shopbtn.GetComponent<Button>().interactable = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Orientation is set again every frame, and each flare turns 40 degrees per second about
		// z, whatever the frame rate.
		Screen.orientation = ScreenOrientation.Portrait;
		flare1.transform.Rotate(0,0,40 * Time.deltaTime * 1f);
		flare2.transform.Rotate(0,0,40 * Time.deltaTime * 1f);
		flare3.transform.Rotate(0,0,40 * Time.deltaTime * 1f);
		flare4.transform.Rotate(0,0,40 * Time.deltaTime * 1f);
		flare5.transform.Rotate(0,0,40 * Time.deltaTime* 1f);

		if(isOk)
		{
			// The bar grows 1 unit per second at a fixed height of 0.26 until its width passes
			// 3.77, which takes about 3.8 s from width 0.
			if(GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x <= 3.77f)
			{
				GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x + 1f * Time.deltaTime,0.26f);
			}
			else
			{
				TsAdsManager.ShowAdmobInterstitial();
				btn3.GetComponent<Button>().interactable = true;
				btn5.GetComponent<Button>().interactable = true;
				
				// The end-of-fill steps run in a single frame, because isOk is cleared just below
				// and this branch is then skipped.
				GameObject.Find("mainimg").transform.DOLocalMove(new Vector3(0,0.99f,1),3).SetEase(Ease.Linear).OnComplete(()=>
					{
						showShopBtn();
					});
				Obj.SetActive(false);
				backToMain = true;
				isOk = false;
			}
		}

		// On Android the back key arrives as Escape, and it works here only after the bar has
		// filled.
		if(backToMain)
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(0);
			}
	}
}
