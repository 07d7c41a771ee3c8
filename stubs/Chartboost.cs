// Stands in for the Chartboost SDK, namespace ChartboostSDK: only what TsAdsManager calls.
// Nothing is fetched, so a cache request never fills and a show request shows nothing. The calls
// print an "Ad: ..." line and are counted for tests.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		/// <summary>cacheInterstitial calls since the last Engine.Reset.</summary>
		public static int CacheCalls { get; private set; }
		/// <summary>showInterstitial calls (a Chartboost ad asked for) since the last Engine.Reset.</summary>
		public static int ShowCalls { get; private set; }

		static Chartboost()
		{
			Engine.Cleared += () => { CacheCalls = 0; ShowCalls = 0; };
		}

		public static void cacheInterstitial(CBLocation location)
		{
			CacheCalls++;
			Engine.Print("Ad: Chartboost interstitial cache asked (" + location + ")");
		}

		public static void showInterstitial(CBLocation location)
		{
			ShowCalls++;
			Engine.Print("Ad: Chartboost interstitial asked (" + location + "), none cached");
		}
	}
}
