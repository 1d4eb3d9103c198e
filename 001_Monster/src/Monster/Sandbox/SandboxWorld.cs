/*
 * Runs a minimal game system with no physics, lighting, level, camera or other world subsystems,
 * used to display one piece of glyphed text. The constructor shows the UI layer, zeroes the fade
 * effect and builds the text. Update rebuilds the text on every tick from a fixed mix of strings
 * and key-code glyphs, and Draw renders it over a red rectangle sized by its measurement. Elapsed
 * time is counted from construction using the engine clock.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Scene;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Overworld;
using Monster.Physics;
using Monster.Sounds;

namespace Monster.Sandbox
{
    public class SandboxWorld : GameSystem
    {
        private readonly EngineRandom random;
        private readonly double startTime;
        private GlyphedString glyphedString;

        /// <summary>
        /// Engine time minus the engine time captured at construction.
        /// </summary>
        public override double SecondsSinceStart => engineSystem.time - startTime;

        public override PhysicsSystem Physics => null;

        public override Lighting Lighting => null;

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

        public SandboxWorld(EngineSystem system) : base(system)
        {
            engineSystem.isUILayerVisible = true;
            random = new EngineRandom();

            startTime = system.time;
            engineSystem.FadeOutEffect.Level = 0;


            // While the engine is still loading, the fade reset here is not run and waits for the
            // OnFinishLoading override.
            if (!system.IsLoading)
            {
                OnFinishLoading();
            }

            glyphedString = new GlyphedString(system, 16);
            // AppendParseNL is given strings with embedded newline characters, while Update builds
            // the same content through Append with explicit flags.
            glyphedString.Begin(system.Localization.DefaultFont)
                .AppendParseNL("Ala ma kota\na kot ma psa")
                .AppendParseNL("Mam dużego: ")
                .Append(GameKeyCode.DPadLeft)
                .AppendParseNL(" tekst\n")
                .Append(GameKeyCode.CapsLock)
                .AppendParseNL(" Kraboburgery ")
                .Append(GameKeyCode.MouseMove)
                .Append(GameKeyCode.LeftStickMove);
        }

        public override void OnFinishLoading()
        {
            engineSystem.FadeOutEffect.Level = 0;
        }

        protected override void DisposeManaged()
        {

        }

        public override void SetPixelResolution(int pixelWidth, int pixelHeight)
        {
           
        }

        public override void Update()
        {
            // Each tick calls Begin with the default font and then appends the same sequence of
            // text and key glyphs.
            glyphedString.Begin(engineSystem.Localization.DefaultFont)
                .Append("Ala ma kota", true)
                .Append("a kot ma psa", false)
                .Append("Mam dużego: ", false)
                .Append(GameKeyCode.DPadLeft)
                .Append(" tekst", true)
                .Append(GameKeyCode.CapsLock)
                .Append(" Kraboburgery ", false)
                .Append(GameKeyCode.MouseMove)
                .Append(GameKeyCode.LeftStickMove);
        }

        public override void PhysicsUpdate()
        {

        }

        public override void PrepareDraw(TimeSpan deltaTime, float updateLerp)
        {
           
        }

        public override void Draw(TimeSpan deltaTime, float updateLerp)
        {
            var sprites = engineSystem.Batches;
            var pos = new Vector2(120, 200);

            // The pixel and text batches are begun together and ended in reverse order.
            sprites.BeginFastSpritePixel();
            sprites.BeginText();

            var size = glyphedString.Measurement;
           
            // The red rectangle covers the measured size from the text's origin, so any gap
            // between the measurement and the drawn glyphs shows around the text.
            sprites.pixelBatch.PutRect(new FloatRect(pos, size), Color.Red);
            glyphedString.Draw(sprites, pos, Color.White);


            sprites.EndText();
            sprites.EndFastSpritePixel();
        }

        public override void PrepareDrawUI(TimeSpan deltaTime, float updateLerp)
        {
            
        }

        public override void DrawUI(TimeSpan deltaTime, float updateLerp)
        {
           
        }
    }
}
