using UnityEngine;

public static class ZalrizoStuff {

	static bool useCustomSkin = false;
	
	public static bool canShowUI;
	public static bool telemetryAllowed;
	
	public static void Awake() {
		useCustomSkin = false;
		canShowUI = false;
		// Initialise the offers session
		Offers.initialiseOffersSession("universal", 
		                               Offers.OffersInterfaceOrientationMask.OffersInterfaceOrientationMaskLandscapeAll, 
		                               Offers.OffersAndroidStoreType.GOOGLE_PLAY);
		// Register for callbacks, the important ones being OFFERSRELEASED
		// that will arrive when there are no more offers available for the user
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.PAUSEDRAWING, "ZalrizoCallbacks", "OnPauseDrawing");
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.RESTARTDRAWING, "ZalrizoCallbacks", "OnRestartDrawing"); 
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.OFFERSRELEASED, "ZalrizoCallbacks", "OnOffersReleased");
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.OFFERSCLOSED, "ZalrizoCallbacks", "OnOffersClosed");
		
		// Register for callbacks; these will occur when the age verification 
		// requirements have/have not been met, respecitively
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.PENDINGDIALOGDISPLAY, "ZalrizoCallbacks", "OnAgeVerificationPendingDialogDisplay");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CRITERIAMET, "ZalrizoCallbacks", "OnAgeVerificationCriteriaMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CRITERIANOTMET, "ZalrizoCallbacks", "OnAgeVerificationCriteriaNotMet");
		
		
	}
	
	/// <summary>
	/// Players who bought ad removal never get the offers UI.
	/// </summary>
	public static void ActivateOffers () {
		if(!PlayerInventory.isRemoveAdsPurchased()){
			// Activate the offers UI
			Offers.activateOffersUI (Offers.OffersCornerToDisplayFrom.BottomLeft);
		}
	}
	
	public static void DeactivateOffers () {
		Offers.deactivateOffersUI ();
	}
	
	/// <summary>
	/// Both sessions are closed together because both are opened at startup.
	/// </summary>
	public static void OnApplicationExit(){
		Offers.closeOffersSession();
		Terms.closeTermsSession();
	}
	
	public static void OnGUI()
	{
	}
}
