/*
 * Opens the EULA, privacy policy and terms pages, with each address read from localized text.
 */
using UnityEngine;

public class EULAButtons : MonoBehaviour {
	
	void LaunchEULA(){
		Application.OpenURL(TextManager.GetText("ZALRIZO_EULA_LINK_ANDROID"));
	}
	
	void LaunchPP(){
		Application.OpenURL(TextManager.GetText("ZALRIZO_PP_LINK"));
	}
	
	void LaunchTOS(){
		Application.OpenURL(TextManager.GetText("ZALRIZO_TOS_LINK"));
	}
}
