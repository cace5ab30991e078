using UnityEngine;

/*
 * Marshal the Terms and Offers callback notifications back into scripting land.
 * 
 */
public class ZalrizoCallbacks : MonoBehaviour {
	
	
	/*
	 * Age verification callbacks
	 * 
	 */
	private void OnAgeVerificationPendingDialogDisplay (string message) 
	{
		// Called when the user is presented with any dialog to inform
		// of a pending result.
		Debug.Log("[TermsTestMenu] OnAgeVerificationPendingDialogDisplay message received");
		// A pending dialog is on screen, so the game lets the Terms UI take over.
		ZalrizoStuff.canShowUI = true;
	}
	
	public void OnAgeVerificationCriteriaMet (string message) 
	{
		Debug.Log("[OffersTestMenu] OnAgeVerificationCriteriaMet message received ok");
		// Telemetry is only switched on here; the not-met path leaves its earlier value.
		ZalrizoStuff.canShowUI = false;
		
		// The age verification requirement has been met, so player telemetry is allowed
		ZalrizoStuff.telemetryAllowed = true;
		Debug.Log("[OffersTestMenu] OnAgeVerificationCriteriaMet, telemetryAllowed=" + ZalrizoStuff.telemetryAllowed);
	}
	
	public void OnAgeVerificationCriteriaNotMet (string message) 
	{
		// Called when the Terms UI is removed prior to age verification criteria being met.
		Debug.Log("[OffersTestMenu] OnAgeVerificationCriteriaNotMet message received");
		ZalrizoStuff.canShowUI = false;
	}
	
		
	/*
	 * Offers callbacks
	 * 
	 */
	private void OnPauseDrawing()
	{
		Debug.Log("Offers pause drawing.");
	}
	
	private void OnRestartDrawing()
	{
		Debug.Log("Offers restart drawing."); 
	}
	
	private void OnInstalledVersionDiffers()
	{
		Debug.Log("Offers InstalledVersion Differs.");
	}
	
	private void OnOffersReleased()
	{
		Debug.Log(" Offers Released");
	}
	
	private void OnOffersClosed()		
	{
		Debug.Log("Offers Closed");
	}
}
