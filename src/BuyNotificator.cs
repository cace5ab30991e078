using UnityEngine;

/// <summary>
/// Unlocks what a purchase gives beyond the shop's items: the specialist soldiers.
/// </summary>
public static class BuyNotificator {
	public static bool specialistsUnlocked;

	public static void UnlockSpecialists(){
		specialistsUnlocked = true;
		Debug.Log("Specialists unlocked");
	}
}
