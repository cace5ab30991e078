/*
 * Tests the cloud save check that runs when the main menu starts. Each test writes save.dat and
 * the cloud files slot0 and slot1 into a new data folder, starts the menu, answers the sign-in
 * prompt and runs two frames. It then checks the popup, the local files and the loaded values. The
 * asserts pair slot0 with save.dat and slot1 with soldiers.dat.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class CloudSaveTests
{
	string data;

	// The menu starts with these files (null: absent) and the player answers the sign-in prompt.
	void Start(bool signIn, string local, string slot0, string slot1 = "specialistsUnlocked=True\n")
	{
		data = Game.NewScene(local);
		Directory.CreateDirectory(Path.Combine(data, "cloud"));
		if (slot0 != null) File.WriteAllText(Path.Combine(data, "cloud", "slot0"), slot0);
		File.WriteAllText(Path.Combine(data, "cloud", "slot1"), slot1);
		// Cleared so that a later true can only come from slot1, whose default content unlocks the
		// specialists.
		BuyNotificator.specialistsUnlocked = false;
		Game.StartMenu();
		PlayGamesPlatform.Instance.AnswerSignIn(signIn);
		Game.Frames(2);
	}

	byte[] Bytes(string file) { return File.ReadAllBytes(Path.Combine(data, file)); }

	[Fact]
	public void DifferentCloudSaveTakesBothSlotsOnYes()
	{
		Start(true, "CommandPoints=5\n", "CommandPoints=70\nZombieScore=12\n");
		PopupController popup = Game.Popup();
		Assert.Equal(TextManager.GetText("ICLOUD_QUESTION_WARNING"), popup.title);
		Assert.Equal(TextManager.GetText("GPCLOUD_QUESTION_DESCRIPTION"), popup.body);
		// Before the answer, the local save with 5 points is the one loaded.
		Assert.Equal(5, CommandPoints.count);
		popup.Button2();
		Assert.Equal(Bytes("cloud/slot0"), Bytes("save.dat"));
		Assert.Equal(Bytes("cloud/slot1"), Bytes("soldiers.dat"));
		Assert.Equal(70, CommandPoints.count);
		Assert.True(BuyNotificator.specialistsUnlocked);
		Assert.True(CheckCloudSave.done);
	}

	[Fact]
	public void DeclinedSignInEndsTheCheck()
	{
		Start(false, "CommandPoints=5\n", "CommandPoints=70\n");
		Assert.True(CheckCloudSave.done);
		Assert.Null(Game.Popup());
		Assert.Equal(5, CommandPoints.count);
	}

	[Fact]
	public void WithoutLocalSaveTheCloudSaveIsTaken()
	{
		Start(true, null, "CommandPoints=70\n");
		Assert.Equal(Bytes("cloud/slot0"), Bytes("save.dat"));
		Assert.Equal(70, CommandPoints.count);
		Assert.True(SaveSystem.gameLoaded);
		Assert.Equal(Bytes("cloud/slot1"), Bytes("soldiers.dat"));
		Assert.True(BuyNotificator.specialistsUnlocked);
		Assert.True(CheckCloudSave.done);
	}

	[Fact]
	public void EqualSavesAskNothing()
	{
		Start(true, "CommandPoints=5\n", "CommandPoints=5\n");
		Assert.Null(Game.Popup());
		Assert.True(SaveSystem.gameLoaded);
	}

	[Fact]
	public void FailedLoadChangesNothing()
	{
		Start(true, "CommandPoints=5\n", null);
		// A load reported as failed must leave save.dat and the check as they were, even when it
		// carries data.
		CheckCloudSave.GetInstance().OnStateLoaded(false, 0, new byte[] { 1 });
		Assert.Null(Game.Popup());
		Assert.Equal("CommandPoints=5\n", File.ReadAllText(Path.Combine(data, "save.dat")));
		Assert.False(CheckCloudSave.done);
	}

	[Fact]
	public void NoKeepsTheLocalSaveThroughAConflict()
	{
		Start(true, "CommandPoints=5\n", "CommandPoints=70\n");
		// The cloud now differs from the save that was shown, so the No answer meets a conflict,
		// and the local save with 5 points ends up in slot0.
		File.WriteAllText(Path.Combine(data, "cloud", "slot0"), "CommandPoints=90\n");
		string log = Game.Log(() => Game.Popup().Button1());
		Assert.Contains("CONFLICT", log);
		Assert.Equal(Bytes("save.dat"), Bytes("cloud/slot0"));
		Assert.Equal(5, CommandPoints.count);
	}
}
