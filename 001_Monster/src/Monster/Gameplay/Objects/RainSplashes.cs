using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Graphics;
using Monster.Engine;
using Monster.Scene;
using Monster.SaveState;
using Monster.Physics;
using Monster.Physics.Bodies;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// A polygonal area in the level where rain splashes appear on upward-facing walls.
    /// </summary>
    public class RainSplashes : GameObject, ISaveable
    {
        #region Data Model
        /// <summary>
        /// A data model for saving and loading this game object.
        /// </summary>
        public class Data : DataModel<RainSplashes>
        {
            /// <summary>
            /// Points are saved after the position offset was added, so on load they are already in
            /// level coordinates.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)]
            public Vector2[] points;

            /// <summary>
            /// On save.
            /// Don't use this method directly. Instead, call InstantiateForSave() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="entity">The entity to save.</param>
            public override void OnSave(DataInstances instances, RainSplashes entity)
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
            public override void OnLoad(DataInstances instances, GameSystem game, RainSplashes entity)
            {
                LoadData(instances, game, entity);
            }
        }
        #endregion

        #region Object Stuff
        //For object creation/loading. This doesn't have to be low-garbage
        /// <summary>
        /// Create a grouping/managing system for these objects.
        /// </summary>
        /// <param name="subtype">The stubtype to use for instantiating the object(s) of this system.</param>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            RainSplashesSystem system = new RainSplashesSystem();
            // Called right after construction so the system is set up the same way on creation and
            // on load.
            system.InitializeForLoad(game);
            return system;
        }
        #endregion
        /// <summary>
        /// Amount of splashes currently active.
        /// </summary>
        public int Count => usedSplash;

        /// <summary>
        /// Creates an uninitialized instance.
        /// </summary>
        public RainSplashes() : base() { }

        /// <summary>
        /// Create a rain splash area with given points and intensity. Splashes will be rendered on upward-facing wall segments inside the polygon.
        /// </summary>
        /// <param name="position">Position offset for an array of points.</param>
        /// <param name="points">Array of points defining the polygon domain for rain splashes.</param>
        /// <param name="intensity">Splash intensity.</param>
        public RainSplashes Initialize(GameSystem game, Vector2 position, Vector2[] points, float intensity)
        {
            // The caller's array is kept and changed in place, not copied.
            this.points = points;
            this.intensity = intensity;

            // Points are shifted once; calling this twice on the same array would shift them
            // twice.
            for (int i = 0; i < points.Length; i++)
                points[i] += position;

            InitializeForLoad(game);

            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            // Mixes clock and game random so splash patterns differ between runs; splashes are not
            // reproducible.
            seed = (uint)DateTime.Now.ToBinary() + (uint)game.Random.Next();
            aabb = new AABB();
            // Cleared before growing so the box covers only these points.
            aabb.Clear();
            for (int i = 0; i < points.Length; i++)
                aabb.UpdateIteration(points[i].X, points[i].Y);

            // Shared buffer reused to avoid allocation; its contents are only valid until the next
            // query.
            List<StaticWallCollider> wallColliders = game.mainThreadBuffers.wallColliders;
            Layer layer = game.Level.ForegroundLayer;
            game.Physics.QueryBucketWalls(AABBUtils.GetBucketSpan(ref aabb, layer.bucketsW, layer.bucketsH), wallColliders, CollisionMask.LEVEL_ALL);
            rainSegments = new List<Segment>(wallColliders.Count);
            for (int i = 0, count = wallColliders.Count; i < count; i++)
            {
                StaticWallCollider wall = wallColliders[i];
                Vector2 midpoint = (wall.Segment.start + wall.Segment.end) * 0.5f;
                // Keeps walls whose normal points more than 60 degrees toward up (dot with up
                // above 0.5) and whose midpoint lies inside the polygon. The wall set is fixed at
                // load; later level changes are not seen.
                if (Vector2.Dot(wall.Normal, -Vector2.UnitY) > 0.5f && EngineMath.IsPointInPoly(midpoint, points))
                    rainSegments.Add(wall.Segment);
            }

            // Turns intensity into a raw random threshold so a new splash spawns when the raw
            // random value is at or below it.
            intensityUint = EngineMath.GetSimpleRandRaw(intensity * 0.1);
        }

        public void Update()
        {
            // Off-screen areas neither age nor spawn splashes, so they resume as they were when
            // visible again.
            if (!game.Camera.IsVisible(aabb))
                return;

            // Finished splashes are swapped with the last live one and the index is not advanced,
            // so the swapped-in one is checked in the same pass; order is not kept.
            for (int i = 0; i < usedSplash;)
            {
                if (ProcessSplash(ref splashes[i]))
                    i++;
                else
                {
                    EngineMath.Swap(ref splashes[i], ref splashes[usedSplash - 1]);
                    usedSplash--;
                }
            }

            // At most one spawn chance per segment per frame, stopped once 256 splashes are live.
            for (int i = 0, count = rainSegments.Count; i < count && usedSplash < maxSplashes; i++)
            {
                EngineMath.SimpleRand(ref seed);
                if (seed <= intensityUint)
                {
                    EngineMath.SimpleRand(ref seed);
                    Segment wall = rainSegments[i];
                    //Integer for better visual results
                    Vector2 basePosition = Vector2.Lerp(wall.start, wall.end, seed * (float)2.3283064365386963e-10).ReturnFloor();

                    EngineMath.SimpleRand(ref seed);
                    // Random heights give side strokes 1.25 to 3.75 pixels and the middle stroke
                    // 2.1 to 6.3 pixels.
                    float part1 = seed * (float)2.3283064365386963e-10; EngineMath.SimpleRand(ref seed);
                    float part2 = seed * (float)2.3283064365386963e-10; EngineMath.SimpleRand(ref seed);
                    float part3 = seed * (float)2.3283064365386963e-10;

                    // Each splash lives 8 updates, matching maxFrames.
                    splashes[usedSplash] = new Splash
                    {
                        basePosition = basePosition,
                        frames = 8,
                        offset1 = new Vector2(-1f, -2.5f * (0.5f + part1)),
                        offset2 = new Vector2(0f, -4.2f * (0.5f + part2)),
                        offset3 = new Vector2(1f, -2.5f * (0.5f + part3))
                    };
                    usedSplash++;
                }
            }
        }

        public void Draw(BatchManager batches)
        {
            if (!game.Camera.IsVisible(aabb))
                return;

            PixelBatch pixelBatch = batches.pixelBatch;
            for (int i = 0; i < usedSplash; i++)
            {
                RenderSplash(pixelBatch, ref splashes[i]);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool ProcessSplash(ref Splash splash)
        {
            // Starts at 8 and returns false when it reaches 0, so a splash is drawn for frames 8
            // down to 1.
            splash.frames--;
            return splash.frames != 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RenderSplash(PixelBatch pixelBatch, ref Splash splash)
        {
            Vector2 a = splash.basePosition - Vector2.UnitX;
            Vector2 b = splash.basePosition;

            // Runs from 1 on the first frame to 0.125 on the last.
            float lerp = splash.frames * framesScaler;

            // Stays 0 while lerp is at least 0.5, so side strokes appear only in the last frames;
            // at frames 1 it is 0.75.
            float lerp2 = Math.Max(0f, 1f - lerp * 2f);
            Vector2 p1offset = splash.offset1, p3offset = splash.offset3;
            float spread = 0.8f * lerp2;
            // Side strokes spread outward and grow as the middle stroke shrinks.
            p1offset.X -= spread; p1offset.Y *= lerp2;
            p3offset.X += spread; p3offset.Y *= lerp2;

            pixelBatch.PutLine(a, a + p1offset, splashColor);
            pixelBatch.PutLine(splash.basePosition, splash.basePosition + splash.offset2 * lerp, splashColor);
            pixelBatch.PutLine(b, b + p3offset, splashColor);
        }

        private const byte maxFrames = 8;
        private const float framesScaler = 1f / maxFrames;
        private const int maxSplashes = 256;
        /// <summary>
        /// White at quarter opacity.
        /// </summary>
        private readonly Color splashColor = new Color(1f, 1f, 1f, 0.25f);
        private readonly Splash[] splashes = new Splash[maxSplashes];

        private Vector2[] points;
        private AABB aabb;
        private float intensity;
        private uint intensityUint;
        private GameSystem game;
        private List<Segment> rainSegments;
        private int usedSplash;
        private uint seed;

        private struct Splash
        {
            public Vector2 basePosition;
            public Vector2 offset1, offset2, offset3;
            public byte frames;
        }
    }
}
