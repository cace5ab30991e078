/*
 * Builds a popup by making a new GameObject named Popup and filling its PopupController with the
 * image, the texts and two parallel arrays of button labels and button actions. The three public
 * methods differ only in how many buttons they pass. The controller's Start then logs the popup,
 * and tapping ButtonN runs the Nth action and destroys the object.
 */
using UnityEngine;

/// <summary>
/// Makes popups: a GameObject named Popup with a filled PopupController.
/// </summary>
public static class PopupFactory {

	/// <summary>
	/// The one button gets the Close action, which matches no case in PopupController.DoAction, so
	/// tapping it only destroys the popup; there is no extra text.
	/// </summary>
	public static void CreateSingleButton(PopupController.PopupImage image, string title, string body, string button){
		Create(image, title, body, string.Empty, new string[] { button }, new PopupController.ButtonActionType[] { PopupController.ButtonActionType.Close });
	}

	public static void CreateTwoButton(PopupController.PopupImage image, string title, string body, string button1, string button2,
		PopupController.ButtonActionType action1, PopupController.ButtonActionType action2, string extraText){
		Create(image, title, body, extraText, new string[] { button1, button2 }, new PopupController.ButtonActionType[] { action1, action2 });
	}

	public static void CreateThreeButtons(PopupController.PopupImage image, string title, string body, string button1, string button2, string button3,
		PopupController.ButtonActionType action1, PopupController.ButtonActionType action2, PopupController.ButtonActionType action3, string extraText){
		Create(image, title, body, extraText, new string[] { button1, button2, button3 }, new PopupController.ButtonActionType[] { action1, action2, action3 });
	}

	/// <summary>
	/// Both arrays must have one entry per button: Start logs one line per text, and Button2 or
	/// Button3 on a popup with fewer actions indexes past the end and throws.
	/// </summary>
	private static void Create(PopupController.PopupImage image, string title, string body, string extraText, string[] buttonTexts, PopupController.ButtonActionType[] buttonActions){
		PopupController popup = new GameObject("Popup").AddComponent<PopupController>();
		popup.image = image;
		popup.title = title;
		popup.body = body;
		popup.extraText = extraText;
		popup.buttonTexts = buttonTexts;
		popup.buttonActions = buttonActions;
	}
}
