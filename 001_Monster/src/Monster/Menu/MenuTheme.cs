/*
 * Base for animated menu backdrops: MenuWorld calls Start once when built, then Update each update
 * and Draw each frame.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Menu
{
    public abstract class MenuTheme : DisposableResource
    {
        public bool HasStarted { get; protected set; }
        public abstract bool IsAnimationCompleted { get; }
        public abstract void Start();
        public abstract void Update();
        public abstract void Draw(BatchManager batches);
    }
}
