/*
 * Pools 256x256 scratch textures across frames. Get hands out a free texture or creates a new one,
 * EndFrame returns everything handed out since the last EndFrame to the free stack, and disposal
 * releases the textures in both stacks.
 */
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Monster.Engine
{
    public class IntermediateTexturePool : DisposableResource
    {
        private readonly GraphicsDevice device;
        private readonly Stack<Texture2D> free = new Stack<Texture2D>();
        private readonly Stack<Texture2D> used = new Stack<Texture2D>();

        public IntermediateTexturePool(GraphicsDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// For example, three Get calls in the first frame create three textures; after EndFrame, a
        /// later frame's Get calls reuse them, so a caller must not keep a texture past EndFrame.
        /// </summary>
        public Texture2D Get()
        {
            Texture2D result;

            if (free.Count > 0)
            {
                result = free.Pop();
                used.Push(result);
                return result;
            }

            // Every texture is 256x256, so a caller cannot request any other size.
            result = new Texture2D(device, 256, 256);
            used.Push(result);
            return result;
        }

        public void EndFrame()
        {
            while (used.Count > 0)
            {
                free.Push(used.Pop());
            }
        }

        protected override void DisposeManaged()
        {
            while (used.Count > 0)
            {
                used.Pop().Dispose();
            }
            while (free.Count > 0)
            {
                free.Pop().Dispose();
            }
        }
    }
}
