/// <summary>
/// The rewarded video through Fuse: the session, the video of zone 2ad3512f and its CP reward.
/// </summary>
public static class Fuseboxx {
	public static RewardVideoButtonLogic currentRewardVideoButton;
	public static int rewardCP = 25;
	private const string rewardZoneID = "2ad3512f";

	public static void Init(){
		FuseSDK.StartSession("FUSE_APP_KEY");
		// Once only, however often the menu starts.
		FuseSDK.RewardedVideoCompleted -= OnRewardedVideoCompleted;
		FuseSDK.RewardedVideoCompleted += OnRewardedVideoCompleted;
	}

	public static void ShowRewardVideo(){
		FuseSDK.ShowAdForZoneID(rewardZoneID);
	}

	private static void OnRewardedVideoCompleted(string zoneID){
		CommandPoints.AddCommandPoints(rewardCP);
		currentRewardVideoButton.CheckIfWeHaveVideoToShow();
	}
}
