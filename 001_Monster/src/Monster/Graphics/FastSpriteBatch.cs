using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.HotReload;

namespace Monster.Graphics
{
    /// <summary>
    /// Quad batcher for sprites cut from sprite sheets. Quads are queued in call order at the
    /// depth of this batch in the current layer and drawn at End or Flush, when the buffer is full
    /// or when the texture changes. Blend and sampler states are taken from the device as the
    /// caller set them; without a custom effect the quads go through an alpha test, so the
    /// transparent parts of a sprite write no depth.
    /// </summary>
    public class FastSpriteBatch
    {
        /// <summary>
        /// A texture the sprites of one sprite sheet are cut from; the static Draw methods queue
        /// into the batch that made it. Texel sizes turn pixel rects into texture coordinates.
        /// </summary>
        public class SpriteSheet
        {
            public Texture2D texture;
            public float texelWidth;
            public float texelHeight;
            private readonly FastSpriteBatch batch;
            // Held so the watched texture, which the hot reload manager keeps only weakly, lives
            // as long as the sheet.
            internal HotReloadMonoAsset<Texture2D> source;

            public SpriteSheet(FastSpriteBatch batch, Texture2D texture)
            {
                this.batch = batch;
                SetTexture(texture);
            }

            public void SetTexture(Texture2D texture)
            {
                this.texture = texture;
                texelWidth = 1f / texture.Width;
                texelHeight = 1f / texture.Height;
            }

            /// <summary>
            /// Corners run clockwise from the top-left; (u0, v0) is the top-left texture
            /// coordinate and (u1, v1) the bottom-right.
            /// </summary>
            public void DrawQuad(Vector2 tl, Vector2 tr, Vector2 br, Vector2 bl, float u0, float v0, float u1, float v1, Color color)
            {
                batch.Add(texture, tl, tr, br, bl, new Vector2(u0, v0), new Vector2(u1, v0), new Vector2(u1, v1), new Vector2(u0, v1), color, Vector2.Zero);
            }

            /// <summary>
            /// The texture is turned a quarter clockwise: its bottom-left corner lands on tl.
            /// </summary>
            public void DrawQuad90Rotated(Vector2 tl, Vector2 tr, Vector2 br, Vector2 bl, float u0, float v0, float u1, float v1, Color color)
            {
                batch.Add(texture, tl, tr, br, bl, new Vector2(u0, v1), new Vector2(u0, v0), new Vector2(u1, v0), new Vector2(u1, v1), color, Vector2.Zero);
            }

            /// <summary>
            /// White quad whose second texture coordinate carries data for the shader.
            /// </summary>
            public void DrawQuadDoubleUV(Vector2 tl, Vector2 tr, Vector2 br, Vector2 bl, float u0, float v0, float u1, float v1, Vector2 data)
            {
                batch.Add(texture, tl, tr, br, bl, new Vector2(u0, v0), new Vector2(u1, v0), new Vector2(u1, v1), new Vector2(u0, v1), Color.White, data);
            }

            /// <summary>
            /// Draws what the sheet has queued so far.
            /// </summary>
            public void End()
            {
                batch.Flush();
            }
        }

        private const int maxQuads = 2048;
        private static readonly short[] indices = CreateIndices();

        public DepthStencilState depthStencilState = DepthStencilState.Default;

        private readonly GraphicsDevice graphicsDevice;
        private readonly BatchLayerManager layers;
        private readonly int batchID;
        private readonly AlphaTestEffect defaultEffect;
        private readonly VertexPositionColorMultiTexture[] vertices = new VertexPositionColorMultiTexture[maxQuads * 4];
        private int quadCount;
        private Texture2D currentTexture;
        private Matrix matrix;
        private Effect customEffect;
        private EffectParameter customMatrix;
        private EffectParameter customTexture;
        private bool isBatchActive;

        public FastSpriteBatch(EngineSystem engine, BatchLayerManager layers)
        {
            this.layers = layers;
            this.batchID = layers.GenerateBatchID();
            graphicsDevice = engine.GraphicsDevice;
            defaultEffect = new AlphaTestEffect(graphicsDevice)
            {
                VertexColorEnabled = true,
                AlphaFunction = CompareFunction.Greater,
                ReferenceAlpha = 0
            };
        }

        public int BatchID => batchID;

        private static short[] CreateIndices()
        {
            var result = new short[maxQuads * 6];
            for (int q = 0, i = 0; q < maxQuads; q++)
            {
                short v = (short)(q * 4);
                result[i++] = v;
                result[i++] = (short)(v + 1);
                result[i++] = (short)(v + 2);
                result[i++] = v;
                result[i++] = (short)(v + 2);
                result[i++] = (short)(v + 3);
            }
            return result;
        }

        public SpriteSheet GetSpriteSheet(Texture2D texture, BatchSpriteUse use)
        {
            return new SpriteSheet(this, texture);
        }

        /// <summary>
        /// The sheet follows the texture through hot reloads.
        /// </summary>
        public SpriteSheet GetSpriteSheet(HotReloadMonoAsset<Texture2D> texture, BatchSpriteUse use)
        {
            var sheet = new SpriteSheet(this, texture.Asset) { source = texture };
            texture.OnHotReload += asset => sheet.SetTexture(asset.Asset);
            return sheet;
        }

        private void Add(Texture2D texture, Vector2 tl, Vector2 tr, Vector2 br, Vector2 bl, Vector2 uvTL, Vector2 uvTR, Vector2 uvBR, Vector2 uvBL, Color color, Vector2 data)
        {
            if (texture != currentTexture || quadCount == maxQuads)
            {
                EndSubBatch();
                currentTexture = texture;
            }
            float depth = layers.GetDepth(batchID);
            int i = quadCount++ << 2;
            SetVertex(i, tl, depth, color, uvTL, data);
            SetVertex(i + 1, tr, depth, color, uvTR, data);
            SetVertex(i + 2, br, depth, color, uvBR, data);
            SetVertex(i + 3, bl, depth, color, uvBL, data);
        }

        private void SetVertex(int i, Vector2 position, float depth, Color color, Vector2 uv, Vector2 data)
        {
            ref var v = ref vertices[i];
            v.Position = new Vector3(position, depth);
            v.Color = color;
            v.TextureCoordinate1 = uv;
            v.TextureCoordinate2 = data;
        }

        public void Begin(Matrix mat)
        {
            Begin(mat, null, null, null);
        }

        /// <summary>
        /// With an effect, the matrix and each texture go through the given parameters instead of
        /// the built-in alpha test effect.
        /// </summary>
        public void Begin(Matrix mat, Effect effect, EffectParameter matrixParameter, EffectParameter textureParameter)
        {
            AssertNotActive();
            isBatchActive = true;
            EngineMath.GLHalfTexelOffset(ref mat);
            matrix = mat;
            customEffect = effect;
            customMatrix = matrixParameter;
            customTexture = textureParameter;
            quadCount = 0;
            currentTexture = null;
        }

        private void EndSubBatch()
        {
            if (quadCount == 0)
                return;

            Effect effect;
            if (customEffect != null)
            {
                customMatrix?.SetValue(matrix);
                customTexture?.SetValue(currentTexture);
                effect = customEffect;
            }
            else
            {
                defaultEffect.Projection = matrix;
                defaultEffect.Texture = currentTexture;
                effect = defaultEffect;
            }

            // Other batches may have changed these since the last flush.
            graphicsDevice.RasterizerState = BatchManager.cullNoneScissorTestRasterizerState;
            graphicsDevice.DepthStencilState = depthStencilState;
            var passes = effect.CurrentTechnique.Passes;
            for (int i = 0; i < passes.Count; i++)
            {
                passes[i].Apply();
                graphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, quadCount * 4, indices, 0, quadCount * 2);
            }
            quadCount = 0;
        }

        public void End()
        {
            AssertActive();
            EndSubBatch();
            isBatchActive = false;
            customEffect = null;
        }

        public void Flush()
        {
            AssertActive();
            EndSubBatch();
        }

        public bool IsActive { get => isBatchActive; }

        public void ValidateFrameEnd()
        {
            if (isBatchActive)
                throw new Exception("FastSpriteBatch: please call End() before the end of the frame.");
        }

        private void AssertActive()
        {
            if (!isBatchActive)
                throw new Exception("FastSpriteBatch: please call Begin() before calling End().");
        }
        private void AssertNotActive()
        {
            if (isBatchActive)
                throw new Exception("FastSpriteBatch: please call End() before calling Begin().");
        }

        private static void GetUV(SpriteSheet sheet, FloatRect rect, out float u0, out float v0, out float u1, out float v1)
        {
            u0 = rect.position.X * sheet.texelWidth;
            v0 = rect.position.Y * sheet.texelHeight;
            u1 = (rect.position.X + rect.size.X) * sheet.texelWidth;
            v1 = (rect.position.Y + rect.size.Y) * sheet.texelHeight;
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Color color)
        {
            DrawSprite(sheet, rect, position, Vector2.Zero, color, rect.size);
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Color color, Vector2 size)
        {
            DrawSprite(sheet, rect, position, Vector2.Zero, color, size);
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, Color color)
        {
            DrawSprite(sheet, rect, position, pivot, color, rect.size);
        }

        /// <summary>
        /// size is the drawn size in pixels, the pivot a fraction of it; a negative size mirrors
        /// the sprite about the pivot.
        /// </summary>
        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, Color color, Vector2 size)
        {
            float x0 = position.X - pivot.X * size.X;
            float y0 = position.Y - pivot.Y * size.Y;
            float x1 = x0 + size.X;
            float y1 = y0 + size.Y;
            GetUV(sheet, rect, out float u0, out float v0, out float u1, out float v1);
            sheet.DrawQuad(new Vector2(x0, y0), new Vector2(x1, y0), new Vector2(x1, y1), new Vector2(x0, y1), u0, v0, u1, v1, color);
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, Vector2 direction, Color color)
        {
            DrawSprite(sheet, rect, position, pivot, direction, color, rect.size);
        }

        /// <summary>
        /// The sprite's x axis points along direction.
        /// </summary>
        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, Vector2 direction, Color color, Vector2 size)
        {
            EngineMath.ComputeQuadRotation(position, pivot, direction, size, out var tl, out var tr, out var br, out var bl);
            GetUV(sheet, rect, out float u0, out float v0, out float u1, out float v1);
            sheet.DrawQuad(tl, tr, br, bl, u0, v0, u1, v1, color);
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, float angle, Color color)
        {
            DrawSprite(sheet, rect, position, pivot, new Vector2(MathF.Cos(angle), MathF.Sin(angle)), color, rect.size);
        }

        public static void DrawSprite(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, float angle, Color color, Vector2 size)
        {
            DrawSprite(sheet, rect, position, pivot, new Vector2(MathF.Cos(angle), MathF.Sin(angle)), color, size);
        }

        public static void DrawSpriteDoubleUV(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, Vector2 direction, Vector2 colorData)
        {
            EngineMath.ComputeQuadRotation(position, pivot, direction, rect.size, out var tl, out var tr, out var br, out var bl);
            GetUV(sheet, rect, out float u0, out float v0, out float u1, out float v1);
            sheet.DrawQuadDoubleUV(tl, tr, br, bl, u0, v0, u1, v1, colorData);
        }

        /// <summary>
        /// Draws the sprite into any quad, corners clockwise from the top-left.
        /// </summary>
        public static void DrawSpriteCore(SpriteSheet sheet, FloatRect rect, Vector2 a, Vector2 b, Vector2 c, Vector2 d, Color color)
        {
            GetUV(sheet, rect, out float u0, out float v0, out float u1, out float v1);
            sheet.DrawQuad(a, b, c, d, u0, v0, u1, v1, color);
        }

        /// <summary>
        /// Draws only the part of the sprite inside clipRect. A flipped sprite is turned a quarter
        /// clockwise, so its width and height swap on screen.
        /// </summary>
        public static void DrawSpriteClipped(SpriteSheet sheet, FloatRect rect, Vector2 position, Vector2 pivot, FloatRect clipRect, Color color, bool isFlipped)
        {
            Vector2 size = isFlipped ? new Vector2(rect.size.Y, rect.size.X) : rect.size;
            Vector2 screenPivot = isFlipped ? new Vector2(1 - pivot.Y, pivot.X) : pivot;
            var dest = new FloatRect(position - screenPivot * size, size);
            var clipped = dest.GetIntersection(clipRect);
            if (clipped.size.X <= 0 || clipped.size.Y <= 0)
                return;

            // Covered part of the destination as fractions, e.g. 0.25..1 when the left quarter is
            // cut.
            float fx0 = (clipped.position.X - dest.position.X) / size.X;
            float fy0 = (clipped.position.Y - dest.position.Y) / size.Y;
            float fx1 = fx0 + clipped.size.X / size.X;
            float fy1 = fy0 + clipped.size.Y / size.Y;
            var tl = clipped.position;
            var br = clipped.position + clipped.size;
            var tr = new Vector2(br.X, tl.Y);
            var bl = new Vector2(tl.X, br.Y);

            float U(float f) => (rect.position.X + f * rect.size.X) * sheet.texelWidth;
            float V(float f) => (rect.position.Y + f * rect.size.Y) * sheet.texelHeight;
            if (isFlipped)
                sheet.DrawQuad90Rotated(tl, tr, br, bl, U(fy0), V(1 - fx1), U(fy1), V(1 - fx0), color);
            else
                sheet.DrawQuad(tl, tr, br, bl, U(fx0), V(fy0), U(fx1), V(fy1), color);
        }
    }
}
