/*
 * Converts one queued rigged model per update into a spritesheet and texture, writes both to disk,
 * and keeps them so the newest can be drawn. The constructor fills a queue with the base names of
 * the JSON configs found under the content root's Models folder, and fixes the total shown in the
 * UI counter. Update loads that config, runs a new SkeletalToSprite on it, keeps the converter
 * alive in converters (its Output texture is what results holds), then saves the spritesheet and a
 * PNG built from OutputData. DisposeManaged disposes every converter it created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.Physics;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Graphics3D
{
    /// <summary>
    /// The game mode Convert3DAnimations starts: each rigged model in Content/Models is turned into
    /// sprites by SkeletalToSprite, one model per update. A model "name" is given by
    /// Models/name.json, the AnimationConfig list of its animations; the model itself is
    /// Models/name, its skin Models/name_texture, and each animation asset a config names is
    /// Models/asset. Each model's spritesheet file (SpritesheetFile.Save) and texture (PNG) are
    /// written to outputDirectory as name.spritesheet and name.png; they also stay in results while
    /// the mode runs, and the last texture is shown. Like the sandbox, it has no level or other game
    /// systems.
    /// </summary>
    public class Model3DToSpriteConverterWorld : GameSystem, I3DContentLogger
    {
        public const string directory = "Models";
        /// <summary>
        /// Beside Content: the working directory is the exe's.
        /// </summary>
        public const string outputDirectory = "Animations";

        /// <summary>
        /// Entries are only ever added; their textures are the converters' Output, so they stay
        /// usable only until DisposeManaged runs.
        /// </summary>
        public readonly List<(string name, SpritesheetFile spritesheet, Texture2D texture)> results = new List<(string, SpritesheetFile, Texture2D)>();

        /// <summary>
        /// Names still to convert; Update dequeues just one per call, which spreads the conversions
        /// over frames.
        /// </summary>
        private readonly Queue<string> pending = new Queue<string>();
        /// <summary>
        /// Fixed at construction, so after two of five models the counter reads "2 / 5".
        /// </summary>
        private readonly int total;
        private readonly List<SkeletalToSprite> converters = new List<SkeletalToSprite>();
        private readonly double startTime;

        /// <summary>
        /// Measured from construction rather than from engine start.
        /// </summary>
        public override double SecondsSinceStart => engineSystem.time - startTime;
        public override PhysicsSystem Physics => null;
        public override Lighting Lighting => null;
        public override EngineRandom Random => null;
        public override Level Level => null;
        public override ParticleSystemSet AllParticles => null;
        public override AISoundSystem AISoundSystem => null;
        public override VariantEnemy VariantEnemy => null;
        public override Camera Camera => null;
        public override Circuit Circuit => null;
        public override MusicState MusicState => null;
        public override Weather Weather => null;
        public override OverworldState Overworld => null;

        public Model3DToSpriteConverterWorld(EngineSystem system) : base(system)
        {
            startTime = system.time;
            engineSystem.FadeOutEffect.Level = 0;
            string configDirectory = Path.Combine(system.Content.RootDirectory, directory);
            // A missing Models folder leaves the queue empty and total at 0, so Update never
            // converts anything.
            if (Directory.Exists(configDirectory))
            {
                // Only the base name is queued: Models/robot.json becomes "robot", which
                // ContentLoader turns into Models/robot and Models/robot_texture.
                foreach (string file in Directory.GetFiles(configDirectory, "*.json"))
                    pending.Enqueue(Path.GetFileNameWithoutExtension(file));
            }
            total = pending.Count;
            Out.Log("3D models to convert:", total);
        }

        /// <summary>
        /// Binds one model name to its asset paths; its extra spritesheet is always empty and its
        /// extra texture null, so Process is given nothing extra.
        /// </summary>
        private class ContentLoader : I3DContentLoader
        {
            private readonly ContentManager content;
            private readonly string name;

            public ContentLoader(ContentManager content, string name)
            {
                this.content = content;
                this.name = name;
            }

            public RiggedModel LoadRiggedModel() => content.Load<RiggedModel>(directory + "/" + name);
            public Texture2D LoadTexture() => content.Load<Texture2D>(directory + "/" + name + "_texture");
            /// <summary>
            /// The animation path is loaded exactly as given, without the Models prefix or the
            /// model name.
            /// </summary>
            public SkeletalAnimation LoadSkeletalAnimation(string path) => content.Load<SkeletalAnimation>(path);
            public Texture2D LoadExtraSpritesheetTexture() => null;
            public SpritesheetFile LoadExtraSpritesheet() => new SpritesheetFile();
        }

        /// <summary>
        /// The converter passes string.Format placeholders, so the message is formatted here before
        /// Out.Log.
        /// </summary>
        public void Log(string str, params object[] param)
        {
            Out.Log(string.Format(str, param));
        }

        public override void Update()
        {
            // Once the queue is empty this returns at once, and Draw keeps showing the last
            // result.
            if (pending.Count == 0)
                return;
            string name = pending.Dequeue();
            // The config is read straight from the file on disk, not through the ContentManager.
            var configs = engineSystem.JsonUtils.ReadJsonFromFile<AnimationConfig[]>(Path.Combine(engineSystem.Content.RootDirectory, directory, name + ".json"));
            var loader = new ContentLoader(engineSystem.Content, name);
            // Each model keeps its converter, which owns the output texture.
            var converter = new SkeletalToSprite(engineSystem.GraphicsDevice) { logger = this, animationDirectory = directory };
            converters.Add(converter);
            converter.LoadAnimations(loader, configs);
            var spritesheet = converter.Process(loader.LoadExtraSpritesheet(), loader.LoadExtraSpritesheetTexture());
            results.Add((name, spritesheet, converter.Output));
            // Relative, so it resolves against the working directory; an existing directory is
            // left as it is.
            Directory.CreateDirectory(outputDirectory);
            string spritesheetPath = Path.GetFullPath(Path.Combine(outputDirectory, name + ".spritesheet"));
            string texturePath = Path.GetFullPath(Path.Combine(outputDirectory, name + ".png"));
            spritesheet.Save(spritesheetPath);
            // The PNG is written from a new texture filled with OutputData, which is disposed
            // along with the file stream once saved.
            using (var texture = new Texture2D(engineSystem.GraphicsDevice, converter.Output.Width, converter.Output.Height))
            using (var stream = File.Create(texturePath))
            {
                texture.SetData(converter.OutputData);
                texture.SaveAsPng(stream, texture.Width, texture.Height);
            }
            Out.Log("Converted", name, "to", spritesheetPath, "and", texturePath);
        }

        public override void OnFinishLoading()
        {
            engineSystem.FadeOutEffect.Level = 0;
        }

        public override void SetPixelResolution(int pixelWidth, int pixelHeight)
        {
        }

        public override void PhysicsUpdate()
        {
        }

        public override void PrepareDraw(TimeSpan deltaTime, float updateLerp)
        {
        }

        public override void Draw(TimeSpan deltaTime, float updateLerp)
        {
            if (results.Count == 0)
                return;
            var texture = results[results.Count - 1].texture;
            // The smaller ratio fits both axes and keeps the aspect: a 1024x512 texture on a
            // 320x180 screen gives min(0.3125, 0.3516) = 0.3125.
            float scale = Math.Min(engineSystem.PixelWidth / (float)texture.Width, engineSystem.PixelHeight / (float)texture.Height);
            var batches = engineSystem.Batches;
            // Point sampling keeps the sprite pixels sharp when scaled.
            batches.BeginSprite(SamplerState.PointClamp, null, null);
            batches.spriteBatch.Draw(texture, Vector2.Zero, null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            batches.EndSprite();
        }

        public override void PrepareDrawUI(TimeSpan deltaTime, float updateLerp)
        {
        }

        public override void DrawUI(TimeSpan deltaTime, float updateLerp)
        {
            var batches = engineSystem.Batches;
            batches.BeginText();
            // The shared tmpString builder is cleared and reused each frame.
            var text = engineSystem.tmpString.Clear().Append("3D animations converted: ").Append(results.Count).Append(" / ").Append(total);
            // Drawn 14 pixels above the bottom edge.
            batches.DrawText(engineSystem.Localization.DefaultFont, text, new Vector2(2, engineSystem.PixelHeight - 14), Color.White);
            batches.EndText();
        }

        protected override void DisposeManaged()
        {
            // The textures in results belong to these converters and are not disposed separately.
            foreach (var converter in converters)
                converter.Dispose();
        }
    }
}
