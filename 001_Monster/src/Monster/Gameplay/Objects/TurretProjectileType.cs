/*
 * Turret projectile kinds as uint values 0 to 3; BULLET (0) is the default.
 */
namespace Monster.Gameplay.Objects
{
    public enum TurretProjectileType : uint
    {
        BULLET,
        FLAME,
        ROCKET,
        SCOUT_PROBE
    }
}
