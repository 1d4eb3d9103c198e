/*
 * Runs the main menu as a game system without a world: physics, level, camera and the other listed
 * subsystems return null, and only a random generator is provided. The constructor picks a theme
 * from the loaded mod's setting, builds MenuUI, loads the font and starts the theme. Update hands
 * input to MenuUI after the intro, and Draw fades in, renders the theme into a centered 840 by 360
 * viewport and writes the version text near its top right.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Gameplay;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.Menu.Panels;
using Monster.Physics;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Menu
{
    public class MenuWorld : GameSystem
    {
        public override double SecondsSinceStart => engineSystem.time - startTime;
        public override PhysicsSystem Physics => null;
        public override Lighting Lighting => null;
        readonly EngineRandom random;
        public override EngineRandom Random => random;
        public override Level Level => null;
        public override ParticleSystemSet AllParticles => null;
        public override AISoundSystem AISoundSystem => null;
        public override VariantEnemy VariantEnemy => null;
        public override Camera Camera => null;
        public override Circuit Circuit => null;
        public override MusicState MusicState => null;
        public override Weather Weather => null;
        public override OverworldState Overworld => null;
        readonly double startTime;
        readonly MenuUI menuState;
        Microsoft.Xna.Framework.Graphics.SpriteFont smallFont;
        Vector2 versionTextDimensions;
        readonly SweepFloat fadeIn;
        readonly MenuTheme theme;
    
        public MenuWorld(EngineSystem system) : base(system)
        {
            engineSystem.isUILayerVisible = true;
            random = new EngineRandom();
            startTime = system.time;
            // Draw copies fadeIn.current into FadeOutEffect.Level each frame, starting from the
            // level of 1 set here.
            fadeIn = new SweepFloat(system, 1, 1f) {target = 0f};
            engineSystem.FadeOutEffect.Level = 1.0f;

            // An unloaded mod, or any other menuTheme value, gets MenuJaws.
            if (engineSystem.currentMod.isLoaded) {
                if (engineSystem.currentMod.menuTheme == ModMenuMode.XMAS) {
                    theme = new MenuXmas(this);
                }
                else if (engineSystem.currentMod.menuTheme == ModMenuMode.CUSTOM) {
                    theme = new ModMenu(this);
                }
                else {
                    theme = new MenuJaws(this);
                }
            }
            else {
                theme = new MenuJaws(this);
            }

            menuState = new MenuUI(system.AllConfigFieldValues, system.UIManager);
            engineSystem.UIManager.context = StylesheetContext.MAIN_MENU;
            
            if (!system.IsLoading) {
                OnFinishLoading();
            }
            
            // Must run before the first Draw, which needs smallFont and versionTextDimensions.
            ReloadLocale();

            theme.Start();
        }

        public override void ReloadLocale()
        {
            smallFont = engineSystem.Localization.GetFont(FontLocalization.FONT_SMALL);
            versionTextDimensions = smallFont.MeasureString(Program.version);
        }

        public override void OnFinishLoading()
        {
            engineSystem.FadeOutEffect.Level = 1.0f;
        }

        protected override void DisposeManaged()
        {
            theme?.Dispose();
        }

        public override void SetPixelResolution(int pixelWidth, int pixelHeight) { }

        public override void Update()
        {
            theme.Update();
            
            // Checked every update until the intro is done, MenuUI is not yet installed and the
            // current user is valid.
            if (theme.IsAnimationCompleted && !ReferenceEquals(engineSystem.UIManager.States, menuState) && engineSystem.platform.CurrentUser.IsValid) {
                engineSystem.UIManager.States = menuState;
            }
        }
        
        public override void PhysicsUpdate()
        {
        }

        public override void PrepareDraw(TimeSpan deltaTime, float updateLerp) { }

        public override void Draw(TimeSpan deltaTime, float updateLerp)
        {
            BatchManager batches = engineSystem.Batches;
            batches.UpdateRenderData(Point.Zero, updateLerp, engineSystem.time, deltaTime);
            
            fadeIn.ProcessLinear();
            engineSystem.FadeOutEffect.Level = fadeIn.current;
            
            // At 1280 by 720 the center is (640, 360) and the viewport starts at (220, 180).
            Point center = new Point(engineSystem.PixelWidth >> 1, engineSystem.PixelHeight >> 1);
            Point leftCorner = new Point(center.X - 420, center.Y - 180);
            Rectangle rect = new Rectangle(leftCorner.X, leftCorner.Y, 840, 360);
            
            batches.SetViewport(rect);
            batches.UpdateRenderTargetMatrix();

            engineSystem.GraphicsDevice.Clear(Color.Black);
            theme.Draw(batches);

            batches.BeginText();
            // Right-aligned to half width plus 320, capped at the screen width, minus 3 pixels; at
            // 1280 by 720 the text ends at x 957 and sits at y 184, 4 pixels below the viewport
            // top.
            Vector2 versionTextPosition = new Vector2(
                Math.Min(engineSystem.PixelWidth, engineSystem.PixelWidth / 2 + 320) - versionTextDimensions.X - 3,
                engineSystem.PixelHeight / 2 - 180 + 4);
            batches.DrawText(smallFont, Program.version, versionTextPosition, Color.White);
            batches.EndText();
        }

        public override void PrepareDrawUI(TimeSpan deltaTime, float updateLerp) { }
        public override void DrawUI(TimeSpan deltaTime, float updateLerp) { }
    }
}
