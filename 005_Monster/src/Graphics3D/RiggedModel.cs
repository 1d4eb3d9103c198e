using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Graphics3D;

//
// A skinned model: the content Model, the bone slots its vertices are skinned to, and a copy of
// the vertices (RiggedModelVertex layout) for measuring the animated bounds on the CPU.
//
public class RiggedModel
{
    private readonly Model model;
    private readonly SkinnedEffect effect;
    private readonly Texture2D white;
    private readonly Vector3 scale;
    private RiggedModelVertex[][] meshVertices;
    private Matrix worldView;

    /// <summary>
    /// Maps each shader slot (a vertex blend index) to its bone in Model.Bones, parents first.
    /// </summary>
    public readonly int[] skeleton;

    public RiggedModel(GraphicsDevice device, ContentManager content, int[] skeleton, Model model, Vector3 scale)
    {
        this.skeleton = skeleton;
        this.model = model;
        this.scale = scale;
        // Flat colour: full ambient, no lights, so a drawn mesh is its skin tinted by the colour.
        effect = new SkinnedEffect(device) { AmbientLightColor = Vector3.One, SpecularColor = Vector3.Zero };
        effect.DirectionalLight0.Enabled = false;
        white = new Texture2D(device, 1, 1);
        white.SetData(new[] { Color.White });
        effect.Texture = white;
    }

    public Model UnderlyingModel => model;

    /// <summary>
    /// World (scale, rotation, position) of the last ComputeWorldViewProjection; the view is the
    /// identity, the caller multiplies by its projection.
    /// </summary>
    public Matrix WorldView => worldView;

    /// <summary>
    /// Texture of every mesh; null draws plain white.
    /// </summary>
    public Texture2D Skin
    {
        get => effect.Texture;
        set => effect.Texture = value ?? white;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown name.
    /// </summary>
    public ModelBone GetBone(string name) => model.Bones[name];

    /// <summary>
    /// An unknown name gives AnimatedSkeleton.ALL_MESHES_INDEX.
    /// </summary>
    public int GetMeshIndex(string name)
    {
        for (int i = 0; i < model.Meshes.Count; ++i)
        {
            if (model.Meshes[i].Name == name) return i;
        }
        return AnimatedSkeleton.ALL_MESHES_INDEX;
    }

    public void ComputeWorldViewProjection(Vector3 position, Quaternion rotation)
    {
        worldView = Matrix.CreateScale(scale) * Matrix.CreateFromQuaternion(rotation) * Matrix.CreateTranslation(position);
    }

    public AABB ComputeAnimationAABB(Matrix worldViewProjection, Matrix[] pose, List<Vector2> points)
    {
        AABB aabb = new();
        aabb.Clear();
        for (int i = 0; i < model.Meshes.Count; ++i)
        {
            AddToAABB(ref aabb, GetVertices(i), worldViewProjection, pose, points);
        }
        return aabb;
    }

    public AABB ComputeAnimationAABB(int part, Matrix worldViewProjection, Matrix[] pose, List<Vector2> points)
    {
        AABB aabb = new();
        aabb.Clear();
        AddToAABB(ref aabb, GetVertices(part), worldViewProjection, pose, points);
        return aabb;
    }

    /// <summary>
    /// Read back from the vertex buffers on first use: when the content reader builds the model,
    /// its shared vertex buffers are not assigned yet.
    /// </summary>
    private RiggedModelVertex[] GetVertices(int mesh)
    {
        if (meshVertices == null)
        {
            meshVertices = new RiggedModelVertex[model.Meshes.Count][];
            for (int i = 0; i < meshVertices.Length; ++i)
            {
                var vertices = new List<RiggedModelVertex>();
                foreach (ModelMeshPart part in model.Meshes[i].MeshParts)
                {
                    int stride = part.VertexBuffer.VertexDeclaration.VertexStride;
                    var data = new RiggedModelVertex[part.NumVertices];
                    part.VertexBuffer.GetData(part.VertexOffset * stride, data, 0, data.Length, stride);
                    vertices.AddRange(data);
                }
                meshVertices[i] = vertices.ToArray();
            }
        }
        return meshVertices[mesh];
    }

    /// <summary>
    /// Skins each vertex as the shader does and projects it. Y is negated, so the box and the
    /// points grow downward like screen rows.
    /// </summary>
    private static void AddToAABB(ref AABB aabb, RiggedModelVertex[] vertices, Matrix worldViewProjection, Matrix[] pose, List<Vector2> points)
    {
        for (int i = 0; i < vertices.Length; ++i)
        {
            Vector3 position = vertices[i].Position;
            Vector4 bones = vertices[i].BlendIndices.ToVector4();
            Vector4 weights = vertices[i].BlendWeight;
            Vector3 skinned = Vector3.Transform(position, pose[(int)bones.X]) * weights.X
                            + Vector3.Transform(position, pose[(int)bones.Y]) * weights.Y
                            + Vector3.Transform(position, pose[(int)bones.Z]) * weights.Z
                            + Vector3.Transform(position, pose[(int)bones.W]) * weights.W;
            Vector4 projected = Vector4.Transform(skinned, worldViewProjection);
            var point = new Vector2(projected.X / projected.W, -projected.Y / projected.W);
            points?.Add(point);
            aabb.UpdateIteration(point.X, point.Y);
        }
    }

    public void Draw(Vector3 position, Quaternion rotation, Matrix projection, Color color, Matrix[] pose)
    {
        for (int i = 0; i < model.Meshes.Count; ++i)
        {
            Draw(i, position, rotation, projection, color, pose);
        }
    }

    public void Draw(int meshIndex, Vector3 position, Quaternion rotation, Matrix projection, Color color, Matrix[] pose)
    {
        ComputeWorldViewProjection(position, rotation);
        effect.World = worldView;
        effect.Projection = projection;
        effect.DiffuseColor = color.ToVector3();
        effect.Alpha = color.A / 255f;
        effect.SetBoneTransforms(pose);
        GraphicsDevice device = effect.GraphicsDevice;
        foreach (ModelMeshPart part in model.Meshes[meshIndex].MeshParts)
        {
            device.SetVertexBuffer(part.VertexBuffer);
            device.Indices = part.IndexBuffer;
            effect.CurrentTechnique.Passes[0].Apply();
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
        }
    }
}
