namespace PlatformAPI
{
	/// <summary>
	/// The player the platform reports. Name keys the player's files and stays empty for the local
	/// or guest player.
	/// </summary>
	public abstract class User
	{
		public string Name { get; private set; }
		public string DisplayName { get; private set; }
		public bool IsValid { get; private set; }

		protected void SetUser(string name, string displayName, bool isValid)
		{
			Name = name;
			DisplayName = displayName;
			IsValid = isValid;
		}
	}
}
