using System.IO;
using Microsoft.Xna.Framework.Content;

namespace Monster;

/// <summary>
/// Loads an asset from the mod's directory when the mod has it (same relative name, .xnb), and
/// from the game's content otherwise.
/// </summary>
public class ModContentManager : ContentManager
{
    private readonly string directory;

    public ModContentManager(ContentManager content, string directory)
        : base(content.ServiceProvider, content.RootDirectory)
    {
        this.directory = directory;
    }

    protected override Stream OpenStream(string assetName)
    {
        string modFile = Path.Combine(directory, assetName + ".xnb");
        return File.Exists(modFile) ? File.OpenRead(modFile) : base.OpenStream(assetName);
    }
}
