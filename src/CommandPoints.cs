/// <summary>
/// The player's command points: the count to spend and the permanent count of all ever gained.
/// </summary>
public static class CommandPoints {
	public static int count;
	public static int permanentCount;

	public static void AddCommandPoints(int amount){
		count += amount;
	}

	public static void AddPermanentCommandPoints(int amount){
		permanentCount += amount;
	}
}
