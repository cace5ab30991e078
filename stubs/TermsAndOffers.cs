// Stand-in for the Terms and Offers SDK (age gate and offers UI): the host answers the age gate
// (answerAgeGate); callbacks reach the registered object by GameObject.Find(name).SendMessage, as the
// SDK's native side does.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Terms and Offers share one callback table keyed by identifier; each notification sends the
/// registered method, with the identifier's name as argument, to the active object of that name,
/// and answerAgeGate counts 13 or more as met.
/// </summary>
public static class Terms
{
	public enum ComplianceLevel { AGE_SENSETIVE }
	public enum AgeVerificationCallbackIdentifier { PENDINGDIALOGDISPLAY, CRITERIAMET, CRITERIANOTMET }

	// Object and method by callback identifier, of both SDKs.
	static Dictionary<object, string[]> callbacks = new Dictionary<object, string[]>();

	internal static void Register(object id, string objectName, string method) { callbacks[id] = new[] { objectName, method }; }

	internal static void Notify(object id)
	{
		string[] callback;
		if (callbacks.TryGetValue(id, out callback)) GameObject.Find(callback[0]).SendMessage(callback[1], id.ToString());
	}

	public static void registerForTermsNotification(AgeVerificationCallbackIdentifier id, string objectName, string method) { Register(id, objectName, method); }

	public static void initialiseTermsSession(bool preCoppa, bool useCustomSkin, ComplianceLevel level)
	{
		Debug.Log("Terms: age gate shown");
		Notify(AgeVerificationCallbackIdentifier.PENDINGDIALOGDISPLAY);
	}

	public static void answerAgeGate(int age)
	{
		Notify(age >= 13 ? AgeVerificationCallbackIdentifier.CRITERIAMET : AgeVerificationCallbackIdentifier.CRITERIANOTMET);
	}

	public static void closeTermsSession() { Debug.Log("Terms session closed"); }
}

public static class Offers
{
	public enum OffersInterfaceOrientationMask { OffersInterfaceOrientationMaskLandscapeAll }
	public enum OffersAndroidStoreType { GOOGLE_PLAY }
	public enum OffersCallbackIdentifier { PAUSEDRAWING, RESTARTDRAWING, OFFERSRELEASED, OFFERSCLOSED }
	public enum OffersCornerToDisplayFrom { BottomLeft }

	public static void initialiseOffersSession(string appId, OffersInterfaceOrientationMask orientation, OffersAndroidStoreType store) { Debug.Log("Offers session started"); }
	public static void registerForOffersNotification(OffersCallbackIdentifier id, string objectName, string method) { Terms.Register(id, objectName, method); }
	public static void activateOffersUI(OffersCornerToDisplayFrom corner) { Terms.Notify(OffersCallbackIdentifier.PAUSEDRAWING); }

	public static void deactivateOffersUI()
	{
		Terms.Notify(OffersCallbackIdentifier.RESTARTDRAWING);
		Terms.Notify(OffersCallbackIdentifier.OFFERSCLOSED);
	}

	public static void closeOffersSession() { Terms.Notify(OffersCallbackIdentifier.OFFERSRELEASED); }
}
