/*
 * After a scene object starts, waits about 2.5 seconds and then, if rating is not done, shows a
 * rate prompt on every eighth counted level success.
 */
using UnityEngine;
using System.Collections;

public class RateChecker : MonoBehaviour {

	void Start ()
	{
		StartCoroutine(ShowRateIfNeeded());
	}
	
	IEnumerator ShowRateIfNeeded()
	{
		// Realtime is used, so the wait is not affected by Time.timeScale.
		float endTime = Time.realtimeSinceStartup + 2.5f;
		while (Time.realtimeSinceStartup < endTime)
		{
			yield return 0;
		}
		
		// True when the count is 7, 15, 23 and so on.
		if (!MenuProperties.isRatingDone && MenuProperties.levelSuccessForRating % 8 == 7)
		{
			// Only the count of 7 gets the two-button popup; from 15 on, a "never" button is
			// added.
			if (MenuProperties.levelSuccessForRating < 10)
			{
				PopupFactory.CreateTwoButton(
				    PopupController.PopupImage.Basic,
				    TextManager.GetText("RATE_DIALOG_TITLE"),
				    TextManager.GetText("RATE_DIALOG_SUGGESTION"),
				    TextManager.GetText("RATE_NEGATIVE"),
				    TextManager.GetText("RATE_POSITIVE"),
				    PopupController.ButtonActionType.RateNegative,
				    PopupController.ButtonActionType.RatePositive,
				    string.Empty);
			}
			else
			{
				PopupFactory.CreateThreeButtons(
				    PopupController.PopupImage.Basic,
				    TextManager.GetText("RATE_DIALOG_TITLE"),
				    TextManager.GetText("RATE_DIALOG_SUGGESTION"),
				    TextManager.GetText("RATE_NEVER"),
				    TextManager.GetText("RATE_NEGATIVE"),
				    TextManager.GetText("RATE_POSITIVE"),
				    PopupController.ButtonActionType.RateNever,
				    PopupController.ButtonActionType.RateNegative,
				    PopupController.ButtonActionType.RatePositive,
				    string.Empty);
			}
		}
	}
}
