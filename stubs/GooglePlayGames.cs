// Stand-in for Google Play Games (sign-in service and cloud saved-state slots): the host answers the
// sign-in prompt (AnswerSignIn); slot N is the file <persistentDataPath>/cloud/slotN.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame { }

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
		void OnStateLoaded(bool success, int slot, byte[] data);
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		bool authenticated;
		Action<bool> signIn;
		// What this run last loaded or wrote, by slot file.
		Dictionary<string, byte[]> known = new Dictionary<string, byte[]>();

		public void Authenticate(Action<bool> callback)
		{
			signIn = callback;
			Debug.Log("Google Play Games: sign-in prompt shown");
		}

		public void AnswerSignIn(bool accepted)
		{
			authenticated = accepted;
			Action<bool> callback = signIn;
			signIn = null;
			if (callback != null) callback(accepted);
		}

		public bool IsAuthenticated() { return authenticated; }

		static string SlotFile(int slot) { return Path.Combine(Application.persistentDataPath, "cloud", "slot" + slot); }
		static byte[] Read(string file) { return File.Exists(file) ? File.ReadAllBytes(file) : null; }

		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			if (!authenticated)
			{
				listener.OnStateLoaded(false, slot, null);
				return;
			}
			byte[] data = known[SlotFile(slot)] = Read(SlotFile(slot));
			listener.OnStateLoaded(true, slot, data);
		}

		/// <summary>
		/// This writes the slot and reports success even when no player is signed in; the real
		/// service saves only for a signed-in player.
		/// </summary>
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			string file = SlotFile(slot);
			byte[] server = Read(file), last;
			if (server != null && known.TryGetValue(file, out last) && (last == null || !last.SequenceEqual(server)))
			{
				data = listener.OnStateConflict(slot, data, server);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, data);
			known[file] = data;
			listener.OnStateSaved(true, slot);
		}
	}
}
