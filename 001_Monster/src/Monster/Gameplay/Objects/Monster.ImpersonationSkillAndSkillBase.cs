/*
 * Draws the grab skill's tentacle and bite, adds the impersonation skill, and defines the shared
 * skill base class and the save-data binding for the monster. A proxy game object forwards follow,
 * camouflage, hurt and bomb queries from the grab skill's tentacle body to that body, to the
 * eating node or to the owning monster. ImpersonationSkill acts on a trigger only when at least
 * one of the first 20 nodes touches a wall or lies inside background collision. At level 1 it
 * spawns a tadpole to impersonate; at higher levels it calls the monster's ultimate impersonation.
 * MonsterSkill keeps the timing, charge and in-use state that its use and stop methods update.
 */
using System;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Monster.Gameplay.Objects
{
    public partial class Monster : GameObject, ISaveable, IEquatable<Monster>
    {
        public partial class GrabSkill : MonsterSkill
        {
            /// <summary>
            /// Lets the grab skill's tentacle body act as a game object. Position and velocity
            /// queries read the tentacle body's center, damage goes to the current eating node, and
            /// identity, death and bomb queries go to the owning monster.
            /// </summary>
            public class TentacleBodyUserData : GameObject
            {
                private readonly GrabSkill parentSkill;

                /// <summary>
                /// Reads the owning monster's affiliation on every call, so the tentacle always
                /// reports the same side as the monster.
                /// </summary>
                public override uint Affiliation
                {
                    get { return (uint) parentSkill.parent.affiliation; }
                }

                public TentacleBodyUserData(GrabSkill parentSkill)
                    : base( 24610u )
                {
                    this.parentSkill = parentSkill;
                }

                /// <summary>
                /// Every followable query reads the live tentacle body, and the lerp overloads
                /// interpolate its center between physics steps.
                /// </summary>
                public override AABB _Followable_AABB { get { return parentSkill.tentacleBody.AABB; } }
                public override Vector2 _Followable_ChamberPosition { get { return parentSkill.tentacleBody.center.Position; } }
                public override Vector2 _Followable_JammerPosition( float lerp ) { return parentSkill.tentacleBody.center.Interpolate( lerp ); }
                public override Vector2 _Followable_Position( float lerp ) { return parentSkill.tentacleBody.center.Interpolate( lerp ); }
                public override Vector2 _Followable_Velocity { get { return parentSkill.tentacleBody.center.Velocity; } }
                public override void _Camouflage_BypassInvisibility( bool hard = false ) { parentSkill.parent.BypassInvisibility( hard ); }
                public override bool _Camouflage_IsInvisible { get { return parentSkill.parent.IsInvisible; } }
                /// <summary>
                /// Does nothing when the eating node handle holds no node.
                /// </summary>
                public override void _Hurtable_ForceVulnerability() { parentSkill.eatingNode.Value?._Hurtable_ForceVulnerability(); }
                /// <summary>
                /// Never absorbs damage, so every hit reaches _Hurtable_Hurt and from there the
                /// eating node.
                /// </summary>
                public override bool _Hurtable_AbsorbsDamage( HurtType type, Body affectedBody = null ) { return false; }

                /// <summary>
                /// Forwards the hit to the eating node and passes that node's own single point body
                /// as the affected body, not the one supplied here. The hit is dropped when no node
                /// is being eaten.
                /// </summary>
                public override void _Hurtable_Hurt( HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null )
                {
                    MonsterNode node = parentSkill.eatingNode.Value;
                    if ( node != null )
                    {
                        node._Hurtable_Hurt( type, aggressor, amount, force, position, node.SinglePointBody );
                    }
                }

                public override bool _Hurtable_IsDead { get { return parentSkill.parent.isDead; } }
                public override bool _Hurtable_IsStunned { get { return parentSkill.parent.isDead; } }
                public override BlastShieldConfig _BombTarget_BlastShield { get { return default( BlastShieldConfig ); } }
                /// <summary>
                /// Bomb queries defer to the monster, and TargetObject returns the monster itself,
                /// so a bomb aimed at the tentacle treats the monster as its target.
                /// </summary>
                public override GameObject _BombTarget_GetNewPart( GameObject current, Vector2 position ) { return parentSkill.parent._BombTarget_GetNewPart( current, position ); }
                /// <summary>
                /// Reports teleporting while the monster is squeezing.
                /// </summary>
                public override bool _BombTarget_IsTeleporting { get { return parentSkill.parent.IsSqueezing; } }
                public override void _BombTarget_ReceiveFullBlast() { }
                public override void _BombTarget_StickToBomb() { }
                public override GameObject _BombTarget_TargetObject { get { return parentSkill.parent; } }
            }

            /// <summary>
            /// Draws the jaws around the eating node on FOREGROUND_1. Below 0.95 closeness it draws
            /// three layered, animated jaw pairs; at 0.95 or more it draws one bite sprite as a
            /// quad. eatingNode.Value is read without a null check, so a node must be held before
            /// this runs.
            /// </summary>
            private void DrawBite( BatchManager batches )
            {
                Color color = GetColor( 255 );
                var sb = batches.fastSpriteBatch;

                Vector2 heart = eatingNode.Value.Interpolate( batches.lerp );
                parent.grabAim.LerpWorldPosition( batches.lerp );

                // jaw1 and jaw2 are the directions from the heart toward the two jaw positions.
                // Every jaw rotation below builds on them.
                Vector2 v = realJawsPosition1 - heart;
                Vector2 v2 = realJawsPosition2 - heart;
                Vector2 jaw1 = v.SafeNormalize();
                Vector2 jaw2 = v2.SafeNormalize();

                // The base jaw size is the product of the two current scale values.
                float radius = jawsScale.current * eatingJawsScale.current;

                // closenessCurrent is openness, going from 1 when open to 0 when closed.
                // invisibilityLevel scales the wobble from 1 down to 0.1. inverseInvisibilityLevel
                // stays 0 until openness passes 0.5, then rises to 1. Example: closeness 0.2 gives
                // openness 0.8 and (0.8 - 0.5) * 2 = 0.6.
                float closenessCurrent = 1f - closeness.current;
                float invisibilityLevel = 1f - 0.9f * closeness.current;
                float inverseInvisibilityLevel = Math.Max( 0f, closenessCurrent - 0.5f ) * 2f;

                const double openingSpeed1 = 11.3;
                const double openingSpeed2 = 15.3;
                // o1 and o2 pulse between 0.9 and 1.1 times the radius at two different rates, so
                // the two scale arguments of each jaw drift apart. With radius 2 they range from
                // 1.8 to 2.2.
                float o1 = radius * ( (float) Math.Cos( batches.time * openingSpeed1 ) * 0.1f + 1f );
                float o2 = radius * ( (float) Math.Cos( batches.time * openingSpeed2 ) * 0.1f + 1f );

                batches.layers.BeginLayer( BatchLayer.FOREGROUND_1 );

                if ( closeness.current < 0.95f )
                {
                    // Four independent wobble offsets with amplitudes of 2.2, 4, 3 and 1.4, each
                    // scaled by invisibilityLevel, so a nearly closed bite wobbles at about a
                    // tenth of the full amount.
                    Vector2 offset1 = new Vector2( (float) Math.Cos( batches.time * 3.0 ), (float) Math.Sin( batches.time * 7.1 ) ) * 2.2f * invisibilityLevel;
                    Vector2 offset2 = new Vector2( (float) Math.Cos( batches.time * 10.1 ), (float) Math.Sin( batches.time * 8.4 ) ) * 4.0f * invisibilityLevel;
                    Vector2 offset3 = new Vector2( (float) Math.Cos( batches.time * 9.3 ), (float) Math.Sin( batches.time * 9.1 ) ) * 3.0f * invisibilityLevel;
                    Vector2 offset4 = new Vector2( (float) Math.Cos( batches.time * 11.3 ), (float) Math.Sin( batches.time * 6.7 ) ) * 1.4f * invisibilityLevel;

                    float fluct = (float) Math.Sin( batches.time * 27.73 ) * 0.151f * closenessCurrent;
                    // (1, ±0.8 × openness) normalized is a rotation whose angle grows with
                    // openness, about 38.7° when fully open. ComplexMul turns the jaw direction by
                    // that angle, the lower jaw one way and the upper jaw the other, while fluct
                    // adds a fast tremble.
                    Vector2 j1 = new Vector2( 1f, +0.8f * ( closenessCurrent + fluct ) ).SafeNormalize();
                    Vector2 j2 = new Vector2( 1f, -0.8f * ( closenessCurrent + fluct ) ).SafeNormalize();

                    monsterJawLower.DrawRotated( heart + offset3, Vector2Extensions.ComplexMul( jaw1, j1 ), color, o1, o2 );
                    monsterJawUpper.DrawRotated( heart + offset4, Vector2Extensions.ComplexMul( jaw2, j2 ), color, o2, o1 );

                    fluct = (float) Math.Sin( batches.time * 21.73 ) * 0.14f;
                    j1 = new Vector2( 1f, +0.6f * ( inverseInvisibilityLevel + fluct ) ).SafeNormalize();
                    j2 = new Vector2( 1f, -0.6f * ( inverseInvisibilityLevel + fluct ) ).SafeNormalize();

                    // The second pair swaps the directions (lower on jaw2, upper on jaw1) and
                    // shrinks both scales by 0.4, clamped at zero. It spreads only through
                    // inverseInvisibilityLevel, so it stays shut until openness exceeds 0.5.
                    monsterJawLower.DrawRotated( heart + offset1, Vector2Extensions.ComplexMul( jaw2, j1 ), color, Math.Max( 0f, o1 - 0.4f ), Math.Max( 0f, o2 - 0.4f ) );
                    monsterJawUpper.DrawRotated( heart + offset2, Vector2Extensions.ComplexMul( jaw1, j2 ), color, Math.Max( 0f, o2 - 0.4f ), Math.Max( 0f, o1 - 0.4f ) );

                    fluct = (float) Math.Sin( batches.time * 31.73 ) * 0.12f;
                    j1 = new Vector2( 1f, +0.5f * ( inverseInvisibilityLevel + fluct ) ).SafeNormalize();
                    j2 = new Vector2( 1f, -0.5f * ( inverseInvisibilityLevel + fluct ) ).SafeNormalize();

                    // The third pair scales by the partialInvisibilityLevel field before
                    // subtracting 0.2, and Math.Max keeps the scale from going negative.
                    monsterJawLower.DrawRotated( heart + offset1, Vector2Extensions.ComplexMul( jaw1, j1 ), color, Math.Max( 0f, o1 * partialInvisibilityLevel - 0.2f ), Math.Max( 0f, o2 * partialInvisibilityLevel - 0.2f ) );
                    monsterJawUpper.DrawRotated( heart + offset2, Vector2Extensions.ComplexMul( jaw2, j2 ), color, Math.Max( 0f, o2 * partialInvisibilityLevel - 0.2f ), Math.Max( 0f, o1 * partialInvisibilityLevel - 0.2f ) );
                }
                else
                {
                    // Closed bite: dir bisects the two jaw directions and crs is dir turned 90°.
                    // The quad is 64 by 46 times the radius, anchored a quarter along its length
                    // and at half its height on the heart.
                    Vector2 dir = ( jaw1 + jaw2 ).SafeNormalize();
                    Vector2 crs = new Vector2( -dir.Y, dir.X );
                    EngineMath.ComputeQuadRotation( heart, new Vector2( 0.25f, 0.5f ), dir, new Vector2( 64.0f, 46.0f ) * radius, out Vector2 a, out Vector2 b, out Vector2 c, out Vector2 d );
                    // Each corner is nudged along crs by up to 4 by a cosine of the direction
                    // alone, so the distortion changes with aim but stays steady over time.
                    a += crs * EngineMath.QuickCos( dir.X * 0.4510f + dir.Y * 0.13127f ) * 4.0f;
                    b += crs * EngineMath.QuickCos( dir.X * 0.3884300f + 7.12335f + dir.Y * 0.11730f ) * 4.0f;
                    c += crs * EngineMath.QuickCos( dir.X * 0.1456f + 2.94f + dir.Y * 0.3365f ) * 4.0f;
                    d += crs * EngineMath.QuickCos( dir.X * 0.24300f + 0.102320f + dir.Y * 0.973f ) * 4.0f;
                    // The sprite frame advances once every two physics frames.
                    monsterJawBite[game.Engine.CurrentPhysicsFrame >> 1].DrawQuad( a, b, c, d, Color.White );
                }
                // Closes the layer opened before the branch, and both branches reach it.
                batches.layers.EndLayer();
            }
            /// <summary>
            /// Draws the tentacle from the eating node, or from bendPoint when bending, to the head
            /// and to each grabbed object, then moves the bait light. It returns the average of the
            /// first layer's return values. It reads and rewrites the targetHeadPosition and
            /// realHeadPosition fields and refills tmpTargets.
            /// </summary>
            private Vector2 DrawTentacle( BatchManager batches )
            {
                Color color = GetColor( 255 );
                Color lovecolor = GetColor( 211 );

                Vector2 grabPos = eatingNode.Value.Interpolate( batches.lerp );
                // When bending around a corner, the strands start at bendPoint and a separate
                // segment from grabPos to bendPoint is drawn below.
                Vector2 fromPos = isBendingAroundCorner ? bendPoint : grabPos;
                Vector2 toPos = parent.grabAim.LerpWorldPosition( batches.lerp );

                Vector2 direction = ( toPos - fromPos ).SafeNormalize();
                float headFullDistance = ( toPos - fromPos ).Length();

                if ( isTendrilVisible )
                {
                    // While the tendril is visible, the head target blends between the old and new
                    // targets for this frame and is limited to headFullDistance from the start
                    // point.
                    targetHeadPosition = Vector2Extensions.Clamp( Vector2.Lerp( oldTarget, target, batches.lerp ) - fromPos, headFullDistance ) + fromPos;
                }

                Vector2 objectPosition = Vector2.Zero;
                int length = 0;

                // Keeps only occupied slots among the first usedObjectsSlots. length counts the
                // live objects and objectPosition sums their interpolated centers.
                tmpTargets.Clear();
                for ( int i = 0; i < usedObjectsSlots; i++ )
                {
                    GrabObjectHandle handle = eatenObjects[i];
                    if ( handle.Object != null )
                    {
                        Vector2 ep = handle.Body.center.Interpolate( batches.lerp );
                        tmpTargets.Add( ep );
                        objectPosition += ep;
                        length++;
                    }
                }

                // realHeadPosition moves from target to the objects' centroid as the grab
                // progresses. The head is projected onto the aim line at the same distance and
                // then pushed by three times its offset from the real head, capped at 64. Example:
                // an offset of 30 gives 90, which is cut to 64.
                if ( length > 0 )
                {
                    objectPosition /= length;
                    realHeadPosition = Vector2.Lerp( target, objectPosition, grabTime.Progress );
                    float height = ( realHeadPosition - fromPos ).Length();
                    targetHeadPosition = fromPos + direction * height;
                    direction = ( targetHeadPosition - realHeadPosition ) * 3.0f;
                    float dirLength = direction.Length();
                    if ( dirLength > 64.0f ) direction = direction / dirLength * 64.0f;
                    targetHeadPosition += direction;
                }
                else
                {
                    // With nothing grabbed, one strand goes to realHeadPosition, and setting
                    // length to 1 keeps the divisions below from dividing by zero.
                    tmpTargets.Add( realHeadPosition );
                    length = 1;
                }

                Vector2 ep1 = Vector2.Zero;
                Vector2 ep2 = Vector2.Zero;

                if ( isBendingAroundCorner )
                {
                    // Same three layered calls as the strands below: the same colors, phases 0,
                    // 0.43 and 1.3, the same numeric arguments and the three scale trackers. This
                    // makes the corner segment match the strands.
                    MonsterNode.DrawLerpConnectionBody( tentacleNoTipSprites, grabPos, bendPoint, bendPoint, batches, color, 0.0f, 10.0f, 6.0f, tentacleScale.current );
                    MonsterNode.DrawLerpConnectionBody( tentacleNoTipSprites, grabPos, bendPoint, bendPoint, batches, lovecolor, 0.43f, 15.0f, 4.0f, tentacleScale2.current );
                    MonsterNode.DrawLerpConnectionBody( tentacleNoTipSprites, grabPos, bendPoint, bendPoint, batches, color, 1.3f, 5.0f, 6.0f, tentacleScale3.current );
                }

                for ( int i = 0; i < length; i++ )
                {
                    // Each strand end moves from target toward its object as the grab progresses.
                    // toHalf pulls the middle point toward the head by headFullDistance × 0.1,
                    // clamped to 0..1, so a distance of 5 gives 0.5 and 10 or more gives the head
                    // position itself.
                    Vector2 to = Vector2.Lerp( target, tmpTargets[i], grabTime.Progress );
                    Vector2 toHalf = Vector2.Lerp( to, targetHeadPosition, MathHelper.Clamp( headFullDistance * 0.1f, 0f, 1f ) );
                    ep2 += toHalf;
                    // Strand ends are pushed 8 units past the object along the strand. The first
                    // layer scales this push by invisibilityThreshold, the second by 0.9 and the
                    // third uses it whole.
                    Vector2 offset = ( to - fromPos ).SafeNormalize() * 8f;
                    // Only the first layer's return value adds to ep1, which later places the bait
                    // light and is returned.
                    ep1 += MonsterNode.DrawLerpConnectionBody( tentacleSprites, fromPos, toHalf + offset, to + offset * invisibilityThreshold, batches, color, 0.0f, 10.0f, 6.0f, tentacleScale.current );
                    MonsterNode.DrawLerpConnectionBody( tentacleSprites, fromPos, toHalf + offset, to + offset * 0.9f, batches, lovecolor, 0.43f, 15.0f, 4.0f, tentacleScale2.current );
                    MonsterNode.DrawLerpConnectionBody( tentacleSprites, fromPos, toHalf + offset, to + offset, batches, color, 1.3f, 5.0f, 6.0f, tentacleScale3.current );
                }

                // targetHeadPosition becomes the average middle point, and that value persists
                // into the next call.
                ep1 /= length;
                targetHeadPosition = ep2 / length;

                // Bait light intensity is invisibilityThreshold times the tentacle scale, plus a
                // ±0.2 flicker, clamped at zero.
                parent.manager.baitLight.Position = ep1;
                parent.manager.baitLight.color = baitColor;
                parent.manager.baitLight.intensity = Math.Max( 0f, invisibilityThreshold * tentacleScale.current + (float) ( 0.2 * Math.Sin( game.Engine.time * 30.0 ) ) );
                game.Lighting.DrawLight( parent.manager.baitLight );

                return ep1;
            }

            /// <summary>
            /// Scales the grey level by visibility (1 minus the monster's current invisibility) and
            /// keeps alpha at no less than 0.7058824. Example: value 255 at invisibility 0.5 gives
            /// 0.5 for each channel and alpha 0.7058824, since that exceeds 0.5.
            /// </summary>
            private Color GetColor( int value )
            {
                float visibilityLevel = 1f - parent.invisibility.current;
                float visibilityFactor = visibilityLevel * ( 1f / 255f );
                return new Color( value * visibilityFactor, value * visibilityFactor, value * visibilityFactor, Math.Max( 0.7058824f, visibilityLevel ) );
            }
        }

        /// <summary>
        /// Lets the player monster start an impersonation when part of its body is against a wall
        /// or in background collision. On failure it marks the offending nodes for a short time.
        /// </summary>
        public class ImpersonationSkill : MonsterSkill
        {
            /// <summary>
            /// Per-node result of the last IsImpersonationPossible check, read by DrawUI; only the
            /// first 20 nodes are tracked.
            /// </summary>
            private readonly bool[] backgroundNodes = new bool[20];
            /// <summary>
            /// Node positions recorded before a level 1 impersonation, which
            /// UpdateDuringImpersonation pulls the nodes back toward.
            /// </summary>
            private readonly Vector2[] impersonationPositions = new Vector2[20];
            /// <summary>
            /// Started on a failed attempt; DrawUI shows crosses until it finishes.
            /// </summary>
            private readonly TimeTracker feedbackTimer;

            public ImpersonationSkill( GameSystem game, Monster parent )
                : base( game, parent, SkillUpgradeType.IMPERSONATION )
            {
                lockedSprite = game.Engine.Sprites["Menu/skill_locked_upside_down"];
                unlockedSprite = game.Engine.Sprites["Menu/skill_impersonation"];
                feedbackTimer = new TimeTracker( game.Engine, 0.5f );
            }

            /// <summary>
            /// Acts only for the player's monster, and a non-player monster that is still marked in
            /// use is stopped. While in use, a trigger is ignored and the skill stops once the
            /// manager is no longer impersonating. At skill level 0 a trigger does nothing and
            /// gives no feedback.
            /// </summary>
            public override void Update( Controller controller, bool trigger, bool auxTrigger )
            {
                if ( parent.manager.IsPlayer( parent ) )
                {
                    if ( !isBeingUsed )
                    {
                        if ( trigger )
                        {
                            int level = parent.SkillLevels.GetSkillLevel( SkillUpgradeType.IMPERSONATION );
                            if ( level > 0 )
                            {
                                if ( IsImpersonationPossible() )
                                {
                                    if ( level == 1 )
                                    {
                                        // Saves positions before impersonating so the body can be
                                        // held near where it was.
                                        Tadpole foe = parent.manager.SpawnTadpole( parent, parent.grabAim.position );
                                        SavePositions();
                                        parent.manager.Impersonation.Impersonate( controller, foe, null, false, false, true );
                                    }
                                    else
                                    {
                                        // Every level above 1 takes this path.
                                        parent.UltimateImpersonation();
                                    }
                                    UseSuccessfully();
                                }
                                else
                                {
                                    // Starts the cross feedback and records the failure on the
                                    // monster.
                                    feedbackTimer.Set();
                                    UseUnsuccessfully();
                                }
                            }
                        }
                    }
                    else if ( !parent.manager.Impersonation.IsImpersonating )
                    {
                        StopUsing();
                    }
                }
                else if ( isBeingUsed )
                {
                    StopUsing();
                }
            }

            /// <summary>
            /// Copies the positions of the first min(20, node count) nodes.
            /// </summary>
            public void SavePositions()
            {
                for ( int i = 0, num = Math.Min( impersonationPositions.Length, parent.allNodes.Count ); i < num; i++ )
                {
                    impersonationPositions[i] = parent.allNodes[i].Position;
                }
            }

            /// <summary>
            /// Skipped while squeezing. Each tracked node gets a weak spring toward its saved
            /// position (0.005 of the gap) and loses 0.2 of its velocity. Example: with the node
            /// 100 behind its saved spot and velocity 10 toward it, the velocity becomes 10 + 0.5 -
            /// 2 = 8.5.
            /// </summary>
            public void UpdateDuringImpersonation()
            {
                if ( !parent.IsSqueezing )
                {
                    for ( int i = 0, num = Math.Min( impersonationPositions.Length, parent.allNodes.Count ); i < num; i++ )
                    {
                        Vector2 towards = ( impersonationPositions[i] - parent.allNodes[i].Position ) * 0.005f;
                        PhysicalPoint body = parent.allNodes[i].SinglePointBody.center;
                        body.Velocity += towards - body.Velocity * 0.2f;
                    }
                }
            }

            /// <summary>
            /// True when any of the first 20 nodes touches a wall or lies inside background
            /// collision. Every flag in that range is rewritten, so DrawUI sees this check's
            /// result.
            /// </summary>
            private bool IsImpersonationPossible()
            {
                bool result = false;
                Layer bgLayer = game.Level.BackgroundLayer;
                for ( int i = 0, num = Math.Min( backgroundNodes.Length, parent.allNodes.Count ); i < num; i++ )
                {
                    MonsterNode node = parent.allNodes[i];
                    if ( node.IsTouchingWalls || bgLayer.IsInsideCollision( node.Position ) )
                    {
                        backgroundNodes[i] = true;
                        result = true;
                    }
                    else
                    {
                        backgroundNodes[i] = false;
                    }
                }
                return result;
            }

            public override void Draw( Controller controller, BatchManager batches )
            {
                // Nothing to draw.
            }

            /// <summary>
            /// Draws a red cross with a black copy one pixel to the right at each node's screen
            /// position. The size shrinks from 16 to 0 as the timer progresses.
            /// </summary>
            public override void DrawUI( Controller controller, BatchManager batches )
            {
                if ( !feedbackTimer.IsFinished )
                {
                    // Loops over at most the 20 nodes that backgroundNodes covers.
                    for ( int i = 0, num = Math.Min( backgroundNodes.Length, parent.allNodes.Count ); i < num; i++ )
                    {
                        if ( !backgroundNodes[i] )
                        {
                            // Subtracting the camera position converts world coordinates to screen
                            // coordinates for the pixel batch.
                            Vector2 pos = parent.allNodes[i].Interpolate( batches.lerp ) - game.Camera.DisplayPositionFloat;
                            float size = 16.0f * ( 1.0f - feedbackTimer.Progress );
                            batches.pixelBatch.PutCross( pos + new Vector2( 1f, 0f ), Color.Black, size );
                            batches.pixelBatch.PutCross( pos, Color.Red, size );
                        }
                    }
                }
            }

            public override void Reset()
            {
                // Nothing to reset.
            }
        }

        /// <summary>
        /// Shared state for every monster skill: usage timestamps, charge requests, in-use and
        /// upgraded flags, and icon sprites. Subclasses call the protected use and stop methods to
        /// move between states.
        /// </summary>
        public abstract class MonsterSkill
        {
            /// <summary>
            /// These timestamps start far in the past, so the SecondsSince properties are huge
            /// before the first use, refill or request.
            /// </summary>
            protected double lastUsed = -9.223372036854766e+11;
            protected double lastReplenished = -9.223372036854766e+11;
            protected double energyRequestTime = -9.223372036854766e+11;
            public readonly SkillUpgradeType upgradeType;
            protected SpriteCollection lockedSprite;
            protected SpriteCollection unlockedSprite;
            protected SoundDescription skillOnSound;
            protected SoundDescription skillOffSound;
            protected Monster parent;
            protected GameSystem game;
            protected bool isBeingUsed;
            protected int lastRequestedEnergy;
            /// <summary>
            /// Countdown that lets IsCameraSweep keep reporting true for one call after the sweep
            /// ends.
            /// </summary>
            private int sweepFrames;
            protected bool isUpgraded;
            public readonly bool isHeld;

            /// <summary>
            /// Both sprites default to the locked sprite; subclasses replace them after this runs,
            /// as ImpersonationSkill does. WasSuccessfullyUsed starts true, so no failure is
            /// reported before the first use.
            /// </summary>
            protected MonsterSkill( GameSystem game, Monster parent, SkillUpgradeType upgradeType, bool isHeld = false )
            {
                this.parent = parent;
                this.game = game;
                this.upgradeType = upgradeType;
                this.isHeld = isHeld;
                lockedSprite = unlockedSprite = game.Engine.Sprites["Menu/skill_locked"];
                WasSuccessfullyUsed = true;
            }

            public abstract void Update( Controller controller, bool trigger, bool auxTrigger );
            public abstract void Draw( Controller controller, BatchManager batches );
            public virtual bool IsLikePassive { get { return false; } }
            public bool IsUpgraded { get { return isUpgraded; } }

            public bool IsBeingUsed { get { return isBeingUsed; } }
            public SpriteCollection LockedSprite { get { return lockedSprite; } }
            public SpriteCollection UnlockedSprite { get { return unlockedSprite; } }
            public bool WasSuccessfullyUsed { get; private set; }
            public double SecondsSinceLastUse { get { return game.Engine.time - lastUsed; } }
            public double SecondsSinceLastReplenished { get { return game.Engine.time - lastReplenished; } }
            public double SecondsSinceRequestingEnergy { get { return game.Engine.time - energyRequestTime; } }
            public int LastRequestedEnergy { get { return lastRequestedEnergy; } }

            /// <summary>
            /// Plays the on sound if one is set, stamps the use time, clears the monster's failure
            /// and no-ammo markers, marks the skill as in use and ends the upgraded state.
            /// </summary>
            protected void UseSuccessfully()
            {
                if ( skillOnSound != null )
                {
                    game.SoundSystem.PlayOneShot( parent.currentPosition, 1f, skillOnSound );
                }
                lastUsed = game.Engine.time;
                parent.lastSkillUsedUnsuccessfully = -9.223372036854775e+11;
                parent.lastSkillHadNoAmmo = false;
                WasSuccessfullyUsed = true;
                isBeingUsed = true;
                isUpgraded = false;
            }
            /// <summary>
            /// Must call UseUnsuccessfully first, because that method resets lastSkillHadNoAmmo to
            /// false.
            /// </summary>
            protected void UseUnsuccessfullyNoAmmo()
            {
                UseUnsuccessfully();
                parent.lastSkillHadNoAmmo = true;
            }
            /// <summary>
            /// Plays no sound. The failure time is stored on the monster so it is shared across all
            /// its skills.
            /// </summary>
            protected void UseUnsuccessfully()
            {
                lastUsed = game.Engine.time;
                parent.lastSkillUsedUnsuccessfully = lastUsed;
                parent.lastSkillHadNoAmmo = false;
                WasSuccessfullyUsed = false;
                isBeingUsed = false;
            }
            /// <summary>
            /// Trace: while controls are disabled, sweepFrames is set to 2 and drops to 1,
            /// returning true. After the sweep, one call drops it to 0 and still returns true, and
            /// the next returns false. The count is per call, not per frame.
            /// </summary>
            protected bool IsCameraSweep()
            {
                if ( game.Camera.sweep.IsFlagSetAndSweeping( CameraSweepFlag.CONTROLS_DISABLED ) )
                {
                    sweepFrames = 2;
                }
                if ( sweepFrames > 0 )
                {
                    sweepFrames--;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Reset runs before the flag is set; the flag stays until the next UseSuccessfully.
            /// </summary>
            public void Upgrade()
            {
                Reset();
                isUpgraded = true;
            }
            public bool IsAnyChargeLeft { get { return parent.SkillLevels.charge > 0; } }

            /// <summary>
            /// Checks the charge without spending it. On a shortfall it records the amount and time
            /// requested. A request of 0 succeeds whenever the charge is not negative.
            /// </summary>
            public bool RequestCharge( int units )
            {
                if ( parent.SkillLevels.charge >= units )
                {
                    return true;
                }
                lastRequestedEnergy = units;
                energyRequestTime = game.Engine.time;
                return false;
            }
            /// <summary>
            /// Deducts only when the full amount is available.
            /// </summary>
            public bool TryUsingCharge( int units )
            {
                if ( RequestCharge( units ) )
                {
                    parent.SkillLevels.charge -= units;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Unlike TryUsingCharge, a shortfall drains what is left. Example: charge 3 and a
            /// request of 5 return false and set the charge to 0.
            /// </summary>
            public bool UseCharge( int units )
            {
                if ( RequestCharge( units ) )
                {
                    parent.SkillLevels.charge -= units;
                    return true;
                }
                parent.SkillLevels.charge = 0;
                return false;
            }
            /// <summary>
            /// With interaction on or a non-attached aim mode, it aims at the grab cursor.
            /// Otherwise it aims 600 units from the root along the aim vector, and a null
            /// controller also takes this path. A negative lerp uses the uninterpolated values.
            /// </summary>
            protected static Vector2 GetStandardAim( Monster parent, Controller controller, float lerp = -1f )
            {
                Vector2 target = Vector2.Zero;
                if ( controller != null && ( controller.interaction || !controller.IsAimMode( ControllerAimMode.ATTACHED_AIM ) ) )
                {
                    if ( lerp >= 0.0f )
                    {
                        target = parent.grabAim.LerpWorldPosition( lerp );
                    }
                    else
                    {
                        target = parent.grabAim.worldPosition;
                    }
                }
                else
                {
                    if ( lerp >= 0.0f )
                    {
                        target = parent.tmpRoot.Interpolate( lerp ) + parent.aim.LerpPosition( lerp ) * 600f;
                    }
                    else
                    {
                        target = parent.tmpRoot.Position + parent.aim.position * 600f;
                    }
                }
                return target;
            }
            /// <summary>
            /// Uses the same controller test as GetStandardAim. It picks the grabbing node nearest
            /// the grab cursor and otherwise falls back to the root node.
            /// </summary>
            protected static Handle<MonsterNode> GetAimingNode( Monster parent, Controller controller )
            {
                if ( controller != null && ( controller.interaction || !controller.IsAimMode( ControllerAimMode.ATTACHED_AIM ) ) )
                {
                    return new Handle<MonsterNode>( parent.GetGrabbingNode( parent.grabAim.worldPosition, !controller.IsAimMode( ControllerAimMode.ATTACHED_AIM ) ) );
                }
                return new Handle<MonsterNode>( parent.tmpRoot );
            }

            /// <summary>
            /// The off sound plays only when the skill was in use, so repeated calls stay silent.
            /// </summary>
            protected void StopUsing()
            {
                if ( isBeingUsed && skillOffSound != null )
                {
                    game.SoundSystem.PlayOneShot( parent.currentPosition, 1f, skillOffSound );
                }
                isBeingUsed = false;
            }
            public virtual bool IsHeld( GameObject userData )
            {
                return false;
            }
            public virtual void Reset()
            {
                // Nothing to reset.
            }
            public virtual void ChangeClass( MonsterClass newClass )
            {
                // Nothing to change.
            }
            public virtual void DrawUI( Controller controller, BatchManager batches )
            {
                // Nothing to draw.
            }
            public virtual void OnHurt()
            {
                // Nothing to do.
            }
            public virtual int GetAmmo()
            {
                return -1;
            }
            /// <summary>
            /// False while the skill must prevent size reduction, when the monster cannot be
            /// assimilated, or when it is dead.
            /// </summary>
            public virtual bool CanUseSkill
            {
                get { return !MustPreventSizeReduction && parent.CanBeAssimilated && !parent.isDead; }
            }
            public virtual bool MustPreventSizeReduction { get { return false; } }
            public virtual bool IsDamaging { get { return false; } }
            public virtual bool CanUseNormalMovement { get { return true; } }
            public virtual bool IsBodyManipulatedBySkill( Body b )
            {
                return false;
            }
            public virtual void OnBodyCollision( Body a, Body b ) { }
            public virtual void OnWallCollision( Body b, WallCollision wc ) { }
        }

        /// <summary>
        /// Save model binding the monster's node list, root, class skills, state flags and
        /// references into saved data.
        /// </summary>
        public class Data : DataModel<Monster>
        {
            [BindData( DataBindMode.PRE_INIT )] public RefList allNodes = new RefList();
            [BindData( DataBindMode.PRE_INIT )] public Ref tmpRoot;
            [BindData( DataBindMode.PRE_INIT )] public Ref ClassSkills;
            [BindData( DataBindMode.PRE_INIT )] public bool IsPlayable;
            [BindData( DataBindMode.PRE_INIT )] public bool isDead;
            [BindData( DataBindMode.PRE_INIT )] public int cocoonCounter;
            [BindData( DataBindMode.POST_INIT )] public global::Monster.SaveState.CopiedData.SweepFloat squeezing = new global::Monster.SaveState.CopiedData.SweepFloat();
            [BindData( DataBindMode.PRE_INIT )] public Vector2 squeezingTargetPosition;
            [BindData( DataBindMode.PRE_INIT )] public Vector2 autoUnsqueezePosition;
            [BindData( DataBindMode.PRE_INIT )] public int autoUnsqueeze;
            [BindData( DataBindMode.POST_INIT )] public global::Monster.SaveState.CopiedData.SweepFloat invisibility;
            [BindData( DataBindMode.PRE_INIT )] public byte isInJar;
            [BindData( DataBindMode.PRE_INIT )] public bool isArmored;
            [BindData( DataBindMode.PRE_INIT )] public float burning;
            [BindData( DataBindMode.PRE_INIT )] public Ref heldPuzzleItem;
            [BindData( DataBindMode.PRE_INIT )] public Ref manager;
            [BindData( DataBindMode.PRE_INIT )] public Ref burnerDamager;

            public override void OnSave( DataInstances instances, Monster monster )
            {
                SaveData( instances, monster );
            }

            /// <summary>
            /// After loading, a monster whose class has the FLAVOR bit set gets its AI assigned
            /// again.
            /// </summary>
            public override void OnLoad( DataInstances instances, GameSystem game, Monster monster )
            {
                LoadData( instances, game, monster );
                if ( ( monster.ClassSkills.CurrentClass & MonsterClass.FLAVOR ) != 0 )
                {
                    monster.SetAI();
                }
            }
        }

        public struct SkillConfig
        {
            public readonly bool isHeld;
            public readonly bool canProcessCollision;
            public readonly bool canDetectDamage;
        }
        public enum MonsterSizeChange
        {
            DEFAULT, MAX_OUT, MAINTAIN_HEALTH
        }
    }
}
