/*
 * Splits a chamber into 256-pixel tiles and manages one pooled 256x256 render target per tile. The
 * tile grid is fixed at construction, while Allocate and Free use the isAllocated flag so repeated
 * calls do nothing. The textures array stays null until Allocate and returns to null after Free.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Scene
{
    public class ChamberTextureGraphics
    {
        private readonly EngineSystem engine;

        private readonly Engine.RenderTargetPool.RenderTargetSlot[] textureSlots;
        public readonly RenderTarget2D[] textures;
        public readonly int textureCols;
        public readonly int textureRows;
        public readonly int textureCount;

		public LookGenerator generator;

        public bool IsAllocated => isAllocated;
        private bool isAllocated;

        public ChamberTextureGraphics(EngineSystem engine, int chamberWidth, int chamberHeight)
        {
            this.engine = engine;
            // Ceiling counts partial tiles: a 600x300 chamber gives 3 columns and 2 rows, so 6
            // textures.
            textureCols = (int)MathF.Ceiling(chamberWidth / 256f);
            textureRows = (int)MathF.Ceiling(chamberHeight / 256f);
            textureCount = textureCols * textureRows;
            textureSlots = new Engine.RenderTargetPool.RenderTargetSlot[textureCount];
            textures = new RenderTarget2D[textureCount];
        }

        public void Allocate()
        {
            if (!isAllocated)
            {
                for (int i = 0; i < textureCount; i++)
                {
                    // The slot is kept beside its render target because Free releases through the
                    // slot, not the texture.
                    textureSlots[i] = engine.RenderTargetPool.GetRenderTexture(256, 256, true);
                    textures[i] = textureSlots[i].RenderTarget;
                }
            }
            isAllocated = true;
        }

        public void Free()
        {
            if (isAllocated)
            {
                for (int i = 0; i < textureCount; i++)
                {
                    // Releases the slot back to the pool and nulls the array entry so no caller
                    // keeps using a returned target.
                    textureSlots[i].Release();
                    textures[i] = null;
                }
            }
            isAllocated = false;
        }
    }
}
