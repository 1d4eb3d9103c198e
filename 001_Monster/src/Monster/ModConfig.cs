using System.IO;

namespace Monster;

/// <summary>
/// The mod the game runs. A mod is a directory laid out like Content (Levels, Scripts, General,
/// Audio, .xnb files) with an optional mod.json giving the fields below; what it leaves out keeps
/// the default (first level "lab", saves under the directory's name, NORMAL centred menu).
/// </summary>
public struct ModConfig
{
    public const string configFileName = "mod.json";

    /// <summary>
    /// No mod: the base game.
    /// </summary>
    public static readonly ModConfig BaseGame = default;

    public bool isLoaded;
    public string directory;
    public string firstLevel;
    public string savePrefix;
    public ModMenuMode menuTheme;
    public ModMenuLayout menuLayout;
    public int menuOffset;

    private class ModFile
    {
        public string firstLevel;
        public string savePrefix;
        public ModMenuMode menuTheme;
        public ModMenuLayout menuLayout;
        public int menuOffset;
    }

    /// <summary>
    /// A directory that doesn't exist gives the base game.
    /// </summary>
    public static ModConfig LoadModData(EngineSystem engine, ModPath modPath)
    {
        string directory = Path.TrimEndingDirectorySeparator(Path.GetFullPath(modPath.path));
        if (!Directory.Exists(directory))
        {
            Out.Error("Mod directory not found:", directory);
            return BaseGame;
        }

        var config = new ModConfig
        {
            isLoaded = true,
            directory = directory,
            firstLevel = "lab",
            savePrefix = Path.GetFileName(directory),
        };
        string file = Path.Combine(directory, configFileName);
        if (File.Exists(file))
        {
            var data = engine.JsonUtils.ReadJsonFromFile<ModFile>(file);
            config.firstLevel = data.firstLevel ?? config.firstLevel;
            config.savePrefix = data.savePrefix ?? config.savePrefix;
            config.menuTheme = data.menuTheme;
            config.menuLayout = data.menuLayout;
            config.menuOffset = data.menuOffset;
        }
        Out.Log("Mod:", directory);
        return config;
    }
}
