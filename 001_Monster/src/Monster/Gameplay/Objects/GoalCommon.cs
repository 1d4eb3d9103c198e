/*
 * Draws the shared parts of a goal object: up to three indicator bulbs with their lights, a
 * layered wobbling background, and a large red light whose bounds join the goal's bounding box
 * once it has been drawn. The constructor fetches every sprite, light and sound once, and the
 * methods only position and draw them. Draw and DestroyBulb use the same layout: they clamp the
 * bulb count to 1..3 and place the bulbs at fixed offsets, so a given beaten count picks the same
 * bulb in both. DrawAnusLight sets the flag that GetAABB reads, so the extra bounds appear only
 * after that call.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class GoalCommon
    {
        #region Fields

        private readonly GameSystem                     game;
        private readonly SpriteCollection               breachSprites;
        private readonly Sprite                         goalActivatedBackground;
        private readonly SoundDescription               destructionSound;
        private readonly Light                          openLight;
        /// <summary>
        /// One light per bulb slot, in left, right, top order for the two- and three-bulb layouts.
        /// Separate instances let each intact bulb in one Draw call keep its own position.
        /// </summary>
        private readonly Light[]                        lights = new Light[3];

        /// <summary>
        /// Set by DrawAnusLight and never cleared in this class, so after the first call GetAABB
        /// keeps including the open light's bounds.
        /// </summary>
        private bool                                    wasDrawn;

        #endregion

        #region Constructors

        public GoalCommon(GameSystem game)
        {
            this.game = game;

            this.lights[0]          = CreateIndicatorLight(game);
            this.lights[1]          = CreateIndicatorLight(game);
            this.lights[2]          = CreateIndicatorLight(game);
            // Created at the origin; DrawAnusLight moves it and rescales its intensity on every
            // call.
            this.openLight          = new Light(game, game.Lighting, Vector2.Zero, 400.0f, 16.0f, Color.Red, true, 0.8f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
            this.goalActivatedBackground = game.Engine.Sprites["Objects/goal_activated_background"].Sprite;
            // Frame 0 of this collection is drawn for a beaten bulb and frame 1 for an intact one.
            this.breachSprites      = game.Engine.Sprites["Objects/goal_security_indicator"];
            this.destructionSound   = game.SoundSystem.FindSoundDescription("sounds/demolition/lamp_hit");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns ownAABB, widened by the open light's bounds through UpdateAdd only if
        /// DrawAnusLight has run at least once.
        /// </summary>
        public AABB GetAABB(AABB ownAABB)
        {
            if (this.wasDrawn)
            {
                ownAABB.UpdateAdd(this.openLight.aabb);
                return ownAABB;
            }
            else
                return ownAABB;
        }

        public void DrawAnus(BatchManager batches, Vector2 position)
        {
            // bgoffset moves up to 2 units on each axis, because cos and sin run at slightly
            // different rates. bgcolor swings between -0.06 and -0.02: cos gives -1..1, minus 2
            // gives -3..-1, and times 0.02 gives that range.
            var bgoffset = new Vector2((float)Math.Cos(batches.time * 1.4f), (float)Math.Sin(batches.time * 1.3f)) * 2.0f;
            var bgcolor  = ((float)Math.Cos(batches.time * 4.2f) - 2.0f) * 0.02f;
            // Four copies of the background are layered from dark to white, each shifted by a
            // different share of bgoffset; the last moves the full amount in the opposite
            // direction. Their two trailing arguments are nudged by bgcolor with alternating
            // signs.
            this.goalActivatedBackground.Draw(position - bgoffset * 0.25f, new Color(0.2f, 0.2f, 0.2f), -0.25f - bgcolor, -0.25f + bgcolor);
            this.goalActivatedBackground.Draw(position - bgoffset * 0.5f, new Color(0.3f, 0.3f, 0.3f), -0.5f + bgcolor, 0.5f - bgcolor);
            this.goalActivatedBackground.Draw(position - bgoffset * 0.7f, Color.Gray,                 0.8f - bgcolor, -0.8f + bgcolor);
            this.goalActivatedBackground.Draw(position + bgoffset,        Color.White,                1.0f + bgcolor,   0.9f - bgcolor);
        }

        public void DrawAnusLight(Vector2 position, float progress)
        {
            // Intensity scales linearly with progress, e.g. progress 0.5 gives 0.4; progress is
            // not clamped here.
            this.openLight.intensity = 0.8f * progress;
            this.openLight.Position  = position;
            this.game.Lighting.DrawLight(this.openLight);
            this.wasDrawn            = true;
        }

        /// <summary>
        /// Sparks at one bulb: the one with index beaten - 1 in layout order (top; left, right;
        /// left, right, top), which is the last bulb Draw shows as broken for the same beaten and
        /// max. A beaten of zero or less does nothing, and a beaten above max acts as max, e.g. max
        /// 2, beaten 5 sparks at the right bulb.
        /// </summary>
        public void DestroyBulb(Vector2 position, int beaten, int max)
        {
            // Clamps the layout to 1..3 bulbs, e.g. 0 becomes 1 and 5 becomes 3, matching Draw.
            max = Math.Max(1, Math.Min(3, max));

            switch (max)
            {
                case 1:
                {
                    var posTop   = position + new Vector2(0, -44); 
                    if (beaten > 0)
                    {
                        this.Spark(posTop);
                        break;
                    }
                    break;
                }
                case 2:
                {
                    var posLeft  = position + new Vector2(-54, 0);
                    var posRight = position + new Vector2(54, 0);
                    if (beaten > 1)
                    {
                        this.Spark(posRight);
                        break;
                    }
                    else if (beaten > 0)
                    {
                        this.Spark(posLeft);
                        break;
                    }
                    break;
                }
                case 3:
                {
                    var posLeft  = position + new Vector2(-54, 0);
                    var posRight = position + new Vector2(54, 0);
                    var posTop   = position + new Vector2(0, -44);
                    // The counts are checked from highest down, so only one bulb sparks per call:
                    // max 3, beaten 2 sparks at the right bulb.
                    if (beaten > 2)
                    {                    
                        this.Spark(posTop);
                        break;
                    }
                    else if (beaten > 1)
                    {                      
                        this.Spark(posRight);
                        break;
                    }
                    else if (beaten > 0)
                    {                    
                        this.Spark(posLeft);
                        break;
                    }
                    break;
                }
            }            
        }

        /// <summary>
        /// Spawns a discharge from the bulb toward a random point up to 48 units away, plus smoke
        /// and sparks, and plays the destruction sound, all at the bulb's position.
        /// </summary>
        private void Spark(Vector2 position)
        {
            var direction = game.Random.OnUnitCircle();
            var sparkTo = position + game.Random.InsideUnitCircle() * 48.0f;
            game.AllParticles.SpawnDischarge(position, sparkTo, direction, Vector2.Zero, 96, 1.0f, 1.0f, 0);
            game.AllParticles.Smoke.Explode(position, 10, 0.4f, Vector2.Zero, 1.0f, 1.0f);
            game.AllParticles.Sparks.Explode(position, 50, 1.9f, Vector2.Zero, 1.0f, 1.0f);
            this.game.SoundSystem.PlayOneShot(position, 1.0f, destructionSound);
        }

        /// <summary>
        /// Draws every bulb of the clamped layout. Bulb i (left, right, top order) counts as broken
        /// when beaten &gt; i and gets frame 0 with no light; otherwise it gets frame 1 and its
        /// indicator light is moved there and drawn. Example: max 3, beaten 1 draws left broken,
        /// and right and top lit by lights[1] and lights[2].
        /// </summary>
        public void Draw(BatchManager batches, Vector2 position, int beaten, int max)
        {
            max = Math.Max(1, Math.Min(3, max));

            switch (max)
            {
                case 1:
                {
                    // The single-bulb layout uses the top slot but lights[0].
                    var posTop   = position + new Vector2(0, -44); 
                    if (beaten > 0)
                    {
                        breachSprites[0].Draw(posTop, Color.White);                        
                    }
                    else
                    {
                        breachSprites[1].Draw(posTop, Color.White);
                        lights[0].Position = posTop;
                        game.Lighting.DrawLight(lights[0]);
                    }
                    break;
                }
                case 2:
                {
                    var posLeft  = position + new Vector2(-54, 0);
                    var posRight = position + new Vector2(54, 0);

                    if (beaten > 0)
                    {                        
                        breachSprites[0].Draw(posLeft, Color.White);
                    }
                    else
                    {
                        breachSprites[1].Draw(posLeft, Color.White);
                        lights[0].Position = posLeft;
                        game.Lighting.DrawLight(lights[0]);
                    }

                    if (beaten > 1)
                    {                        
                        breachSprites[0].Draw(posRight, Color.White);
                    }
                    else
                    {
                        breachSprites[1].Draw(posRight, Color.White);
                        lights[1].Position = posRight;
                        game.Lighting.DrawLight(lights[1]);
                    }
                    break;
                }
                case 3:
                {
                    var posLeft  = position + new Vector2(-54, 0);
                    var posRight = position + new Vector2(54, 0);
                    var posTop   = position + new Vector2(0, -44);

                    if (beaten > 0)
                    {                        
                        breachSprites[0].Draw(posLeft, Color.White);
                    }
                    else
                    {
                        breachSprites[1].Draw(posLeft, Color.White);
                        lights[0].Position = posLeft;
                        game.Lighting.DrawLight(lights[0]);
                    }

                    if (beaten > 1)
                    {
                        breachSprites[0].Draw(posRight, Color.White);
                    }
                    else
                    {
                        breachSprites[1].Draw(posRight, Color.White);
                        lights[1].Position = posRight;
                        game.Lighting.DrawLight(lights[1]);
                    }

                    if (beaten > 2)
                    {                        
                        breachSprites[0].Draw(posTop, Color.White);
                    }
                    else
                    {
                        breachSprites[1].Draw(posTop, Color.White);
                        lights[2].Position = posTop;
                        game.Lighting.DrawLight(lights[2]);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one small indicator light at the origin; Draw moves it to the bulb's position
        /// before each DrawLight call.
        /// </summary>
        public static Light CreateIndicatorLight(GameSystem game)
        {
            return new Light(game, game.Lighting, Vector2.Zero, 32.0f, 16.0f, new Color(64, 255, 65), false, 0.5f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
        }

        #endregion
    }
}
