using UnityEngine;

/// <summary>
/// A popup: image, title, body, an extra line and one to three buttons. Each button is tapped by name
/// (Button1, Button2, Button3), does its action and closes the popup.
/// </summary>
public class PopupController : MonoBehaviour {
	public enum PopupImage { Basic, FreeCP, Congratulations }
	public enum ButtonActionType { Close, DoNotOverWriteLocalData, OverWriteLocalData, RateNever, RateNegative, RatePositive, WatchVideoforCP }

	public PopupImage image;
	public string title;
	public string body;
	public string extraText;
	public string[] buttonTexts;
	public ButtonActionType[] buttonActions;

	void Start () {
		Debug.Log("Popup [" + image + "] " + title + ": " + body + " " + extraText);
		for(int i = 0; i < buttonTexts.Length; i++){
			Debug.Log("Popup Button" + (i + 1) + ": " + buttonTexts[i]);
		}
	}

	public void Button1 () {
		DoAction(buttonActions[0]);
	}

	public void Button2 () {
		DoAction(buttonActions[1]);
	}

	public void Button3 () {
		DoAction(buttonActions[2]);
	}

	private void DoAction (ButtonActionType action) {
		switch(action){
		case ButtonActionType.OverWriteLocalData:
			CheckCloudSave.GetInstance().OverWriteLocalWithCloud();
			break;
		case ButtonActionType.DoNotOverWriteLocalData:
			SaveSystem.gameLoaded = true;
			SaveSystem.Save(true);
			break;
		case ButtonActionType.RatePositive:
			Application.OpenURL(TextManager.GetText("RATE_STORE_LINK"));
			goto case ButtonActionType.RateNever;
		case ButtonActionType.RateNever:
			MenuProperties.isRatingDone = true;
			SaveSystem.Save(true);
			break;
		case ButtonActionType.WatchVideoforCP:
			Fuseboxx.ShowRewardVideo();
			break;
		}
		Destroy(gameObject);
	}
}
