// Stands in for the Unity Ads SDK, namespace UnityEngine.Advertisements: only what TsAdsManager calls.
// Nothing is fetched, so no ad is ever ready: IsReady() is false and the game falls back to AdMob.
// The calls print an "Ad: ..." line and are counted for tests.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>The game id given to Initialize since the last Engine.Reset (null: none).</summary>
		public static string GameId { get; private set; }
		/// <summary>IsReady calls (a Unity ad asked for) since the last Engine.Reset.</summary>
		public static int ReadyAsked { get; private set; }
		/// <summary>Show calls since the last Engine.Reset.</summary>
		public static int ShowCalls { get; private set; }

		static Advertisement()
		{
			Engine.Cleared += () => { GameId = null; ReadyAsked = 0; ShowCalls = 0; };
		}

		/// <summary>The game is a mobile build, where Unity Ads is supported.</summary>
		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId)
		{
			GameId = gameId;
			Engine.Print("Ad: Unity Ads initialized (" + gameId + ")");
		}

		public static bool IsReady()
		{
			ReadyAsked++;
			Engine.Print("Ad: Unity ad asked, none ready");
			return false;
		}

		public static void Show()
		{
			ShowCalls++;
			Engine.Print("Ad: Unity ad show asked, none ready");
		}
	}
}
