/// <summary>
/// The kinds of ammunition a soldier fires.
/// </summary>
public class Ammunition {
	public enum AmmunitionType { Standard, Special }
}
