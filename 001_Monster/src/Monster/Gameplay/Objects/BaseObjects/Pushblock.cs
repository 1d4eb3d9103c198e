using Monster.Engine;
using Monster.Gameplay.Objects.Mechanisms;

namespace Monster.Gameplay.Objects.BaseObjects
{
    /// <summary>
    /// Marker base type for push blocks, with no members of its own.
    /// </summary>
    public abstract class Pushblock : GameObject
    {
        protected Pushblock()
        {
        }
    }
}
