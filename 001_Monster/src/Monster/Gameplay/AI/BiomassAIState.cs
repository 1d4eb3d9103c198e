/*
 * Behavior states of the biomass AI, numbered 0 to 6 in declaration order.
 */
namespace Monster.Gameplay.AI
{
    public enum BiomassAIState
    {
        MOVEMENT,
        ATTACK,
        RUNAWAY,
        TOSS_AROUND,
        EAT,
        USE_OFFENSIVE,
        USE_DEFENSIVE
    }
}
