using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Postprocessing
{
    /// <summary>
    /// A full-screen pass LowResScreen runs when the effect is scheduled and active: it reads the
    /// frame from source and writes the result to destination, both the size of bounds.
    /// </summary>
    public abstract class PostprocessingEffect : DisposableResource
    {
        public PostprocessingOrder order;

        public abstract bool IsActive { get; set; }

        public abstract void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination);
    }
}
