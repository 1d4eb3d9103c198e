/*
 * Contracts for loading the assets a rigged 3D character uses: a model, a texture, skeletal
 * animations by path, and an extra spritesheet with its texture. A separate interface handles
 * formatted logging.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Graphics;

namespace Monster.Graphics3D;

public interface I3DContentLoader
{
    RiggedModel LoadRiggedModel();
    Texture2D LoadTexture();
    SkeletalAnimation LoadSkeletalAnimation(string path);
    Texture2D LoadExtraSpritesheetTexture();
    SpritesheetFile LoadExtraSpritesheet();
}

public interface I3DContentLogger
{
    void Log(string str, params object[] param);
}
