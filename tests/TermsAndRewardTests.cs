/*
 * Tests what the age gate answer, the reward video button and the offers calls change, each on a
 * new scene.
 */
using UnityEngine;
using Xunit;

public class TermsAndRewardTests
{
	// The splash scene's terms setup, then the reward video button of the menu.
	GameObject StartWithRewardVideo()
	{
		Game.NewScene();
		new GameObject("ZalrizoCallbacks").AddComponent<ZalrizoCallbacks>();
		new GameObject("ZalrizoStuff").AddComponent<ZalrizoStuffInit>();
		// One frame lets the new components run Awake and Start.
		Game.Frames(1);
		GameObject rewardVideo = new GameObject("RewardVideo");
		GameObject button = new GameObject("RewardVideoButton");
		// The button is parented, so destroying RewardVideo removes the button as well.
		button.transform.parent = rewardVideo.transform;
		button.AddComponent<RewardVideoButtonLogic>().textObject = button.AddComponent<SpriteText>();
		return rewardVideo;
	}

	[Theory]
	[InlineData(30, true)]
	[InlineData(8, false)]
	public void AgeGateAnswerDecidesTelemetryAndTheRewardButton(int age, bool allowed)
	{
		ZalrizoStuff.telemetryAllowed = false;
		StartWithRewardVideo();
		Assert.True(ZalrizoStuff.canShowUI);
		Game.Frames(1);
		// The answer is delivered at once: 30 meets the threshold of 13 and 8 does not.
		// RewardVideo is looked up only one frame later.
		Terms.answerAgeGate(age);
		Assert.False(ZalrizoStuff.canShowUI);
		Assert.Equal(allowed, ZalrizoStuff.telemetryAllowed);
		Game.Frames(1);
		Assert.Equal(allowed, GameObject.Find("RewardVideo") != null);
	}

	[Fact]
	public void RewardButtonShowsOnceAnAdIsThereAndRewards()
	{
		Game.SetStatic(typeof(FuseSDK), "sessionStarted", false);
		GameObject rewardVideo = StartWithRewardVideo();
		CommandPoints.count = 0;
		Game.Frames(1);
		// z = -5000 keeps the panel out of view until Fuseboxx.Init and one frame bring it to 0.
		Assert.Equal(-5000, rewardVideo.transform.position.z);
		Assert.Equal(TextManager.GetText("BUTTON_TEXT_SUPERSONICADS"), GameObject.Find("RewardVideoButton").GetComponent<SpriteText>().Text);

		Fuseboxx.Init();
		Game.Frames(1);
		Assert.Equal(0, rewardVideo.transform.position.z);

		GameObject.Find("RewardVideoButton").SendMessage("ShowRewardVideoPopup");
		Assert.Equal(PopupController.PopupImage.FreeCP, Game.Popup().image);
		string log = Game.Log(Game.Popup().Button2);
		Assert.Equal(Fuseboxx.rewardCP, CommandPoints.count);
		Assert.Contains("Show RewardVideo button", log);
	}

	[Fact]
	public void OffersShowUnlessAdsWereRemoved()
	{
		StartWithRewardVideo();
		// Clearing the amounts drops any remove-ads purchase, so the offers UI shows and its
		// callbacks write the log lines.
		PlayerInventory.amounts.Clear();
		Assert.Equal("Offers pause drawing.\n", Game.Log(ZalrizoStuff.ActivateOffers));
		Assert.Equal("Offers restart drawing.\nOffers Closed\n", Game.Log(ZalrizoStuff.DeactivateOffers));
		PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.RemoveAds);
		Assert.Equal("", Game.Log(ZalrizoStuff.ActivateOffers));
	}
}
