using UnityEngine;

/// <summary>
/// Keeps the parent object pushed out along z until an ad is available for the zone.
/// </summary>
public class RewardVideoButtonLogic : MonoBehaviour 
{
	public SpriteText textObject;
	private bool doWeNeedLateTermsCheck = false;
	private bool doWeHaveVideoToShow = false;
	private bool isHidden = false;
	/// <summary>
	/// Hiding moves the parent -5000 on z and showing moves it +5000, so isHidden must track every
	/// move or the offsets drift.
	/// </summary>
	private readonly float zHide = 5000;
	
	private void Awake(){
		if(!ZalrizoStuff.telemetryAllowed && !ZalrizoStuff.canShowUI){	// because we are waiting for terms acceptance to possibly show UI, then we need to remove this button.
			Destroy(transform.parent.gameObject);	
			return;
		}
		
		// UI permission may change after Awake, so Update checks the consent state once more.
		doWeNeedLateTermsCheck = true;
		Debug.Log("hide RewardVideo button, wait to init");
		this.gameObject.transform.parent.Translate(new Vector3(0f,0f,-zHide));
		isHidden = true;
		textObject.Text = TextManager.GetText("BUTTON_TEXT_SUPERSONICADS");
	}
		
	private void Update(){
		// because we removed the behaviour of having ww show video popup... we dont want to bother with terms accepting
		if(doWeNeedLateTermsCheck && !ZalrizoStuff.canShowUI){
			if(!ZalrizoStuff.telemetryAllowed){
				Destroy(transform.parent.gameObject);
				// this destruction command will destroy the RV button object in my AnimatedSceneHandler, not the whole video thing. 
				return;
			}
			doWeNeedLateTermsCheck = false;
		}
		
		// Polls every frame until an ad turns up, and then stops polling.
		if(!doWeHaveVideoToShow){
			CheckIfWeHaveVideoToShow();
		}
	}

	public void CheckIfWeHaveVideoToShow(){
		doWeHaveVideoToShow = FuseSDK.IsAdAvailableForZoneID("2ad3512f");
		if(doWeHaveVideoToShow){
			Debug.Log("Show RewardVideo button");
			if(isHidden){
				this.gameObject.transform.parent.Translate(new Vector3(0f,0f,zHide));
				isHidden = false;
			}
		}else{
			Debug.Log("hide RewardVideo button, IsAdAvailableForZoneID returned false");
			if(!isHidden){
				this.gameObject.transform.parent.Translate(new Vector3(0f,0f,-zHide));
				isHidden = true;
			}
		}
	}
	
	public void ShowRewardVideoPopup () {
		PopupFactory.CreateTwoButton(PopupController.PopupImage.FreeCP, 
				                             TextManager.GetText("FREE_CP_HEADER"), 
				                             TextManager.GetText("POPUP_TEXT_SUPERSONICADS_NEW"), 
				                             TextManager.GetText("NO"), 
				                             TextManager.GetText("YES"), 
				                             PopupController.ButtonActionType.Close, 
				                             PopupController.ButtonActionType.WatchVideoforCP,
				                             "");
		// Registers this button so the video flow can refer back to it.
		Fuseboxx.currentRewardVideoButton = this;
	}
	
}
