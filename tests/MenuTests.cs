/*
 * Tests the main menu's rate prompt and its legal links, each on a new scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	PopupController RatePrompt(string save)
	{
		Game.NewScene(save);
		SaveSystem.Load();
		new GameObject("MainMenu").AddComponent<RateChecker>();
		// 140 frames, about 2.3 s, show no popup; 20 more show it.
		Game.Frames(140);
		Assert.Null(Game.Popup());
		Game.Frames(20);
		return Game.Popup();
	}

	[Theory]
	[InlineData("levelSuccessForRating=8\n", 0)]
	[InlineData("levelSuccessForRating=7\nisRatingDone=True\n", 0)]
	[InlineData("levelSuccessForRating=7\n", 2)]
	[InlineData("levelSuccessForRating=15\n", 3)]
	public void RatePromptComesAtSevenAndEveryEighthSuccessAfter(string save, int buttons)
	{
		PopupController popup = RatePrompt(save);
		// No popup counts as 0 buttons; 7 and 15 successes get 2 and 3 buttons, while 8 successes
		// or a done rating get none.
		Assert.Equal(buttons, popup == null ? 0 : popup.buttonTexts.Length);
	}

	[Fact]
	public void RateAnswers()
	{
		RatePrompt("levelSuccessForRating=15\n").Button2();
		Assert.False(MenuProperties.isRatingDone);

		RatePrompt("levelSuccessForRating=15\n").Button1();
		Assert.True(MenuProperties.isRatingDone);
		// After the flag is cleared and the save reloaded, it comes back true, so Button1's answer
		// was saved.
		MenuProperties.isRatingDone = false;
		SaveSystem.Load();
		Assert.True(MenuProperties.isRatingDone);

		PopupController popup = RatePrompt("levelSuccessForRating=15\n");
		// Button3 opens the store page and marks the rating done; a frame later the popup is gone.
		Assert.Equal("OpenURL https://example.com/store\n", Game.Log(popup.Button3));
		Assert.True(MenuProperties.isRatingDone);
		Game.Frames(1);
		Assert.Null(Game.Popup());
	}

	[Fact]
	public void LegalLinksOpenTheirPages()
	{
		Game.NewScene();
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<EULAButtons>();
		string log = Game.Log(() => {
			menu.SendMessage("LaunchEULA");
			menu.SendMessage("LaunchPP");
			menu.SendMessage("LaunchTOS");
		});
		Assert.Equal("OpenURL https://example.com/eula\nOpenURL https://example.com/privacy\nOpenURL https://example.com/terms\n", log);
		Assert.Equal("NO_SUCH_TEXT", TextManager.GetText("NO_SUCH_TEXT"));
	}
}
