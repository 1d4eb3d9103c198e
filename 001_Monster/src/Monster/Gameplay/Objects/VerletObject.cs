/*
 * Simulates a rope, chain or plant stalk as a row of single-point physics bodies joined by
 * distance joints. In plant mode, fuzzy angle joints also link each run of three neighbouring
 * bodies. Initialize, or InitializeForLoad followed by the Data loader, builds every array through
 * InitializeCore and CreateVerlet. OnChamberActivate registers bodies and joints with physics, and
 * OnChamberDeactivate takes them out again. Each Update pins whichever ends are fixed, advances
 * burning, refreshes the bounding box and applies wind. Draw interpolates body positions and draws
 * each segment as a sprite chain, then draws leaves; the nested Data class saves and restores
 * points, burn state and angle-joint breakage.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Particles;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Monster.Gameplay.Objects
{
    public class VerletObject : GameObject, ISaveable
    {
        public const CollisionMask backgroundVerletMask = (CollisionMask)0x91001;

        GameSystem game;

        /// <summary>
        /// The first bodies.Length - 1 entries are distance joints, where entry k links body k to
        /// body k + 1; in plant mode the next bodies.Length - 1 entries, from angleJointsStart on,
        /// are FuzzyAngleJoints.
        /// </summary>
        private Constraint[] joints;
        /// <summary>
        /// Same index as bodies; these points feed the AABB refresh and are what Data copies on
        /// save and load.
        /// </summary>
        private PhysicalPoint[] points;
        private SinglePointBody[] bodies;
        /// <summary>
        /// Scratch buffer refilled on every draw with render-interpolated body positions, one per
        /// body.
        /// </summary>
        private Vector2[] interpolated;
        /// <summary>
        /// One colour per segment: entry i - 1 tints the segment between body i - 1 and body i, so
        /// the length is bodies.Length - 1.
        /// </summary>
        private Color[] colors;
        /// <summary>
        /// Plant mode only, one signed leaf scale per body: the sign picks the side and a magnitude
        /// of 0.1 or less draws no leaf. It stays null otherwise, which both Draw and the AABB
        /// margin choice test for.
        /// </summary>
        private float[] leaves;
        /// <summary>
        /// Per-body rotation applied to the leaf direction by complex multiplication in the leaf
        /// renderers.
        /// </summary>
        private Vector2[] leafAngles;
        /// <summary>
        /// Per-body remaining life: it starts at 1 and reaches 0 when burned out, and from then on
        /// the burned sprites are used for that position.
        /// </summary>
        private float[] burnLife;
        /// <summary>
        /// Per-body burn counter (plant mode only): flame hits raise it, and ProcessBurning lowers
        /// it by one each update while it is positive.
        /// </summary>
        private int[] burnProgress;
        /// <summary>
        /// Brightness multiplier for leaf colours: 1 by default, a random value in 0.7 to 1 for
        /// plants.
        /// </summary>
        private float colorVariation;

        /// <summary>
        /// First and last bodies, taken in InitializeCore right after CreateVerlet; FixAll and the
        /// A/B properties work through them.
        /// </summary>
        private SinglePointBody a;
        private SinglePointBody b;

        /// <summary>
        /// Timer of 0.1 that throttles collision sounds, so contacts within that interval after a
        /// played sound stay silent.
        /// </summary>
        private TimeTracker collisionSoundTracker;

        /// <summary>
        /// Burn tuning: life only decays while progress is above 100, it loses 0.04 per update (25
        /// updates from full to zero) and a flame particle is emitted when progress is a multiple
        /// of 20.
        /// </summary>
        private const int maxBurnProgress = 700;
        private const int minBurnProgress = 100;
        private const int flameEmissionPeriod = 20;
        private const float burnLifeDecay = 0.04f;

        /// <summary>
        /// Endpoints CreateVerlet lays the bodies out between, either on a straight line or along a
        /// catenary.
        /// </summary>
        private Vector2 begin;
        private Vector2 end;

        private VerletObjectSettings settings;

        /// <summary>
        /// Index in joints of the first FuzzyAngleJoint; Data uses it to find the joints whose
        /// broken state is saved.
        /// </summary>
        private int angleJointsStart;

        /// <summary>
        /// Pin flags and targets; FixAll enforces them on every Update, so a pinned end is reset
        /// there each frame.
        /// </summary>
        private bool isFixedA;
        private bool isFixedB;
        private Vector2 fixA = Vector2.Zero;
        private Vector2 fixB = Vector2.Zero;

        /// <summary>
        /// Builds a new VerletObjectSystem and prepares it for loading with the given game.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem (GameSystem game, uint subtype = 0)
        {
            VerletObjectSystem system = new VerletObjectSystem ();
            system.InitializeForLoad (game);
            return system;
        }

        public bool IsFixedA { get { return isFixedA; } }
        public bool IsFixedB { get { return isFixedB; } }

        private bool isBurning;
        private bool isBurnable;
        private bool isWeightEquallyDistributed;

        /// <summary>
        /// Recomputed every Update from the points, widened by aabbMargin, and used by both draw
        /// paths to skip off-screen objects.
        /// </summary>
        private AABB aabb;
        private float aabbMargin;

        private Sprite sprite;
        private SpriteCollection leafSprite;
        private Sprite burnedSprite;
        private SpriteCollection burnedLeafSprite;

        /// <summary>
        /// Setting the sprite directly also clears the sprite name in settings, so the stored name
        /// no longer points to a different sprite; a later InitializeCore with these settings then
        /// resolves no sprite or sound from it.
        /// </summary>
        public Sprite Sprite
        {
            get { return sprite; }
            set
            {
                sprite = value;
                settings.sprite = null;
            }
        }
        /// <summary>
        /// Same pattern as Sprite: assigning a collection clears the leaf sprite name held in
        /// settings.
        /// </summary>
        public SpriteCollection LeafSprite
        {
            get { return leafSprite; }
            set
            {
                leafSprite = value;
                settings.leafSprite = null;
            }
        }

        /// <summary>
        /// Resolved from the sprite name during InitializeCore; when it stays null, no
        /// wall-collision handler is attached and PlayCollisionSound does nothing.
        /// </summary>
        public SoundDescription sound;
        /// <summary>
        /// Stored once so the very same delegate instance is added to every body's events.
        /// </summary>
        private readonly CollisionEvent onCollisionEventHandler;
        private readonly WallCollisionEvent onWallCollisionEventHandler;

        public PhysicalPoint A { get { return a.center; } }
        public PhysicalPoint B { get { return b.center; } }
        public bool IsBurnable { get { return isBurnable; } }

        /// <summary>
        /// The getter reads the last body. In plant mode the setter leaves the first three bodies
        /// with no flags, so the stalk base does not take part in collisions: with 10 bodies,
        /// bodies 0 to 2 get 0 and 3 to 9 get the value.
        /// </summary>
        public CollisionMask CollisionFlags
        {
            get { return bodies[bodies.Length - 1].collisionFlags; }
            set
            {
                if(settings.mode == VerletMode.PLANT)
                    for(int i = 0;i < bodies.Length;i++)
                        bodies[i].collisionFlags = (i < 3) ? 0 : value;
                else
                    for (int i = 0; i < bodies.Length; i++)
                        bodies[i].collisionFlags = value;
            }
        }
        /// <summary>
        /// Mirrors CollisionFlags: the getter reads the last body, and plant mode keeps bodies 0 to
        /// 2 colliding with nothing.
        /// </summary>
        public CollisionMask CollideWith
        {
            get { return bodies[bodies.Length - 1].collideWith; }
            set
            {
                if (settings.mode == VerletMode.PLANT)
                    for (int i = 0; i < bodies.Length; i++)
                        bodies[i].collideWith = (i < 3) ? 0 : value;
                else
                    for (int i = 0; i < bodies.Length; i++)
                        bodies[i].collideWith = value;
            }
        }
        public AABB AABB { get { return aabb; } }

        /// <summary>
        /// When set, rendering stops once the summed segment length reaches targetLength.
        /// </summary>
        public bool limitDisplayedLength;
        /// <summary>
        /// Rest length from CreateVerlet: settings.customLength when positive, otherwise the
        /// distance from begin to end.
        /// </summary>
        private float targetLength;

        /// <summary>
        /// Binds the handlers once, before any body exists, so CreateVerlet can subscribe them.
        /// </summary>
        public VerletObject ()
        {
            onCollisionEventHandler = VerletObject_OnCollision;
            onWallCollisionEventHandler = VerletObject_OnWallCollision;
        }

        /// <summary>
        /// Builds from the settings, begin and end already held in the fields, then at once
        /// detaches bodies and joints from physics, so the object stays inert until
        /// OnChamberActivate.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            InitializeCore(system);
            OnChamberDeactivate();
        }

        /// <summary>
        /// Copies the settings and endpoints in before building; InitializeCore may then replace a
        /// seed of -1 in the copy kept here.
        /// </summary>
        public VerletObject Initialize (GameSystem game, Vector2 begin, Vector2 end, ref VerletObjectSettings settings)
        {
            this.settings = settings;
            this.begin = begin;
            this.end = end;
            InitializeCore (game);
            return this;
        }

        /// <summary>
        /// Scales every body's velocity by d: 1 leaves motion unchanged and 0 stops it.
        /// </summary>
        public void DampVelocities(float d)
        {
            for (int i = 0; i < bodies.Length; i++)
            {
                bodies[i].center.Velocity *= d;
            }
        }

        /// <summary>
        /// Body i is blended towards the point at fraction i / n on a to b, so with 4 bodies the
        /// targets sit at 0, 0.25, 0.5 and 0.75 and the last one does not reach b. t = 0 snaps onto
        /// those targets and t = 1 leaves positions as they are.
        /// </summary>
        public void SpreadEquidistantially(Vector2 a, Vector2 b, float t)
        {
            float nT = 1f / bodies.Length;
            for (int i = 0; i < bodies.Length; i++)
            {
                bodies[i].center.Position = Vector2.Lerp(Vector2.Lerp(a, b, i * nT), bodies[i].center.Position, t);
            }
        }

        /// <summary>
        /// Pulls bodies towards the fixed ends, or towards the line between both fix points when
        /// both are pinned. fT = d^0.25 is the share of the current position kept: d = 0.0625 gives
        /// 0.5, and d = 0 snaps fully. Velocity is scaled by clamp(2d - 1): zero for d of 0.5 or
        /// less, 0.5 at d = 0.75.
        /// </summary>
        public void Squeeze(float d)
        {
            float nT = 1 / (bodies.Length - 1f);
            float fT = MathF.Pow(d, 0.25f);
            float vD = MathHelper.Clamp((d * 2) - 1, 0, 1);

            for (int i = 0; i < bodies.Length; i++)
            {
                float t = i * nT;
                var body = bodies[i];

                // With neither end fixed, positions are left alone and only the velocity scaling
                // below applies.
                if (isFixedA && isFixedB)
                    body.center.Position = Vector2.Lerp(Vector2.Lerp(fixA, fixB, t), body.center.Position, fT);
                else if (isFixedA)
                    body.center.Position = Vector2.Lerp(fixA, body.center.Position, fT);
                else if (isFixedB)
                    body.center.Position = Vector2.Lerp(fixB, body.center.Position, fT);

                body.center.Velocity *= vD;
            }
        }

        /// <summary>
        /// A seed of -1 is replaced with a random one and written back into settings, so a stored
        /// copy of the settings rebuilds the same random leaf layout through EngineRandom.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            if (settings.seed == -1)
                settings.seed = game.Random.Next();

            this.game = game;

            var rand = new EngineRandom(settings.seed);

            aabb = new AABB();
            isWeightEquallyDistributed = settings.isWeightEquallyDistributed;
            colorVariation = 1;
            
            // A null or empty name leaves the sprite null; only non-empty names are looked up in
            // the sprite table.
            sprite = settings.sprite != null && settings.sprite.Length > 0 ? game.Engine.Sprites[settings.sprite].Sprite : null;
            leafSprite = settings.leafSprite != null && settings.leafSprite.Length > 0 ? game.Engine.Sprites[settings.leafSprite] : null;

            if (settings.sprite != null)
            {
                // Tries the plain path first and then the Objects subfolder; this runs before
                // CreateVerlet, which attaches the wall handler only when a sound was found.
                sound = game.SoundSystem.TryFindingSoundDescription($"sounds/verlet/{settings.sprite}");
                if(sound == null)
                    sound = game.SoundSystem.TryFindingSoundDescription($"sounds/verlet/Objects/{settings.sprite}");
            }

            // Must come before taking a and b, because the bodies array is only created here.
            CreateVerlet(begin, end, rand);
            collisionSoundTracker = new TimeTracker (game.Engine, 0.1f);

            a = bodies[0];
            b = bodies[bodies.Length - 1];

            // Plants with leaves need the wider margin of 24, since leaves are drawn beyond the
            // body points.
            if(leaves != null)
            {
                aabbMargin = 24;
            }
            else
            {
                aabbMargin = 4;
            }
        }

        /// <summary>
        /// Registers each body and joint with physics and marks the bodies dynamic again.
        /// </summary>
        public void OnChamberActivate()
        {
            for (int i = 0; i < bodies.Length; i++)
            {
                bodies[i].Activate();
                bodies[i].IsDynamic = true;
            }

            for (int i = 0; i < joints.Length; i++)
            {
                joints[i].Activate();
            }
        }

        /// <summary>
        /// Detaches bodies and joints from physics; the arrays themselves are kept, so
        /// OnChamberActivate can bring them back.
        /// </summary>
        public void OnChamberDeactivate()
        {
            for (int i = 0; i < bodies.Length; i++)
            {
                bodies[i].RemoveReferences();
            }

            for (int i = 0; i < joints.Length; i++)
            {
                joints[i].RemoveReferences();
            }
        }

        /// <summary>
        /// Activate and RemoveReferences just forward to the chamber activate and deactivate paths.
        /// </summary>
        public void Activate()
        {
            OnChamberActivate();
        }

        public void RemoveReferences()
        {
            OnChamberDeactivate();
        }

        /// <summary>
        /// FixA and FixB only record the pin; the next Update moves the point there, zeroes its
        /// velocity and disables its gravity.
        /// </summary>
        public void FixA(Vector2 point)
        {
            isFixedA = true;
            fixA = point;
        }
        public void FixB (Vector2 point)
        {
            isFixedB = true;
            fixB = point;
        }
        /// <summary>
        /// Releasing an end takes effect in the next FixAll, which restores a gravity multiplier of
        /// 1.
        /// </summary>
        public void LooseA()
        {
            isFixedA = false;
        }
        public void LooseB()
        {
            isFixedB = false;
        }
        public void SetAllColors(Color color)
        {
            for (int i = 0; i < colors.Length; i++)
                colors[i] = color;
        }

        /// <summary>
        /// Unlike SpreadEquidistantially, the fraction is i / (n - 1), so the first body lands
        /// exactly on a and the last on b; accumulated forces are cleared too.
        /// </summary>
        public void MoveToBetween (Vector2 a, Vector2 b)
        {
            for (int i = 0; i < bodies.Length; i++)
            {
                float t = (float)i / (bodies.Length - 1);
                Vector2 pos = Vector2.Lerp(a, b, t);

                bodies[i].TeleportTo(pos);
                bodies[i].center.Force = Vector2.Zero;
            }
        }

        public int Count { get { return bodies.Length; } }
        public bool IsDead { get { return false; } }
        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public PhysicalPoint this[int i]
        {
            get { return (i >= 0 && i < bodies.Length) ? bodies[i].center : null; }
        }

        /// <summary>
        /// Body count is floor(length / segmentLength): a length of 100 with segments of 12 gives
        /// 8. A catenary replaces the count with the number of points it returns, and the count is
        /// then raised to at least 2 and, for plants, capped at 16.
        /// </summary>
        private void CreateVerlet (Vector2 begin, Vector2 end, EngineRandom rand)
        {
            Vector2 dist = end - begin;
            float l = settings.customLength > 0.0f ? settings.customLength : dist.Length ();
            targetLength = l;

            Vector2[] poss = null;
            int count = (int)(l / settings.segmentLength);

            bool useCatenary = settings.isCatenary;
            if (useCatenary)
            {
                poss = EngineMath.ApproximateCatenary (begin, end, l, 50, settings.segmentLength, expectedError: 0.1f);
                count = poss.Length;
            }

            count = Math.Max (2, count);

            // Every burn life starts full at 1.
            burnLife = new float[count];
            for (int i = 0; i < burnLife.Length; i++)
                burnLife[i] = 1.0f;

            if(settings.mode == VerletMode.PLANT)
            {
                count = Math.Min (16, count);

                leaves = new float[count];
                leafAngles = new Vector2[count];
                burnProgress = new int[count];
                isBurnable = true;

                // Plants are the only burnable mode and load fixed burned variants of the stalk
                // and leaf sprites.
                burnedSprite = game.Engine.Sprites["Objects/stalk_burned"].Sprite;
                burnedLeafSprite = game.Engine.Sprites["Objects/branches_burned"];
            }
            else
                isBurnable = false;

            points = new PhysicalPoint[count];
            bodies = new SinglePointBody[count];
            interpolated = new Vector2[count];
            colors = new Color[bodies.Length - 1];
            // Plants need a second set of joints for the angle constraints: 16 bodies give 15
            // distance joints plus 15 angle joints, 30 in all.
            joints = new Constraint[bodies.Length - 1 + (settings.mode == VerletMode.PLANT ? bodies.Length - 1 : 0)];

            // For plants this equals the mass factor of the base body (f = 0), so massModFract
            // falls from 1 at the base towards the tip.
            float sumMassMod = settings.mode != VerletMode.PLANT ? 1 :
                0.1f + bodies.Length * 0.8f;

            for (int i = 0; i < bodies.Length; i++)
            {
                // f = i / n, so on a straight line the last body sits at (n - 1) / n of the way to
                // end, not on it.
                float f = (float)i / bodies.Length;
                Vector2 p = useCatenary ? poss[i] : begin + dist * f;

                // Plant mass tapers from 0.1 + 0.8n at the base: with n = 10, body 5 (f = 0.5)
                // gets 0.1 + 8 × 0.5 = 4.1, a fraction of 4.1 / 8.1 ≈ 0.506. With equal weights
                // every body gets 1.
                float massMod = (settings.mode == VerletMode.PLANT) 
                    ? (isWeightEquallyDistributed ? 1 : (0.1f + bodies.Length * 0.8f * (1 - f))) : 1;

                float massModFract = massMod / sumMassMod;

                // The second argument is 0.1 × massMod × massMultiplier and the third is 0.999 ×
                // (0.98 + 0.02 × fraction); for the body above that is about 0.999 × 0.990 ≈
                // 0.989, so heavier base bodies get a value nearer 0.999.
                PhysicalPoint point = new PhysicalPoint (p, 0.1f * massMod * settings.massMultiplier, 0.999f * (0.98f + 0.02f * massModFract));
                points[i] = point;

                // Bodies start with no collision flags; the CollisionFlags and CollideWith setters
                // assign them later.
                bodies[i] = new SinglePointBody (game.Physics, point, 5.1f) {
                    collisionFlags = CollisionMask.NONE,
                    collideWith = CollisionMask.NONE,
                    BuoyancyCoef = settings.buoyancyMultiplier,
                    repel = 0.05f,
                    IsDynamic = true,
                    sponge = settings.mode == VerletMode.PLANT ? 0.08f : 0.05f
                };

                // The user data lets collision and hurt callbacks map a body back to its index and
                // parent object.
                if (isBurnable)
                {
                    bodies[i].userData = new BurnableVerletUserData
                    {
                        index = i,
                        parent = this
                    };
                }
                else
                {
                    bodies[i].userData = new VerletUserData
                    {
                        index = i,
                        parent = this
                    };
                }

                bodies[i].OnCollision += onCollisionEventHandler;
                if(sound != null)
                    bodies[i].OnWallCollision += onWallCollisionEventHandler;

                if(settings.mode == VerletMode.PLANT)
                {
                    // The tip body always gets an upward leaf with a scale of 0.8 to 0.9.
                    if(i == bodies.Length - 1)
                    {
                        leaves[i] = rand.NextFloatRange(0.8f, 0.9f);
                        leafAngles[i] = -Vector2.UnitY;
                    }
                    else
                    {
                        // The leaf magnitude grows with height, as random(0.5..1) × f × 4 clamped
                        // to 1: at f = 0.1 a roll of 0.75 gives 0.3, and low leaves under 0.1 are
                        // never drawn. The sign is random.
                        if (rand.NextDouble() <= settings.leafProbability)
                            leaves[i] = (rand.NextDouble() > 0.5 ? 1 : -1) * MathHelper.Clamp(rand.NextFloatRange(0.5f, 1.0f) * f * 4, -1, 1);
                        else
                            leaves[i] = 0;
                        // Leaf rotation turns from UnitX at the base towards straight up or down
                        // at the tip, opposite to the leaf's side.
                        leafAngles[i] = Vector2.Lerp(Vector2.UnitX, -Math.Sign(leaves[i]) * Vector2.UnitY, f).SafeNormalize();
                    }
                }

                // Segment i - 1 gets its colour and a distance joint between bodies i - 1 and i.
                if (i > 0)
                {
                    int curIndex = i - 1;
                    colors[curIndex] = Color.White;

                    joints[curIndex] = new DistanceJoint (game.Physics, bodies[curIndex].center, bodies[i].center) {
                        hardness = settings.hardness,
                    };
                }
            }

            if(settings.mode == VerletMode.PLANT)
            {
                // The first angle joint has no previous point, so it works only on bodies 0 and 1.
                // Hardness falls from 1.3875 × hardness at the base (massiness 1) towards 0.7625 ×
                // hardness. Every third joint (i % 3 == 2) gets a breakLimit of 0.7 instead of
                // -1.5.
                angleJointsStart = bodies.Length - 1;
                for (int i = 0; i < bodies.Length - 1; i++)
                {
                    float massiness = 1.0f - (float)i / bodies.Length;

                    PhysicalPoint pi = i == 0 ? null : bodies[i - 1].center;
                    PhysicalPoint p = bodies[i].center;
                    PhysicalPoint pp = bodies[i + 1].center;

                    Constraint c =
                        new FuzzyAngleJoint (game.Physics, pi, p, pp) {
                            hardness = (0.625f * massiness + 0.7625f) * settings.hardness,
                            spring = settings.spring,
                            breakLimit = -1.5f + ((i % 3) == 2 ? 2.2f : 0.0f)
                        };

                    joints[angleJointsStart + i] = c;
                }

                // Drawn from the seeded random after all leaves, so it is reproducible for the
                // same seed.
                colorVariation = 0.7f + 0.3f * rand.NextFloat ();
            }
        }

        public class VerletUserData : GameObject
        {
            public int index;
            public VerletObject parent;
        }

        /// <summary>
        /// Hurt target for one plant body; it reports stunned and dead as soon as that body's burn
        /// life reaches 0.
        /// </summary>
        public class BurnableVerletUserData : GameObject
        {
            public BurnableVerletUserData () : base (2) {}

            public int index;
            public VerletObject parent;
            public Handle lastBurnedBy;

            public override bool _Hurtable_IsStunned => parent.burnLife[index] == 0;
            public override bool _Hurtable_IsDead => parent.burnLife[index] == 0;

            public override void _Hurtable_ForceVulnerability ()
            {
            }

            /// <summary>
            /// Only flame hurts count, and only on bodies with life left. Each hit adds 12
            /// progress, capped at 700, and records the aggressor for flame particles. A body at 95
            /// rises to 107, above the threshold of 100, so its life starts dropping on the next
            /// update.
            /// </summary>
            public override void _Hurtable_Hurt (HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
            {
                if (type != HurtType.FLAME)
                    return;

                if (index >= 0 && index < parent.burnLife.Length && parent.burnLife[index] > 0)
                {
                    lastBurnedBy = new Handle (aggressor);

                    parent.isBurning = true;
                    parent.burnProgress[index] = Math.Min (parent.burnProgress[index] + 12, maxBurnProgress);
                }
            }

            /// <summary>
            /// Damage is never absorbed, so flame keeps reaching the burn logic.
            /// </summary>
            public override bool _Hurtable_AbsorbsDamage (HurtType type, Body affectedBody = null)
            {
                return false;
            }
        }

        /// <summary>
        /// Bumps slower than 0.1 are ignored here, and PlayCollisionSound then also needs a speed
        /// above 1.5.
        /// </summary>
        private void VerletObject_OnWallCollision(Body b, WallCollision obj)
        {
            float speed = obj.velocity.Length();
            if(speed > 0.1f)
            {
                Vector2 at = b.center.Position;
                PlayCollisionSound(speed, at);
            }
        }

        /// <summary>
        /// Contact with biomass moves that segment's colour 1% towards a reddish tint. The body
        /// index is used as the segment index, so the bounds check excludes the last body, and
        /// burned-out bodies are left alone. The sound then uses the relative speed at the other
        /// body's position.
        /// </summary>
        private void VerletObject_OnCollision (BodyCollision obj)
        {
            if(settings.canBiomassColor && (obj.b.collisionFlags & CollisionMask.BIOMASS) != 0)
            {
                int index = -1;
                if (obj.a.userData is VerletUserData vud)
                    index = vud.index;
                else if (obj.a.userData is BurnableVerletUserData budvud)
                    index = budvud.index;

                if(index >= 0 && index < colors.Length && burnLife[index] > 0)
                    colors[index] = Color.Lerp (colors[index], new Color (255, 102, 102), 0.01f);
            }

            float speed = obj.velocityDifference.Length();
            Vector2 worldPosition = obj.b.center.Position;

            PlayCollisionSound(speed, worldPosition);
        }

        /// <summary>
        /// Volume rises linearly from 0 at a speed of 1.5 to 1 at about 8.17: a speed of 5 gives
        /// 0.525. Playing a sound restarts the 0.1 throttle.
        /// </summary>
        private void PlayCollisionSound(float speed, Vector2 position)
        {
            if (sound != null && collisionSoundTracker.IsFinished && speed > 1.5f)
            {
                float volume = Math.Min(1, (speed - 1.5f) * 0.15f);
                game.AISoundSystem.PlayOneShot(position, volume, volume * 2, sound, AISoundType.ENVIRONMENT);

                collisionSoundTracker.Set();
            }
        }

        /// <summary>
        /// Pins run first, so fixed ends are already in place when the AABB is recomputed. Wind is
        /// added as force scaled by body diameter and windMultiplier.
        /// </summary>
        public void Update ()
        {
            FixAll ();
            ProcessBurning ();

            var weather = game.Weather;

            AABBUtils.Update (ref aabb, points, margin: aabbMargin);

            if (weather.wind != 0f)
                for (int i = 0; i < bodies.Length; i++)
                {
                    var body = bodies[i];
                    body.center.Force += weather.GetWind(body.center.Position) * body.radius * 2 * settings.windMultiplier;
                }
        }

        public void Draw (BatchManager batches)
        {
            Draw (batches, sprite);
        }

        /// <summary>
        /// Skips off-screen objects before doing any work. invWidth turns world segment lengths
        /// into sprite-width units for DrawChain.
        /// </summary>
        public void Draw (BatchManager batches, Sprite verletSprite)
        {
            if (!game.Camera.IsVisible (aabb))
                return;

            float invWidth = 1.0f / verletSprite.Width;
            for (int i = 0; i < bodies.Length; i++)
                interpolated[i] = bodies[i].center.Interpolate (batches.lerp);

            if (isBurnable)
            {
                if (limitDisplayedLength)
                    RenderLimited (batches, verletSprite, burnedSprite, invWidth);
                else
                    RenderNonLimited (batches, verletSprite, burnedSprite, invWidth);
            }
            else
            {
                if (limitDisplayedLength)
                    RenderLimited (batches, verletSprite, invWidth);
                else
                    RenderNonLimited (batches, verletSprite, invWidth);
            }

            if (leaves != null)
            {
                var weather = game.Weather;

                if (weather.wind != 0)
                    RenderLeavesInWind (batches, weather);
                else
                    RenderLeaves (batches);
            }
        }

        /// <summary>
        /// Same chain walk but in one colour taken from the sprite, ignoring segment colours, burn
        /// state and the length limit.
        /// </summary>
        public void DrawMultichannel (BatchManager batches, Sprite verletSprite)
        {
            if (!game.Camera.IsVisible (aabb))
                return;

            float o = 0;
            float invWidth = verletSprite.InvWidth;
            Color color = verletSprite.GetMultichannelColor ();

            for (int i = 0; i < bodies.Length; i++)
                interpolated[i] = bodies[i].center.Interpolate (batches.lerp);

            for (int i = 1; i < bodies.Length; i++)
            {
                Vector2 begin = interpolated[i - 1];
                Vector2 dif = interpolated[i] - begin;
                float l = dif.Length ();

                // Near-zero segments are skipped to avoid dividing by zero; o carries the texture
                // offset along the chain, so each drawn segment continues the texture of the one
                // before.
                if (l < 1e-20f)
                    continue;

                dif /= l;

                l *= invWidth;

                o = verletSprite.DrawChain (begin, dif, color, o, l);
            }
        }

        /// <summary>
        /// Walks segments until the running length reaches targetLength and trims the segment that
        /// overshoots. With a target of 100 and segments of 40, the third brings the total to 120,
        /// so only 20 of its 40 units are drawn. On the final segment a shortfall stretches it
        /// instead: a total of 90 lengthens it by 10.
        /// </summary>
        private void RenderLimited (BatchManager batches, Sprite verletSprite, float invWidth)
        {
            float o = 0;
            float totalLength = 0;
            for (int i = 1; i < bodies.Length && totalLength < targetLength; i++)
            {
                Vector2 begin = interpolated[i - 1];
                Vector2 dif = interpolated[i] - begin;
                float l = dif.Length ();

                totalLength += l;

                if (l < 1e-20f)
                    continue;

                dif /= l;

                l *= invWidth;
                if (totalLength > targetLength || i == bodies.Length - 1)
                    l -= (totalLength - targetLength) * invWidth;

                o = verletSprite.DrawChain (begin, dif, colors[i - 1], o, l);
            }
        }

        private void RenderNonLimited (BatchManager batches, Sprite verletSprite, float invWidth)
        {
            float o = 0;
            for (int i = 1; i < bodies.Length; i++)
            {
                Vector2 begin = interpolated[i - 1];
                Vector2 dif = interpolated[i] - begin;
                float l = dif.Length ();

                if (l < 1e-20f)
                    continue;

                dif /= l;

                o = verletSprite.DrawChain (begin, dif, colors[i - 1], o, l * invWidth);
            }
        }

        /// <summary>
        /// Same limit logic as the other RenderLimited; a segment uses the burned sprite when the
        /// burn life of its end body is 0.
        /// </summary>
        private void RenderLimited (BatchManager batches, Sprite verletSprite, Sprite burnedVerletSprite, float invWidth)
        {
            float o = 0;
            float totalLength = 0;
            for (int i = 1; i < bodies.Length && totalLength < targetLength; i++)
            {
                Vector2 begin = interpolated[i - 1];
                Vector2 dif = interpolated[i] - begin;
                float l = dif.Length ();

                totalLength += l;

                if (l < 1e-20f)
                    continue;

                dif /= l;

                l *= invWidth;
                if (totalLength > targetLength || i == bodies.Length - 1)
                    l -= (totalLength - targetLength) * invWidth;

                o = (burnLife[i] == 0f ? burnedVerletSprite : verletSprite).DrawChain (begin, dif, colors[i - 1], o, l);
            }
        }

        /// <summary>
        /// Same as the other RenderNonLimited, but a segment switches to the burned sprite when the
        /// body it ends at has burned out.
        /// </summary>
        private void RenderNonLimited (BatchManager batches, Sprite verletSprite, Sprite burnedVerletSprite, float invWidth)
        {
            float o = 0;
            for (int i = 1; i < bodies.Length; i++)
            {
                Vector2 begin = interpolated[i - 1];
                Vector2 dif = interpolated[i] - begin;
                float l = dif.Length ();

                if (l < 1e-20f)
                    continue;

                dif /= l;

                o = (burnLife[i] == 0f ? burnedVerletSprite : verletSprite).DrawChain (begin, dif, colors[i - 1], o, l * invWidth);
            }
        }

        /// <summary>
        /// The leaf of body i is drawn at the end of segment i - 1. Its direction is the segment
        /// normal scaled by the signed leaf value and then rotated by leafAngles[i]. Bodies below
        /// the tip use frame i - 1 and the tip uses frame max: with 16 bodies, bodies 1 to 14 take
        /// frames 0 to 13 and the tip takes frame 15.
        /// </summary>
        private void RenderLeaves (BatchManager batches)
        {
            if (leafSprite == null)
                return;

            int max = leaves.Length - 1;
            for (int i = 1; i < leaves.Length; i++)
            {
                float mul = leaves[i];
                if (Math.Abs (mul) <= 0.1f)
                    continue;

                var begin = interpolated[i - 1];
                var end = interpolated[i];

                var trueDir = end - begin;
                var l = trueDir.Length ();

                if (l <= 0f)
                    continue;

                trueDir /= l;

                var dir = (new Vector2 (-trueDir.Y, trueDir.X) * mul).ComplexMul(leafAngles[i]);

                // Alpha is forced back to 255 after darkening, so colorVariation only dims the
                // leaf and does not make it translucent.
                var correctedColor = Color.Multiply (colors[i - 1], colorVariation);
                correctedColor.A = 255;

                (burnLife[i] == 0f ? burnedLeafSprite : leafSprite)[i < max ? (i - 1) % max : max].DrawRotated(end, dir, correctedColor);
            }
        }

        /// <summary>
        /// Same leaf placement as RenderLeaves, but two corners of each leaf quad are shifted along
        /// the stalk by sines at two frequencies (14 and 18) with opposite phase. Their amplitude
        /// is 8 × the effective wind, and the per-index offset keeps leaves from swaying in unison.
        /// </summary>
        private void RenderLeavesInWind (BatchManager batches, Weather weather)
        {
            if (leafSprite == null)
                return;

            int max = leaves.Length - 1;
            double time = game.Engine.time * 14;
            double time1 = game.Engine.time * 18;

            float realWind = weather.wind * 100 * settings.windMultiplier;

            for (int i = 1; i < leaves.Length; i++)
            {
                float mul = leaves[i];
                if (Math.Abs (mul) <= 0.1f)
                    continue;

                var begin = interpolated[i - 1];
                var end = interpolated[i];

                var trueDir = end - begin;
                var l = trueDir.Length ();

                if (l <= 0f)
                    continue;

                trueDir /= l;

                var dir = (new Vector2 (-trueDir.Y, trueDir.X) * mul).ComplexMul(leafAngles[i]);

                var correctedColor = Color.Multiply (colors[i - 1], colorVariation);
                correctedColor.A = 255;
                
                var sprite = (burnLife[i] == 0f ? burnedLeafSprite : leafSprite)[i < max ? (i - 1) % max : max];
                EngineMath.ComputeQuadRotation(end, sprite.FractionPivot, dir, sprite.Rect.size, out var quadBegin, out var quadA, out var quadB, out var quadEnd);
                var adj = i * 1.5f + realWind;
                var movA = 8 * EngineMath.QuickSin(time + adj) * realWind;
                var movB = 8 * EngineMath.QuickSin(time1 + MathF.PI + adj) * realWind;
                quadA += trueDir * movA;
                quadB += trueDir * movB;
                sprite.DrawQuad(quadBegin, quadA, quadB, quadEnd, correctedColor);
            }
        }

        /// <summary>
        /// Unpinned ends get a gravity multiplier of 1 back on every update, which undoes the 0 set
        /// by Fix after a release.
        /// </summary>
        private void FixAll ()
        {
            if (isFixedA)
                Fix (a.center, fixA);
            else
                a.center.gravityMultiplier = 1;

            if (isFixedB)
                Fix (b.center, fixB);
            else
                b.center.gravityMultiplier = 1;
        }

        /// <summary>
        /// Counts bodies with positive progress; submerged ones are put out at once. Life decays
        /// only while progress is above 100: a body at 112 loses 12 × 0.04 = 0.48 before dropping
        /// to 100. A burned-out body drops its aggressor and resets its segment colour to white;
        /// burning stops once no body counts.
        /// </summary>
        private void ProcessBurning ()
        {
            if (!isBurning)
                return;

            int burningCount = 0;

            for (int i = 0; i < burnProgress.Length; i++)
            {
                int progress = burnProgress[i];
                if (progress > 0)
                {
                    if (bodies[i].FluidSubmergence.depth > 0.0f)
                    {
                        burnProgress[i] = 0;
                        continue;
                    }

                    burningCount++;

                    if(progress > minBurnProgress && burnLife[i] > 0)
                    {
                        burnLife[i] -= burnLifeDecay;
                        if (burnLife[i] <= 0)
                        {
                            if (bodies[i].userData is BurnableVerletUserData bvud)
                                bvud.lastBurnedBy = Handle.NULL;

                            burnLife[i] = 0;
                            if (i > 0)
                                colors[i - 1] = Color.White;
                        }
                        else
                        {
                            // For a live burning body, a flame particle is emitted each time
                            // progress hits a multiple of 20, owned by the recorded aggressor.
                            if ((progress % flameEmissionPeriod) == 0)
                            {
                                var budvud = bodies[i].userData as BurnableVerletUserData;

                                game.AllParticles.FlamePilots.AddParticle(bodies[i].center.Position + game.Random.InsideUnitCircle() * 8,
                                    new Vector2(0, game.Random.NextFloatRange(-0.1f, -0.2f)), Color.Black, 0, budvud.lastBurnedBy.Value, 0.1f);
                            }
                        }
                    }

                    burnProgress[i]--;
                }
            }

            if (burningCount == 0)
                isBurning = false;
        }

        /// <summary>
        /// Overwrites position and zeroes velocity and gravity, so the point stays exactly on the
        /// pin until it is released.
        /// </summary>
        private void Fix (PhysicalPoint point, Vector2 fixPosition)
        {
            point.Position = fixPosition;
            point.Velocity = new Vector2 (0, 0);
            point.gravityMultiplier = 0;
        }

        #region Data

        /// <summary>
        /// Save model: the bound fields are handled by SaveData and LoadData, while the lists below
        /// are filled by hand in OnSave and read back in OnLoad.
        /// </summary>
        public class Data : DataModel<VerletObject>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)]
            public Vector2 begin;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)]
            public Vector2 end;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)]
            public Vector2 fixA;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)]
            public Vector2 fixB;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)]
            public VerletObjectSettings settings;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)]
            public bool isFixedA;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)]
            public bool isFixedB;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 30)]
            public bool limitDisplayedLength;

            [BindData(DataBindMode.POST_INIT, "CollisionFlags", false, LevelObjectSaveMode.ANY, 32)]
            public CollisionMask collisionFlags;

            [BindData(DataBindMode.POST_INIT, "CollideWith", false, LevelObjectSaveMode.ANY, 33)]
            public CollisionMask collideWith;

            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 35)]
            public Color[] colors;

            public List<CopiedData.PhysicalPointMedium> points = new List<CopiedData.PhysicalPointMedium>();
            public List<float> burnLife = new List<float>();
            public List<int> burnProgress = new List<int>();

            public List<bool> isBroken = new List<bool>();

            /// <summary>
            /// Appends one medium per point, all burn values, burn progress when present and one
            /// broken flag per angle joint, in joint order starting at angleJointsStart.
            /// </summary>
            public override void OnSave(DataInstances instances, VerletObject verlet)
            {
                SaveData(instances, verlet);

                for (int i = 0; i < verlet.points.Length; i++)
                {
                    CopiedData.PhysicalPointMedium p = new CopiedData.PhysicalPointMedium();
                    p.CopyFrom(verlet.points[i]);
                    points.Add(p);
                }

                burnLife.AddRange(verlet.burnLife);

                if(verlet.burnProgress != null)
                    burnProgress.AddRange(verlet.burnProgress);

                if(verlet.settings.mode == VerletMode.PLANT)
                {
                    for(int i = verlet.angleJointsStart;i < verlet.joints.Length;i++)
                    {
                        if(verlet.joints[i] is FuzzyAngleJoint c)
                        {
                            isBroken.Add(c.isBroken);
                        }
                    }
                }
            }
            /// <summary>
            /// The object must already be rebuilt with matching settings: points and burn data are
            /// copied by index into the existing arrays, so their lengths must be able to hold the
            /// saved lists. Broken flags stop at whichever runs out first, the list or the joints.
            /// </summary>
            public override void OnLoad(DataInstances instances, GameSystem game, VerletObject verlet)
            {
                LoadData(instances, game, verlet);

                for (int i = 0; i < points.Count; i++)
                {
                    var pt = points[i];
                    pt.CopyTo(ref verlet.points[i]);
                }

                burnLife.CopyTo(verlet.burnLife);

                if(verlet.burnProgress != null)
                    burnProgress.CopyTo(verlet.burnProgress);

                if(verlet.settings.mode == VerletMode.PLANT)
                {
                    for (int i = 0; i < isBroken.Count && verlet.angleJointsStart + i < verlet.joints.Length; i++)
                    {
                        if (verlet.joints[verlet.angleJointsStart + i] is FuzzyAngleJoint c)
                        {
                            c.isBroken = isBroken[i];
                        }
                    }
                }
            }
        }

        #endregion
    }
}
