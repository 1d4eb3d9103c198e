/*
 * Keeps a fallen human as a small physics ragdoll and handles what can happen to it: damage,
 * dismemberment, being eaten, being taken over and being saved. InitializeForLoad builds four
 * single-point bodies and two distance joints. Spawn puts into the simulation only the parts that
 * the flags say still exist. Revive lays the parts out and spawns them, and Destroy pulls every
 * body and joint out again. The flags hasUpper, hasLower, isHeadSevered, isHeadDestroyed,
 * isCutInHalf and isObliterated are the shared state that Spawn, Update, Draw and the damage
 * methods all read. Update must run each step to refresh the bounding boxes and to carry an
 * attached head along with the torso.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// The ragdoll a human drops into: upper, middle and lower bodies on two distance joints, and a
    /// head body that only takes part once severed. Each body carries its own Corpse.Part.
    /// </summary>
    public class HumanCorpse : Corpse, ISaveable
    {
        /// <summary>
        /// Save form of the corpse: damage flags, facing, health, owner and the scream flag in one
        /// binding mode, and the four physical points in another.
        /// </summary>
        public class Data : DataModel<HumanCorpse>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref owner;
            [BindData(DataBindMode.PRE_INIT)]
            public bool hasUpper;
            [BindData(DataBindMode.PRE_INIT)]
            public bool hasLower;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isHeadSevered;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isHeadDestroyed;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isCutInHalf;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isDead;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isObliterated;
            [BindData(DataBindMode.PRE_INIT)]
            public bool didScreamInAgony;
            [BindData(DataBindMode.PRE_INIT)]
            public int direction;
            [BindData(DataBindMode.PRE_INIT)]
            public float health;

            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall upperPoint;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall middlePoint;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall lowerPoint;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.PhysicalPointSmall headPoint;

            public override void OnSave(DataInstances instances, HumanCorpse corpse) => SaveData(instances, corpse);

            public override void OnLoad(DataInstances instances, GameSystem game, HumanCorpse corpse) => LoadData(instances, game, corpse);
        }

        /// <summary>
        /// Starting health. PrepareImpersonation restores it when a dead corpse is revived as a
        /// zombie.
        /// </summary>
        private const float maxHealth = 1000f;

        private GameSystem game;
        private Human owner;
        private HumanAnimationClass skin;
        private PhysicalPoint upperPoint, middlePoint, lowerPoint, headPoint;
        private SinglePointBody upper, middle, lower, head;
        private Part upperPart, middlePart, lowerPart, headPart;
        private DistanceJoint upperMiddle, middleLower;
        private SoundSource sounds;
        private Sprite severedHeadSprite, spineSprite, headSprite, torsoSprite, legsSprite;
        private AABB lowerAABB, upperAABB, headAABB, followAABB;
        private bool isHeadSevered, isHeadDestroyed, isCutInHalf, isDead, isObliterated, isSpawned;
        /// <summary>
        /// Facing is never 0, because StealthKill maps 0 to 1.
        /// </summary>
        private int direction = 1;
        private float health = maxHealth;

        public bool didScreamInAgony;

        public Human Owner => owner;
        public int Direction => direction;
        public bool IsObliterated => isObliterated;
        public AABB LowerAABB => lowerAABB;
        public AABB UpperAABB => upperAABB;
        public AABB HeadAABB => headAABB;
        public AABB FollowAABB => followAABB;

        public override Body BodyUpper => upper;
        public override Body BodyMiddle => middle;
        public override Body BodyLower => lower;
        public override Body SeveredHead => head;
        public override DistanceJoint UpperMiddle => upperMiddle;
        public override DistanceJoint MiddleLower => middleLower;
        public override bool IsHeadSevered => isHeadSevered;
        public override bool IsCutInHalf => isCutInHalf;
        public override bool IsDevourable => !isObliterated;
        /// <summary>
        /// At least one end part must remain for the corpse to attach to the monster.
        /// </summary>
        public override bool CanAttachToMonster => !isObliterated && (hasUpper || hasLower);
        public override bool CanBeImpersonated => !isObliterated && hasUpper && hasLower && !isHeadSevered && !isCutInHalf;
        /// <summary>
        /// Getting up needs an intact, living body that has settled (IsAtRest).
        /// </summary>
        public override bool CanGetUp => !isDead && hasUpper && hasLower && !isHeadSevered && !isCutInHalf && IsAtRest;
        public override bool _Hurtable_IsDead => isDead;
        /// <summary>
        /// Takes the owner's side, so the Affiliations rules treat the corpse like its human.
        /// </summary>
        public override uint Affiliation => owner != null ? owner.Affiliation : base.Affiliation;

        /// <summary>
        /// At rest when every body still in play moves slower than half a unit per frame.
        /// </summary>
        public bool IsAtRest =>
            middle.center.Velocity.LengthSquared() < 0.25f &&
            (!hasUpper || upper.center.Velocity.LengthSquared() < 0.25f) &&
            (!hasLower || lower.center.Velocity.LengthSquared() < 0.25f);

        /// <summary>
        /// Builds the bodies and joints, then removes them from the simulation, so a new corpse
        /// stays out of play until Revive. Returns this so the call can be chained.
        /// </summary>
        public HumanCorpse Initialize(GameSystem game, Human owner)
        {
            this.owner = owner;
            InitializeForLoad(game);
            Destroy();
            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            // Needs owner to be set already, either by Initialize or by loading.
            skin = owner.spriteSkin;
            sounds = new SoundSource(game.SoundSystem, game.AISoundSystem);

            // A point that is already set, for example restored from a save, is kept rather than
            // replaced.
            upperPoint ??= new PhysicalPoint(Vector2.Zero, 1f, 0.99f, 1f);
            middlePoint ??= new PhysicalPoint(Vector2.Zero, 1f, 0.99f, 1f);
            lowerPoint ??= new PhysicalPoint(Vector2.Zero, 1f, 0.99f, 1f);
            headPoint ??= new PhysicalPoint(Vector2.Zero, 0.5f, 0.99f, 1f);

            upperPart = CreatePart(ref upper, upperPoint, 7f);
            middlePart = CreatePart(ref middle, middlePoint, 7f);
            lowerPart = CreatePart(ref lower, lowerPoint, 7f);
            headPart = CreatePart(ref head, headPoint, 5f);

            // The joints link the points, not the bodies. They try to hold neighbours
            // Human.bodyPartSeparation apart, with a hardness of 0.8.
            upperMiddle = new DistanceJoint(game.Physics, upperPoint, middlePoint, Human.bodyPartSeparation) { hardness = 0.8f };
            middleLower = new DistanceJoint(game.Physics, middlePoint, lowerPoint, Human.bodyPartSeparation) { hardness = 0.8f };

            // Cleared so that Spawn runs again even if this corpse was spawned before.
            isSpawned = false;
            Spawn();
        }

        private Part CreatePart(ref SinglePointBody body, PhysicalPoint point, float radius)
        {
            // The ragdoll only collides with tall platforms and static obstacles. Its
            // collisionFlags mark it as RAGDOLL for other bodies' masks.
            body = new SinglePointBody(game.Physics, point, radius)
            {
                collisionFlags = CollisionMask.RAGDOLL,
                collideWith = CollisionMask.LEVEL_TALL_PLATFORM | CollisionMask.STATIC_OBSTACLE,
                grabImportance = GrabPriority.USEFUL,
            };
            var part = new Part(this, body);
            // Lets code that receives the body find its Part.
            body.userData = part;
            return part;
        }

        /// <summary>
        /// Puts every body still in play, and the joints between them, into the simulation.
        /// </summary>
        private void Spawn()
        {
            // Prevents double activation, and an obliterated corpse never comes back.
            if (isSpawned || isObliterated)
                return;
            isSpawned = true;
            // The middle body is always present, since it has no flag of its own.
            Enable(middle);
            if (hasUpper)
                Enable(upper);
            if (hasLower)
                Enable(lower);
            // An attached head is not simulated; Update teleports it instead.
            if (isHeadSevered && !isHeadDestroyed)
                Enable(head);
            // The upper joint stays off once the corpse is cut in half. The lower joint depends
            // only on the legs existing.
            if (hasUpper && !isCutInHalf)
                upperMiddle.Activate();
            if (hasLower)
                middleLower.Activate();
        }

        private static void Enable(Body body)
        {
            body.Activate();
            body.IsDynamic = true;
        }

        public void SetSpriteSkin(HumanAnimationClass skin)
        {
            this.skin = skin;
            UpdateSeveredHeadAndSpineSpritesheet();
        }

        public void UpdateSeveredHeadAndSpineSpritesheet()
        {
            // Without a base spritesheet the sprites keep whatever values they had.
            if (skin?.baseSpritesheet == null)
                return;
            // Each sprite is null when its texture is missing, and Draw's ?. calls then skip that
            // piece.
            severedHeadSprite = skin.severedHead.Count > 0 ? skin.severedHead.Sprite : null;
            spineSprite = skin.spine;
            var sheet = skin.baseSpritesheet;
            headSprite = sheet.ContainsTexture("dead_head") ? sheet["dead_head"].Sprite : null;
            torsoSprite = sheet.ContainsTexture("dead_torso_only") ? sheet["dead_torso_only"].Sprite : null;
            legsSprite = sheet.ContainsTexture("dead_legs") ? sheet["dead_legs"].Sprite : null;
        }

        /// <summary>
        /// Lays the corpse out from the given feet position upwards and puts it into the simulation.
        /// </summary>
        public void Revive(Vector2 position)
        {
            // Y grows downwards. With feet at (100, 200), radius r and separation s, the middle
            // goes to y = 200 − r, the upper to 200 − r − s, the lower to 200 − r + s and an
            // attached head to 200 − r − 2s.
            var mid = position - new Vector2(0, Human.bodyRadius);
            var separation = new Vector2(0, Human.bodyPartSeparation);
            upper.TeleportTo(mid - separation);
            middle.TeleportTo(mid);
            lower.TeleportTo(mid + separation);
            // A severed head keeps wherever it already is.
            if (!isHeadSevered)
                head.TeleportTo(mid - separation * 2);
            Spawn();
            // Run at once so the bounding boxes and the attached head are valid before the next
            // physics step.
            Update();
        }

        /// <summary>
        /// Removes all bodies and joints regardless of the flags. The flags stay untouched, so a
        /// later Spawn re-enables exactly what they allow.
        /// </summary>
        public void Destroy()
        {
            isSpawned = false;
            upper.RemoveReferences();
            middle.RemoveReferences();
            lower.RemoveReferences();
            head.RemoveReferences();
            upperMiddle.RemoveReferences();
            middleLower.RemoveReferences();
        }

        public void Update()
        {
            var mid = middle.center.Position;
            followAABB = middle.AABB;
            followAABB.Extend(16);
            upperAABB = hasUpper ? upper.AABB : default;
            lowerAABB = hasLower ? lower.AABB : default;
            // An attached head shares the upper box, which is default once the upper part is gone.
            headAABB = isHeadSevered ? head.AABB : upperAABB;
            if (!isHeadSevered && hasUpper)
                head.TeleportTo(upper.center.Position + (upper.center.Position - mid));
            // Death by health is also set directly in _Hurtable_Hurt; here it catches any other
            // change to health.
            if (health <= 0)
                isDead = true;
        }

        public void Draw(BatchManager batches)
        {
            if (!isSpawned || isObliterated)
                return;
            // Positions are interpolated between physics steps with batches.lerp.
            var mid = middle.center.Interpolate(batches.lerp);
            if (hasUpper)
            {
                var top = upper.center.Interpolate(batches.lerp);
                var dir = (top - mid).SafeNormalize();
                // A torso cut in half shows the intestines sprite instead of the torso.
                if (isCutInHalf)
                    skin?.bellyIntestines?.DrawRotated((top + mid) * 0.5f, dir);
                else
                    torsoSprite?.DrawRotated((top + mid) * 0.5f, dir);
                if (!isHeadSevered)
                    headSprite?.DrawRotated(top, dir);
            }
            if (hasLower)
                legsSprite?.DrawRotated(lower.center.Interpolate(batches.lerp), (mid - lower.center.Interpolate(batches.lerp)).SafeNormalize());
            else
                spineSprite?.DrawRotated(mid, middleLower.Normal);
            // A destroyed head has had its references removed, so the IsActive check hides it.
            if (isHeadSevered && head.IsActive)
                severedHeadSprite?.DrawRotated(head.center.Interpolate(batches.lerp), head.center.Velocity.SafeNormalize());
        }

        public void PlayCorpseScream()
        {
            if (skin?.corpseScreamSound != null)
                sounds.PlaySound(skin.corpseScreamSound, middle.center.Position, middle.center.Velocity);
        }

        public void PlayDrownScream()
        {
            if (skin?.drownSound != null)
                sounds.PlaySound(skin.drownSound, middle.center.Position, middle.center.Velocity);
        }

        public override void StealthKill(int direction, bool canScreamInAgony)
        {
            this.direction = direction == 0 ? 1 : direction;
            isDead = true;
            health = 0;
            // The death scream plays at most once per corpse; didScreamInAgony is public and
            // saved.
            if (canScreamInAgony && !didScreamInAgony && skin?.corpseDeathSound != null)
            {
                didScreamInAgony = true;
                sounds.PlaySound(skin.corpseDeathSound, middle.center.Position, middle.center.Velocity);
            }
        }

        private void Bleed(Body body, int amount)
        {
            game.AllParticles.Blood.Explode(body.center.Position, amount, 1f, body.center.Velocity, 1f, 1f);
        }

        /// <summary>
        /// The first call severs the head and sends it flying; a call on a severed head destroys it.
        /// </summary>
        public override void SevereAndDestroyHead(Vector2 velocity)
        {
            if (isHeadSevered)
            {
                DestroyHead();
                return;
            }
            isHeadSevered = true;
            isDead = true;
            // DestroyUpper always leaves the head marked severed, so this branch only runs while
            // the upper body still exists to launch the head from.
            head.TeleportTo(upper.center.Position);
            head.center.Velocity = velocity;
            Enable(head);
            Bleed(upper, 10);
        }

        public override void DestroyHead()
        {
            // Also sets the severed flag, so Spawn, Update and Draw all treat the head as gone
            // rather than attached.
            isHeadSevered = isHeadDestroyed = true;
            isDead = true;
            Bleed(head, 10);
            head.RemoveReferences();
        }

        public override void DestroyUpper()
        {
            if (!hasUpper)
                return;
            hasUpper = false;
            isDead = true;
            Bleed(upper, 20);
            upper.RemoveReferences();
            upperMiddle.RemoveReferences();
            // An attached head goes with the upper body.
            if (!isHeadSevered)
                DestroyHead();
        }

        public override void DestroyLower()
        {
            if (!hasLower)
                return;
            hasLower = false;
            isDead = true;
            Bleed(lower, 20);
            lower.RemoveReferences();
            middleLower.RemoveReferences();
        }

        public override void CutInHalf()
        {
            if (isCutInHalf)
                return;
            isCutInHalf = true;
            isDead = true;
            Bleed(middle, 20);
            // Only the upper joint is removed. Both halves stay in the simulation, and Spawn will
            // not reconnect them because of isCutInHalf.
            upperMiddle.RemoveReferences();
        }

        /// <summary>
        /// Eating the upper or lower part removes it and leaves a bowel to attach; eating the
        /// middle consumes what is left of the corpse.
        /// </summary>
        public override bool DevourPart(Body eatenBody, out bool canAttachToMonster, out bool canGainBiomass)
        {
            canAttachToMonster = false;
            canGainBiomass = false;
            if (isObliterated)
                return false;
            canGainBiomass = true;
            // Checked in order. Eating an upper body that was already destroyed fails this test
            // and falls through to the branch below, which obliterates the corpse.
            if (eatenBody == upper && hasUpper)
            {
                DestroyUpper();
                // An upper half that was cut off cannot be attached.
                canAttachToMonster = !isCutInHalf;
            }
            else if (eatenBody == lower && hasLower)
            {
                DestroyLower();
                canAttachToMonster = true;
            }
            else if (eatenBody == head && isHeadSevered && !isHeadDestroyed)
                DestroyHead();
            else if (eatenBody == middle || eatenBody == upper || eatenBody == lower)
            {
                // Obliteration is permanent: Spawn and Draw both bail out on this flag.
                isObliterated = true;
                isDead = true;
                Bleed(middle, 30);
                Destroy();
            }
            else
            {
                // A body that is not part of this corpse yields nothing.
                canGainBiomass = false;
                return false;
            }
            // For example, with the lower part already gone, eating the upper part first sets
            // canAttachToMonster to true, and this check clears it again.
            if (!hasUpper && !hasLower)
                canAttachToMonster = false;
            return true;
        }

        public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1)
        {
            // Any negative smoothness means the default of 0.05.
            if (smoothness < 0)
                smoothness = 0.05f;
            body.Hold(position, smoothness);
            return body;
        }

        public override void AddForce(Vector2 force)
        {
            middle.AddForce(force);
            if (hasUpper)
                upper.AddForce(force);
            if (hasLower)
                lower.AddForce(force);
        }

        public override void MakePlatformTransparent(Body body)
        {
            // Only the LEVEL_PLATFORM bits of that one body's mask are cleared.
            body.collideWith &= ~CollisionMask.LEVEL_PLATFORM;
        }

        /// <summary>
        /// The owner takes over; a dead corpse comes back as a zombie.
        /// </summary>
        public override GameObject PrepareImpersonation(out bool isZombie)
        {
            // A living corpse hands over its owner unchanged, with isZombie set to false.
            isZombie = isDead;
            if (isDead)
            {
                isDead = false;
                health = maxHealth;
                owner.BecomeZombie();
            }
            return owner;
        }

        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null) => false;

        public override void _Hurtable_ForceVulnerability()
        {
        }

        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            // The force goes to the hit body only while it is active. Otherwise the full force is
            // applied to each body still present.
            if (affectedBody != null && affectedBody.IsActive)
                affectedBody.AddForce(force);
            else
                AddForce(force);
            // Zero or negative damage only pushes the corpse.
            if (amount <= 0)
                return;
            health -= amount;
            Bleed(affectedBody ?? middle, 2);
            if (health <= 0)
                isDead = true;
        }

        public override BlastShieldConfig _BombTarget_BlastShield => default;

        public override bool _BombTarget_IsTeleporting => false;

        public override GameObject _BombTarget_TargetObject => owner;

        public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position)
        {
            var body = _Impaleable_GetClosestPart(position);
            // The nearest body is mapped to its Part. The head, or anything else, maps to the
            // middle part.
            return body == upper ? upperPart : body == lower ? lowerPart : middlePart;
        }

        public override void _BombTarget_ReceiveFullBlast()
        {
            health = 0;
            isDead = true;
        }

        public override void _BombTarget_StickToBomb()
        {
        }
    }
}
