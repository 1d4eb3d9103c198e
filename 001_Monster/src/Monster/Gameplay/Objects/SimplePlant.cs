/*
 * Places sprite plants along level walls inside a polygon and animates them with a spring model,
 * wind and physics contacts. InitializeForLoad calls CreatePlants, which scans the foreground
 * collision buckets under the polygon's bounding box and keeps blocking walls that face the
 * config's orientation. Each kept wall gets Plant instances whose sprite, size and offset come
 * from an EngineRandom seeded with the stored seed. Each frame, Update springs every plant's top
 * corners toward their rest points, then adds wind to their velocities when windMul is nonzero.
 * Contacts on each plant's body push those velocities and play a shake sound, throttled by one
 * cooldown shared by the object's plants.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Scene;
using Monster.SaveState;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// A polygonal area in the level whose walls are covered with plants reacting to wind and collisions.
    /// </summary>
    public class SimplePlant : GameObject, ISaveable
    {
        #region Data Model
        /// <summary>
        /// A data model for saving and loading this game object.
        /// </summary>
        public class Data : DataModel<SimplePlant>
        {
            /// <summary>
            /// Bound settings for saving; the plants list is not among them, so InitializeForLoad
            /// regenerates the plants from these values.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)]
            public int seed;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)]
            public int density;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)]
            public float probability;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)]
            public float windMul;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)]
            public SimplePlantSpriteClass spriteClass;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)]
            public Vector2[] polygon;

            /// <summary>
            /// On save.
            /// Don't use this method directly. Instead, call InstantiateForSave() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="entity">The entity to save.</param>
            public override void OnSave(DataInstances instances, SimplePlant entity)
            {
                SaveData(instances, entity);
            }

            /// <summary>
            /// On load.
            /// Don't use this method directly. Instead, call InstantiateForLoad() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="game">The context to load objects into.</param>
            /// <param name="entity">The entity to create when loading.</param>
            public override void OnLoad(DataInstances instances, GameSystem game, SimplePlant entity)
            {
                LoadData(instances, game, entity);
            }
        }
        #endregion

        #region Config
        /// <summary>
        /// Per-class plant setup: sprite keys chosen at random per plant, the collision sound, and
        /// an orientation opposite to the growth direction, since Plant places the top at base
        /// minus orientation times height.
        /// </summary>
        private class Config
        {
            public string[] sprites;
            public string collisionSound;
            public Vector2 orientation;
        }

        /// <summary>
        /// Indexed by (int)spriteClass, so the entry order must match the numeric values of
        /// SimplePlantSpriteClass; UnitY grows plants toward negative Y, while -UnitY hangs roots
        /// toward positive Y.
        /// </summary>
        private static readonly Config[] configurations = new Config[]
        {
            new Config{
                orientation = Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/plant_1", "Objects/plant_2", "Objects/plant_3", "Objects/plant_4",
                    "Objects/plant_5", "Objects/plant_6", "Objects/plant_7", "Objects/plant_8", "Objects/plant_9", "Objects/plant_10",
                    "Objects/plant_11"
                }
            },
            new Config{
                orientation = -Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/root_1", "Objects/root_2", "Objects/root_3", "Objects/root_4", "Objects/root_5"
                }
            },
            new Config{
                orientation = Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/dry_plant_1", "Objects/dry_plant_2", "Objects/dry_plant_3", "Objects/dry_plant_4",
                }
            },
            new Config{
                orientation = Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/dry_grass_1", "Objects/dry_grass_2", "Objects/dry_grass_3", "Objects/dry_grass_4",
                }
            },
            new Config{
                orientation = Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/spruce_1", "Objects/spruce_2", "Objects/spruce_3"
                }
            },
            new Config{
                orientation = Vector2.UnitY,
                collisionSound = "sounds/plants/plants_shake",
                sprites = new string[]
                {
                    "Objects/spruce_snow_1", "Objects/spruce_snow_2", "Objects/spruce_snow_3"
                }
            },
        };
        #endregion

        #region Object Stuff
        //For object creation/loading. This doesn't have to be low-garbage
        /// <summary>
        /// Create a grouping/managing system for these objects.
        /// </summary>
        /// <param name="subtype">The stubtype to use for instantiating the object(s) of this system.</param>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            SimplePlantSystem system = new SimplePlantSystem();
            system.InitializeForLoad(game);
            return system;
        }
        #endregion

        private SimplePlantSpriteClass spriteClass;
        private int seed, density;
        private float probability, windMul;
        private Vector2[] polygon;

        private GameSystem game;
        /// <summary>
        /// One tracker is handed to every Plant of this object, so a shake sound from any plant
        /// delays sounds from all the others.
        /// </summary>
        private TimeTracker soundCooloff;
        private readonly List<Plant> plants = new List<Plant>();
        /// <summary>
        /// Creates an uninitialized instance.
        /// </summary>
        public SimplePlant() : base() { }

        /// <summary>
        /// Requires all settings fields to be set first, either by Initialize or by loading; plants
        /// is not cleared here, so each call appends another full set.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            soundCooloff = new TimeTracker(game.Engine, 0.25f);
            CreatePlants(polygon, probability, windMul, seed, density, spriteClass);
        }

        public SimplePlant Initialize(GameSystem game, Vector2 position, Vector2[] polygon, float probability, int seed, int density, SimplePlantSpriteClass spriteClass, float windMul)
        {
            // Shifts the caller's array in place, so the stored polygon is in world coordinates
            // and the passed array is changed.
            for (int i = 0; i < polygon.Length; i++)
                polygon[i] += position;

            this.spriteClass = spriteClass;
            this.polygon = polygon;
            this.probability = probability;
            this.seed = seed;
            this.density = density;
            this.windMul = windMul;

            InitializeForLoad(game);

            return this;
        }

        private void CreatePlants(Vector2[] polygon, float probability, float windMul, int seed, int density, SimplePlantSpriteClass spriteClass)
        {
            // The box only limits which collision buckets are scanned; polygon membership is
            // tested per bucket below.
            AABB aabb = new AABB();
            for (int i = 0; i < polygon.Length; i++)
            {
                Vector2 point = polygon[i];
                aabb.UpdateIteration(point.X, point.Y);
            }

            EngineRandom rnd = new EngineRandom(seed);
            Layer layer = game.Level.ForegroundLayer;

            Config config = configurations[(int)spriteClass];
            string[] spriteKeys = config.sprites;
            Vector2 orientation = config.orientation;

            // Converts the box to bucket indices, rounding min up and max down before the shift;
            // if bucketSizeBits were 5, a minX of 40.2 gives 41 >> 5 = 1.
            int bucketMinX = ((int)MathF.Ceiling(aabb.minX)) >> Level.bucketSizeBits;
            int bucketMinY = ((int)MathF.Ceiling(aabb.minY)) >> Level.bucketSizeBits;
            int bucketMaxX = ((int)MathF.Floor(aabb.maxX)) >> Level.bucketSizeBits;
            int bucketMaxY = ((int)MathF.Floor(aabb.maxY)) >> Level.bucketSizeBits;

            for (int by = bucketMinY; by <= bucketMaxY; by++)
            {
                for (int bx = bucketMinX; bx <= bucketMaxX; bx++)
                {
                    // A bucket is scanned only if its corner point lies inside the polygon, so a
                    // bucket that overlaps the polygon with its corner outside is skipped, and
                    // walls of a scanned bucket are not tested against the polygon.
                    if (!EngineMath.IsPointInPoly(new Vector2(bx * 32, by * 32), polygon))
                        continue;

                    CollisionBucket bucket = layer.GetBucket(bx, by);
                    if (bucket == null)
                        continue;

                    for (int i = 0; i < bucket.staticWalls.Count; i++)
                    {
                        // The random draw happens before the mask and orientation filters, so
                        // rejected walls still consume a number and the layout depends on every
                        // wall in bucket order.
                        if (rnd.NextDouble() < probability)
                        {
                            StaticWallCollider collider = bucket.staticWalls[i];
                            if ((collider.mask & CollisionMask.LEVEL_BLOCK) == 0)
                                continue;
                            Vector2 midpoint = (collider.Segment.start + collider.Segment.end) * 0.5f;

                            // Holds the unit direction of the segment; rotating it to (-Y, X)
                            // gives a perpendicular, and a dot of at least 0.5 keeps walls within
                            // 60 degrees of orientation. With orientation UnitY, a direction of
                            // (1,0) rotates to (0,1) and passes, while (-1,0) gives (0,-1) and is
                            // rejected, so segment winding decides the side.
                            Vector2 verticalWallNormal = collider.Segment.Direction.SafeNormalize();
                            if (Vector2.Dot(new Vector2(-verticalWallNormal.Y, verticalWallNormal.X), orientation) < 0.5f)
                                continue;
                            
                            for (int j = 0; j < density; j++)
                            {
                                // Each accepted wall gets density plants, each with its own random
                                // sprite from the config.
                                string key = spriteKeys.GetRandom(rnd);
                                Sprite sprite = game.Engine.Sprites[key].Sprite;
                                SoundDescription collisionSound = game.Engine.SoundSystem.FindSoundDescription(config.collisionSound);

                                // Randomizes size around the sprite: for a 20 by 30 sprite, width
                                // is 18 to 22, the shift along the wall is at most a quarter of
                                // that width either way, and height is 18 to 42.
                                float width = rnd.NextFloatRange(sprite.Width * 0.9f, sprite.Width * 1.1f);
                                Vector2 offset = verticalWallNormal * rnd.NextFloatRange(-width * 0.25f, width * 0.25f);
                                float height = rnd.NextFloatRange(sprite.Height * 0.6f, sprite.Height * 1.4f);

                                // Orientation rotated to lie along the wall; for UnitY this is
                                // (1,0), so the two base corners straddle the shifted midpoint by
                                // half the width.
                                Vector2 up0 = new Vector2(orientation.Y, -orientation.X);
                                Vector2 basePositionA = midpoint + offset - up0 * width * 0.5f;
                                Vector2 basePositionB = midpoint + offset + up0 * width * 0.5f;

                                plants.Add(new Plant(
                                    game,
                                    basePositionA, basePositionB, height,
                                    sprite, collisionSound, orientation, soundCooloff
                                ));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Springs run before wind, so the wind velocity added here moves the tops in the next
        /// frame's Damp.
        /// </summary>
        public void Update()
        {
            for (int i = 0, count = plants.Count; i < count; i++)
                plants[i].Update();

            if (windMul != 0)
            {
                float wind = game.Weather.wind;

                // Oscillation rates grow with wind strength and are wrapped to one turn so the
                // cosine argument stays small; at wind 0.01 the rates are 2 + 2.5 = 4.5 and 0.5 +
                // 0.1 = 0.6 per unit of engine time.
                float timePeriod = (float)((2f + Math.Abs(wind * 250f)) * game.Engine.time % MathHelper.TwoPi);
                float timePeriod2 = (float)((0.5f + Math.Abs(wind * 10f)) * game.Engine.time % MathHelper.TwoPi);

                for (int i = 0, count = plants.Count; i < count; i++)
                {
                    plants[i].UpdateWind(timePeriod, timePeriod2, wind, windMul);
                }
            }
        }

        /// <summary>
        /// Culls each plant by its box, which is set once in the Plant constructor and does not
        /// follow the sway.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            for (int i = 0, count = plants.Count; i < count; i++)
                if (game.Camera.IsVisible(plants[i].aabb))
                    plants[i].Draw(batches);
        }

        /// <summary>
        /// One plant drawn as a quad between two fixed base corners and two top corners that spring
        /// toward their rest targets.
        /// </summary>
        public class Plant
        {
            public SinglePointBody body;
            public AABB aabb;

            public Vector2 basePositionA, basePositionB;
            public Vector2 oldTopPositionA, oldTopPositionB;
            public Vector2 topPositionA, topPositionB;
            public Vector2 targetTopPositionA, targetTopPositionB;
            public Vector2 velocityA, velocityB;
            public Sprite sprite;

            public SoundDescription collisionSound;

            private readonly GameSystem game;
            private readonly TimeTracker soundCooloff;

            public Plant(GameSystem game, Vector2 baseA, Vector2 baseB, float height, Sprite sprite, SoundDescription collisionSound, Vector2 orientation, TimeTracker soundCooloff)
            {
                this.game = game;
                this.sprite = sprite;
                this.collisionSound = collisionSound;

                // Sinks the base a tenth of the height behind the wall and puts the top at nine
                // tenths, so the quad spans the full height; with UnitY and height 30, the base
                // moves 3 toward positive Y and the top sits 27 toward negative Y.
                Vector2 offset = -orientation * height;
                basePositionA = baseA - offset * 0.1f;
                basePositionB = baseB - offset * 0.1f;
                topPositionA = oldTopPositionA = targetTopPositionA = baseA + offset * 0.9f;
                topPositionB = oldTopPositionB = targetTopPositionB = baseB + offset * 0.9f;
                velocityB = velocityA = Vector2.Zero;

                // A static body at the wall point whose radius is half the sprite diagonal, about
                // 18 for a 20 by 30 sprite; it reports contacts with VERLET_OPAQUE bodies.
                PhysicalPoint point = new PhysicalPoint((baseA + baseB) * 0.5f, 1, 1, 1);
                body = new SinglePointBody(game.Physics, point, new Vector2(sprite.Width, sprite.Height).Length() * 0.5f, 1f, false, 1f)
                {
                    collisionFlags = CollisionMask.SIMPLE_PLANT,
                    collideWith = CollisionMask.VERLET_OPAQUE,
                    sponge = 0f,
                    IsDynamic = false
                };
                body.OnCollision += Body_OnCollision;
                body.Activate();

                aabb = new AABB();
                aabb.Update((baseA + baseB + topPositionA + topPositionB) * 0.25f, body.radius * 1.2f);

                this.soundCooloff = soundCooloff;
            }

            private void Body_OnCollision(BodyCollision collision)
            {
                // The top corner nearer the other body takes 0.04 of the velocity difference and
                // the far one 0.002; each result is passed through Clamp(1f).
                bool isA = (collision.b.center.Position - topPositionA).LengthSquared() < (collision.b.center.Position - topPositionB).LengthSquared();
                velocityA = (velocityA + collision.velocityDifference * (isA ? 0.04f : 0.002f)).Clamp(1f);
                velocityB = (velocityB + collision.velocityDifference * (isA ? 0.002f : 0.04f)).Clamp(1f);

                if (soundCooloff.IsFinished)
                {
                    float velocitySq = collision.velocityDifference.LengthSquared();
                    // Only contacts with squared speed above 2 make sound; volume is sqrt(v² - 2)
                    // * 0.08, so v² = 6 gives 0.16, and it reaches the cap of 1 from v² = 158.25.
                    if (velocitySq > 2f)
                    {
                        game.SoundSystem.PlayOneShot(
                            collision.a.center.Position,
                            Math.Min(1f, MathF.Sqrt(velocitySq - 2f) * 0.08f),
                            collisionSound
                        );
                        soundCooloff.Set();
                    }
                }
            }

            public void Update()
            {
                Damp(targetTopPositionA, ref topPositionA, ref oldTopPositionA, ref velocityA);
                Damp(targetTopPositionB, ref topPositionB, ref oldTopPositionB, ref velocityB);
            }

            public void UpdateWind(float timePeriod, float timePeriod2, float wind, float multiplier)
            {
                Wind(timePeriod, timePeriod2, wind, multiplier, ref basePositionA, ref velocityA);
                Wind(timePeriod, timePeriod2, wind, multiplier, ref basePositionB, ref velocityB);
            }

            /// <summary>
            /// Stores the previous position for render interpolation, moves by velocity, then pulls
            /// toward the target; Y uses a stiffer pull and heavier damping than X. A top 10 to the
            /// right of its target with zero velocity gets an X velocity of -0.19.
            /// </summary>
            private static void Damp(Vector2 target, ref Vector2 position, ref Vector2 oldPosition, ref Vector2 velocity)
            {
                oldPosition = position;
                position += velocity;
                velocity.X += (target.X - position.X) * 0.02f;
                velocity.X *= 0.95f;
                velocity.Y += (target.Y - position.Y) * 0.05f;
                velocity.Y *= 0.92f;
            }

            /// <summary>
            /// Scales wind by up to 20% with a slow wave across X, then a faster wave over position
            /// sets a push factor of 0 to 1 if QuickCos stays within [-1, 1], so neighbouring
            /// plants sway out of step. Only X velocity changes; at wind 0.01 and multiplier 1 the
            /// largest push adds 2.4.
            /// </summary>
            private static void Wind(float timePeriod, float timePeriod2, float wind, float multiplier, ref Vector2 position, ref Vector2 velocity)
            {
                wind *= 1f + 0.2f * EngineMath.QuickCos(timePeriod2 + position.X * 0.003f);
                float windPush = (0.5f + 0.5f * EngineMath.QuickCos(timePeriod + position.X * 0.037f + position.Y * 0.011f)) * wind * multiplier;
                velocity.X += windPush * 200f;
            }

            public void Draw(BatchManager batches)
            {
                Vector2 lerpPointA = Vector2.Lerp(oldTopPositionA, topPositionA, batches.lerp);
                Vector2 lerpPointB = Vector2.Lerp(oldTopPositionB, topPositionB, batches.lerp);

                // Takes a fifth of each top's displacement from rest and turns it a quarter turn,
                // in opposite directions for A and B, then shifts both the top and base of that
                // edge; a displacement of (5,0) moves A by (0,-1) and B by (0,1).
                Vector2 mySpecialValueA = (lerpPointA - targetTopPositionA) * 0.2f;
                Vector2 mySpecialValueB = (lerpPointB - targetTopPositionB) * 0.2f;
                mySpecialValueA.X *= -1;
                mySpecialValueB.Y *= -1;
                EngineMath.Swap(ref mySpecialValueA.X, ref mySpecialValueA.Y);
                EngineMath.Swap(ref mySpecialValueB.X, ref mySpecialValueB.Y);

                // Corners are passed as top A, top B, base B, base A.
                sprite.DrawQuad(lerpPointA + mySpecialValueA, lerpPointB + mySpecialValueB, basePositionB + mySpecialValueB, basePositionA + mySpecialValueA, Color.White);
            }
        }
    }
}
