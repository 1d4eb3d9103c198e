namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// NONE is the default, meaning no armor.
    /// </summary>
    public enum ArmorType
    {
        NONE,
        /// <summary>
        /// Green Hazmat suit
        /// </summary>
        HAZMAT,
        
        /// <summary>
        /// Green Hazmat suit with a flamethrower (flame variant).
        /// </summary>
        FLAMETHROWER,
        
        /// <summary>
        /// Plain blue SWAT armor
        /// </summary>
        SWAT,

        /// <summary>
        /// Blue SWAT armor with a skin of flakjacket
        /// </summary>
        SWAT_SHOTGUN,

        /// <summary>
        /// Orange-ish infiltration RND armor.
        /// </summary>
        PARKA
    }
}
