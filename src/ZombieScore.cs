/// <summary>
/// The player's best zombie mode score.
/// </summary>
public static class ZombieScore {
	public static int score;

	public static int GetScore(){
		return score;
	}
}
