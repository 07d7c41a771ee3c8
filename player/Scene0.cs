using UnityEngine;

/// <summary>Scene 0 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene0
{
	public static void Build()
	{
		// The menu script and the flare it spins.
		MainMenu menu = Setup.Script<MainMenu>(Setup.Obj("MainMenu"));
		menu.flare = Setup.Obj("flare", 0f, 1.73f, 2f);

		// The background music: kept across scene loads by BgSoundController, started by MainMenu.
		GameObject bgSound = Setup.Obj("BgSound");
		AudioSource music = bgSound.GetComponent<AudioSource>();
		music.clip = new AudioClip("bg music");
		Setup.Script<BgSoundController>(bgSound);

		// Logo, play and rate us wait off screen (play at scale 0) with their Animators off;
		// MainMenu tweens them in and switches each Animator on after its tween.
		GameObject logo = Setup.Obj("logo", 0f, 7f, 1f);
		logo.GetComponent<Animator>().enabled = false;
		GameObject play = Setup.Obj("play", 0f, -1.2f, 1f);
		play.transform.localScale = Vector3.zero;
		play.GetComponent<Animator>().enabled = false;
		GameObject rateUs = Setup.Obj("rate us", -2.12f, -7f, 1f);
		rateUs.GetComponent<Animator>().enabled = false;

		// The two buttons call MainMenu's private play() and rate().
		Setup.Button(play, menu.gameObject, "play");
		Setup.Button(rateUs, menu.gameObject, "rate");

		// The ads manager with Google's sample ad ids, the store package and the publisher account.
		TsAdsManager ads = Setup.Script<TsAdsManager>(Setup.Obj("TsAdsManager"));
		ads.PSBannerID = "ca-app-pub-3940256099942544/6300978111";
		ads.PSInterstitialID = "ca-app-pub-3940256099942544/1033173712";
		ads.PSUnityID = "1234567";
		ads.GooglePackage = "com.syvador.candy.making";
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.BrataLio;
	}
}
