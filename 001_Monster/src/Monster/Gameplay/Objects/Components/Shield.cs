/*
 * A shield made of a line-segment physics body that hurts aggressive, hurtable objects it collides
 * with, throws sparks at the contact point, plays a looping sound and is drawn as a sprite chain.
 * Turning Active on starts the sound but postpones activating the segment until the next Move or
 * Teleport, which then places it by teleport. Turning Active off stops the sound and deactivates
 * the segment at once. Initialize stores the geometry and owner, then InitializeForLoad builds the
 * sprite, sound and segment from those fields. Draw grows or shrinks the chain from its middle as
 * the turn-on sweep runs.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Logic.Nodes.Compounds;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Sounds;

namespace Monster.Gameplay.Objects.Components
{
    public class Shield : ISaveable
    {
        public bool Active
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => isOn;
            // Does nothing when the value is unchanged.
            set
            {
                if (isOn != value)
                {
                    isOn = value;
                    if (isOn)
                    {
                        // stall the sound until we can move the shield
                        source.PlaySoundDelayed(shieldIdle, position, Vector2.Zero);
                        // The parameter index is looked up each time the shield turns on and set
                        // to 1 before the sound starts.
                        shieldOnParameterIndex = source.GetParameterIndex(shieldOnParameter);
                        source.SetParameter(shieldOnParameterIndex, 1);
                        source.StartSound();
                        activateOnNextMove = true;
                    }
                    else
                    {
                        // An index above 0 is switched back to 0; any other index stops the
                        // source. Either way the source is then released and a pending activation
                        // is cancelled.
                        if (shieldOnParameterIndex > 0)
                            source.SetParameter(shieldOnParameterIndex, 0);
                        else
                            source.Stop();
                        source.ReleaseNow();
                        activateOnNextMove = false;
                        segment.Deactivate();
                    }
                }
            }
        }
        private static readonly SoundPath shieldOnParameter = "action";
        
        private GameSystem game;

        private PhysicalPoint center;
        private SegmentBody segment;
        private GameObject owner;
        private float extent;
        private float animation;
        private Vector2 position;
        private Vector2 normal;
        private Sprite shieldSprite;
        private SweepFloat turningOnAnimation;
        
        private SoundSource source;
        private SoundDescription shieldIdle;
        /// <summary>
        /// -1 until the shield is first turned on.
        /// </summary>
        private int shieldOnParameterIndex = -1;

        private bool isOn;
        
        // means that during moving, it will teleport once, then set this to false;
        private bool activateOnNextMove;

        private CollisionMask enemyMask;

        public Shield()
        {
            
        }

        public Shield Initialize(GameSystem game, GameObject owner, Vector2 position, Vector2 normal, float extent, CollisionMask enemyMask)
        {
            this.position = position;
            this.normal = normal;
            this.extent = extent;
            this.owner = owner;
            this.enemyMask = enemyMask;
            isOn = false;

            InitializeForLoad(game);

            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            
            // Starts the sprite animation at a random phase.
            animation = game.Random.NextFloat();
            shieldSprite = game.Engine.Sprites["Objects/flat_shield"].Sprite;
            source = new SoundSource(game.SoundSystem, game.AISoundSystem);
            shieldIdle = game.SoundSystem.FindSoundDescription("sounds/weapons/shield_field");
            turningOnAnimation = new SweepFloat(game.Engine, 0, 4);

            // The segment collides only with enemyMask and carries no userData.
            center = new PhysicalPoint(position, 1, 1, 1);
            segment = new SegmentBody(game.Physics, center, extent)
            {
                collisionFlags = CollisionMask.GRABBABLE | CollisionMask.NO_PORTAL_CROSSING,
                collideWith = this.enemyMask,
                grabImportance = GrabPriority.CANT_GRAB_SHIELDED,
                sponge = 0,
            
                userData = null
            };
            segment.TeleportTo(position, normal);
            segment.OnCollision += Segment_OnCollision;
            
            // On the load path, a restored isOn activates the segment directly; the Active setter
            // is not involved, so no sound is started here.
            if (isOn)
                segment.Activate();
        }

        private void Segment_OnCollision(BodyCollision collision)
        {
            // Damage needs four conditions: the other body is not the owner's, its flags intersect
            // enemyMask, the owner is aggressive toward it, and its object has every HURTABLE bit.
            if (collision.b.userData != owner &&
                ((collision.b.collisionFlags & enemyMask) != 0) &&
                Affiliations.IsAggressive(owner.Affiliation, collision.b.userData.Affiliation) &&
                (collision.b.userData.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
            {
                // Deals 0.3 damage with a push of segment.normal scaled by 10, then bursts sparks
                // at the impact point.
                collision.b.userData._Hurtable_Hurt(HurtType.SHIELD, owner, 0.3f, segment.normal * 10, collision.ImpactPoint, collision.b);
                game.AllParticles.Sparks.Explode(collision.ImpactPoint, 50, 4, Vector2.Zero, 1, 1);
            }
        }

        public void Move(Vector2 position, Vector2 normal)
        {
            // While an activation is pending, this move becomes a teleport, which also activates
            // the segment.
            if (activateOnNextMove)
            {
                Teleport(position, normal);
                return;
            }
            
            this.position = position;
            this.normal = normal;
            segment.MoveTo(position, normal);
            source.Update(position);
        }

        public void Teleport(Vector2 position, Vector2 normal)
        {
            // Consumes the pending flag and activates the segment before placing it, so the
            // segment's first active placement is a teleport.
            if (activateOnNextMove)
            {
                activateOnNextMove = false;
                segment.Activate();
            }
            
            this.position = position;
            this.normal = normal;
            segment.TeleportTo(position, normal);
            source.Update(position);
        }

        public void Draw(BatchManager batches)
        {
            // The sweep is advanced before its target is updated for this frame.
            turningOnAnimation.ProcessLinear();
            turningOnAnimation.target = isOn ? 1 : 0;
            if (turningOnAnimation.current > 0)
            {
                var segmentLerp = segment.InterpolateSegment(batches.lerp);
                var middle = (segmentLerp.start + segmentLerp.end) * 0.5f;
                // The drawn half-length is scaled by the sweep's current value. For example, for a
                // segment from (0,0) to (10,0) with current 0.5, the middle is (5,0), end is
                // (2.5,0), and the chain starts at (2.5,0) at half its full length.
                var end = (segmentLerp.end - middle) * turningOnAnimation.current;
                // The phase advances by 50.4 per second and wraps with % 1.
                animation = (float)(animation + 50.4f * batches.deltaTime.TotalSeconds) % 1;
                // Draws along (normal.Y, -normal.X), perpendicular to the stored normal; the
                // length scale is the full width 2*extent times InvWidth, times the sweep value.
                shieldSprite.DrawChain(middle-end, new Vector2(normal.Y, -normal.X), Color.White, animation, (extent * 2 * shieldSprite.InvWidth) * turningOnAnimation.current);
            }
        }

        /// <summary>
        /// Saves the owner reference, position, normal, extent, on state and enemy mask. The game,
        /// sound, sprite and segment are not saved; InitializeForLoad builds them.
        /// </summary>
        public class Data : DataModel<Shield>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)]
            public Ref owner;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
            public Vector2 position;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 11)]
            public Vector2 normal;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 12)]
            public float extent;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 13)]
            public bool isOn;
            
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 14)]
            public CollisionMask enemyMask;

            public override void OnSave(DataInstances instances, Shield shield)
            {
                SaveData(instances, shield);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Shield shield)
            {
                LoadData(instances, game, shield);
            }
        }
    }
}
