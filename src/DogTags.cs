/// <summary>
/// The player's dog tags (medals): the count to spend and the permanent count of all ever gained.
/// </summary>
public static class DogTags {
	public static int count;
	public static int permanentCount;

	public static void AddDogTags(int amount){
		count += amount;
	}

	public static void AddPermanentDogTags(int amount){
		permanentCount += amount;
	}
}
