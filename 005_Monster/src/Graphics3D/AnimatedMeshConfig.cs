using Microsoft.Xna.Framework;

namespace Monster.Graphics3D;

//
// Which meshes of a rigged model make up one sprite part, and where its pivot and attachment are.
//
public class AnimatedMeshConfig
{
    public float attachmentOffset;
    public string attachmentBone;
    public string pivotAsBone;
    public Vector2 pivot;
    public string[] parts;

    /// <summary>
    /// A part is the mesh of the same name; an empty or unknown name matches no mesh, so the whole
    /// model is drawn (RiggedModel.GetMeshIndex gives ALL_MESHES_INDEX).
    /// </summary>
    public static AnimatedMeshConfig MeshPartToConfig(string meshPart)
    {
        return new AnimatedMeshConfig { parts = new[] { meshPart } };
    }
}
