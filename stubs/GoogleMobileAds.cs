// Stands in for the Google Mobile Ads (AdMob) Unity plug-in, namespace GoogleMobileAds.Api: only what
// TsAdsManager calls. Nothing is fetched. Each call that would load, show or hide an ad prints an
// "Ad: ..." line and keeps the state (loaded, shown) that the game's AdsLock rules can be checked by.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

		readonly string name;

		AdSize(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class AdRequest
	{
		public bool ChildDirected { get; private set; }

		AdRequest(bool childDirected)
		{
			ChildDirected = childDirected;
		}

		public class Builder
		{
			bool childDirected;

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				childDirected = tagForChildDirectedTreatment;
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(childDirected);
			}
		}

		public override string ToString()
		{
			return ChildDirected ? "child-directed" : "not child-directed";
		}
	}

	/// <summary>A banner: loaded by LoadAd, on screen between Show and Hide.</summary>
	public class BannerView
	{
		public string AdUnitId { get; private set; }
		public AdPosition Position { get; private set; }
		public bool IsLoaded { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			AdUnitId = adUnitId;
			Position = position;
			Engine.Print("Ad: banner created (" + adUnitId + ", " + adSize + ", " + position + ")");
		}

		public void LoadAd(AdRequest request)
		{
			IsLoaded = true;
			Engine.Print("Ad: banner load asked (" + request + ")");
		}

		public void Show()
		{
			IsShown = true;
			Engine.Print("Ad: banner shown (" + Position + ")");
		}

		public void Hide()
		{
			IsShown = false;
			Engine.Print("Ad: banner hidden");
		}
	}

	/// <summary>
	/// A full-screen ad: LoadAd makes it ready, Show puts it on screen once and uses it up, as the
	/// real one does; a Show on an ad that is not loaded shows nothing.
	/// </summary>
	public class InterstitialAd
	{
		/// <summary>Show calls on any interstitial since the last Engine.Reset.</summary>
		public static int ShowCalls { get; private set; }
		/// <summary>Of those, the ones that put an ad on screen (it was loaded).</summary>
		public static int Displayed { get; private set; }

		static InterstitialAd()
		{
			Engine.Cleared += () => { ShowCalls = 0; Displayed = 0; };
		}

		public string AdUnitId { get; private set; }
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			AdUnitId = adUnitId;
			Engine.Print("Ad: interstitial created (" + adUnitId + ")");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Engine.Print("Ad: interstitial load asked (" + request + ")");
		}

		public void Show()
		{
			ShowCalls++;
			if (loaded)
			{
				loaded = false;
				Displayed++;
				Engine.Print("Ad: interstitial shown");
			}
			else
			{
				Engine.Print("Ad: interstitial asked, none loaded");
			}
		}
	}
}
