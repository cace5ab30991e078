// Stand-in for the Fuse SDK (ads and analytics) and Flurry (analytics): no ad network and no server;
// a rewarded video completes at once, and reports are logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using FuseMisc;
using UnityEngine;

public static class FuseSDK
{
	internal static bool sessionStarted;
	public static event Action<string> RewardedVideoCompleted;

	public static void StartSession(string appKey)
	{
		sessionStarted = true;
		Debug.Log("Fuse session started");
	}

	/// <summary>
	/// Any zone counts as having an ad once a session has started; the real SDK reports whether an
	/// ad is actually ready for that zone.
	/// </summary>
	public static bool IsAdAvailableForZoneID(string zoneId) { return sessionStarted; }

	public static void ShowAdForZoneID(string zoneId)
	{
		Debug.Log("Fuse: rewarded video shown for zone " + zoneId);
		if (RewardedVideoCompleted != null) RewardedVideoCompleted(zoneId);
	}
}

public static class FuseAPI
{
	public static bool init { get { return FuseSDK.sessionStarted; } }
}

public static class FuseAPI_Android
{
	public static void RegisterInAppPurchase(IAPState state, string purchaseToken, string productId, string orderId, DateTime purchaseTime, string developerPayload, double price, string currency)
	{
		Debug.Log("Fuse IAP " + state + " product=" + productId + " order=" + orderId + " price=" + price.ToString(CultureInfo.InvariantCulture)
			+ " currency=" + currency + " time=" + purchaseTime.ToUnixTimestamp());
	}
}

public static class FlurryAgent
{
	public static void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
	{
		Debug.Log("Flurry " + eventName + " " + string.Join(", ", parameters));
	}
}
