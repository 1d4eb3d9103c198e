using Monster.Engine;

namespace Monster.Graphics;

using Microsoft.Xna.Framework.Graphics;

//
// Collection of animations. This is basically a "pack", which is loaded at the
// same time as the spritesheet, and which is used for interpreting its frames as an
// animation. They all share the same spritesheet.
//
public class AnimationSuite: InternalDisposableResource
{
    /// <summary>
    /// Owned by the suite: DisposeManaged disposes it, so it must not be shared with a longer-lived
    /// owner.
    /// </summary>
    public readonly Texture2D texture;
    
    public readonly SpritesheetFile spritesheet;
    /// <summary>
    /// All entries read frames from this same spritesheet and texture.
    /// </summary>
    public readonly AnimationSuiteEntry[] entries;

    public AnimationSuite(Texture2D texture, SpritesheetFile spritesheet, AnimationSuiteEntry[] entries)
    {
        this.texture = texture;
        this.spritesheet = spritesheet;
        this.entries = entries;
    }

    protected override void DisposeManaged()
    {
        texture.Dispose();
    }
}
