using System;
using System.IO;
using PlatformAPI.Desktop;
using PlatformAPI.Desktop.GOG;
using PlatformAPI.Desktop.NoDRM;
using PlatformAPI.Desktop.Steam;

namespace PlatformAPI
{
	/// <summary>
	/// The platform the game runs on: its user, storage, achievements and workshop items.
	/// </summary>
	public abstract class Platform
	{
		public static event OnLogMessage OnLogMessage;

		/// <summary>
		/// Raised when another user (or a guest, after a failed sign-in) takes over.
		/// </summary>
		public event OnUserChange OnUserChange;

		public User CurrentUser { get; protected set; }
		public Achievements Achievements { get; protected set; }
		public Storage Storage { get; protected set; }
		public UGC UGC { get; protected set; }
		public abstract string Name { get; }
		public virtual bool CanRestart => false;
		public virtual bool IsChangingUserProfile => false;

		public static void Log(string message)
		{
			OnLogMessage?.Invoke(message);
		}

		/// <summary>
		/// Makes the folder that holds the settings and save files.
		/// </summary>
		public static void InitializeInternals()
		{
			Directory.CreateDirectory(PlatformDesktop.GetLocalDataDirectory());
		}

		/// <summary>
		/// Steam when its library loads and its client runs signed in, else GOG Galaxy when its
		/// library loads (Windows and macOS only), else the platform without a storefront.
		/// </summary>
		public static Platform CreatePlatform()
		{
			if (Starts(() => SteamAPI.Init()))
				return new PlatformDesktopSteam();
			if (Starts(PlatformDesktopGalaxy.Init))
				return new PlatformDesktopGalaxy();
			return new PlatformDesktopNoDRM();
		}

		/// <summary>
		/// A library that is missing, or lacks an export, fails its class's static initialisation.
		/// </summary>
		private static bool Starts(Func<bool> init)
		{
			try
			{
				return init();
			}
			catch (TypeInitializationException e)
			{
				Log(e.InnerException?.Message);
				return false;
			}
		}

		/// <summary>
		/// True once there is a user to play as; authenticationFailed is set when sign-in failed and
		/// a guest plays.
		/// </summary>
		public virtual bool IsAuthenticatedOrGuestMode(ref bool authenticationFailed)
		{
			return CurrentUser.IsValid;
		}

		public virtual void Update()
		{
		}

		public virtual void Shutdown()
		{
		}

		public virtual void Restart()
		{
		}

		public virtual bool IsGamepadPaired(int index)
		{
			return true;
		}

		public abstract PlatformLanguage DetectLanguage();

		protected void ChangeUser(User newUser)
		{
			CurrentUser = newUser;
			OnUserChange?.Invoke(newUser);
		}
	}
}
