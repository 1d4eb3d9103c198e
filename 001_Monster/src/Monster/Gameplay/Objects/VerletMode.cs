/*
 * Verlet behavior choice between ROPE (0, the default) and PLANT (1).
 */
namespace Monster.Gameplay.Objects
{
    public enum VerletMode
    {
        ROPE,
        PLANT
    }
}
