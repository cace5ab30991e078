/*
 * Pulls the player's saves from Google Play Games cloud storage once sign-in completes and
 * reconciles them with the local save. Update polls until authenticated, then requests the main
 * slot. OnStateLoaded either copies cloud data straight over a missing local save or, when both
 * exist and differ, asks through a popup. Accepting calls OverWriteLocalWithCloud, which writes
 * the main save and requests the soldiers slot, and that slot's load ends the sequence by setting
 * done. Slot conflicts keep the local bytes.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;
using System;

public class CheckCloudSave : OnStateLoadedListener {

	private static bool loaded = false;
	public static bool done = false;
	private byte[] cloudData;
	/// <summary>
	/// Set once the soldiers slot is requested; it makes the next OnStateLoaded write soldier data
	/// and stops OverWriteLocalWithCloud from running twice.
	/// </summary>
	private bool loadingSoldiers = false;

	private static CheckCloudSave instance = new CheckCloudSave();
	public static CheckCloudSave GetInstance(){
		return instance;
	}

	public void Init () {
	
	}
	
	public void Update () {

		if(AchievementAgent.declinedSocialGameLogin){
			done = true;
			return;
		}

		if(PlayGamesPlatform.Instance.IsAuthenticated() && !loaded)
		{
			// Set before the request and never reset here, so later frames do not start a second
			// load of the main slot.
			loaded = true;
			SaveSystem.gameLoaded = false;
			PlayGamesPlatform.Instance.LoadState(SaveSystem.saveSlotNumber, this);
		}

	}

	private void ShowOverWriteDialog()
	{
		PopupFactory.CreateTwoButton(
			PopupController.PopupImage.Basic,
			TextManager.GetText("ICLOUD_QUESTION_WARNING"),
			TextManager.GetText("GPCLOUD_QUESTION_DESCRIPTION"),
			TextManager.GetText("NO"),
			TextManager.GetText("YES"),
			PopupController.ButtonActionType.DoNotOverWriteLocalData,
			PopupController.ButtonActionType.OverWriteLocalData,
			TextManager.GetText ("SHARE_ZOMBIE_SCORE_VIA_FACERBOOK_TWITTER_POPUP_MESSAGE") + ZombieScore.GetScore().ToString()
			);
	}
	
	public void OverWriteLocalWithCloud()
	{
		if(!loadingSoldiers){
			SaveSystem.OverWriteSave(cloudData);
			SaveSystem.AreLocalAndCloudFilesEqual(cloudData);
			loadingSoldiers = true;
			PlayGamesPlatform.Instance.LoadState(SaveSystem.soldiersSaveSlotNumber, this);
		}
	}

	public void OnStateSaved(bool success, int slot)
	{
		Debug.Log("OnStateSaved success=" + success);
	}

	public void OnStateLoaded(bool success, int slot, byte[] data)
	{
		if(success) {
			
			if(!loadingSoldiers){
				bool cloudFileExist = data != null;
				
				if(SaveSystem.DoesLocalSaveFileExist()) {
					if(cloudFileExist){
						cloudData = data;
						if(!SaveSystem.AreLocalAndCloudFilesEqual(cloudData)){
							ShowOverWriteDialog();
						}
					}
				}else{
					if(cloudFileExist){
						cloudData = data;
						OverWriteLocalWithCloud();
					}
				}
			}else{
				cloudData = data;
				SaveSystem.OverWriteSoldiersSave(cloudData);
				done = true;
			}
			
		}
	}

	public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
	{
		Debug.Log("CONFLICT");
		// On either slot the local copy wins: it is written back through SaveSystem and returned
		// as the resolved data.
		cloudData = local;
		if(slot == SaveSystem.saveSlotNumber){
			
			SaveSystem.OverWriteSave(local);
			SaveSystem.AfterLoadFromGoogleCloud();
		}else if(slot == SaveSystem.soldiersSaveSlotNumber){
			SaveSystem.OverWriteSoldiersSave(local);
			SaveSystem.AfterLoadSoldiersFromGoogleCloud();
		}
		
			
		return local;
	}
	
	
	
	private void alertButtonClicked(string text) {
				
		Debug.Log("alert button clicked: " + text);
		if(text.Equals(TextManager.GetText("YES"))){
			OverWriteLocalWithCloud();
		}
	}
}
