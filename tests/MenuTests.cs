/*
 * Checks the main menu (scene 0), the level select (scene 1), store purchases and ads, with each
 * test booting the player fresh through Play.Boot and driving it with commands. Results are read
 * from the engine's log lines, the current scene, component state and call counters on the ad
 * classes. PlayerPrefs keys carry state between steps: LEVEL_n_LOCKED marks a level as open and
 * AdsLock turns the ads off. IAP.PayForTests(true) makes later purchases succeed, and without it a
 * purchase is logged as not paid. The nested classes only group the tests, and every test ends by
 * asserting that the engine logged no errors.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using Sdkbox;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Main menu (scene 0), level select (scene 1), store purchase and ads, played through the player's
/// own scenes and commands.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The exact line logged when rate us opens the store, compared as a whole line.
	/// </summary>
	const string StorePage = "Open URL market://details?id=com.syvador.candy.making";

	static bool Interactable(string name) => Play.Find(name).GetComponent<Button>().interactable;

	/// <summary>
	/// Level covers are named "Image" plus the level number; in these tests alpha 0 marks an open
	/// level and alpha 1 a covered one.
	/// </summary>
	static float CoverAlpha(int level) => Play.Find("Image" + level).GetComponent<Image>().color.a;

	/// <summary>
	/// Counts exact matches only, so Count("Scene 1 loaded") of 1 means the first load and 2 means
	/// the level select was reloaded.
	/// </summary>
	static int Count(string line) => Engine.Lines.Count(l => l == line);

	/// <summary>
	/// Treats two vectors as equal within 0.01 units; the tweened positions and scales are checked
	/// this way.
	/// </summary>
	static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;

	/// <summary>From the menu, tap play: the level select with its loading bar just full.</summary>
	static void LevelSelectLoaded()
	{
		Play.Boot(0);
		// Three seconds on the menu, then four for the loading bar to fill, after which the store
		// levels can be tapped.
		Play.Do("wait 3", "tap play", "wait 4");
	}

	[Fact]
	public void PlayLoadsLevelSelectWhichOpensTheStoreLevelsOnceLoaded()
	{
		Play.Boot(0);
		Play.Do("wait 3", "tap play");
		Assert.Equal(1, Engine.CurrentScene);
		// Right after play, the store level button can't be tapped yet.
		Assert.False(Interactable("button3"));
		Play.Do("wait 4");
		// After four seconds the bar is wider than 3.77 and an interstitial has been logged.
		Assert.True(Play.Find("bar").GetComponent<SpriteRenderer>().size.x > 3.77f);
		Assert.True(Interactable("button3"));
		Assert.True(Interactable("button5"));
		Assert.Contains("Ad: interstitial shown", Engine.Lines);
		Play.NoErrors();
	}

	public class MainMenuScreen
	{
		[Fact]
		public void LogoThenPlayThenRateUsComeInEachAnimatorAfterItsTween()
		{
			Play.Boot(0);
			// The logo's animator stays off at 0.9 seconds and turns on once the logo sits at (0,
			// 1.73, 1) at 1.5 seconds; play follows at 2.2 and rate us at 3.0, each animator
			// starting after its own tween.
			Play.Do("wait 0.9");
			Assert.False(Play.Find("logo").GetComponent<Animator>().enabled);
			Play.Do("wait 0.6");
			Assert.True(Near(new Vector3(0f, 1.73f, 1f), Play.Find("logo").transform.localPosition));
			Assert.True(Play.Find("logo").GetComponent<Animator>().enabled);
			Assert.False(Play.Find("play").GetComponent<Animator>().enabled);
			Play.Do("wait 0.7");
			Assert.True(Near(Vector3.one, Play.Find("play").transform.localScale));
			Assert.True(Play.Find("play").GetComponent<Animator>().enabled);
			Assert.False(Play.Find("rate us").GetComponent<Animator>().enabled);
			Play.Do("wait 0.8");
			Assert.True(Near(new Vector3(-2.12f, -3.74f, 1f), Play.Find("rate us").transform.localPosition));
			Assert.True(Play.Find("rate us").GetComponent<Animator>().enabled);
			Play.NoErrors();
		}

		[Fact]
		public void MusicPlaysAndTheFirstBgSoundIsKeptBackAtTheMenu()
		{
			Play.Boot(0);
			Play.Do("wait 1");
			GameObject music = Play.Find("BgSound");
			Assert.True(music.GetComponent<AudioSource>().isPlaying);
			// Play, then home, gets back to scene 0 with the same BgSound object still playing.
			Play.Do("wait 3", "tap play", "wait 1", "tap home", "wait 1");
			Assert.Contains("Scene 1 loaded", Engine.Lines);
			Assert.Equal(0, Engine.CurrentScene);
			Assert.True(music == Play.Find("BgSound"));
			Assert.True(music.GetComponent<AudioSource>().isPlaying);
			// With the first one hidden, no other BgSound is left: the scene's copy destroyed itself.
			music.SetActive(false);
			Assert.Null(GameObject.Find("BgSound"));
			Play.NoErrors();
		}

		[Fact]
		public void RateUsOpensTheStorePageButNotWhileTheExitDialogIsOpen()
		{
			Play.Boot(0);
			Play.Do("wait 3");
			// Setting the flag directly stands for an open exit dialog, during which rate us must
			// log no URL.
			GameManager.Instance.b_ExitDialogEnable = true;
			Play.Do("tap rate us");
			Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Open URL"));
			GameManager.Instance.b_ExitDialogEnable = false;
			Play.Do("tap rate us");
			Assert.Contains(StorePage, Engine.Lines);
			Play.NoErrors();
		}
	}

	public class LevelSelect
	{
		[Fact]
		public void OneInterstitialEachVisitThenTheMainImageLandsAndUnlocksTheShop()
		{
			LevelSelectLoaded();
			// At 2.5 seconds after loading the shop is still locked; by 3.5 the main image has
			// landed at (0, 0.99, 1) and the shop opens.
			Play.Do("wait 2.5");
			Assert.False(Interactable("shop"));
			Play.Do("wait 1");
			Assert.True(Near(new Vector3(0f, 0.99f, 1f), Play.Find("mainimg").transform.localPosition));
			Assert.True(Interactable("shop"));
			Assert.Equal(1, InterstitialAd.ShowCalls);
			// Back, then play again, shows a second interstitial, so each visit to the level
			// select gets one.
			Play.Do("key escape", "wait 3", "tap play", "wait 4");
			Assert.Equal(2, InterstitialAd.Displayed);
			Play.NoErrors();
		}

		[Fact]
		public void FirstLevelLoadsScene2AndALockedLevelDoesNothing()
		{
			LevelSelectLoaded();
			// button2 is locked, so the scene stays 1; button1 loads scene 2, and level n's button
			// loads scene n + 1.
			Play.Do("tap button2");
			Assert.Equal(1, Engine.CurrentScene);
			Play.Do("tap button1");
			Assert.Equal(2, Engine.CurrentScene);
			Play.NoErrors();
		}

		[Fact]
		public void AStoredUnlockEnablesTheButtonAndClearsItsCover()
		{
			Play.Boot(0);
			// Stored after boot but before the level select reads it, a value of 1 opens level 2:
			// its cover is clear and its button loads scene 3, while level 4 stays covered and
			// disabled.
			PlayerPrefs.SetInt("LEVEL_2_LOCKED", 1);
			Play.Do("wait 3", "tap play", "wait 0.1");
			Assert.Equal(0f, CoverAlpha(2));
			Assert.Equal(1f, CoverAlpha(4));
			Assert.False(Play.Find("button4").GetComponent<Button>().enabled);
			Play.Do("tap button2");
			Assert.Equal(3, Engine.CurrentScene);
			Play.NoErrors();
		}

		[Fact]
		public void ALockedStoreLevelOpensTheStore()
		{
			LevelSelectLoaded();
			// A locked store level keeps scene 1 and swaps canvas1 for the store on canvas2.
			Play.Do("tap button3");
			Assert.Equal(1, Engine.CurrentScene);
			Assert.False(Play.Find("canvas1").activeInHierarchy);
			Assert.True(Play.Find("canvas2").activeInHierarchy);
			Play.NoErrors();
		}

		[Fact]
		public void ShopOpensTheStoreAndCloseComesBack()
		{
			LevelSelectLoaded();
			// The 3.5-second wait lets the shop become interactable, and one more second lets the
			// store background scale up to one.
			Play.Do("wait 3.5", "tap shop", "wait 1");
			Assert.False(Play.Find("canvas1").activeInHierarchy);
			Assert.True(Play.Find("canvas2").activeInHierarchy);
			Assert.True(Near(Vector3.one, Play.Find("bg").transform.localScale));
			Play.Do("tap close");
			Assert.True(Play.Find("canvas1").activeInHierarchy);
			Assert.False(Play.Find("canvas2").activeInHierarchy);
			Play.NoErrors();
		}

		[Fact]
		public void TheBackKeyReturnsToTheMenuOnlyOnceLoadingIsOver()
		{
			Play.Boot(0);
			// Escape is ignored while the bar is loading and returns to scene 0 once it is full.
			Play.Do("wait 3", "tap play", "key escape");
			Assert.Equal(1, Engine.CurrentScene);
			Play.Do("wait 4", "key escape");
			Assert.Equal(0, Engine.CurrentScene);
			Play.NoErrors();
		}
	}

	public class StorePurchase
	{
		[Fact]
		public void AnUnpaidPurchaseChangesNothing()
		{
			LevelSelectLoaded();
			// Without PayForTests the purchase is logged as not paid: level 3 stays locked, scene
			// 1 is not reloaded and the store stays open.
			Play.Do("tap button3", "tap buy gummy");
			Assert.Contains("Purchase syvador.candy.making.gummy: not paid", Engine.Lines);
			Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_3_LOCKED"));
			Assert.Equal(1, Count("Scene 1 loaded"));
			Assert.True(Play.Find("canvas2").activeInHierarchy);
			Play.NoErrors();
		}

		[Fact]
		public void PaidGummyOpensLevel3AndPaidPretzelsLevel5()
		{
			LevelSelectLoaded();
			IAP.PayForTests(true);
			// The paid gummy opens level 3 and reloads scene 1, which is why the count becomes 2;
			// pretzels then clear cover 5.
			Play.Do("tap button3", "tap buy gummy", "wait 4");
			Assert.Equal(2, Count("Scene 1 loaded"));
			Assert.Equal(0f, CoverAlpha(3));
			Assert.Equal(1f, CoverAlpha(5));
			Play.Do("tap button5", "tap buy pretzels", "wait 4");
			Assert.Equal(0f, CoverAlpha(5));
			// Neither purchase opens level 2, and button3 now loads scene 4.
			Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_2_LOCKED"));
			Play.Do("tap button3");
			Assert.Equal(4, Engine.CurrentScene);
			Play.NoErrors();
		}

		[Fact]
		public void PaidAllResetOpensEveryLevelAndStopsTheAds()
		{
			LevelSelectLoaded();
			IAP.PayForTests(true);
			Play.Do("tap button3", "tap buy all");
			// Buying everything sets AdsLock and hides the banner at once, before the reload.
			Assert.Equal(1, PlayerPrefs.GetInt("AdsLock"));
			Assert.False(TsAdsManager.banner.IsShown);
			Play.Do("wait 4");
			Assert.Equal(2, Count("Scene 1 loaded"));
			for (int level = 2; level <= 5; level++)
			{
				Assert.Equal(0f, CoverAlpha(level));
				Assert.True(Play.Find("button" + level).GetComponent<Button>().enabled);
			}
			// The reloaded level select shows no second interstitial.
			Assert.Equal(1, InterstitialAd.ShowCalls);
			Play.NoErrors();
		}

		[Fact]
		public void TheTestProductCountsOnlyInADebugBuild()
		{
			LevelSelectLoaded();
			IAP.PayForTests(true);
			// Buying the test product directly logs a paid purchase, but it unlocks no level,
			// leaves AdsLock at 0 and does not reload the scene.
			Play.Find("IAP").GetComponent<IAP>().purchase("test");
			Play.Do("wait 0.1");
			Assert.Contains("Purchase android.test.purchased: paid", Engine.Lines);
			Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_2_LOCKED"));
			Assert.Equal(0, PlayerPrefs.GetInt("AdsLock"));
			Assert.Equal(1, Count("Scene 1 loaded"));
			Play.NoErrors();
		}
	}

	public class Ads
	{
		[Fact]
		public void TheFirstAdsManagerSetsUpTheAdsAndLaterOnesChangeNothing()
		{
			Play.Boot(0);
			// Set before the first frame, the banner position is read at setup, so the banner is
			// created at the top, an interstitial is loaded, the Unity Ads game id is set and
			// Chartboost caches once.
			Play.Find("TsAdsManager").GetComponent<TsAdsManager>().BannerPosition = AMPosition.Top;
			Play.Do("wait 0.1");
			BannerView banner = TsAdsManager.banner;
			Assert.Equal(AdPosition.Top, banner.Position);
			Assert.True(banner.IsShown);
			Assert.True(TsAdsManager.interstitial.IsLoaded());
			Assert.Equal("1234567", Advertisement.GameId);
			Assert.Equal(1, Chartboost.CacheCalls);
			// Back at the menu, the scene's new manager (banner at the bottom) has another package.
			Play.Do("wait 3", "tap play", "tap home");
			Play.Find("TsAdsManager").GetComponent<TsAdsManager>().GooglePackage = "another.package";
			Play.Do("wait 3", "tap rate us");
			Assert.Same(banner, TsAdsManager.banner);
			Assert.Equal(AdPosition.Top, banner.Position);
			Assert.Equal(1, Chartboost.CacheCalls);
			// Rate us still logs the same store page after the new manager's package is changed.
			Assert.Contains(StorePage, Engine.Lines);
			Play.NoErrors();
		}

		[Fact]
		public void NoAdsAreMadeWhenAdsLockIs1AtStart()
		{
			Play.Boot(0);
			// With AdsLock stored before setup runs, no banner, interstitial, game id or cache
			// call is made, and the store buttons still unlock.
			PlayerPrefs.SetInt("AdsLock", 1);
			Play.Do("wait 3", "tap play", "wait 4");
			Assert.Null(TsAdsManager.banner);
			Assert.Null(TsAdsManager.interstitial);
			Assert.Null(Advertisement.GameId);
			Assert.Equal(0, Chartboost.CacheCalls);
			Assert.True(Interactable("button3"));
			// Buying everything again hides no banner, and the level select comes back.
			IAP.PayForTests(true);
			// Buying everything with no banner present still reloads the level select.
			Play.Do("tap button3", "tap buy all", "wait 1");
			Assert.Equal(2, Count("Scene 1 loaded"));
			Play.NoErrors();
		}

		[Fact]
		public void WhileAdsLockIs0AdsShowAndAUnityAdFallsBackToAdmob()
		{
			Play.Boot(0);
			Play.Do("wait 0.1");
			// By default the banner sits at the bottom, and hide and show toggle it.
			Assert.Equal(AdPosition.Bottom, TsAdsManager.banner.Position);
			TsAdsManager.HideAdmob();
			Assert.False(TsAdsManager.banner.IsShown);
			TsAdsManager.VisibleAdmob();
			Assert.True(TsAdsManager.banner.IsShown);
			// The Unity ad is asked for readiness once and never shown; an AdMob interstitial is
			// displayed in its place.
			TsAdsManager.ShowUnityAd();
			Assert.Equal(1, Advertisement.ReadyAsked);
			Assert.Equal(0, Advertisement.ShowCalls);
			Assert.Equal(1, InterstitialAd.Displayed);
			TsAdsManager.ShowChartboost();
			Assert.Equal(1, Chartboost.ShowCalls);
			Play.NoErrors();
		}

		[Fact]
		public void NothingShowsOnceAdsLockIs1()
		{
			Play.Boot(0);
			Play.Do("wait 0.1");
			TsAdsManager.HideAdmob();
			// With AdsLock set after the ads exist, making the banner visible again and every show
			// call do nothing.
			PlayerPrefs.SetInt("AdsLock", 1);
			TsAdsManager.VisibleAdmob();
			TsAdsManager.ShowAdmobInterstitial();
			TsAdsManager.ShowUnityAd();
			TsAdsManager.ShowChartboost();
			Assert.False(TsAdsManager.banner.IsShown);
			Assert.Equal(0, InterstitialAd.ShowCalls);
			Assert.Equal(0, Advertisement.ReadyAsked);
			Assert.Equal(0, Chartboost.ShowCalls);
			Play.NoErrors();
		}

		[Fact]
		public void MoreFunOpensThePublisherPageOfTheAccount()
		{
			Play.Boot(0);
			Play.Do("wait 0.1");
			// With the default account, LoadMoreFun opens a store search for the publisher.
			TsAdsManager.LoadMoreFun();
			Assert.Contains("Open URL market://search?q=pub:Top 3D Gamers", Engine.Lines);
			Play.NoErrors();
		}

		[Fact]
		public void MoreFunOpensNothingForAnotherAccountName()
		{
			Play.Boot(0);
			// With GameAccount set to the value cast from 7, LoadMoreFun opens no URL at all.
			Play.Find("TsAdsManager").GetComponent<TsAdsManager>().GameAccount = (AccountName)7;
			Play.Do("wait 0.1");
			TsAdsManager.LoadMoreFun();
			Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Open URL"));
			Play.NoErrors();
		}
	}
}
