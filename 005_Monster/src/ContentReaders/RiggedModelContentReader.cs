/*
 * Builds a RiggedModel from the graphics device, the content manager and three values read in
 * argument order: an int array, a Model, then a Vector3.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Monster.Graphics3D;

namespace Monster.ContentReaders;

public class RiggedModelContentReader : ContentTypeReader<RiggedModel>
{
    protected override RiggedModel Read(ContentReader input, RiggedModel existingInstance)
    {
        return new RiggedModel(input.GetGraphicsDevice(), input.ContentManager, input.ReadObject<int[]>(),
            input.ReadObject<Model>(), input.ReadVector3());
    }

}
