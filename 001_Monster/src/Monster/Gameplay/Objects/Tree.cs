/*
 * Builds a tree from a verlet trunk pinned at its start point plus an optional physical crown, and
 * draws up to four crown sprites that sway with the crown's motion and the wind. Initialize stores
 * the settings and creates the trunk, then InitializeForLoad resolves the sprites and, when the
 * first crown layer is set, builds a crown body tied to the trunk's end by a distance joint and an
 * angle joint. Update turns the crown's physical movement into a smoothed sway velocity. Draw
 * packs that velocity and a wind wave into per-layer colors for the crown effect. The nested Data
 * saves the crown point alongside the bound fields.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;
using System;

namespace Monster.Gameplay.Objects
{
    public class Tree : GameObject, ISaveable
    {
        // Generation Data
        private TreeSettings settings;

        private VerletObject trunkVerlet;
        private Graphics.Sprite crownBase;
        private Graphics.Sprite crown1, crown2, crown3;

        /// <summary>
        /// Physical point at the crown's center; it is only created when the first crown layer
        /// sprite is set, and Update, Draw and the save model all check it for null.
        /// </summary>
        private Physics.PhysicalPoint crownBodyCenter;
        private SinglePointBody crownBody;
        private DistanceJoint crownAttachment;
        private FuzzyAngleJoint crownAngle;

        /// <summary>
        /// Sway state: crownPosition trails crownBodyCenter like a damped spring, and crownVelocity
        /// is that motion as Draw reads it.
        /// </summary>
        private Vector2 oldCrownVelocity = Vector2.Zero;
        private Vector2 crownVelocity = Vector2.Zero;
        private Vector2 crownPosition = Vector2.Zero;
        private Vector2 oldCrownWind = Vector2.Zero;
        private Vector2 crownWind = Vector2.Zero;
        Engine.GameSystem game;

        /// <summary>
        /// Collision masks live on the trunk; setting one also copies it to the crown body when one
        /// exists, so trunk and crown stay in step.
        /// </summary>
        public CollisionMask CollisionFlags
        {
            get
            {
                return trunkVerlet.CollisionFlags;
            }
            set
            {
                trunkVerlet.CollisionFlags = value;
                if (crownBody != null) crownBody.collisionFlags = value;
            }
        }
        public CollisionMask CollideWith
        {
            get
            {
                return trunkVerlet.CollideWith;
            }
            set
            {
                trunkVerlet.CollideWith = value;
                if (crownBody != null) crownBody.collideWith = value;
            }
        }

        public override ObjectSystem CreateParentObjectSystem(Engine.GameSystem game, uint subtype = 0)
        {
            var system = new TreeSystem();
            system.InitializeForLoad(game);
            return system;
        }
        public Tree()
        {
        }
        /// <summary>
        /// Needs settings and trunkVerlet already set. A null or empty sprite name leaves that
        /// layer null, and Draw skips it. The crown base width sets how far past the trunk end the
        /// crown center sits; with no base it sits on the end point.
        /// </summary>
        public void InitializeForLoad(Engine.GameSystem game)
        {
            this.game = game;
            float crownSpriteLength = 0f;
            if (settings.crownBaseSprite != null && settings.crownBaseSprite.Length > 0)
            {
                crownBase = game.Engine.Sprites[settings.crownBaseSprite].Sprite;
                crownSpriteLength = crownBase.Width;
            }
            else
            {
                crownBase = null;
            }

            if (settings.crownSpriteLayer1 != null && settings.crownSpriteLayer1.Length > 0)
            {
                crown1 = game.Engine.Sprites[settings.crownSpriteLayer1].Sprite;
                // Index Count - 2 is the point before the end; Math.Max keeps it at 0 for a trunk
                // with fewer than two points.
                var lastPoint = trunkVerlet[Math.Max(0, trunkVerlet.Count - 2)];
                var normalizedDirection = (trunkVerlet.B.Position - lastPoint.Position).SafeNormalize();
                // Example: end at (0, -100), previous point at (0, -92) and a base width of 24
                // give direction (0, -1) and a crown center at (0, -124).
                var crownPos = trunkVerlet.B.Position + normalizedDirection * crownSpriteLength;
                crownBodyCenter = new Physics.PhysicalPoint(crownPos, 0.1f, 1f, 1f);
                crownPosition = crownBodyCenter.Position;

                
                crownBody = new SinglePointBody(game.Physics, crownBodyCenter, 16f, 1f, false)
                {
                    collideWith = trunkVerlet.CollideWith,
                    collisionFlags = trunkVerlet.CollisionFlags,
                    sponge = 0.05f
                };
                // Ties the crown center to the trunk end B; the angle joint links it to the last
                // trunk segment, from lastPoint to B.
                crownAttachment = new DistanceJoint(game.Physics, trunkVerlet.B, crownBody.center);
                crownAngle = new FuzzyAngleJoint(game.Physics, lastPoint, trunkVerlet.B, crownBody.center)
                {
                    breakLimit = -2f
                };
            }
            else
            {
                crown1 = null;
                crownBody = null;
                crownAttachment = null;
            }

            if (settings.crownSpriteLayer2 != null && settings.crownSpriteLayer2.Length > 0)
            {
                crown2 = game.Engine.Sprites[settings.crownSpriteLayer2].Sprite;
            }
            else
            {
                crown2 = null;
            }

            if (settings.crownSpriteLayer3 != null && settings.crownSpriteLayer3.Length > 0)
            {
                crown3 = game.Engine.Sprites[settings.crownSpriteLayer3].Sprite;
            }
            else
            {
                crown3 = null;
            }
        }
        /// <summary>
        /// Settings must be stored before InitializeForLoad reads them; pinning the trunk's A end
        /// at begin makes the tree stand from that point.
        /// </summary>
        public Tree Initialize(Engine.GameSystem game, Vector2 begin, Vector2 end, ref TreeSettings settings)
        {
            this.settings = settings;
            trunkVerlet = new VerletObject().Initialize(game, begin, end, ref settings.trunkSettings);
            trunkVerlet.FixA(begin);
            

            InitializeForLoad(game);
            
            // The trunk is drawn inside TreeSystem's crown-effect batch, so it gets the neutral
            // color: a zero offset stored as 0.5 per channel, the same value Limit(0) + half gives
            // a crown.
            trunkVerlet.SetAllColors(neutralPosition);
            
            return this;
        }
        public void OnChamberActivate()
        {
            trunkVerlet.OnChamberActivate();
            if (crownBody != null)
            {
                crownBody.Activate();
                crownBody.IsDynamic = true;
                crownAttachment.Activate();
                crownAngle.Activate();
            }
        }

        public void OnChamberDeactivate()
        {
            trunkVerlet.OnChamberDeactivate();
            if (crownBody != null)
            {
                crownBody.RemoveReferences();
                crownAttachment.RemoveReferences();
                crownAngle.RemoveReferences();
            }
        }

        /// <summary>
        /// The trunk always updates; crown sway only runs when a crown point exists.
        /// </summary>
        public void Update()
        {
            trunkVerlet.Update();
            if (crownBodyCenter == null) return;

            // Damped spring with stiffness 0.001 and a 1% velocity loss per update. Example: a
            // 50-unit gap between the physical center and crownPosition adds 0.05 to the velocity
            // in this step.
            var deltaToTrunkPosition = (crownBodyCenter.Position - crownPosition) * 0.001f;
            crownVelocity += deltaToTrunkPosition;
            crownPosition += crownVelocity;
            crownVelocity *= 0.99f;

            oldCrownVelocity = crownVelocity;

            var weather = game.Weather;
            // Wind pushes the physical crown point as a force; with no wind, crownWind keeps its
            // last value.
            if (weather.wind != 0)
            {
                crownWind = weather.GetWind(crownBodyCenter.Position);
                crownBodyCenter.Force += crownWind;
                crownWind *= 1000f;
            }
            oldCrownWind = crownWind;
        }

        private static Vector2 half = Vector2.One * 0.5f;
        private readonly static Microsoft.Xna.Framework.Color neutralPosition = new Microsoft.Xna.Framework.Color(0.5f, 0.5f, 0f, 0f);
        /// <summary>
        /// Uses the frame's interpolated positions throughout. Each crown layer's color carries a
        /// sway offset built from the crown velocity plus a wind wave, squashed by Limit and
        /// shifted by half into the 0 to 1 color range.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            trunkVerlet.Draw(batches);

            var trunkLast = trunkVerlet.B.Interpolate(batches.lerp);
            var trunkPreviousLast = trunkVerlet[Math.Max(0, trunkVerlet.Count - 2)].Interpolate(batches.lerp);

            var crownDirection = (trunkLast - trunkPreviousLast).SafeNormalize();

            // Without a crown point, the layers are placed at the trunk end.
            var crownOrigin = crownBodyCenter?.Interpolate(batches.lerp) ?? trunkLast;

            var interpolatedVelocity = Vector2.Lerp(this.oldCrownVelocity, this.crownVelocity, batches.lerp) * 0.5f;
            // ComplexMul uses the direction with Y negated, so the velocity is taken relative to
            // the crown's direction instead of the world axes.
            var rotatedInterpolatedVelocity = interpolatedVelocity.ComplexMul(new Vector2(crownDirection.X, -crownDirection.Y));

            // The base sits one unit back from the trunk end along the crown direction and gets no
            // sway.
            crownBase?.DrawRotated(trunkLast - crownDirection, crownDirection, neutralPosition);

            float wind1 = 0f, wind2 = 0f, wind3 = 0f;

            if (game.Weather.wind != 0)
            {
                double time = game.Engine.time;
                var windStrength = game.Weather.wind * 300;
                // A phase offset taken from position makes nearby trees sway out of step; a crown
                // at (200, 300) gets 5.
                var positionModifier = crownOrigin.X * 0.01 + crownOrigin.Y * 0.01;
                // Frequencies of 7, 8 and 9 with different phase starts, and amplitudes scaled by
                // 1, 1.2 and 1.5, make the three layers move apart from each other.
                wind1 = .5f * EngineMath.QuickSin(time * 7 + positionModifier) * windStrength;
                wind2 = .5f * EngineMath.QuickSin((time + 3) * 8 + positionModifier) * windStrength * 1.2f;
                wind3 = .5f * EngineMath.QuickSin((time + 7) * 9 + positionModifier) * windStrength * 1.5f;
            }


            // The outer layers are shifted 4 and 8 times further along the velocity, and they
            // weight it by 0.75, 1 and 0.6.
            crown1?.DrawDoubleUV(crownOrigin, crownDirection, Limit(rotatedInterpolatedVelocity * 0.75f + new Vector2(0f, wind1)) + half);
            crown2?.DrawDoubleUV(crownOrigin + interpolatedVelocity * 4f, crownDirection, Limit(rotatedInterpolatedVelocity + new Vector2(0f, wind2)) + half);
            crown3?.DrawDoubleUV(crownOrigin + interpolatedVelocity * 8f, crownDirection, Limit(rotatedInterpolatedVelocity * 0.6f + new Vector2(0f, wind3)) + half);
        }
        /// <summary>
        /// Squashes each component into (-0.5, 0.5) as x / sqrt(1 + 4x²), leaving small values
        /// nearly unchanged. Example: 0.1 gives about 0.098, 0.5 about 0.354 and 10 about 0.499.
        /// </summary>
        private Vector2 Limit(Vector2 colorData)
        {
            colorData.X = colorData.X / MathF.Sqrt(1f + colorData.X * colorData.X * 4f);
            colorData.Y = colorData.Y / MathF.Sqrt(1f + colorData.Y * colorData.Y * 4f);
            return colorData;
        }
        /// <summary>
        /// Generates a color from packing offset as xy and position as zw.
        /// </summary>
        private Microsoft.Xna.Framework.Color GenerateOffsetAsColor(Vector2 offset, Vector2 position)
        {
            return new Microsoft.Xna.Framework.Color(offset.X, offset.Y, position.X, position.Y);
        }

        /// <summary>
        /// Settings and the trunk reference are bound PRE_INIT, the crown point is copied by hand,
        /// and the collision masks go through the Tree properties so the crown body gets them too.
        /// </summary>
        public class Data : DataModel<Tree>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public TreeSettings settings;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref trunkVerlet;

            // Crown
            public CopiedData.PhysicalPointMedium crownBodyCenter;
            [BindData(DataBindMode.POST_INIT, nameof(Tree.CollisionFlags))]
            public CollisionMask collisionFlags;
            [BindData(DataBindMode.POST_INIT, nameof(Tree.CollideWith))]
            public CollisionMask collideWith;
            [BindData(DataBindMode.POST_INIT)]
            public Vector2 crownVelocity, oldCrownVelocity;
            [BindData(DataBindMode.POST_INIT)]
            public Vector2 crownPosition;

            public override void OnSave(DataInstances instances, Tree tree)
            {
                SaveData(instances, tree);
                if (tree.crownBodyCenter != null)
                {
                    crownBodyCenter = new CopiedData.PhysicalPointMedium();
                    crownBodyCenter.CopyFrom(tree.crownBodyCenter);
                }
            }
            public override void OnLoad(DataInstances instances, Engine.GameSystem game, Tree tree)
            {
                LoadData(instances, game, tree);
                // Copies only when the rebuilt tree has a crown point and the save holds one;
                // otherwise the freshly built point stays.
                if (tree.crownBodyCenter != null && crownBodyCenter != null)
                {
                    crownBodyCenter.CopyTo(ref tree.crownBodyCenter);
                }
            }
        }
    }
}
