/*
 * Defines one packed vertex of a rigged mesh. The field order must match the declaration's
 * offsets, so vertex buffer bytes can be read straight into this struct, as
 * RiggedModel.GetVertices does.
 */
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;

namespace Monster.Graphics3D;

//
// Vertex layout of rigged model meshes: up to four bones per vertex, by shader slot and weight.
//
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RiggedModelVertex : IVertexType
{
    public Vector3 Position;
    public Vector3 Normal;
    public Vector2 TextureCoordinate;
    /// <summary>
    /// Each byte is an index into the pose array, and AddToAABB reads all four through ToVector4.
    /// </summary>
    public Byte4 BlendIndices;
    public Vector4 BlendWeight;

    /// <summary>
    /// Offsets follow the field sizes: 12 bytes per Vector3, 8 for the Vector2 and 4 for Byte4,
    /// which gives a 52-byte stride.
    /// </summary>
    public static readonly VertexDeclaration VertexDeclaration = new(
        new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
        new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
        new VertexElement(24, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0),
        new VertexElement(32, VertexElementFormat.Byte4, VertexElementUsage.BlendIndices, 0),
        new VertexElement(36, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0));

    VertexDeclaration IVertexType.VertexDeclaration => VertexDeclaration;
}
