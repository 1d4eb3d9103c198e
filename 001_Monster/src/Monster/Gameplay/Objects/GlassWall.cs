/*
 * Runs a breakable glass wall spanning an axis-aligned rectangle. The wall is built from a row of
 * gate bodies, with one monster detector body placed at each gate body's centre. A monster
 * touching a detector turns off the gate bodies' AI obscuring, and Update turns it back on once
 * the detection timeout has finished. Hurt adds crack decals and lowers health for accepted hit
 * types on plain glass; Update then carries out the destruction, with sound and particles, once
 * health reaches zero. Health, cracks and the destroyed flag are saved, so InitializeForLoad can
 * rebuild the same wall.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Logic;
using Monster.Engine;
using Monster.Common;
using Monster.Graphics;
using Monster.Scene;
using Monster.Sounds;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using static Monster.Scene.ObjectTypeOrder;
using static Monster.Physics.Bodies.CollisionMask;
using Monster.Engine.Materials;

namespace Monster.Gameplay.Objects
{
    public class GlassWall : GameObject, ISaveable
    {
        // graphics
        private SpriteCollection crackSprite;

        private Sprite glassWallSprite;
        private Sprite glassWallOverlaySprite;
        private Sprite glassWallSpriteAdditive, glassWallSpriteIllumination;
        private Sprite endSprite1, endSprite2;

        // state
        private GameSystem game;
        /// <summary>
        /// True while the gate bodies obscure the AI. A monster contact clears it, and Update sets
        /// it again.
        /// </summary>
        private bool isObscured = true;
        /// <summary>
        /// Starts at 20. Hurt clamps it at 0, and the damage amount is truncated to an int before
        /// it is subtracted.
        /// </summary>
        private int health = 20;
        private Vector2 leftTop, rightBottom;
        private GateBodies bodies;
        private SinglePointBody[] monsterDetectorBodies;
        private bool isReinforced;
        private bool isDestroyed;
        private float longSideLength;
        private TimeTracker monsterDetectionTimeout;
        private SoundDescription breakingGlassSound;
        /// <summary>
        /// direction is the unit vector along the long side. glassSize puts the long side first so
        /// it lines up with sprites drawn along direction.
        /// </summary>
        private Vector2 direction, middle, size, glassSize, illuminationSize, reinforcementPosition;
        /// <summary>
        /// Each crack holds a position in X, Y and a facing vector in Z, W. crackTypes holds the
        /// matching crackSprite index at the same list position.
        /// </summary>
        private readonly List<Vector4> cracks = new List<Vector4>(4);
        private readonly List<byte> crackTypes = new List<byte>(4);

        /// <summary>
        /// Shared starting configuration; InitializeForLoad copies it and changes the rounding on
        /// the wall's long axis.
        /// </summary>
        private static readonly GateBodiesConfig defaultGateBodiesConfig = new GateBodiesConfig()
        {
            unitRadius = 6,
            unitRealRadius = 8f,
            unitRaycastRadius = 1f,
            
            horizontalRounding = GateBodiesRoundMode.FLOOR,
            verticalRounding = GateBodiesRoundMode.FLOOR,
            initiallyActive = true
        };

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            GlassWallSystem system = new GlassWallSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public override bool _Hurtable_IsStunned => false;
        public override bool _Hurtable_IsDead => isDestroyed;
        public override MaterialType _Material_GetMaterial => MaterialType.GLASS;

        public GlassWall() : base(Interface.HURTABLE | Interface.MATERIAL)
        {
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            crackSprite = game.Engine.Sprites["Objects/glass_wall_bullet_hole"];
            glassWallSprite = game.Engine.Sprites["Objects/glass_wall"].Sprite;
            glassWallOverlaySprite = game.Engine.Sprites["Objects/glass_wall_reinforced"].Sprite;
            // Reads isReinforced, so that flag must be set before this runs, as Initialize does.
            glassWallSpriteAdditive = isReinforced ? game.Engine.Sprites["Objects/glass_wall_additive_reinforced"].Sprite : game.Engine.Sprites["Objects/glass_wall_additive"].Sprite;
            glassWallSpriteIllumination = game.Engine.Sprites["Objects/glass_wall_illumination"].Sprite;
            breakingGlassSound = game.Engine.SoundSystem.FindSoundDescription("sounds/demolition/breaking_window");

            size = new Vector2(rightBottom.X - leftTop.X, rightBottom.Y - leftTop.Y);
            // Wider than tall counts as horizontal; a square counts as vertical.
            bool horizontal = size.X > size.Y;

            // In this copy the rounding along the long axis becomes CEILING.
            GateBodiesConfig config = defaultGateBodiesConfig;
            if (horizontal)
            {
                config.horizontalRounding = GateBodiesRoundMode.CEILING;
            }
            else
            {
                config.verticalRounding = GateBodiesRoundMode.CEILING;
            }

            bodies = new GateBodies(game, leftTop, (int)(rightBottom.X - leftTop.X), (int)(rightBottom.Y - leftTop.Y), Vector2.Zero, config, this);
            // One detector for each gate body.
            monsterDetectorBodies = new SinglePointBody[bodies.Count];
            monsterDetectionTimeout = new TimeTracker(game.Engine, 0.25f);

            CollisionEvent collisionEvent = Body_OnCollision;
            for (int i = 0; i < monsterDetectorBodies.Length; i++)
            {
                PhysicalPoint point = new PhysicalPoint(bodies[i].center.Position, 1, 1, 1);
                // Detector of radius 24 at the gate body's centre. It tests only against BIOMASS
                // and carries no collision flags of its own.
                SinglePointBody body = new SinglePointBody(game.Physics, point, 24f, 1, false, 1)
                {
                    collideWith = BIOMASS,
                    collisionFlags = CollisionMask.NONE,
                    sponge = 0,
                    restitution = 0,
                    repel = 0,
                    IsDynamic = false,
                    userData = this
                };
                body.OnCollision += collisionEvent;
                body.Activate();
                monsterDetectorBodies[i] = body;
            }

            // middle is the rectangle's centre. For example, leftTop (0, 0) and rightBottom (16,
            // 128) give a vertical wall with direction (0, -1), longSideLength 128 and glassSize
            // (128, 16).
            middle = (leftTop + rightBottom) * 0.5f;
            direction = horizontal ? Vector2.UnitX : -Vector2.UnitY;
            // Start of the reinforcement chain: the midpoint of the left edge for horizontal
            // walls, and the midpoint of the bottom edge (larger Y) for vertical walls.
            reinforcementPosition = horizontal ? new Vector2(leftTop.X, (leftTop.Y + rightBottom.Y) * 0.5f) : new Vector2((leftTop.X + rightBottom.X) * 0.5f, rightBottom.Y);
            longSideLength = MathF.Abs(Vector2.Dot(direction, size));
            glassSize = horizontal ? new Vector2(size.X, size.Y) : new Vector2(size.Y, size.X);
            if (horizontal)
            {
                endSprite1 = game.Engine.Sprites["Objects/glass_wall_left_end"].Sprite;
                endSprite2 = game.Engine.Sprites["Objects/glass_wall_right_end"].Sprite;
            }
            else
            {
                endSprite1 = game.Engine.Sprites["Objects/glass_wall_bottom_end"].Sprite;
                endSprite2 = game.Engine.Sprites["Objects/glass_wall_top_end"].Sprite;
            }

            illuminationSize = glassSize + new Vector2(32f, 32f);
            
            // A wall saved as destroyed is built and then torn down at once, without the sound and
            // particles that Update plays.
            if (isDestroyed)
            {
                SetDestroyed();
            }
        }

        /// <summary>
        /// Marks the wall destroyed, tells the gate bodies, and removes every detector so no more
        /// monster contacts arrive.
        /// </summary>
        private void SetDestroyed()
        {
            isDestroyed = true;
            bodies.SetDestroyed();
            for (int i = 0; i < monsterDetectorBodies.Length; i++)
            {
                monsterDetectorBodies[i].RemoveReferences();
            }
        }

        private void Body_OnCollision(BodyCollision collision)
        {
            if (!(collision.b.userData is MonsterNode))
            {
                return;
            }

            // Each contact sets the timeout again, and Update restores the obscurer only after the
            // timeout has finished.
            monsterDetectionTimeout.Set();
            if (isObscured)
            {
                bodies.SetAIObscurer(false);
                isObscured = false;
            }
        }

        public GlassWall Initialize(GameSystem game, Vector2 leftTop, Vector2 rightBottom, bool isReinforced)
        {
            this.leftTop = leftTop;
            this.rightBottom = rightBottom;
            this.isReinforced = isReinforced;
            InitializeForLoad(game);

            return this;
        }

        public void Update()
        {
            // Restores AI obscuring once no monster contact has set the timeout again.
            if (monsterDetectionTimeout.IsFinished && !isObscured)
            {
                bodies.SetAIObscurer(true);
                isObscured = true;
            }

            // Destruction happens here, not in Hurt. The isDestroyed check makes it run once, on
            // the first update after health reaches 0.
            if (!isDestroyed && health <= 0)
            {
                SetDestroyed();
                game.SoundSystem.PlayOneShot(middle, 1, breakingGlassSound);
                // For each gate body: six glass shards scattered within 16 units of its centre,
                // plus one grey smoke burst.
                for (int i = 0, size = bodies.Count; i < size; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        game.AllParticles.GlassShards.AddParticle((bodies[i].center.Position) + game.Random.InsideUnitCircle() * 16f, game.Random.InsideUnitCircle() * 1.5f);
                    }
                    game.AllParticles.Smoke.Explode((bodies[i].center.Position) + game.Random.InsideUnitCircle() * 4, 4, 1.5f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
                }
            }
        }

        /// <summary>
        /// Translucent pass. A reinforced wall draws its base glass sprite, and every intact wall
        /// draws its end caps in black; a destroyed wall draws nothing here.
        /// </summary>
        public void DrawTranslucent(BatchManager batches)
        {
            if (!isDestroyed)
            {
                if (isReinforced)
                {
                    glassWallSprite.DrawRotated(middle, direction, Color.White, glassSize);
                }
                DrawEnds(batches, Color.Black);
            }
        }

        /// <summary>
        /// Foreground pass. An intact wall draws the additive glass, each crack decal and, when
        /// reinforced, the overlay chain; the end caps are drawn in white even after destruction.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (!isDestroyed)
            {
                glassWallSpriteAdditive.DrawRotated(middle, direction, Color.White, glassSize);
                for (int i = 0, size = cracks.Count; i < size; i++)
                {
                    var crackData = cracks[i];
                    Vector2 pos = new Vector2(crackData.X, crackData.Y);
                    Vector2 norm = new Vector2(crackData.Z, crackData.W);
                    crackSprite[crackTypes[i]].DrawRotated(pos, norm, Color.White);
                }
                if (isReinforced)
                {
                    // The repeat count is the long length divided by the sprite width, e.g. 128
                    // over a width of 32 gives 4.
                    glassWallOverlaySprite.DrawChain(reinforcementPosition, direction, Color.White, 0f, glassSize.X * glassWallOverlaySprite.InvWidth);
                }
            }
            DrawEnds(batches, Color.White);
        }

        private void DrawEnds(BatchManager batches, Color color)
        {
            // Caps sit half the long side either side of middle. In the vertical example, offset
            // is (0, -64), so endSprite1 is drawn at (8, 128) and endSprite2 at (8, 0).
            Vector2 offset = longSideLength * 0.50f * direction;
            endSprite1.Draw(middle - offset, color);
            endSprite2.Draw(middle + offset, color);
        }

        public override void _Hurtable_ForceVulnerability()
        {

        }

        /// <summary>
        /// Every hit is reported as absorbed, including hits that Hurt then ignores.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            return true;
        }

        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            // hack: reinforced glass can't be damaged, plain glass only by some hurt types
            if (isReinforced || (type != HurtType.MELEE && type != HurtType.HARPOON_PULL && type != HurtType.COLLISION && type != HurtType.EXPLOSION && type != HurtType.MACHINE_GUN))
            {
                return;
            }

            // Once health is 0, further hits add no cracks. For example, three hits of 7.9 take
            // health from 20 to 13, then 6, then -1, which is clamped to 0.
            if (health > 0)
            {
                // Apply damage
                health -= (int)amount;

                // New bullet hole
                // Radial type pick
                byte type2;
                
                // The normal is perpendicular to the wall's axis, and its sign depends on which
                // side of the axis the hit lies.
                Vector2 normal = (new Vector2(direction.Y, -direction.X)) * MathF.Sign((position - middle).Cross(direction));
                // force becomes the negated normal, scaled by the hit's signed distance from the
                // axis along that normal.
                force = -normal * Vector2.Dot(position - middle, normal);
                // The hit point is moved onto the wall's axis and then pushed 8 units along the
                // normal.
                position = middle + Vector2.Dot(position - middle, direction) * direction + normal * 8f;
                // The value picked here is the index into crackSprite used when the crack is
                // drawn.
                if (type != HurtType.MACHINE_GUN)
                {
                    type2 = (byte)game.Random.Next(3, 3);
                }
                else
                {
                    type2 = (byte)game.Random.Next(0, 3);
                }
                // Once normalized, force is the unit facing stored with the crack.
                force = force.SafeNormalize();
                // Add to list
                cracks.Add(new Vector4(position.X, position.Y, force.X, force.Y));
                crackTypes.Add(type2);

                // Deactivate
                if (health < 0)
                {
                    // Clamping keeps health at 0 or above, which is the value that gets saved.
                    health = 0;
                }
            }
        }

        /// <summary>
        /// Save model holding the geometry and the damage state, so a reloaded wall keeps its
        /// cracks and its breakage.
        /// </summary>
        public class Data : DataModel<GlassWall>
        {
            /// <summary>
            /// Save order of each field below.
            /// </summary>
            private enum GlassWallField : ushort { LEFT_TOP = 20, RIGHT_BOTTOM = 21, IS_REINFORCED = 22, IS_DESTROYED = 23, HEALTH = 24, CRACKS = 25, CRACK_TYPES = 26 }

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.LEFT_TOP)]
            public Vector2 leftTop;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.RIGHT_BOTTOM)]
            public Vector2 rightBottom;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.IS_REINFORCED)]
            public bool isReinforced;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.IS_DESTROYED)]
            public bool isDestroyed;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.HEALTH)]
            public int health;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.CRACKS)]
            public List<Vector4> cracks;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallField.CRACK_TYPES)]
            public List<byte> crackTypes;

            public override void OnSave(DataInstances instances, GlassWall entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, GlassWall entity)
            {
                LoadData(instances, game, entity);
            }
        }
    }
}
