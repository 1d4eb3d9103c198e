namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Result of a palm scanner scanning a human.
    /// </summary>
    public enum PalmScannerResult
    {
        
        /// <summary>
        /// NONE means no scan result.
        /// </summary>
        NONE,

        /// <summary>
        /// Palm is matching the alien biometrics.
        /// </summary>
        ALIEN,

        /// <summary>
        /// Palm is matching a human, but no impersonation DNA is recognized.
        /// </summary>
        IMPERSONATION,

        /// <summary>
        /// Palm is matching a human and an ultimtate impersonation level DNA is recognized.
        /// </summary>
        ULTIMATE_IMPERSONATION
    }
}
