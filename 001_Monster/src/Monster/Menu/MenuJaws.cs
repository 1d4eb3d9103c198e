/*
 * Renders an animated menu backdrop of mouth, teeth, muscle and spit sprites, plus a segmented
 * tongue that chases the mouse, and drives two sound sources. The constructor loads every asset
 * and Start arms the intro. From then on Draw advances an intro sweep that slides the sprites into
 * place, and Update waits for that sweep to reach 1 before starting random twitches. Update and
 * Draw feed each other: Update computes per-segment tongue directions that Draw interpolates, and
 * Draw writes the tongue tip that the next Update uses for aiming and for the tongue sound's
 * position.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Gameplay;
using Monster.Graphics;
using Monster.HotReload;
using Monster.Menu.Panels;
using Monster.Physics;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Menu
{
    public class MenuJaws : MenuTheme
    {
        /// <summary>
        /// Shader for both twitching sprite passes, and the texture bound to its TwitchMap
        /// parameter; each reload re-runs the matching OnHotReload handler.
        /// </summary>
        readonly HotReloadMonoAsset<Effect> twitchingMeat;
        readonly HotReloadMonoAsset<Texture2D> twitchMap;

        /// <summary>
        /// Handles into the current effect; TwitchingMeat_OnHotReload fetches them again whenever
        /// the effect is replaced.
        /// </summary>
        EffectParameter twitchMatrixParameter;
        EffectParameter twitchSpriteParameter;
        EffectParameter twitchMapParameter;
        EffectParameter twitchTimeParameter;
        
        readonly GameSystem game;

        readonly Sprite menuMuscleFront;
        readonly Sprite menuMuscleMiddle;
        readonly Sprite menuTeethMiddle;
        readonly Sprite menuTeethBackground0;
        readonly Sprite menuTeethBackground1;
        readonly Sprite menuTeethBackground2;
        readonly Sprite menuMouthsBackground;
        readonly Sprite menuSpit;
        readonly SpriteCollection menuTongue;
        
        /// <summary>
        /// One placed sprite with an eased offset along animationDirection: it is drawn at center +
        /// position + animationDirection * currentAnimation, and currentAnimation chases animation.
        /// </summary>
        class SpriteConfiguration
        {
            readonly Sprite sprite;
            readonly Vector2 position;
            readonly Vector2 animationDirection;
            readonly Vector2 rotation;
            readonly float scaleX;
            readonly float scaleY;
            readonly Color color;
            float currentAnimation;
            float animation;
            
            public SpriteConfiguration(Sprite sprite, Vector2 position, Color color, Vector2 animationDirection, float angle = 0, float scaleX = 1, float scaleY = 1)
            {
                this.sprite = sprite;
                this.position = position;
                this.animationDirection = animationDirection;
                // The angle is in degrees and becomes a (cos, -sin) direction for DrawRotated, so
                // -90 gives (0, 1) and the default 0 gives (1, 0).
                float radians = angle * MathHelper.Pi / 180f;
                rotation = new Vector2(MathF.Cos(radians), -MathF.Sin(radians));
                animation = 0;
                this.color = color;
                this.scaleX = scaleX;
                this.scaleY = scaleY;
            }

            /// <summary>
            /// Sets both the drawn value and the target, so the sprite jumps with no easing; the
            /// intro uses this.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void SetAnimation(float animation)
            {
                this.animation = currentAnimation = animation;
            }

            /// <summary>
            /// Sets only the target, so DrawSprite eases toward it over later frames; random
            /// twitches use this.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void SetAnimationTarget(float animation)
            {
                this.animation = animation;
            }

            /// <summary>
            /// Each call closes min(1, 11 * delta) of the gap. At delta 1/60 that is about 18%, so
            /// easing from 0 to 10 moves about 1.8 in the first frame; a delta of 1/11 second or
            /// more snaps, and a delta of 0 freezes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void DrawSprite(FastSpriteBatch batch, Vector2 relativePosition, double delta)
            {
                currentAnimation += (float)((animation - currentAnimation) * Math.Min(1, 11 * delta));
                sprite.DrawRotated(relativePosition + position + animationDirection * currentAnimation, rotation, color, scaleX, scaleY);
            }
        }

        /// <summary>
        /// A single float sets the spit's gray level, and 1 minus that float is added to its
        /// stretch, so 0.7 gives gray 0.7 and a stretch that starts 0.3 further along.
        /// </summary>
        class SpitConfiguration
        {
            readonly Sprite sprite;
            readonly Vector2 position;
            readonly Vector2 rotation;
            readonly float scaleOffset;
            readonly Color color;

            public SpitConfiguration(Sprite sprite, Vector2 position, float angle, float color)
            {
                this.sprite = sprite;
                this.position = position;
                float radians = angle * MathHelper.Pi / 180f;
                scaleOffset = 1f - color;
                this.color = new Color(color, color, color);
                rotation = new Vector2(MathF.Cos(radians), -MathF.Sin(radians));
            }

            /// <summary>
            /// For the 0.7 spit at intro 0.2, stretch is 0.5: x scale 0.9, y scale 1 - 0.65 = 0.35,
            /// and the position is scaled by 1.5. From a stretch of about 0.77 upward, the y scale
            /// clamps to 0.
            /// </summary>
            public void DrawSpit(FastSpriteBatch batch, Vector2 relativePosition, float stretch)
            {
                stretch += scaleOffset;
                float m = MathHelper.Clamp(1f - stretch * 1.3f, 0, 1);
                sprite.DrawRotated(
                    relativePosition + position * (1 + stretch), rotation, color, stretch * 1.8f, m);
            }
        }
        
        /// <summary>
        /// Order matters: entries up to backgroundLayerIndex (the mouth and four gray teeth) are
        /// drawn behind the spit and the rest in front, and the index also sets each sprite's intro
        /// timing in GetAnim.
        /// </summary>
        readonly SpriteConfiguration[] spritesToDisplay;
        readonly SpitConfiguration[] spitToDisplay;

        /// <summary>
        /// End of the last tongue segment in pixels, written by DrawTongue and read by the next
        /// Update; it holds its default until the tongue is first drawn.
        /// </summary>
        Vector2 tongueTip;
        
        /// <summary>
        /// One unit direction per segment; the previous step's values let DrawTongue blend between
        /// updates with batches.lerp.
        /// </summary>
        readonly Vector2[] oldTongueAngles;
        readonly Vector2[] tongueAngles;
        
        /// <summary>
        /// Start arms the delay, and Draw advances initAnimation toward 1 only once the delay is
        /// over; that value drives the slide-in, the spit and the tongue's growth.
        /// </summary>
        readonly TimeTracker initAnimationDelay;
        readonly SweepFloat initAnimation;
        readonly SweepFloat twitchOffset1;
        readonly SweepFloat twitchOffset2;

        readonly SoundDescription menuSoundDescription;
        readonly SoundDescription menuTongueDescription;

        readonly SoundSource menuSound;
        readonly SoundSource menuTongueSound;

        readonly int backgroundLayerIndex;

        bool isAnimationCompleted;
        public override bool IsAnimationCompleted => isAnimationCompleted;
        
        public MenuJaws(GameSystem game)
        {
            this.game = game;
            
            menuMuscleFront = game.Engine.Sprites["MenuJaw/menu_muscle_front"].Sprite;
            menuMuscleMiddle = game.Engine.Sprites["MenuJaw/menu_muscle_middle"].Sprite;
            menuTeethMiddle = game.Engine.Sprites["MenuJaw/menu_teeth_middle"].Sprite;
            menuTeethBackground0 = game.Engine.Sprites["MenuJaw/menu_teeth_background_0"].Sprite;
            menuTeethBackground1 = game.Engine.Sprites["MenuJaw/menu_teeth_background_1"].Sprite;
            menuTeethBackground2 = game.Engine.Sprites["MenuJaw/menu_teeth_background_2"].Sprite;
            menuMouthsBackground = game.Engine.Sprites["MenuJaw/menu_mouths_background"].Sprite;
            menuSpit = game.Engine.Sprites["MenuJaw/menu_spit"].Sprite;
            menuTongue = game.Engine.Sprites["MenuJaw/menu_tongue"];

            Color color = new Color(0.71f, 0.71f, 0.71f);
            
            // A negative scale mirrors a sprite, so each left/right pair reuses one texture, with
            // opposite animation directions.
            spritesToDisplay = new[] {
                new SpriteConfiguration(menuMouthsBackground, new Vector2(-19, 0), color, Vector2.Zero),
                new SpriteConfiguration(menuTeethBackground1, new Vector2(-37, -154), color, new Vector2(-0.5f, 0.5f), -90),
                new SpriteConfiguration(menuTeethBackground0, new Vector2(23, 92), color, new Vector2(0.2f, 1)),
                new SpriteConfiguration(menuTeethBackground1, new Vector2(-113, 95), color, new Vector2(-0.2f, 1)),
                new SpriteConfiguration(menuTeethBackground2, new Vector2(60, -102), color, new Vector2(0.5f, -0.5f)),
                new SpriteConfiguration(
                    menuTeethMiddle, new Vector2(99, 43), Color.White, new Vector2(1.5f, 0.5f), 0, -1, -1),
                new SpriteConfiguration(
                    menuTeethBackground0, new Vector2(66, 190), Color.White, new Vector2(1.2f, 0.8f),
                    -15, 1, 1),
                new SpriteConfiguration(
                    menuTeethMiddle, new Vector2(-98, -43), Color.White, new Vector2(-1.5f, -0.5f)),
                new SpriteConfiguration(
                    menuTeethBackground0, new Vector2(-65, -190), Color.White, new Vector2(-1.2f, -0.8f), -15, -1, -1),
                new SpriteConfiguration(menuMuscleMiddle, new Vector2(-211, 23), Color.White, new Vector2(-1, 0)),
                new SpriteConfiguration(menuMuscleMiddle, new Vector2(217, 23), Color.White, new Vector2(1, 0), 0, -1),
                new SpriteConfiguration(menuMuscleFront, new Vector2(-194, 27), Color.White, new Vector2(-2, 0)),
                new SpriteConfiguration(menuMuscleFront, new Vector2(193, 27), Color.White, new Vector2(2, 0), 0, -1)
            };
            
            spitToDisplay = new[] {
                new SpitConfiguration(menuSpit, new Vector2(20, -10), 24, 0.7f),
                new SpitConfiguration(menuSpit, new Vector2(-20, 10), -24, 0.8f),
                new SpitConfiguration(menuSpit, new Vector2(-30, 25), -12f, 1f),
                new SpitConfiguration(menuSpit, new Vector2(16, -25), 12, 1f),
            };

            backgroundLayerIndex = 4;

            // Each handler is called once right after subscribing, so the parameters exist before
            // the first Draw. The effect must load first, because its handler creates
            // twitchMapParameter and skips the map while twitchMap is still null.
            twitchingMeat = game.Engine.HotReloadManager.LoadWatched<Effect>(@"Effects/Objects/TwitchingMeat");
            twitchingMeat.OnHotReload += TwitchingMeat_OnHotReload;
            TwitchingMeat_OnHotReload(twitchingMeat);
            twitchMap = game.Engine.HotReloadManager.LoadWatched<Texture2D>(@"Textures/MenuJawTwitchMap");
            twitchMap.OnHotReload += TwitchMap_OnHotReload;
            TwitchMap_OnHotReload(twitchMap);

            initAnimationDelay = new TimeTracker(game.Engine, 0.6f);
            twitchOffset1 = new SweepFloat(game.Engine, 0, 2);
            twitchOffset2 = new SweepFloat(game.Engine, 0, 1);
            initAnimation = new SweepFloat(game.Engine, 0, 2) {target = 1};

            // Starting at UnitX points the tongue right and gives the first blend nonzero
            // directions.
            oldTongueAngles = new Vector2[menuTongue.Count];
            tongueAngles = new Vector2[menuTongue.Count];
            for (int i = 0; i < tongueAngles.Length; i++)
            {
                oldTongueAngles[i] = Vector2.UnitX;
                tongueAngles[i] = Vector2.UnitX;
            }
            
            isAnimationCompleted = false;

            menuSound = new SoundSource(game.SoundSystem, game.AISoundSystem);
            menuSoundDescription = game.SoundSystem.FindSoundDescription("interface_sounds/menu_jaws");
            menuTongueSound = new SoundSource(game.SoundSystem, game.AISoundSystem);
            menuTongueDescription = game.SoundSystem.FindSoundDescription("interface_sounds/menu_tongue");
        }

        /// <summary>
        /// HasStarted gates the intro sweep, the twitch sweeps and the nonzero delta that Draw
        /// passes to DrawSprite.
        /// </summary>
        public override void Start()
        {
            initAnimationDelay.Set();
            HasStarted = true;
            menuSound.PlaySound(menuSoundDescription);
            menuTongueSound.PlaySound(menuTongueDescription);
            game.Engine.Music.Play(MusicLayerType.BACKGROUND, "music/levels/menu");
        }

        protected override void DisposeManaged()
        {
            twitchingMeat.Dispose();
            twitchMap.Dispose();

            menuSound.Stop();
            menuSound.ReleaseNow();
            menuTongueSound.Stop();
            menuTongueSound.ReleaseNow();
        }

        void TwitchMap_OnHotReload(HotReloadMonoAsset<Texture2D> asset)
        {
            twitchMapParameter.SetValue(asset.Asset);
        }

        /// <summary>
        /// Fetches all four handles from the new effect and binds the current twitch map to it.
        /// </summary>
        void TwitchingMeat_OnHotReload(HotReloadMonoAsset<Effect> asset)
        {
            twitchMatrixParameter = asset.Asset.Parameters["WorldViewProjection"];
            twitchSpriteParameter = asset.Asset.GetTextureParameter("Texture");
            twitchMapParameter = asset.Asset.GetTextureParameter("TwitchMap");
            twitchTimeParameter = asset.Asset.Parameters["Time"];

            if (twitchMap != null) {
                twitchMapParameter.SetValue(twitchMap.Asset);
            }
        }

        public override void Update()
        {
            int pixelWidth = game.Engine.PixelWidth;
            int pixelHeight = game.Engine.PixelHeight;
            // Maps the tip to roughly -100 to 100 per axis around the screen center. On a 640-wide
            // screen, x 480 becomes (480 - 320) * 200 / 640 = 50, which is then doubled and offset
            // by the listener position.
            Vector2 tongueTipPosition = tongueTip - new Vector2(pixelWidth * 0.5f, pixelHeight * 0.5f);
            tongueTipPosition *= new Vector2(200f / pixelWidth, 200f / pixelHeight);
            ulong time = game.Engine.CurrentPhysicsFrame;
            
            menuSound.Update();
            menuTongueSound.Update(tongueTipPosition * 2 + game.SoundSystem.ListenerPosition);
            
            // The intro ends when initAnimation is exactly 1; GetAnim gives 1 there, so snapping
            // the offsets to 0 causes no visible jump.
            if (!isAnimationCompleted && initAnimation.current == 1f)
            {
                isAnimationCompleted = true;
                for (int i = 0; i < spritesToDisplay.Length; i++)
                {
                    spritesToDisplay[i].SetAnimation(0);
                }
            }

            // A twitch starts only after the intro, once both sweeps rest, and on physics frames
            // divisible by 137 or 257 (such as 137, 257 or 274).
            if (twitchOffset1.current == twitchOffset1.target && twitchOffset2.current == twitchOffset2.target &&
                isAnimationCompleted)
            {
                if (time % 137 == 0 || time % 257 == 0)
                {
                    // Past 2, current has just reached 2 and is reset to 0; because Draw wraps the
                    // offset modulo 2, the Time value stays the same.
                    SweepFloat target = game.Random.Next(2) == 0 ? twitchOffset1 : twitchOffset2;
                    target.target += 1;
                    if (target.target > 2)
                    {
                        target.current = 0;
                        target.target = 1;
                    }

                    int index = game.Random.Next(0, spritesToDisplay.Length);
                    spritesToDisplay[index].SetAnimationTarget(game.Random.NextFloatRange(0f, 10f));
                }
            }

            // Aim from the tip toward the mouse, with a wobble of radius 110 at two rates, then
            // normalized.
            Vector2 position = (game.Engine.Input.ScreenMousePosition - tongueTip);
            position += new Vector2(
                EngineMath.QuickCos(game.Engine.time * 17.3),
                EngineMath.QuickSin(game.Engine.time * 9.5)) * 110;
            position = position.SafeNormalize();
            
            // Works from the tip back to the root: each segment turns 18% toward the direction
            // handed to it and hands its own result to the segment before it, so the root lags
            // behind the tip.
            for (int i = tongueAngles.Length - 1; i >= 0; i--)
            {
                oldTongueAngles[i] = tongueAngles[i];
                position = tongueAngles[i]  + (position - tongueAngles[i]) * 0.18f;
                position = position.SafeNormalize();
                tongueAngles[i] = position;
            }
        }

        /// <summary>
        /// A cubic Hermite curve from 0 to 1 with start slope 4 - 0.12i and end slope 0.4 - 0.05i,
        /// so later sprites start slower. For i = 0 at 0.5 it gives about 0.95, which becomes an
        /// offset of -80 * 0.05 = -4.
        /// </summary>
        private float GetAnim(int i)
        {
            return MathHelper.Hermite(0, 4 - 0.12f * i, 1, 0.4f - 0.05f * i, initAnimation.current);
        }

        public override void Draw(BatchManager batches)
        {
            Vector2 center = new Vector2(game.Engine.PixelWidth * 0.5f, game.Engine.PixelHeight * 0.5f);

            // During the intro, Draw sets every offset directly, starting 80 units back along each
            // sprite's animationDirection.
            if (!isAnimationCompleted)
            {
                if (HasStarted && initAnimationDelay.IsFinished)
                {
                    initAnimation.ProcessLinear();
                }
                for (int i = 0; i < spritesToDisplay.Length; i++)
                {
                    spritesToDisplay[i].SetAnimation(-80f * (1f - GetAnim(i)));
                }
            }

            double delta = HasStarted ? batches.deltaTime.TotalSeconds : 0;
            
            if (HasStarted) {
                twitchOffset1.ProcessLinear();
                twitchOffset2.ProcessLinear();
            }
            
            // Sampler 0 is point and sampler 1 is linear for the effect passes; both return to
            // point before the tongue.
            game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
            game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;

            // The back pass uses twitchOffset1 and the front pass twitchOffset2, so the two layers
            // twitch apart.
            twitchTimeParameter.SetValue((float)((batches.time + twitchOffset1.current) % 2));
            batches.BeginFastSprite(twitchingMeat.Asset, twitchMatrixParameter, twitchSpriteParameter);
            
            for (int i = 0; i <= backgroundLayerIndex; i++)
            {
                spritesToDisplay[i].DrawSprite(batches.fastSpriteBatch, center, delta);
            }
            batches.EndFastSprite();

            // Spit appears only during the intro, between the back and front layers.
            if (!isAnimationCompleted)
            {
                batches.BeginFastSprite();
            
                for (int i = 0; i < spitToDisplay.Length; i++)
                {
                    spitToDisplay[i].DrawSpit(batches.fastSpriteBatch, center, initAnimation.current);
                }
            
                batches.EndFastSprite();
            }

            twitchTimeParameter.SetValue((float)((batches.time + twitchOffset2.current) % 2));
            batches.BeginFastSprite(twitchingMeat.Asset, twitchMatrixParameter, twitchSpriteParameter);
            
            for (int i = backgroundLayerIndex + 1; i < spritesToDisplay.Length; i++)
            {
                spritesToDisplay[i].DrawSprite(batches.fastSpriteBatch, center, delta);
            }
            
            batches.EndFastSprite();
            
            game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
            game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
            
            DrawTongue(batches, center);
        }

        void DrawTongue(BatchManager batches, Vector2 center)
        {
            // The tongue grows only in the second half of the intro: current 0.75 gives animation
            // 0.5, a half-width of 31 and segment lengths from 4.5 to 8.5.
            float animation = (float) Math.Max(0, initAnimation.current * 2 - 1);
            if (animation == 0) return; 
            
            float size = 25f + 12f * animation;
            float sFrom = 9f * animation, sTo = 17f * animation;
            
            batches.BeginFastSprite();
            
            Vector2 a0 = Vector2.Lerp(oldTongueAngles[0], tongueAngles[0], batches.lerp);
            Vector2 oldOffset = new Vector2(a0.Y, -a0.X) * size;

            int count = menuTongue.Count;
            float oneOverCount = 1f / (count - 1);
            // Each quad spans from the previous joint to center + angle * t, with edges
            // perpendicular to the directions on either side, so neighboring quads share an edge;
            // the segment length rises linearly from sFrom to sTo.
            for (int i = 0; i < count; i++)
            {
                float t = MathHelper.Lerp(sFrom, sTo, i * oneOverCount);
                Vector2 angle = Vector2.Lerp(oldTongueAngles[i], tongueAngles[i], batches.lerp);
                Vector2 nextOffset = new Vector2(angle.Y, -angle.X) * size;
                Vector2 bottomRight = center + angle * t;
                menuTongue[i].DrawQuad(center - oldOffset, bottomRight - nextOffset, bottomRight + nextOffset, center + oldOffset, Color.White);
                center = bottomRight;
                a0 = angle;
                oldOffset = nextOffset;
            }

            // This endpoint aims the next Update and places the tongue sound.
            tongueTip = center;
            
            batches.EndFastSprite();
        }
    }
}
