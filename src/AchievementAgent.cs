using GooglePlayGames;

/// <summary>
/// Google Play Games sign-in; declinedSocialGameLogin is true once the player said no.
/// </summary>
public static class AchievementAgent {
	public static bool declinedSocialGameLogin;

	public static void SignIn(){
		PlayGamesPlatform.Instance.Authenticate((bool success) => {
			declinedSocialGameLogin = !success;
		});
	}
}
