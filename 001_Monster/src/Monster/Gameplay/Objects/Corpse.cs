/*
 * Models a dead body as three physics bodies (upper, middle, lower) joined by two distance joints,
 * plus an optional severed head. Impaling, following and a few fixed flags are answered here from
 * those bodies and the hasUpper/hasLower flags. Subclasses supply damage, holding, blast handling,
 * devouring and dismemberment, and must keep the part properties non-null for the geometry code
 * here to work. The nested Part wraps one body as its own GameObject: it forwards hurt, hold,
 * impale and bomb calls to the owning corpse, but answers follow queries from its own body.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;

namespace Monster.Gameplay.Objects
{
    public abstract class Corpse : GameObject
    {
        /// <summary>
        /// If has an upper part
        /// </summary>
        public bool hasUpper = true;

        /// <summary>
        /// If has a lower part
        /// </summary>
        public bool hasLower = true;

        /// <summary>
        /// If its head has been severed from the main body
        /// </summary>
        public abstract bool IsHeadSevered { get; }

        /// <summary>
        /// Upper part of the body
        /// </summary>
        public abstract Body BodyUpper { get; }

        /// <summary>
        /// Middle part of the body
        /// </summary>
        public abstract Body BodyMiddle { get; }

        /// <summary>
        /// Lower part of the body
        /// </summary>
        public abstract Body BodyLower { get; }

        /// <summary>
        /// Severed head's body
        /// </summary>
        public abstract Body SeveredHead { get; }

        /// <summary>
        /// If the corpse can be attached to the monster
        /// </summary>
        public abstract bool CanAttachToMonster { get; }

        /// <summary>
        /// If the corpse can be devoured
        /// </summary>
        public abstract bool IsDevourable { get; }

        /// <summary>
        /// If the corpse has been cut in half
        /// </summary>
        public abstract bool IsCutInHalf { get; }

        /// <summary>
        /// Joint between the upper part and the middle part
        /// </summary>
        public abstract DistanceJoint UpperMiddle { get; }

        /// <summary>
        /// Joint between the middle part and the lower part
        /// </summary>
        public abstract DistanceJoint MiddleLower { get; }

        /// <summary>
        /// If the corpse can be impersonated
        /// </summary>
        public abstract bool CanBeImpersonated { get; }

        /// <summary>
        /// The base constructor gets a fixed value here, while Part passes a different one, 0xD027,
        /// to the same constructor.
        /// </summary>
        protected Corpse() : base(0xC027)
        {

        }

        /// <summary>
        /// A corpse always reports itself as stunned, and Part forwards this, so every wrapped part
        /// reads as stunned too.
        /// </summary>
        public override bool _Hurtable_IsStunned => true;

        public abstract override bool _Hurtable_IsDead { get; }

        /// <summary>
        /// Severs head and destroys it
        /// </summary>
        public abstract void SevereAndDestroyHead(Vector2 velocity);

        /// <summary>
        /// Destroys the lower part of its body
        /// </summary>
        public abstract void DestroyLower();

        /// <summary>
        /// Destroys the upper part of its body
        /// </summary>
        public abstract void DestroyUpper();

        /// <summary>
        /// Destroys the head of its body
        /// </summary>
        public abstract void DestroyHead();

        /// <summary>
        /// Cut its body in half
        /// </summary>
        public abstract void CutInHalf();

        /// <summary>
        /// Devours a part of the corpse
        /// </summary>
        public abstract bool DevourPart(Body eatenBody, out bool canAttachToMonster, out bool canGainBiomass);

        /// <summary>
        /// Kills the corpse stealthily
        /// </summary>
        public abstract void StealthKill(int direction, bool canScreamInAgony);

        /// <summary>
        /// If the corpse can stand up when killed stealthily
        /// </summary>
        public abstract bool CanGetUp { get; }

        /// <summary>
        /// Carrying a corpse never turns the holder's cloak off; Part forwards this value
        /// unchanged.
        /// </summary>
        public override bool _Holdable_DisablesCloak => false;

        public abstract override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1);

        /// <summary>
        /// Adds a force to the corpse
        /// </summary>
        public abstract void AddForce(Vector2 force);

        /// <summary>
        /// Makes a platform transparent for the given body
        /// </summary>
        public abstract void MakePlatformTransparent(Body body);

        /// <summary>
        /// Prepares the corpse for impersonation
        /// </summary>
        public abstract GameObject PrepareImpersonation(out bool isZombie);

        public abstract override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null);

        public abstract override void _Hurtable_ForceVulnerability();

        public abstract override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null);

        public abstract override BlastShieldConfig _BombTarget_BlastShield { get; }

        public abstract override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position);

        public abstract override bool _BombTarget_IsTeleporting { get; }

        public abstract override void _BombTarget_ReceiveFullBlast();

        public abstract override void _BombTarget_StickToBomb();

        public abstract override GameObject _BombTarget_TargetObject { get; }

        public override bool _Impaleable_UsesTheWholeArmor => false;

        public override Body _Impaleable_GetClosestPart(Vector2 position)
        {
            // Squared lengths skip the square root but keep the distances in the same order. The
            // hasUpper/hasLower flags are not checked, so a destroyed part can still be the
            // nearest one.
            float dist1 = (position - BodyLower.center.Position).LengthSquared();
            float dist2 = (position - BodyMiddle.center.Position).LengthSquared();
            float dist3 = (position - BodyUpper.center.Position).LengthSquared();

            // Ties fall through to the later candidate. For example, with squared distances lower
            // 9, middle 9 and upper 25, the test 9 < 9 fails, then 9 < 25 picks the middle. If all
            // three are equal, the upper body wins.
            if (dist1 < dist2 && dist1 < dist3)
            {
                return BodyLower;
            }
            else if (dist2 < dist3)
            {
                return BodyMiddle;
            }

            return BodyUpper;
        }

        public override bool _Impaleable_IsBodyPartImpalable(Body b, out bool removeExistingSpikes)
        {
            // This is set to true before the check and stays true even when the body is rejected.
            removeExistingSpikes = true;

            // && binds tighter than ||, so the check reads as three separate cases: lower needs
            // hasLower, upper needs hasUpper, middle needs either one. Any other body, such as the
            // severed head, gives false.
            return b == BodyLower && hasLower || b == BodyUpper && hasUpper || b == BodyMiddle && (hasLower || hasUpper);
        }

        public override Vector2 _Impaleable_GetImpalementPosition(float lerp, Body b)
        {
            return b.center.Interpolate(lerp);
        }

        public override Vector2 _Impaleable_GetImpalementNormal(Body b)
        {
            // Each end part takes the normal of the joint that connects it to the middle body.
            if (b == BodyLower)
            {
                return MiddleLower.Normal;
            }
            else if (b == BodyUpper)
            {
                return UpperMiddle.Normal;
            }
            else
            {
                // For the middle body or any other body, the upper joint is used while the upper
                // body is active; otherwise the code falls back to the lower joint.
                if (BodyUpper.IsActive)
                {
                    return UpperMiddle.Normal;
                }

                return MiddleLower.Normal;
            }
        }

        public override AABB _Followable_AABB
        {
            get
            {
                // The follow box is the middle body's box widened by 16 in Extend, so only the
                // middle body is tracked and the upper and lower parts are not included.
                AABB result = BodyMiddle.AABB;
                result.Extend(16);

                return result;
            }
        }

        public override Vector2 _Followable_ChamberPosition => BodyMiddle.center.Position;

        /// <summary>
        /// Jammer position and follow position are the same point: the middle body's center,
        /// interpolated by lerp.
        /// </summary>
        public override Vector2 _Followable_JammerPosition(float lerp)
        {
            return _Followable_Position(lerp);
        }

        public override Vector2 _Followable_Position(float lerp)
        {
            return BodyMiddle.center.Interpolate(lerp);
        }

        public override Vector2 _Followable_Velocity => BodyMiddle.center.Velocity;

        /// <summary>
        /// Wraps one body of a corpse so it can be handled as its own GameObject. Damage, holding,
        /// impaling and bomb calls are passed to parentCorpse, but follow queries use mainBody
        /// alone.
        /// </summary>
        public class Part : GameObject
        {
            /// <summary>
            /// The corpse that gets every forwarded call; it is set once in the constructor.
            /// </summary>
            public readonly Corpse parentCorpse;
            /// <summary>
            /// The body this part stands for; it is used for following and platform transparency.
            /// </summary>
            public readonly Body mainBody;

            public Part(Corpse parentCorpse, Body mainBody) : base(0xD027)
            {
                this.parentCorpse = parentCorpse;
                this.mainBody = mainBody;
            }

            /// <summary>
            /// Material is fixed as blood here and is not taken from the parent.
            /// </summary>
            public override MaterialType _Material_GetMaterial => MaterialType.BLOOD;

            public override bool _Holdable_DisablesCloak => parentCorpse._Holdable_DisablesCloak;

            public override bool _Hurtable_IsStunned => parentCorpse._Hurtable_IsStunned;

            public override bool _Hurtable_IsDead => parentCorpse._Hurtable_IsDead;

            public override bool _Impaleable_UsesTheWholeArmor => parentCorpse._Impaleable_UsesTheWholeArmor;

            /// <summary>
            /// Unlike the parent, which follows its middle body, a part follows its own body, so a
            /// camera or jammer stays on the piece that was picked.
            /// </summary>
            public override AABB _Followable_AABB => mainBody.AABB;

            public override Vector2 _Followable_ChamberPosition => mainBody.center.Position;

            public override Vector2 _Followable_JammerPosition(float lerp)
            {
                return mainBody.center.Interpolate(lerp);
            }

            public override Vector2 _Followable_Position(float lerp)
            {
                return mainBody.center.Interpolate(lerp);
            }

            public override Vector2 _Followable_Velocity => mainBody.center.Velocity;

            public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
            {
                // affectedBody is dropped, so the parent always receives the default null for it.
                return parentCorpse._Hurtable_AbsorbsDamage(type);
            }

            public override Body _Impaleable_GetClosestPart(Vector2 position)
            {
                // This ignores mainBody: the parent picks the nearest of its three bodies, which
                // may be a different one from this part's.
                return parentCorpse._Impaleable_GetClosestPart(position);
            }

            public override Vector2 _Impaleable_GetImpalementNormal(Body b)
            {
                return parentCorpse._Impaleable_GetImpalementNormal(b);
            }

            public override Vector2 _Impaleable_GetImpalementPosition(float lerp, Body b)
            {
                return parentCorpse._Impaleable_GetImpalementPosition(lerp, b);
            }

            public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1)
            {
                // The given body is passed through as-is, so the parent decides what to hold, not
                // this part's mainBody.
                return parentCorpse._Holdable_Hold(body, holder, position, angle, holdType, smoothness);
            }

            public override void _Hurtable_ForceVulnerability()
            {
                parentCorpse._Hurtable_ForceVulnerability();
            }

            public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
            {
                // Unlike _Hurtable_AbsorbsDamage, every argument is forwarded here, including
                // affectedBody.
                parentCorpse._Hurtable_Hurt(type, aggressor, amount, force, position, affectedBody);
            }

            public override bool _Impaleable_IsBodyPartImpalable(Body b, out bool removeExistingSpikes)
            {
                // The out value comes from the parent, which always sets it to true.
                return parentCorpse._Impaleable_IsBodyPartImpalable(b, out removeExistingSpikes);
            }

            public void MakePlatformTransparent()
            {
                // Passes this part's own body, so only that body is made transparent to platforms.
                parentCorpse.MakePlatformTransparent(mainBody);
            }

            public override BlastShieldConfig _BombTarget_BlastShield => parentCorpse._BombTarget_BlastShield;

            /// <summary>
            /// The whole lookup is left to the parent, including the current object it is given.
            /// </summary>
            public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position)
            {
                return parentCorpse._BombTarget_GetNewPart(current, position);
            }

            public override bool _BombTarget_IsTeleporting => parentCorpse._BombTarget_IsTeleporting;

            public override void _BombTarget_ReceiveFullBlast()
            {
                parentCorpse._BombTarget_ReceiveFullBlast();
            }

            public override void _BombTarget_StickToBomb()
            {
                parentCorpse._BombTarget_StickToBomb();
            }

            public override GameObject _BombTarget_TargetObject => parentCorpse._BombTarget_TargetObject;
        }
    }
}
