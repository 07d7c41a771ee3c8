/*
 * Sets up and shows ads through static members, so any script can call them without an instance.
 * The first Start copies the inspector values into static fields, and FirstTimeFlag makes later
 * instances change nothing. That Start creates the AdMob banner and interstitial, Unity Ads and a
 * cached Chartboost ad only when the AdsLock pref is 0. Each show method checks AdsLock again when
 * it is called, and ShowUnityAd falls back to the AdMob interstitial. RateUs and LoadMoreFun open
 * store pages unless b_ExitDialogEnable is set.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {
	
	//#####################################################	 

	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]public string PSInterstitialID = string.Empty;
	[Space(8)]public string PSUnityID = string.Empty;
	[Space(20)]public string GooglePackage = string.Empty;

	[Header("Apple Ad Id's")]
	[Space(8)]public string APBannerID = string.Empty;
	[Space(8)]public string APInterstitialID = string.Empty;
	[Space(8)]public string APUnityID = string.Empty;
	[Space(8)]public string AppleURL = string.Empty;
	
	//#####################################################

	[Space(20)]public AMPosition BannerPosition;
	[Space(20)]public AccountName GameAccount;
	public bool IOSBannerTest;
	
	/// <summary>
	/// Static copies of the inspector values, so the static methods can use them; the first Start
	/// sets them once.
	/// </summary>
	private static string AMBannerLoc = null;
	private static string AMInterstitialLoc = null;
	private static string AndroidUnityIDLoc = null;
	private static string IOSUnityIDLoc = null;
	private static string AppleUrlLoc = null;
	
	private static string BannerPosLoc = null;
	private static string GooglePackageLoc = null;
	private static string AccountNameLoc = null;
	private static bool BannerTestLoc = false;
	
	/// <summary>
	/// Static fields outlive scene loads, so only the first TsAdsManager to start supplies the
	/// settings.
	/// </summary>
	public static bool FirstTimeFlag = false;


	public static BannerView banner;
	public static InterstitialAd interstitial;
	void Start () 
	{
		if(!FirstTimeFlag)
		{
			FirstTimeFlag = true;
			// The enums are kept as name strings, which InitializeAdmobBanner compares with "Top"
			// and LoadMoreFun compares with account names.
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;

			// AdsLock 0 means ads are on. Otherwise nothing is created, and the static show calls
			// need banner and interstitial to have been set up here.
			if(PlayerPrefs.GetInt("AdsLock") == 0)
			{
				InitializeAdmobBanner();
				InitializeAdmobInterstitial();
				InitializeUnityAds();
				InitializeChartboost();
			}
		}
	}
	
	static void InitializeAdmobBanner()
	{
		// Any position name other than Top puts the banner at the bottom.
		if(BannerPosLoc.Equals("Top"))
		{
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		}
		else
		{
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd(createAdRequest());

		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			banner.Show();
		}
	}
	
	public static void InitializeAdmobInterstitial()
	{
		// An interstitial shows once, so ShowAdmobInterstitial calls this again for the next one.
		interstitial = new InterstitialAd(AMInterstitialLoc);

		interstitial.LoadAd(createAdRequest());
	}
	
	public static void ShowAdmobInterstitial()
	{
		// Because AdsLock is read at call time, setting it after startup stops interstitials
		// without destroying the ones already created.
		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			interstitial.Show();
			InitializeAdmobInterstitial();
		}
	}
	
	private static AdRequest createAdRequest() 
	{
		// Every banner and interstitial request is tagged for child-directed treatment.
		AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment (true).Build();

		return request;
	}

	public static void VisibleAdmob()
	{
		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			banner.Show();
		}
	}
	
	public static void HideAdmob()
	{
		// No banner was made when AdsLock was already set at start.
		if(banner != null)
		{
			banner.Hide();
		}
	}

	public void InitializeUnityAds()
	{
		string ID = null;
		
		// The stored Android ID is used on every platform, and initialisation is skipped where
		// Advertisement.isSupported is false.
		ID = AndroidUnityIDLoc;

		if (Advertisement.isSupported) {
			Advertisement.Initialize (ID);
		}
	}
	
	public static void ShowUnityAd()
	{
		string ID = null;

		ID = AndroidUnityIDLoc;
		
		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			// When no Unity ad is ready, the AdMob interstitial is shown instead, and that call
			// checks AdsLock again and loads a replacement.
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			else
			{
				ShowAdmobInterstitial();
			}
		}
	}
	
	void InitializeChartboost()
	{
		// Caches an interstitial at the default location ahead of time, so ShowChartboost can
		// display it later.
		Chartboost.cacheInterstitial( CBLocation.Default );
	}
	
	public static void ShowChartboost()
	{
		if(PlayerPrefs.GetInt("AdsLock") == 0)
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
	
	/// <summary>
	/// Builds the store link from the package name stored at first Start.
	/// </summary>
	public static void RateUs()
	{
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			Application.OpenURL("market://details?id=" + GooglePackageLoc);
		}
	}
	public static void LoadMoreFun()
	{
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
				// Each known account name opens its publisher search, and a name that matches none
				// of them opens nothing.
				if(AccountNameLoc.Equals("JalvaNex"))
				{
					Application.OpenURL("market://search?q=pub:JalvaNex");
				}
				else if(AccountNameLoc.Equals("DorralorStudio"))
				{
					Application.OpenURL("market://search?q=pub:Dorralor Studio");
				}
				else if(AccountNameLoc.Equals("BrameFen"))
				{
					Application.OpenURL("market://search?q=pub:BrameFen");
				}
				else if(AccountNameLoc.Equals("TalriZa"))
				{
					Application.OpenURL("market://search?q=pub:TalriZa");
				}
				else if(AccountNameLoc.Equals("BrataLio"))
				{
					Application.OpenURL("market://search?q=pub:Top 3D Gamers");
				}
				else if(AccountNameLoc.Equals("SelvaLin"))
				{
					Application.OpenURL("market://search?q=pub:SelvaLin");
				}
				else if(AccountNameLoc.Equals("RenbeBex"))
				{
					Application.OpenURL("market://search?q=pub:RenbeBex");
				}
		}
	}
}
