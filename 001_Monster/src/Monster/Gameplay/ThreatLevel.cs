namespace Monster.Gameplay
{
    /// <summary>
    /// Ordered from least to most dangerous. Adding a value in the middle shifts every later value.
    /// </summary>
    public enum ThreatLevel
    {
        /// <summary>
        /// Area is safe and untroubled.
        /// Shotguns or rifles can only make such a scene more dangerous.
        /// </summary>
        NONE,

        /// <summary>
        /// Little danger can be present, but no enemy has been spotted yet.
        /// This includes spotting a wounded enemy, mild to moderate military presence or destroyed area without criminals present.
        /// Combat-midleveled units should not be there, but foes ranging from Hazmat to SWAT would be expected.
        /// Shotgun is encouraged and rifles are useful to deal with potential enemies carrying flamethrowers or weapon upgrades.
        /// </summary>
        GENERIC_DANGER,

        /// <summary>
        /// Sits between GENERIC_DANGER and DRONE.
        /// </summary>
        TURRET,

        /// <summary>
        /// This difficulty is encountered with a single assassin drone.
        /// Rifles are strictly necessary.
        /// </summary>
        DRONE,

        /// <summary>
        /// This difficulty includes Mechs with a second level of armor.
        /// Rifles are strictly necessary to deal with such units due to their high durability.
        /// OR an encounter with a single sentry drone.
        /// </summary>
        MECH,

        /// <summary>
        /// This difficulty includes missile tanks and lesser armored Mechs.
        /// Rifles are strictly necessary.
        /// </summary>
        MISSILE_TANK,

        /// <summary>
        /// Highest-end difficulty conserved for the campaign ending, when a player encounters an ultimate impersonation unit.
        /// Rifles are strictly necessary.
        /// </summary>
        ULTIMATE_IMPERSONATION,

    }
}
