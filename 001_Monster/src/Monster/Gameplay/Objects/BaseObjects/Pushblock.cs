/*
 * Abstract base for push blocks that adds nothing to GameObject.
 */
using Monster.Engine;

namespace Monster.Gameplay.Objects.BaseObjects
{
    public abstract class Pushblock : GameObject
    {
        protected Pushblock()
        {
        }
    }
}
