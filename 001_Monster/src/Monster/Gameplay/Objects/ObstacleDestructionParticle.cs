/*
 * Destroyed-obstacle particle kind stored in one byte: RUBBLE 0, GLASS 1.
 */
namespace Monster.Gameplay.Objects
{
    public enum ObstacleDestructionParticle : byte
    {
        RUBBLE,
        GLASS
    }
}
