using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using PlatformAPI;
using PlatformAPI.Desktop;

namespace Monster.Menu
{
    /// <summary>
    /// Shown while loading when mods are installed: the base game and each mod, one chosen with
    /// up/down (keys or D-pad) and Enter or the A button. Selected stays null until then. It runs
    /// before the UI and input systems exist, so it reads the devices and draws by itself.
    /// </summary>
    public class ModSelector : DisposableResource
    {
        public static readonly LocToken UGC_LOAD_MOD = LocToken.Create("ugc_load_mod");
        public static readonly LocToken UGC_BASE_GAME = LocToken.Create("ugc_base_game");

        private const string modsDirectoryName = "Mods";

        private readonly EngineSystem engine;
        private readonly ModConfig[] mods;
        private readonly string[] names;
        private readonly SpriteBatch batch;
        private int index;
        private KeyboardState previousKeyboard;
        private GamePadState previousGamePad;

        public ModConfig? Selected { get; private set; }

        public ModSelector(EngineSystem engine, List<ModPath> modPaths)
        {
            this.engine = engine;
            mods = new ModConfig[modPaths.Count + 1];
            names = new string[mods.Length];
            mods[0] = ModConfig.BaseGame;
            names[0] = engine.Localization.Translate(UGC_BASE_GAME);
            for (int i = 0; i < modPaths.Count; i++)
            {
                mods[i + 1] = ModConfig.LoadModData(engine, modPaths[i]);
                names[i + 1] = Path.GetFileName(Path.TrimEndingDirectorySeparator(modPaths[i].path));
            }
            batch = new SpriteBatch(engine.GraphicsDevice);
            // Keys already held at the start don't count as presses.
            previousKeyboard = Keyboard.GetState();
            previousGamePad = GamePad.GetState(PlayerIndex.One);
        }

        /// <summary>
        /// Each directory in the Mods folders beside the game and in the local data folder, then
        /// the platform's subscribed workshop items.
        /// </summary>
        public static void GetModPaths(Platform platform, List<ModPath> mods)
        {
            AddModDirectories(Path.Combine(AppContext.BaseDirectory, modsDirectoryName), mods);
            AddModDirectories(Path.Combine(PlatformDesktop.GetLocalDataDirectory(), modsDirectoryName), mods);
            if (platform.UGC != null && platform.UGC.Supported)
            {
                foreach (string path in platform.UGC.GetSubscribedMods())
                    mods.Add(new ModPath { path = path });
            }
        }

        private static void AddModDirectories(string directory, List<ModPath> mods)
        {
            if (!Directory.Exists(directory))
                return;
            foreach (string path in Directory.GetDirectories(directory))
                mods.Add(new ModPath { path = path });
        }

        public void Update()
        {
            var keyboard = Keyboard.GetState();
            var gamePad = GamePad.GetState(PlayerIndex.One);
            if (Pressed(keyboard, Keys.Up) || Pressed(gamePad, Buttons.DPadUp))
                index = (index + mods.Length - 1) % mods.Length;
            if (Pressed(keyboard, Keys.Down) || Pressed(gamePad, Buttons.DPadDown))
                index = (index + 1) % mods.Length;
            if (Pressed(keyboard, Keys.Enter) || Pressed(gamePad, Buttons.A))
                Selected = mods[index];
            previousKeyboard = keyboard;
            previousGamePad = gamePad;
        }

        private bool Pressed(KeyboardState keyboard, Keys key) => keyboard.IsKeyDown(key) && previousKeyboard.IsKeyUp(key);

        private bool Pressed(GamePadState gamePad, Buttons button) => gamePad.IsButtonDown(button) && previousGamePad.IsButtonUp(button);

        /// <summary>
        /// Centred list in game pixels, the chosen line in white; drawn over the loading screen.
        /// </summary>
        public void Draw(GameTime gameTime)
        {
            var font = engine.Localization.DefaultFont;
            var viewport = engine.GraphicsDevice.Viewport;
            int scale = engine.PixelHeight > 0 ? Math.Max(1, viewport.Height / engine.PixelHeight) : 1;
            float lineHeight = font.LineSpacing + 2;
            float y = (viewport.Height / scale - lineHeight * (names.Length + 2)) / 2;

            batch.Begin(samplerState: SamplerState.PointClamp, transformMatrix: Matrix.CreateScale(scale));
            DrawCentered(font, engine.Localization.Translate(UGC_LOAD_MOD), y, viewport.Width / scale, Color.White);
            for (int i = 0; i < names.Length; i++)
                DrawCentered(font, names[i], y + lineHeight * (i + 2), viewport.Width / scale, i == index ? Color.White : Color.Gray);
            batch.End();
        }

        private void DrawCentered(SpriteFont font, string text, float y, int width, Color color)
        {
            batch.DrawString(font, text, new Vector2((int)((width - font.MeasureString(text).X) / 2), (int)y), color);
        }

        protected override void DisposeManaged()
        {
            batch.Dispose();
        }
    }
}
