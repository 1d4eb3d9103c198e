using Microsoft.Xna.Framework;
using Monster.Gameplay;
using Monster.Gameplay.Overworld;
using Monster.Graphics3D;
using Monster.Menu;
using Monster.Sandbox;

namespace Monster.Engine
{
    /// <summary>
    /// What the next game mode is built from. One object is reused for every request:
    /// GameModeFlow clears it when a request is accepted, the caller fills it in, and the
    /// references are dropped once the mode is built.
    /// </summary>
    public class GameModeParams
    {
        public readonly EngineSystem engine;
        public GameMode gameMode;
        public string levelName;
        /// <summary>
        /// Null lets the game mode pick the start position.
        /// </summary>
        public Vector2? cameraPosition;
        public OverworldState overworld;
        public GameWorld.Data savedGame;
        public bool isReloading;

        public GameModeParams(EngineSystem engine)
        {
            this.engine = engine;
        }

        public void Clear()
        {
            gameMode = GameMode.NORMAL;
            levelName = null;
            cameraPosition = null;
            isReloading = false;
            ClearReferences();
        }

        public void ClearReferences()
        {
            overworld = null;
            savedGame = null;
        }
    }

    /// <summary>
    /// The game modes the engine can switch to, each building its GameSystem from the parameters.
    /// </summary>
    public static class GameModes
    {
        public delegate GameSystem GameModeMaker(GameModeParams parameters);

        public static readonly GameModeMaker createMenu = parameters => new MenuWorld(parameters.engine);
        public static readonly GameModeMaker createGame = parameters => new GameWorld(parameters.engine, parameters);
        public static readonly GameModeMaker createSandbox = parameters => new SandboxWorld(parameters.engine);
        public static readonly GameModeMaker create3DAnimationsConverter = parameters => new Model3DToSpriteConverterWorld(parameters.engine);
    }
}
