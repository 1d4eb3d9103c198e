/*
 * Bit flags for a camera sweep; DEFAULT ORs all three set flags, giving 7.
 */
namespace Monster.Engine
{
    public enum CameraSweepFlag
    {
        DEFAULT = AI_DISABLED | CONTROLS_DISABLED | MONSTER_INVULNERABLE,
        NONE = 0,
        AI_DISABLED = 1,
        CONTROLS_DISABLED = 2,
        MONSTER_INVULNERABLE = 4,
    }
}
