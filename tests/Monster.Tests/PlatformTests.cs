/*
 * Creates the real PlatformAPI platform in-process and checks the behaviour the game relies on.
 * With no account signed in, CreatePlatform yields the Desktop platform, which keeps settings and
 * saves as files. Once SteamStandIn_LogOn has signed an account in, CreatePlatform yields Steam,
 * whose achievements, Workshop uploads, errors, subscriptions and user changes only advance
 * through Update. xUnit builds a new instance per test: the constructor points XDG_DATA_HOME at a
 * per-process temporary folder, and Dispose shuts the platform down, logs on with id 0 and deletes
 * that folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using PlatformAPI;
using PlatformAPI.Desktop;
using Xunit;

namespace Monster.Tests
{
	// The platform as the game creates it. Steam runs on its stand-in (stubs/Steam), whose
	// SteamStandIn_* hooks sign an account in to the client and subscribe to an item. Not beside a
	// game: a game starting meanwhile would take this data folder and signed-in account as its own.
	[Collection("Game thread")]
	public class PlatformTests : IDisposable
	{
		/// <summary>
		/// Entry points of the steam_api library: the SteamStandIn_ ones let a test sign an account
		/// in, subscribe to an item and read an item's fields back, while GetAchievement is called
		/// with a null stats pointer.
		/// </summary>
		[DllImport("steam_api")] static extern void SteamStandIn_LogOn(ulong steamID);
		[DllImport("steam_api")] [return: MarshalAs(UnmanagedType.U1)] static extern bool SteamStandIn_Subscribe(ulong item);
		[DllImport("steam_api")] static extern IntPtr SteamStandIn_ItemText(ulong item);
		[DllImport("steam_api")] [return: MarshalAs(UnmanagedType.U1)] static extern bool SteamAPI_ISteamUserStats_GetAchievement(IntPtr stats, string name, [MarshalAs(UnmanagedType.U1)] ref bool achieved);

		// The local data directory follows XDG_DATA_HOME, so nothing lands in the real home.
		static readonly string dataHome = Path.Combine(Path.GetTempPath(), "platform-tests-" + Environment.ProcessId);
		/// <summary>
		/// Kept in a field so Dispose can shut down whichever platform the test created; StartSteam
		/// sets it too, which is why the Workshop tests call platform.Update.
		/// </summary>
		Platform platform;

		public PlatformTests()
		{
			// Set in the constructor, so it is in place before any CreatePlatform call in the
			// test.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
		}

		public void Dispose()
		{
			platform?.Shutdown();
			SteamStandIn_LogOn(0);
			if (Directory.Exists(dataHome))
				Directory.Delete(dataHome, true);
		}

		Platform StartSteam(ulong steamID)
		{
			// The account is signed in before CreatePlatform, which is what makes it pick Steam.
			SteamStandIn_LogOn(steamID);
			platform = Platform.CreatePlatform();
			Assert.Equal("Steam", platform.Name);
			return platform;
		}

		static void Write(Storage storage, StorageCategory category, string name, string text)
		{
			using var context = storage.CreateWriteContext(category, name);
			context.GetStorageWriter(0).Write(text.ToCharArray());
		}

		static string Read(Storage storage, StorageCategory category, string name)
		{
			using var context = storage.CreateReadContext(category, name);
			// Item 0's read gives its size, and exactly that many chars are read back, matching
			// the char array Write stored.
			var reader = context.GetStorageReader(0, out int size);
			return new string(reader.ReadChars(size));
		}

		[Fact]
		public void WithoutSteamRunningTheNoDrmPlatformKeepsSettingsAndSavesAsFiles()
		{
			platform = Platform.CreatePlatform();
			bool failed = false;
			Assert.Equal("Desktop", platform.Name);
			Assert.True(platform.IsAuthenticatedOrGuestMode(ref failed) && !failed);
			// The data folder is fresh, so no settings exist yet; the Desktop unlock only has to
			// return without throwing.
			Assert.False(platform.Storage.StorageItemExists(StorageCategory.CONFIG, "settings"));
			platform.Achievements.UnlockAchievement(PlatformAchievement.BEAT_LAB);

			Write(platform.Storage, StorageCategory.CONFIG, "settings", "{\"language\":\"PL\"}");
			// Mod mode moves SAVEGAME items into the my_mod_saves subfolder while CONFIG stays at
			// the top. A second platform, created without mod mode, finds settings but not save0.
			platform.Storage.SetModMode("my_mod_saves");
			Write(platform.Storage, StorageCategory.SAVEGAME, "save0", "level lab");

			string dir = PlatformDesktop.GetLocalDataDirectory();
			Assert.StartsWith(dataHome, dir);
			Assert.True(File.Exists(Path.Combine(dir, "settings")));
			Assert.True(File.Exists(Path.Combine(dir, "my_mod_saves", "save0")));
			Storage storage = Platform.CreatePlatform().Storage;
			Assert.Equal("{\"language\":\"PL\"}", Read(storage, StorageCategory.CONFIG, "settings"));
			Assert.False(storage.StorageItemExists(StorageCategory.SAVEGAME, "save0"));
		}

		[Fact]
		public void SteamAchievementIsSetOnceTheUsersStatsHaveArrived()
		{
			Platform steam = StartSteam(7);
			bool achieved = false;
			steam.Achievements.UnlockAchievement(PlatformAchievement.BEAT_LAB);
			// Before the first Update the user's stats have not arrived: the query itself succeeds
			// but reports the achievement as not set.
			Assert.True(SteamAPI_ISteamUserStats_GetAchievement(IntPtr.Zero, "BEAT_LAB", ref achieved));
			Assert.False(achieved);

			// Update delivers the stats, after which the same unlock takes effect.
			steam.Update();
			steam.Achievements.UnlockAchievement(PlatformAchievement.BEAT_LAB);
			SteamAPI_ISteamUserStats_GetAchievement(IntPtr.Zero, "BEAT_LAB", ref achieved);
			Assert.True(achieved);
		}

		[Fact]
		public void SteamWorkshopItemIsCreatedUploadedAndListedWhenSubscribed()
		{
			UGC ugc = StartSteam(7).UGC;
			ulong created = 0, submitted = 0, done = 0, total = 0;
			ugc.OnCreateItem += (item, agreement) => created = item;
			ugc.OnSubmitItem += (item, agreement) => submitted = item;
			string content = Directory.CreateDirectory(Path.Combine(dataHome, "mod")).FullName;
			File.WriteAllText(Path.Combine(content, "level.json"), "12345");

			ugc.CreateNewMod();
			// CreateNewMod's item id arrives only through OnCreateItem during Update, so created
			// is 0 until then; OnSubmitItem likewise fires on the second Update.
			platform.Update();
			ugc.StartModUpdate(created);
			ugc.SetModTitle("Cave");
			ugc.SetModDescription("A level");
			ugc.SetModTags(new[] { "Level", "Art" });
			ugc.SetModVisibility(ItemVisibility.Unlisted);
			ugc.SetModContentDirectory(content);
			ugc.SetModPreviewImage(content + "/preview.png");
			ugc.SubmitModUpdate("first");
			Assert.Equal(ItemUploadStatus.Uploading, ugc.GetUploadStatus(ref done, ref total));
			// total counts the content folder's bytes: level.json holds the five characters
			// written above.
			Assert.Equal(5UL, total);
			platform.Update();
			ugc.CleanUpModUpdate();

			Assert.Equal(created, submitted);
			// The item's fields come back joined by '|': title, description, comma-joined tags,
			// the visibility's numeric value, content folder and preview path.
			Assert.Equal($"Cave|A level|Level,Art|3|{content}|{content}/preview.png", Marshal.PtrToStringUTF8(SteamStandIn_ItemText(created)));
			Assert.Empty(ugc.GetSubscribedMods());
			SteamStandIn_Subscribe(created);
			Assert.Equal(new[] { content }, ugc.GetSubscribedMods());
		}

		[Fact]
		public void SteamWorkshopErrorsReachOnUGCError()
		{
			UGC ugc = StartSteam(7).UGC;
			var errors = new System.Collections.Generic.List<UGCError>();
			ugc.OnUGCError += (error, message) => errors.Add(error);
			ulong created = 0;
			ugc.OnCreateItem += (item, agreement) => created = item;

			// An id that was never created makes the update fail to start; with the missing
			// content folder later, the handler must see these three errors in exactly the listed
			// order.
			ugc.StartModUpdate(12345);
			ugc.SetModTitle("Cave");
			ugc.CreateNewMod();
			platform.Update();
			ugc.StartModUpdate(created);
			ugc.SetModContentDirectory(Path.Combine(dataHome, "missing"));
			ugc.SubmitModUpdate("first");
			platform.Update();

			Assert.Equal(new[] { UGCError.UPDATE_START_FAIL, UGCError.UPDATE_FAIL, UGCError.SUBMIT_FAIL }, errors);
		}

		[Fact]
		public void SteamWorkshopListsASubscribedItemInAnAccentedFolder()
		{
			UGC ugc = StartSteam(7).UGC;
			ulong created = 0;
			ugc.OnCreateItem += (item, agreement) => created = item;
			// The folder path holds a non-ASCII letter, so it has to come through the native
			// library's strings unchanged for Contains to match.
			string content = Directory.CreateDirectory(Path.Combine(dataHome, "José", "mod")).FullName;

			ugc.CreateNewMod();
			platform.Update();
			ugc.StartModUpdate(created);
			ugc.SetModContentDirectory(content);
			ugc.SubmitModUpdate("first");
			platform.Update();
			SteamStandIn_Subscribe(created);

			Assert.Contains(content, ugc.GetSubscribedMods());
		}

		[Fact]
		public void AnotherSteamAccountRaisesOnUserChangeWithItsOwnSettings()
		{
			Platform steam = StartSteam(7);
			User changed = null;
			steam.OnUserChange += user => changed = user;
			// Settings written under account 7 and an Update with that same account raise no
			// OnUserChange.
			Write(steam.Storage, StorageCategory.CONFIG, "settings", "{}");
			steam.Update();
			Assert.Null(changed);

			// The switch to account 8 is seen on the next Update: the new User is named from that
			// id and becomes CurrentUser, and storage now looks at that user's settings, where
			// none exist.
			SteamStandIn_LogOn(8);
			steam.Update();
			Assert.Equal("_steam_8", changed.Name);
			Assert.Same(changed, steam.CurrentUser);
			Assert.False(steam.Storage.StorageItemExists(StorageCategory.CONFIG, "settings"));
		}
	}
}
