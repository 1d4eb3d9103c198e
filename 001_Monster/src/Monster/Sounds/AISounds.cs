/*
 * Lists the kinds of sound AI logic can react to, and an interface that decides per game object
 * whether a sound is heard.
 */
using Monster.Engine;

namespace Monster.Sounds
{
    public enum AISoundType
    {
        HUMAN_SCREAM,
        ENVIRONMENT,
        TERRIFYING,
        TERRIFYING_TENTACLE,
        SCARING_TAUNT,
        GUN,
        CONVERSATION
    }

    public interface IAISoundSieve
    {
        public bool CanObjectHearSound(GameObject obj);
    }
}
