using UnityEngine;

/// <summary>
/// The main menu's start: loads the save, sets up the store and the rewarded video, signs in; then
/// runs the cloud save check each frame and closes the terms and offers sessions on quit.
/// </summary>
public class MainMenuInit : MonoBehaviour {

	void Start () {
		SaveSystem.Load();
		IAPagent.Init();
		IAPagent.initializeStore();
		Fuseboxx.Init();
		AchievementAgent.SignIn();
	}

	void Update () {
		CheckCloudSave.GetInstance().Update();
	}

	void OnApplicationQuit () {
		ZalrizoStuff.OnApplicationExit();
	}
}
