using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Graphics
{
    /// <summary>
    /// Static quads collected once and kept in vertex buffers; BatchDone closes the quads added
    /// since the last call into one buffer. Buffers hold plain triangle lists, six vertices per
    /// quad, so they are drawn without an index buffer.
    /// </summary>
    public class VBBatch : DisposableResource
    {
        protected readonly List<VertexBuffer> buffers = new List<VertexBuffer>();

        public List<VertexBuffer> Buffers => buffers;

        /// <summary>
        /// Corners of a rect turned by direction about its pivot, which is a fraction of the rect
        /// size; the uv coordinates span 0..1 over the quad. Order: tl, tr, br, then tl, br, bl.
        /// </summary>
        protected static void ComputeQuad(FloatRect rect, Vector2 pivot, Vector2 direction, Vector3[] positions)
        {
            EngineMath.ComputeQuadRotation(rect.position + rect.size * pivot, pivot, direction, rect.size, out var tl, out var tr, out var br, out var bl);
            positions[0] = new Vector3(tl, 0);
            positions[1] = new Vector3(tr, 0);
            positions[2] = new Vector3(br, 0);
            positions[3] = positions[0];
            positions[4] = positions[2];
            positions[5] = new Vector3(bl, 0);
        }

        protected static readonly Vector2[] quadUV =
        {
            new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1),
            new Vector2(0, 0), new Vector2(1, 1), new Vector2(0, 1)
        };

        protected readonly Vector3[] quadPositions = new Vector3[6];

        protected bool BatchDone<T>(GraphicsDevice device, List<T> vertices) where T : struct, IVertexType
        {
            // Nothing added since the last call makes no buffer.
            if (vertices.Count == 0)
                return false;
            var buffer = new VertexBuffer(device, typeof(T), vertices.Count, BufferUsage.WriteOnly);
            buffer.SetData(vertices.ToArray());
            buffers.Add(buffer);
            vertices.Clear();
            return true;
        }

        protected override void DisposeManaged()
        {
            for (int i = 0; i < buffers.Count; i++)
                buffers[i].Dispose();
            buffers.Clear();
        }
    }

    public class VBBatchVertexPositionColorTexture : VBBatch
    {
        private readonly List<VertexPositionColorTexture> vertices = new List<VertexPositionColorTexture>();

        public void AddStaticSprite(FloatRect rect, Vector2 pivot, Vector2 direction, Color color)
        {
            ComputeQuad(rect, pivot, direction, quadPositions);
            for (int i = 0; i < 6; i++)
                vertices.Add(new VertexPositionColorTexture(quadPositions[i], color, quadUV[i]));
        }

        public bool BatchDone(GraphicsDevice device) => BatchDone(device, vertices);
    }

    public class VBBatchVertexPositionColorMultiTexture : VBBatch
    {
        private readonly List<VertexPositionColorMultiTexture> vertices = new List<VertexPositionColorMultiTexture>();

        /// <summary>
        /// data1 and data2 go to the second and third texture coordinates of every vertex.
        /// </summary>
        public void AddStaticSprite(FloatRect rect, Vector2 pivot, Vector2 direction, Color color, Vector2 data1, Vector2 data2)
        {
            ComputeQuad(rect, pivot, direction, quadPositions);
            for (int i = 0; i < 6; i++)
            {
                vertices.Add(new VertexPositionColorMultiTexture
                {
                    Position = quadPositions[i],
                    Color = color,
                    TextureCoordinate1 = quadUV[i],
                    TextureCoordinate2 = data1,
                    TextureCoordinate3 = data2
                });
            }
        }

        public bool BatchDone(GraphicsDevice device) => BatchDone(device, vertices);
    }
}
