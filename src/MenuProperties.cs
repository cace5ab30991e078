/// <summary>
/// Menu state kept in the save: first real-money purchase, next level and the rate prompt's state.
/// </summary>
public static class MenuProperties {
	public static bool isFirstTimeRealMenuPurchased;
	public static int nextLevel;
	public static bool isRatingDone;
	public static int levelSuccessForRating;
}
