namespace Monster.Gameplay.Weapons
{
    /// <summary>
    /// Whether weapons or impersonation take precedence.
    /// </summary>
    public enum WeaponBehaviorMode
    {
        /// <summary>
        /// Weapons work as normal and suppress the impersonation mode.
        /// </summary>
        DEFAULT,

        /// <summary>
        /// With impersonation, weapons are disabled and cannot be use unless the player cancels the impersonation mode.
        /// </summary>
        IMPERSONATION
    }
}
