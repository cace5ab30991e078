/*
 * Keeps the game's persistent state in two UTF-8 key=value files and mirrors them to two Google
 * Play Games cloud slots. Save serializes the statics of CommandPoints, DogTags, ZombieScore,
 * MenuProperties, PlayerPurchasedStuff, PlayerInventory and BuyNotificator. Load and the OverWrite
 * methods parse bytes back into those same statics through TextManager.ReadPairs. gameLoaded turns
 * true after a local load, after either cloud overwrite, or when the cloud bytes match the local
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// The game's save: save.dat (points, scores, menu state, inventory, purchases) and soldiers.dat
/// (specialists) in Application.persistentDataPath, key=value lines each, and their cloud slots.
/// </summary>
public static class SaveSystem {
	public static bool gameLoaded;
	/// <summary>
	/// The save file goes to cloud slot 0 and the soldiers file to slot 1.
	/// </summary>
	public static int saveSlotNumber = 0;
	public static int soldiersSaveSlotNumber = 1;

	private static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "save.dat"); } }
	private static string SoldiersFile { get { return Path.Combine(Application.persistentDataPath, "soldiers.dat"); } }

	/// <summary>
	/// A missing file leaves its statics as they are, so a first run keeps their defaults, yet
	/// gameLoaded still becomes true.
	/// </summary>
	public static void Load(){
		if(File.Exists(SaveFile)){
			ReadSave(File.ReadAllBytes(SaveFile));
		}
		if(File.Exists(SoldiersFile)){
			ReadSoldiers(File.ReadAllBytes(SoldiersFile));
		}
		gameLoaded = true;
	}

	public static void Save(bool toCloud){
		StringBuilder save = new StringBuilder();
		// Booleans are written as True or False by bool.ToString, which bool.Parse in ReadBool
		// accepts. Key order does not matter for reading, because ReadPairs builds a dictionary.
		save.Append("CommandPoints=" + CommandPoints.count + "\nPermanentCommandPoints=" + CommandPoints.permanentCount);
		save.Append("\nDogTags=" + DogTags.count + "\nPermanentDogTags=" + DogTags.permanentCount + "\nZombieScore=" + ZombieScore.score);
		save.Append("\nisFirstTimeRealMenuPurchased=" + MenuProperties.isFirstTimeRealMenuPurchased + "\nnextLevel=" + MenuProperties.nextLevel);
		save.Append("\nisRatingDone=" + MenuProperties.isRatingDone + "\nlevelSuccessForRating=" + MenuProperties.levelSuccessForRating);
		// The set's names are joined by commas, for example "cp2,removeAds". An empty set writes
		// "PlayerPurchasedStuff=", which reads back as no items thanks to RemoveEmptyEntries.
		save.Append("\nPlayerPurchasedStuff=" + string.Join(",", PlayerPurchasedStuff.items) + "\n");
		// SortedDictionary and SortedSet enumerate in enum order, so the same state always yields
		// the same bytes. This matters because AreLocalAndCloudFilesEqual compares raw bytes.
		foreach(KeyValuePair<ItemBase.ItemName, int> item in PlayerInventory.amounts){
			save.Append("PlayerInventory." + item.Key + "=" + item.Value + "\n");
		}
		byte[] saveData = Encoding.UTF8.GetBytes(save.ToString());
		byte[] soldiersData = Encoding.UTF8.GetBytes("specialistsUnlocked=" + BuyNotificator.specialistsUnlocked + "\n");
		// The folder must exist before WriteAllBytes, which fails on a missing directory.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(SaveFile, saveData);
		File.WriteAllBytes(SoldiersFile, soldiersData);
		// The local files are written every time; the cloud slots are written only when both the
		// caller asks and a player is signed in. CheckCloudSave's instance receives the conflict
		// and saved callbacks.
		if(toCloud && PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.UpdateState(saveSlotNumber, saveData, CheckCloudSave.GetInstance());
			PlayGamesPlatform.Instance.UpdateState(soldiersSaveSlotNumber, soldiersData, CheckCloudSave.GetInstance());
		}
	}

	public static bool DoesLocalSaveFileExist(){
		return File.Exists(SaveFile);
	}

	public static bool AreLocalAndCloudFilesEqual(byte[] cloudData){
		// This compares byte for byte. With no local file it returns false and leaves gameLoaded
		// unchanged.
		bool equal = File.Exists(SaveFile) && File.ReadAllBytes(SaveFile).SequenceEqual(cloudData);
		if(equal){
			gameLoaded = true;
		}
		return equal;
	}

	/// <summary>
	/// The cloud bytes are stored verbatim and then parsed, so the local file and the statics end
	/// up matching the cloud copy.
	/// </summary>
	public static void OverWriteSave(byte[] data){
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(SaveFile, data);
		ReadSave(data);
		gameLoaded = true;
	}

	public static void OverWriteSoldiersSave(byte[] data){
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllBytes(SoldiersFile, data);
		ReadSoldiers(data);
		gameLoaded = true;
	}

	public static void AfterLoadFromGoogleCloud(){
		gameLoaded = true;
	}

	// The soldiers slot has been applied.
	public static void AfterLoadSoldiersFromGoogleCloud(){
		CheckCloudSave.done = true;
	}

	/// <summary>
	/// A missing key gives 0 or false, so a save without a field resets that field. A non-numeric
	/// value makes int.Parse throw, and the fields read before it keep their new values.
	/// </summary>
	private static void ReadSave(byte[] data){
		Dictionary<string, string> save = TextManager.ReadPairs(Encoding.UTF8.GetString(data));
		CommandPoints.count = ReadInt(save, "CommandPoints");
		CommandPoints.permanentCount = ReadInt(save, "PermanentCommandPoints");
		DogTags.count = ReadInt(save, "DogTags");
		DogTags.permanentCount = ReadInt(save, "PermanentDogTags");
		ZombieScore.score = ReadInt(save, "ZombieScore");
		MenuProperties.isFirstTimeRealMenuPurchased = ReadBool(save, "isFirstTimeRealMenuPurchased");
		MenuProperties.nextLevel = ReadInt(save, "nextLevel");
		MenuProperties.isRatingDone = ReadBool(save, "isRatingDone");
		MenuProperties.levelSuccessForRating = ReadInt(save, "levelSuccessForRating");
		// The set is cleared first so that purchases absent from the save are dropped, not kept
		// from the current state. A name that is not an ItemType makes Enum.Parse throw.
		PlayerPurchasedStuff.items.Clear();
		string purchased;
		if(save.TryGetValue("PlayerPurchasedStuff", out purchased)){
			foreach(string item in purchased.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)){
				PlayerPurchasedStuff.AddItem((PlayerPurchasedStuff.ItemType)Enum.Parse(typeof(PlayerPurchasedStuff.ItemType), item));
			}
		}
		PlayerInventory.amounts.Clear();
		// Only enum names are looked up, so unknown PlayerInventory keys are ignored. Names absent
		// from the save stay absent and read as 0 in PlayerInventory.
		foreach(ItemBase.ItemName item in Enum.GetValues(typeof(ItemBase.ItemName))){
			if(save.ContainsKey("PlayerInventory." + item)){
				PlayerInventory.amounts[item] = ReadInt(save, "PlayerInventory." + item);
			}
		}
	}

	private static void ReadSoldiers(byte[] data){
		BuyNotificator.specialistsUnlocked = ReadBool(TextManager.ReadPairs(Encoding.UTF8.GetString(data)), "specialistsUnlocked");
	}

	private static int ReadInt(Dictionary<string, string> save, string key){
		string value;
		return save.TryGetValue(key, out value) ? int.Parse(value) : 0;
	}

	private static bool ReadBool(Dictionary<string, string> save, string key){
		string value;
		// && short-circuits, so a missing key is false without parsing. bool.Parse ignores case,
		// so "true" and "True" both read as true.
		return save.TryGetValue(key, out value) && bool.Parse(value);
	}
}
