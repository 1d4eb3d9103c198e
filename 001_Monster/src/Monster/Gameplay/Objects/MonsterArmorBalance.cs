namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Constants for the monster armor damage balance.
    /// </summary>
    public static class MonsterArmorBalance
    {
        /// <summary>
        /// Damage points in one balance tier.
        /// </summary>
        public const int balancedTierRange = 240;

        /// <summary>
        /// 240 Damage Points per tier - Basic monster has 10 hp.
        /// </summary>
        public const float oneHPDamageEquivalent = balancedTierRange / 10;

        /// <summary>
        /// Equal to 1 / 240 (balancedTierRange), so multiplying by it divides by the tier range.
        /// For example, 480 × 0.004166667 ≈ 2 tiers.
        /// </summary>
        public const float invBalancedTierScaler = 0.004166667f;
    }
}
