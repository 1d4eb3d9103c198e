/*
 * Simulates a human character that switches between an upright platformer body steered by a brain
 * and a ragdoll corpse, and keeps the two in step. Each frame PostPhysicsUpdate reads physics and
 * ladder sensors, runs Control to turn controller input into forces, climbing and weapon use, and
 * advances the layered animation graph whose combined flags then gate movement, drawing and
 * interactions. Update follows with the shield, burning, corpse updates, death and the
 * health-tinted colour variant, and Draw renders body parts in an order chosen by those same
 * flags. Initialize, or InitializeForLoad together with the nested Data model, must run first,
 * because they create the body, timers, animation graph and brain that every other member reads.
 * HumanBrain exposes the character to impersonation, and the IsPlatformerPhysics setter is the
 * single switch between the upright and ragdoll states.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Animation;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.Materials;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Weapons;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Sounds;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public class Human : GameObject, ISaveable
    {
        /// <summary>
        /// Save model for a Human. OnSave and OnLoad call SaveData and LoadData first, which handle
        /// the fields marked BindData. The weapon, the get-up timer and the objects that must be
        /// rebuilt from the sprite skin are handled by hand after that call.
        /// </summary>
        public class Data : DataModel<Human>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref parent;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref aiController;

            [BindData(DataBindMode.PRE_INIT)]
            public ArmorType armorType;

            [BindData(DataBindMode.PRE_INIT)]
            public PropActionType propAction;

            [BindData(DataBindMode.PRE_INIT)]
            public Color variant;

            [BindData(DataBindMode.PRE_INIT)]
            public int modelVariant;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isPlatformerPhysics;

            [BindData(DataBindMode.PRE_INIT)]
            public bool hasAntenna;

            [BindData(DataBindMode.PRE_INIT)]
            public int health;

            [BindData(DataBindMode.PRE_INIT)]
            public int direction;

            [BindData(DataBindMode.PRE_INIT)]
            public bool wasCorpseEverSpawned;

            [BindData(DataBindMode.PRE_INIT)]
            public bool hasDiedSuccessfully;

            [BindData(DataBindMode.PRE_INIT)]
            public AffiliationType defaultAffiliation;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isZombie;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isWeaponHidden;

            [BindData(DataBindMode.PRE_INIT)]
            public bool canGetUp;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref vehicle;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isLying;

            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 tunnelOffset;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref itemDrop;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref burner;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref shield;

            [BindData(DataBindMode.POST_INIT)]
            public Ref corpse;

            /// <summary>
            /// The binding name matches Human.PlatformerPosition, whose setter writes the body
            /// centre directly, so restoring it moves the upright body without teleport logic.
            /// </summary>
            [BindData(DataBindMode.POST_INIT, "PlatformerPosition")]
            public Vector2 platformerPosition;

            /// <summary>
            /// Not a bound field. OnSave copies it with CopyFrom and OnLoad copies it back with
            /// CopyTo, so a pending get-up delay survives a save.
            /// </summary>
            public CopiedData.TimeTracker getUpTimer = new CopiedData.TimeTracker();
            /// <summary>
            /// Stores only the weapon's name, or null when the human has none. OnLoad rebuilds the
            /// weapon object from this name with Weapon.CreateWeapon.
            /// </summary>
            public string weapon;

            public override void OnSave(DataInstances instances, Human human)
            {
                SaveData(instances, human);

                // The name is enough to recreate the weapon. Its runtime state is not part of this
                // model.
                if (human.weapon != null)
                    weapon = human.weapon.Name;
                else
                    weapon = null;

                getUpTimer.CopyFrom(human.getUpTimer);
            }

            /// <summary>
            /// LoadData must run first so that armorType and modelVariant are restored before the
            /// skin is configured. Configure returns the model variant it actually used, and that
            /// value replaces the loaded one. The armored flag, sounds, corpse spritesheet and
            /// antenna sprite are all taken from the configured skin, so they follow the loaded
            /// armor type.
            /// </summary>
            public override void OnLoad(DataInstances instances, GameSystem game, Human human)
            {
                LoadData(instances, game, human);

                human.modelVariant = human.spriteSkin.Configure(game, human.armorType, human.modelVariant);
                human.isArmored = human.spriteSkin.isArmored;
                human.UpdateModelVariantSounds();

                human.corpse?.UpdateSeveredHeadAndSpineSpritesheet();
                if (weapon != null)
                {
                    // Assigning through the Weapon property also clears isWeaponHidden and swaps
                    // the unarmed animation system for the armed one when unarmed is current. A
                    // loaded human that owns a weapon therefore ends up showing it.
                    human.Weapon = Weapon.CreateWeapon(game, weapon);
                    human.weapon.SetBaseSpritesheet(human.spriteSkin.baseSpritesheet);
                }
                human.antenna.SetSprite(human.spriteSkin.antennaSprite);

                getUpTimer.CopyTo(ref human.getUpTimer);

                // An upright human has no ragdoll, so any restored corpse is destroyed. A
                // ragdolled human keeps its corpse and gives it the freshly configured skin.
                if (isPlatformerPhysics)
                    human.corpse?.Destroy();
                else
                    human.corpse.SetSpriteSkin(human.spriteSkin);

                // Restarting gettingUp from a clean state and making it current lets a human saved
                // while lying resume the lie-then-stand sequence built in CreateAnimation.
                if (isLying)
                {
                    human.gettingUp.CleanUp();
                    human.animation.CurrentState = human.gettingUp;
                }
            }
        }

        /// <summary>
        /// Maps each prop action to the animation node, optional looping sound and progress
        /// randomization used while a calm human sits at a prop. The three arrays are indexed by
        /// the PropActionType value, which SwitchToUsingProp limits to 0 through 3.
        /// </summary>
        private class PropAnimations
        {
            private readonly Human human;
            private readonly AnimationConditions conditions;

            public SoundDescription PropSound { get; private set; }

            /// <summary>
            /// The computer, video game and face-to-face actions share the same typing node
            /// instance, and only the toilet action gets its own node built from a separate
            /// animation.
            /// </summary>
            public readonly AnimationState[] propUsageAnimations = new AnimationState[4];
            /// <summary>
            /// All four entries are true, so each switch to a prop starts the loop at a random
            /// point and humans at identical props do not move in step.
            /// </summary>
            public static readonly bool[] isRandomized = new[] { true, true, true, true };
            /// <summary>
            /// Indexed like propUsageAnimations. An entry of null means that action plays no sound,
            /// and PropSound stays null.
            /// </summary>
            public static readonly string[] sounds = new[]
            {
                "sounds/environment/pc_typing", "sounds/environment/shitting", null, "sounds/environment/pc_gaming" };

            public PropAnimations(Human human, AnimationConditions conditions)
            {
                this.human = human;
                this.conditions = conditions;

                var typingAnimation = PreparePropAnimation(human.spriteSkin.mutableAnimations["sittingAtComputer"]);
                var shittingAnimation = PreparePropAnimation(human.spriteSkin.mutableAnimations["sittingOnToilet"]);

                propUsageAnimations[(int)PropActionType.SITTING_AT_COMPUTER] = typingAnimation;
                propUsageAnimations[(int)PropActionType.PLAYING_VIDEOGAME] = typingAnimation;
                propUsageAnimations[(int)PropActionType.SITTING_ON_TOILET] = shittingAnimation;
                propUsageAnimations[(int)PropActionType.SITTING_VISAVIS] = typingAnimation;
            }

            /// <summary>
            /// Builds a prop loop that leaves for the armed or unarmed system once the human is
            /// alarmed. The choice follows isWeaponHidden after at least one cycle has played. A
            /// random time scale between 0.8 and 1 further desynchronizes humans using the same
            /// prop.
            /// </summary>
            private AnimationNode PreparePropAnimation(MutableSpriteAnimation animationSkin)
            {
                AnimationNode animation = animationSkin.CreateAnimationBackbone(human.game);
                animation.timeScale = human.game.Random.NextFloatRange(0.8f, 1f);
                animation.AddConnection(AnimationConnection.ProceedTo(
                    human.animationArmed, conditions.isArmedAlarmed));
                animation.AddConnection(AnimationConnection.ProceedTo(
                    human.animationUnarmed, conditions.isUnarmedAlarmed));

                animation.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;
                return animation;
            }

            /// <summary>
            /// Does nothing while alarmed, so an alarmed human keeps its current state. For an
            /// index outside 0 to 3 the animation is left alone and PropSound stays null, which
            /// PostPhysicsUpdate reads as no sound to play.
            /// </summary>
            public void SwitchToUsingProp()
            {
                if (human.isAlarmed)
                    return;

                var index = (int)human.propAction;
                PropSound = null;
                if (index >= 0 && index < 4)
                {
                    var animation = propUsageAnimations[index];
                    human.animation.CurrentState = animation;
                    if (sounds[index] != null)
                        PropSound = human.game.SoundSystem.FindSoundDescription(sounds[index]);

                    // With NextFloat returning 0.4, for example, the loop starts 40% of the way
                    // through its cycle.
                    if (isRandomized[index])
                        animation.SetProgress((float)human.game.Random.NextFloat());
                }
            }
        }

        /// <summary>
        /// Shared transition predicates for every node in the human's animation graph. Each lambda
        /// closes over the human and is evaluated against the node's AnimationState t. A horizontal
        /// speed of 0.1 separates standing from walking, and the AfterAnimation variants also wait
        /// until a new cycle begins after at least one full cycle.
        /// </summary>
        private class AnimationConditions
        {
            public readonly AnimationConnection.Condition isWalking;
            public readonly AnimationConnection.Condition isWalkingAfterAnimation;
            public readonly AnimationConnection.Condition isRunning;
            public readonly AnimationConnection.Condition isRunningAfterAnimation;
            public readonly AnimationConnection.Condition isNotRunning;
            public readonly AnimationConnection.Condition isFalling;
            public readonly AnimationConnection.Condition isNotFalling;
            public readonly AnimationConnection.Condition isStanding;
            public readonly AnimationConnection.Condition isStandingAfterAnimation;
            public readonly AnimationConnection.Condition isClimbing;
            public readonly AnimationConnection.Condition isSpecialActionFinished;
            public readonly AnimationConnection.Condition isScared;
            public readonly AnimationConnection.Condition isNotScared;
            public readonly AnimationConnection.Condition isUnarmed;
            public readonly AnimationConnection.Condition isArmed;
            public readonly AnimationConnection.Condition isUnarmedAlarmed;
            public readonly AnimationConnection.Condition isArmedAlarmed;
            public readonly AnimationConnection.Condition isAlarmed;
            public readonly AnimationConnection.Condition isCalm;

            public AnimationConditions(Human human)
            {
                // Uses walkingX, the swept horizontal force from Control. A value of 0.05 counts
                // as standing, while the walking target of ±3.6 clearly counts as walking.
                isWalking = t => !human.IsClimbing && Math.Abs(human.walkingX) > 0.1f;
                isWalkingAfterAnimation = t => t.isNewCycle && t.cycles > 0 && isWalking(t);
                isRunning = t => !human.IsClimbing && human.IsRunning();
                isRunningAfterAnimation = t => t.isNewCycle && t.cycles > 0 && isRunning(t);
                isNotRunning = t => !human.IsRunning();
                isFalling = t => !human.IsGrounded && !human.IsClimbing;
                isNotFalling = t => human.IsGrounded || human.IsClimbing;
                isStanding = t => !human.IsClimbing && Math.Abs(human.walkingX) <= 0.1f && human.IsGrounded;
                isStandingAfterAnimation = t => t.isNewCycle && t.cycles > 0 && isStanding(t);
                isClimbing = t => human.IsClimbing;
                isSpecialActionFinished = t => human._HasBrain_Brain.Controller.isAlarmed || (t.isNewCycle && t.cycles > 0);
                // The armed and unarmed conditions both need a finished cycle, so special nodes
                // such as interactions play at least once before returning to normal movement.
                isUnarmed = t => t.cycles >= 1 && human.isWeaponHidden;
                isArmed = t => t.cycles >= 1 && !human.isWeaponHidden;
                isUnarmedAlarmed = t => human.isAlarmed && t.cycles >= 1 && human.isWeaponHidden;
                isArmedAlarmed = t => human.isAlarmed && t.cycles >= 1 && !human.isWeaponHidden;
                // Scared needs an alarmed human with a hidden weapon who is not climbing. The
                // matching end condition isNotScared fires as soon as the human moves faster than
                // 0.1 or starts climbing.
                isScared = t => human.isAlarmed && human.isWeaponHidden && !human.IsClimbing;
                isNotScared = t => Math.Abs(human.walkingX) > 0.1f || human.IsClimbing;
                isAlarmed = t => human.isAlarmed;
                isCalm = t => !human.isAlarmed;
            }
        }

        /// <summary>
        /// Names of the sprite animations used to build one movement suite. A null name for the
        /// optional transitions makes BuildHumanAnimationTree skip that node and connect to a
        /// fallback instead.
        /// </summary>
        private class AnimationSuiteSettings
        {
            public bool canBeScared;
            public string standing;
            public string walking;
            public string climbing;
            public string startRunning;
            public string running;
            public string runningToStop;
            public string standingToFalling;
            public string runningToFalling;
            public string falling;
            public string landing;
            public string landingToStanding;
            public string turningBack;
            public string turningBackRunning;
        }

        /// <summary>
        /// Brain adapter that lets the character be impersonated. It forwards queries to the owning
        /// Human and, while the human rides a vehicle, redirects followable data to the vehicle or
        /// corpse. Threat and hostility are reported as none in that case.
        /// </summary>
        public sealed class HumanBrain : Brain
        {
            private readonly Human owner;

            public HumanBrain(Human owner)
                : base(owner, 120f, ControlsVariant.IMPERSONATION)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Turns the owner back on, which restores platformer physics through SetEnabled.
            /// </summary>
            public override void CompleteUltimateImpersonation()
            {
                owner.SetEnabled(true);
            }

            /// <summary>
            /// An armored human, or one whose corpse has been cut in half, cannot be transformed
            /// into. EndImpersonation reads this to decide whether a zombie must die.
            /// </summary>
            public override bool CanTransformInto
            {
                get { return !owner.isArmored && !owner.corpse.IsCutInHalf; }
            }

            public override bool IsImpersonableByTadpole
            {
                get { return true; }
            }

            public override bool ShowCursor
            {
                get { return owner.IsUsingWeapon; }
            }

            /// <summary>
            /// spinePartHeight is (0, -13), so subtracting it adds 13 on Y to the followable
            /// position.
            /// </summary>
            public override Vector2 BowelPosition(float lerp)
            {
                return owner._Followable_Position(lerp) - owner.spinePartHeight;
            }

            public override int NodesWorth
            {
                get { return 2; }
            }

            public override float RangeMultiplier
            {
                get { return 2f; }
            }

            /// <summary>
            /// Inside a vehicle, the bounds come from the vehicle while upright and from the corpse
            /// while ragdolled.
            /// </summary>
            public override AABB _Followable_AABB
            {
                get
                {
                    if (owner.vehicle == null)
                        return owner._Followable_AABB;
                    return owner.isPlatformerPhysics ? owner.vehicle._Followable_AABB : owner.corpse.FollowAABB;
                }
            }

            /// <summary>
            /// Only an alarmed controller with a drawn weapon counts as a danger, and riding a
            /// vehicle always reports none.
            /// </summary>
            public override ThreatLevel ThreatLevel
            {
                get
                {
                    if (owner.vehicle != null)
                        return ThreatLevel.NONE;

                    return currentController.isAlarmed && owner.IsUsingWeapon ? ThreatLevel.GENERIC_DANGER : ThreatLevel.NONE;
                }
            }

            /// <summary>
            /// Armor outranks a drawn weapon. An armored human reports 2 even when unarmed, an
            /// unarmed unarmored human reports 0, and an armed one reports 1.
            /// </summary>
            public override int HostilityLevel
            {
                get
                {
                    if (owner.vehicle != null)
                        return 0;

                    if (owner.IsArmored)
                        return 2;

                    if (!owner.IsUsingWeapon)
                        return 0;

                    return 1;
                }
            }

            /// <summary>
            /// Ignored while impersonated or already alarmed. Otherwise the weapon is hidden before
            /// the AI controller panics, so the unarmed animation conditions, including the scared
            /// state, apply from then on.
            /// </summary>
            public override void Panic(Vector2 position)
            {
                if (IsBeingImpersonated)
                    return;

                if (ai.isAlarmed)
                    return;

                owner.isWeaponHidden = true;
                owner.aiController.Panic(position);
            }

            public override Vector2 _Followable_Position(float lerp)
            {
                return owner._Followable_Position(lerp);
            }

            public override Vector2 _Followable_ChamberPosition
            {
                get { return owner.vehicle == null ? owner._Followable_ChamberPosition : owner.vehicle._Followable_ChamberPosition; }
            }

            public override Vector2 _Followable_Velocity
            {
                get { return owner.vehicle == null ? owner._Followable_Velocity : owner.vehicle._Followable_Velocity; }
            }

            /// <summary>
            /// Sets up the shared multichannel effect with the manager's variant texture when one
            /// exists, then hands off to Human.DrawTransformation, which opens and closes its own
            /// sprite batch.
            /// </summary>
            public override void DrawTransformation(BatchManager batches)
            {
                var resources = owner.game.VariantEnemy;
                if (owner.parent.MultichannelVariantTexture != null)
                    resources.SetupEffect(owner.parent.MultichannelVariantTexture);
                owner.DrawTransformation(batches);
            }

            /// <summary>
            /// Setting gettingUpCycles to 0 lets the lying node's cycle check pass at once, and
            /// finishing getUpTimer lets a ragdoll stand up on its next check. The impersonated
            /// human is therefore quickly controllable, and the manager is told so it can register
            /// a crime.
            /// </summary>
            public override Brain StartImpersonation(Controller controller, PlayerImpersonation impersonation)
            {
                owner.weapon?.ForceReload(WeaponBehaviorMode.IMPERSONATION);
                owner.gettingUpCycles = 0;
                owner.getUpTimer.Finish();
                owner.parent.TryNoticeCrime(owner);
                return base.StartImpersonation(controller, impersonation);
            }

            /// <summary>
            /// A zombie that can no longer be transformed into, because it is armored or cut in
            /// half, is killed outright when impersonation ends.
            /// </summary>
            public override void EndImpersonation()
            {
                if (!CanTransformInto && owner.isZombie)
                {
                    owner.health = 0;
                    owner.Die();
                }
                base.EndImpersonation();
            }

            /// <summary>
            /// Enemy detection has no effect on humans.
            /// </summary>
            public override void DetectEnemy(Vector2 position)
            {
            }

            /// <summary>
            /// Sounds reach the AI controller only while that controller is in charge. During
            /// impersonation they are dropped here.
            /// </summary>
            public override void HearSound(Vector2 position, float intensity, AISoundType soundType)
            {
                if (currentController != owner.aiController)
                    return;
                owner.aiController.HearSound(position, intensity, soundType);
            }
        }

        /// <summary>
        /// Slot in the manager's pool, or -1 once returned by OnReturnToPool. It breaks ties
        /// between overlapping humans in UpdateAISensors and picks the prop sound instance with
        /// poolIndex &amp; 3.
        /// </summary>
        public int poolIndex = -1;

        public bool isArmored;
        public ArmorType armorType;

        private const float animationStateTransitionDelay = 0.02f;
        private const float movingAnimationStateTransitionDelay = 0.05f;
        public const float bodyPartRadius = 7f;
        public const float midBodyPartRadius = 5f;
        public const float bodyPartSeparation = 13f;
        public const float bodyRadius = 20f;
        public const float fullHeight = 40f;
        public const float sqrDeadSeparation = 507f;

        /// <summary>
        /// Bits tested against animation.GetCombinedFlags, the flags of the active animation states
        /// combined. The class itself only sets FLAGS_SCARED, FLAGS_NO_MOVING_HORIZONTALLY and
        /// FLAGS_ANIMATION_ONLY_CONNECTIONS on nodes it builds. The rest are read here to gate
        /// motion, drawing order, antenna placement and interactions.
        /// </summary>
        private const uint FLAGS_ACTIVE_WHEN_USING_WEAPON = 1u;
        private const uint FLAGS_NO_MOTION = 2u;
        private const uint FLAGS_NO_MOVING_HORIZONTALLY = 8u;
        private const uint FLAGS_HORIZONTALLY_FLIP = 16u;
        private const uint FLAGS_BLOCK_BODY_ACTIONS = 32u;
        private const uint FLAGS_INTERACTING = 64u;
        private const uint FLAGS_CANNOT_BE_DEACTIVATED = 128u;
        private const uint FLAGS_FACING_DOWN = 256u;
        private const uint FLAGS_DETACHED_MODEL_CONDITION = 512u;
        private const uint FLAGS_IGNORES_DIRECTION = 1024u;
        private const uint FLAGS_ABOVE_HEAD = 2048u;
        private const uint FLAGS_ON_RIGHT = 4096u;
        private const uint FLAGS_NO_ANTENNA_DURING_UTILITY = 8192u;
        private const uint FLAGS_OVERRIDE_ANIMATION_ORDER = 16384u;
        private const uint FLAGS_ANIMATION_ONLY_CONNECTIONS = 32768u;
        private const uint FLAGS_IMPERSONATION_ANIMATION_IS_CROSS_FADING = 268435456u;
        private const uint FLAGS_SCARED = 536870912u;
        private const uint FLAGS_BUSY = 1073741824u;

        /// <summary>
        /// Compared against GameObject.interfaces, not animation flags. MATERIALIZED_INTERFACE
        /// shares the value 4096 with FLAGS_ON_RIGHT, but the two are never tested on the same
        /// field.
        /// </summary>
        private const uint IMPERSONATION_INTERACTIVE_INTERFACE = 512u;
        private const uint MATERIALIZED_INTERFACE = 4096u;

        public PropActionType propAction = PropActionType.NONE;
        public AffiliationType defaultAffiliation = AffiliationType.HUMANS;

        /// <summary>
        /// Counts consecutive ragdoll updates with the corpse submerged. It resets to 0 on leaving
        /// the fluid, and at 120 the human drowns.
        /// </summary>
        private int drowning;
        private bool isEnabled = true;
        /// <summary>
        /// Starts true so that SoftReset can force it to false and then assign true through the
        /// property, which makes the setter run its full stand-up logic.
        /// </summary>
        private bool isPlatformerPhysics = true;
        /// <summary>
        /// Written during drawing from the legs attachment offset, then copied into
        /// legsAnimationPivotUpdate after animation.Update. Position queries thus use the pivot
        /// from the last drawn frame and not a half-updated one.
        /// </summary>
        private Vector2 legsAnimationPivot = Vector2.Zero;
        private Vector2 legsAnimationPivotUpdate = Vector2.Zero;

        public bool aiWantsToShoot;
        public bool canClimb;
        public bool isNearWallOnRight;
        public bool isNearWallOnLeft;
        public bool isAboveHuman;
        public bool isBelowHuman;
        public bool isOnRightEdge;
        public bool isOnLeftEdge;
        public bool isOnTopOfLadder;
        public bool isAtBottomOfLadder;
        public int direction;
        /// <summary>
        /// Walking targets ±3.6 horizontal force and running targets 3.6 × 4 = 14.4. The backwards
        /// scaler is equal, so running backwards changes only the lean.
        /// </summary>
        private const float maxRunScaler = 4f;
        private const float maxBackwardsRunScaler = 4f;
        private const float xMovement = 3.6f;
        /// <summary>
        /// Climbing step of 1.5 per update, doubled to 3 while running.
        /// </summary>
        private const float yMovement = 0.5f * 3.0f;
        private static Vector2 eyesOffset = new Vector2(0f, -19.5f);
        private static Vector2 legsOffset = new Vector2(0f, bodyPartSeparation);
        private static Vector2 feetOffset = new Vector2(0f, bodyRadius);
        private static Vector2 right = new Vector2(1, 0);
        /// <summary>
        /// Converts health to the 0 to 1 fraction passed to the variant colour: 1000 gives 1.0 and
        /// 500 gives 0.5.
        /// </summary>
        private const float invMaxHealth = 1f / 1000f;

        public int oldDirection;
        public int dazeDirection;

        private TimeTracker daze;
        private int oldHealth = 1000;
        public int health = 1000;
        public Human lastAggressor;
        private TimeTracker shieldTurnCooldown;
        private TimeTracker weaponTurnCooldown;
        private TimeTracker damageInvulnerability;
        private TimeTracker getUpTimer;
        /// <summary>
        /// Number of cycles the lying animation plays before the standing-up transition may fire.
        /// The IsPlatformerPhysics setter and StartImpersonation overwrite it.
        /// </summary>
        private int gettingUpCycles = 5;
        private SweepFloat turningBack;
        private SweepFloat runningLean;
        private SweepFloat walkingForce;
        private float walkingX;
        private float runScaler;
        private short healthWarningCounter;
        private bool hasAntenna;
        private Antenna antenna;
        private Vector2 zeroedAim;
        private Weapon weapon;
        private bool isWeaponHidden = true;
        private bool isAlarmed;
        private bool isLying;
        private bool isInteracting;
        private bool canGetUp;
        private bool isClimbing;
        private Vector2 tunnelOffset = Vector2.Zero;
        private Vector2 weaponArmPosition;
        private Vector2 weaponAim;

        private Vehicle vehicle;
        private GameSystem game;
        private ItemDrop itemDrop;
        private Burner burner;
        private float perfectLadderPosition;
        private float perfectLadderElevation;
        /// <summary>
        /// Stays at infinity until the first interaction or vehicle mount records a position.
        /// </summary>
        public Vector2 lastInteraction = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
        private Shield shield;

        private SoundDescription terrifiedSound;
        private SoundDescription screamSound;
        private SoundDescription hystericalSound;
        private SoundDescription deathSound;
        private static readonly SoundPath instancePath = "instance";
        private SoundSource screams;

        private PlatformerBody body;
        private HumanCorpse corpse;

        private bool isZombie;
        private AABB aabb, detectAABB;
        private bool isDamping;
        private bool wasGrounded;
        private bool hasDiedSuccessfully;
        private bool wasCorpseEverSpawned;

        private AnimationEventTimeline animationFootstepEvents;
        private HumanController aiController;
        private HumanBrain brain;
        private uint currentAnimationFlags;
        /// <summary>
        /// Holds the configured sprites, animations and sounds. Its mutableAnimations are looked up
        /// by name throughout CreateAnimation.
        /// </summary>
        public readonly HumanAnimationClass spriteSkin = new HumanAnimationClass();
        private HumanAnimationClass.PartsConfig skinConfig;
        private Vector2 spinePartHeight;
        private Vector2 torsoAimSeparation;
        private static Vector2 armedOffset = new Vector2(0f, 4f);
        private static Vector2 lyingArmedOffset = new Vector2(0f, 22f);
        /// <summary>
        /// Two parallel movement suites. animationArmed has no start, stop or running-turn
        /// transitions, while animationUnarmed also offers the scared branch. The top-level
        /// animation system switches between them and the special nodes.
        /// </summary>
        private AnimationSystem animationArmed, animationUnarmed;
        private AnimationNode gettingUp;
        private AnimationSystem animation;
        private PropAnimations propAnimations;
        private AnimationNode turningBackAnimation;
        private AnimationNode turningBackRunningAnimation;
        private AnimationNode turningBackAnimationArmed;
        private AnimationNode turningBackRunningAnimationArmed;
        private AnimationState[] interactionState;
        private AnimationNode specialAnimation;
        private AnimationNode impersonationAnimation;
        private AnimationState[] scaredAnimations;
        private Color variant;
        private int modelVariant;
        private List<Body> tmpBodies;
        private HumanManager parent;
        private TimeTracker screamTimer;

        public Human()
            : base(20734u)
        {
        }

        /// <summary>
        /// Running means either moving faster than 3.6 + 0.36 = 3.96, or a controller that asks to
        /// run with a nonzero x while moving. A steady walking force of 3.6 with no run request is
        /// not running.
        /// </summary>
        private bool IsRunning()
        {
            var controller = brain.Controller;
            return Math.Abs(walkingX) > xMovement + 0.36f || (controller.isRunning && controller.x != 0 && controller.isMoving);
        }

        /// <summary>
        /// Builds the whole animation graph. The conditions and scared nodes come first because
        /// BuildHumanAnimationTree links the unarmed standing node to them. Both suites must exist
        /// before interaction, getting-up and special nodes, since AddProceedToNormal links to the
        /// animationArmed and animationUnarmed fields. PropAnimations is created last because it
        /// links to both suites.
        /// </summary>
        private void CreateAnimation()
        {
            animationFootstepEvents = new AnimationEventTimeline();
            // Two footsteps per cycle, at 37% and 87% of the cycle, shared by the walking, running
            // and climbing nodes.
            animationFootstepEvents.AddEventAt(0.37, PlayFootstepInAnimation);
            animationFootstepEvents.AddEventAt(0.87, PlayFootstepInAnimation);

            var conditions = new AnimationConditions(this);
            var animationSuiteSettings = new AnimationSuiteSettings();

            gettingUp = spriteSkin.mutableAnimations["gettingUp"].CreateAnimationBackbone(game);
            var startLaying = spriteSkin.mutableAnimations["layingSitting"].CreateAnimationBackbone(game);
            var gettingOut = spriteSkin.mutableAnimations["standingUp"].CreateAnimationBackbone(game);
            scaredAnimations = new[]
            {
                CreateSubAnimation("standingToTerrified", "terrified", "terrifiedToStanding", conditions.isNotScared),
            };
            for (int i = 0; i < scaredAnimations.Length; i++)
                scaredAnimations[i].flags = FLAGS_SCARED | FLAGS_NO_MOVING_HORIZONTALLY;

            // One settings object is filled, consumed by BuildHumanAnimationTree, and then
            // refilled. The tree reads the names immediately, so reusing the object is safe for
            // the two builds. The armed suite leaves start, stop and running turns null and so
            // falls back to plain running and standing.
            animationSuiteSettings.canBeScared = false;
            animationSuiteSettings.standing = "standingArmed";
            animationSuiteSettings.walking = "walkingArmed";
            animationSuiteSettings.running = "runningArmed";
            animationSuiteSettings.climbing = "climbing";
            animationSuiteSettings.startRunning = null;
            animationSuiteSettings.runningToStop = null;
            animationSuiteSettings.standingToFalling = "standingToFalling";
            animationSuiteSettings.runningToFalling = "runningToFalling";
            animationSuiteSettings.falling = "falling";
            animationSuiteSettings.landing = "landing";
            animationSuiteSettings.landingToStanding = "landingToStanding";
            animationSuiteSettings.turningBack = "turningBackArmed";
            animationSuiteSettings.turningBackRunning = null;
            animationArmed = new AnimationSystem(game, BuildHumanAnimationTree(conditions,
                animationSuiteSettings, out turningBackAnimationArmed, out turningBackRunningAnimationArmed), 1f);
            animationArmed.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;

            animationSuiteSettings.canBeScared = true;
            animationSuiteSettings.standing = "standing";
            animationSuiteSettings.walking = "walking";
            animationSuiteSettings.running = "running";
            animationSuiteSettings.climbing = "climbing";
            animationSuiteSettings.startRunning = null;
            animationSuiteSettings.startRunning = "startRunning";
            animationSuiteSettings.runningToStop = "runningToStop";
            animationSuiteSettings.standingToFalling = "standingToFalling";
            animationSuiteSettings.runningToFalling = "runningToFalling";
            animationSuiteSettings.falling = "falling";
            animationSuiteSettings.landing = "landing";
            animationSuiteSettings.landingToStanding = "landingToStanding";
            animationSuiteSettings.turningBack = "turningBack";
            animationSuiteSettings.turningBackRunning = "turningBackRunning";
            animationUnarmed = new AnimationSystem(game, BuildHumanAnimationTree(conditions,
                animationSuiteSettings, out turningBackAnimation, out turningBackRunningAnimation), 1f)
            {
                flags = FLAGS_IMPERSONATION_ANIMATION_IS_CROSS_FADING,
            };
            animationUnarmed.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;

            interactionState = new AnimationState[5];
            CreateInteractionAnimation(InteractionAnimationType.OPEN, spriteSkin.mutableAnimations["interactionOpen"], conditions);
            CreateInteractionAnimation(InteractionAnimationType.PICK_UP, spriteSkin.mutableAnimations["interactionPickUp"], conditions);
            CreateInteractionAnimation(InteractionAnimationType.PLACE, spriteSkin.mutableAnimations["interactionPlace"], conditions);
            CreateInteractionAnimation(InteractionAnimationType.PULL, spriteSkin.mutableAnimations["interactionPull"], conditions);
            CreateInteractionAnimation(InteractionAnimationType.EXAMINE, spriteSkin.mutableAnimations["interactionExamine"], conditions);

            // Lying sequence: gettingUp, then layingSitting, then standingUp after gettingUpCycles
            // cycles, and only if getting up is allowed. For example, with gettingUpCycles at 6
            // and health at 5, the human keeps lying because health must exceed 5 unless
            // impersonated.
            gettingUp.AddConnection(AnimationConnection.ProceedTo(startLaying));
            gettingUp.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;
            startLaying.AddConnection(AnimationConnection.ProceedTo(gettingOut, delegate(AnimationState t)
            {
                if (t.cycles >= gettingUpCycles)
                {
                    return (health > 5 || brain.IsBeingImpersonated) && canGetUp;
                }
                return false;
            }));
            startLaying.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;
            // After standing up, control returns to the armed or unarmed suite according to
            // isWeaponHidden.
            AddProceedToNormal(gettingOut, conditions);

            specialAnimation = spriteSkin.mutableAnimations["noting"].CreateAnimationBackbone(game);
            AddProceedToNormal(specialAnimation, conditions);

            // The impersonation hit plays this node and then falls into the normal getting-up
            // sequence.
            impersonationAnimation = spriteSkin.mutableAnimations["impersonation"].CreateAnimationBackbone(game);
            impersonationAnimation.AddConnection(AnimationConnection.ProceedTo(gettingUp));
            impersonationAnimation.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;
            
            // The top-level system starts in the unarmed suite, matching isWeaponHidden's initial
            // true.
            animation = new AnimationSystem(game, animationUnarmed, 1);
            propAnimations = new PropAnimations(this, conditions);
        }

        /// <summary>
        /// Stores the node at the slot given by the type's integer value. The array created before
        /// holds five slots, one per type built there, and NO_ANIMATION is never stored because
        /// PlayInteraction skips it.
        /// </summary>
        private void CreateInteractionAnimation(InteractionAnimationType type, MutableSpriteAnimation mutableAnimation,
                                         AnimationConditions conditions)
        {
            interactionState[(int)type] = mutableAnimation.CreateAnimationBackbone(game);
            AddProceedToNormal(interactionState[(int)type], conditions);
        }

        /// <summary>
        /// After one cycle the state hands control back to whichever suite matches isWeaponHidden.
        /// </summary>
        private void AddProceedToNormal(AnimationState state, AnimationConditions conditions)
        {
            state.flags |= FLAGS_ANIMATION_ONLY_CONNECTIONS;
            state.AddConnection(AnimationConnection.ProceedTo(animationUnarmed, conditions.isUnarmed));
            state.AddConnection(AnimationConnection.ProceedTo(animationArmed, conditions.isArmed));
        }
                                                         
        /// <summary>
        /// Builds one movement suite and returns its standing node as the entry state. The turning
        /// nodes are passed out so TriggerTurningAnimation can jump into them. Optional transitions
        /// fall back with ??, for example running stops straight into standing when runningToStop
        /// is null.
        /// </summary>
        private AnimationNode BuildHumanAnimationTree(AnimationConditions conditions, AnimationSuiteSettings suiteConfig,
                                                out AnimationNode turningBack, out AnimationNode turningBackRunning)
        {
            var standing = spriteSkin.mutableAnimations[suiteConfig.standing].CreateAnimationBackbone(game);
            var walking = spriteSkin.mutableAnimations[suiteConfig.walking].CreateAnimationBackbone(game);
            var running = spriteSkin.mutableAnimations[suiteConfig.running].CreateAnimationBackbone(game);
            var climbing = spriteSkin.mutableAnimations[suiteConfig.climbing].CreateAnimationBackbone(game).SetProcess(ScaleAnimationBySpeed);
            var standingToFalling = spriteSkin.mutableAnimations[suiteConfig.standingToFalling].CreateAnimationBackbone(game);
            var runningToFalling = spriteSkin.mutableAnimations[suiteConfig.runningToFalling].CreateAnimationBackbone(game);
            var falling = spriteSkin.mutableAnimations[suiteConfig.falling].CreateAnimationBackbone(game);
            var landedToStanding = spriteSkin.mutableAnimations[suiteConfig.landingToStanding].CreateAnimationBackbone(game);
            var landed = spriteSkin.mutableAnimations[suiteConfig.landing].CreateAnimationBackbone(game);
            var startRunning = suiteConfig.startRunning != null ? spriteSkin.mutableAnimations[suiteConfig.startRunning].CreateAnimationBackbone(game) : null;
            var runningToStop = suiteConfig.runningToStop != null ? spriteSkin.mutableAnimations[suiteConfig.runningToStop].CreateAnimationBackbone(game) : null;
            turningBack = suiteConfig.turningBack != null ? spriteSkin.mutableAnimations[suiteConfig.turningBack].CreateAnimationBackbone(game) : null;
            turningBackRunning = suiteConfig.turningBackRunning != null ? spriteSkin.mutableAnimations[suiteConfig.turningBackRunning].CreateAnimationBackbone(game) : null;

            var conditionToWalking = AnimationConnection.ProceedTo(walking, conditions.isWalking);
            // Without a startRunning clip, movement goes straight into the running loop.
            var conditionToRunning = AnimationConnection.ProceedTo(startRunning ?? running, conditions.isRunning);
            var conditionToWalkingAfterAnimation = AnimationConnection.ProceedTo(walking, conditions.isWalking);
            var conditionToStanding = AnimationConnection.ProceedTo(standing, conditions.isStanding);
            var conditionToClimbing = AnimationConnection.ProceedTo(climbing, conditions.isClimbing);
            var conditionToRunningAfterAnimation = AnimationConnection.ProceedTo(startRunning ?? running, conditions.isRunning);
            var conditionToRunningAfterAnimationAfterStandingToRun = AnimationConnection.ProceedTo(startRunning ?? running, conditions.isRunning);
            var conditionToWalkingAfterRunning = AnimationConnection.ProceedTo(runningToStop ?? standing, conditions.isNotRunning);
            var conditionToStandingToFalling = AnimationConnection.ProceedTo(standingToFalling, conditions.isFalling);
            var conditionToRunningToFalling = AnimationConnection.ProceedTo(runningToFalling, conditions.isFalling);
            var conditionGettingGrounded = AnimationConnection.ProceedTo(landed, conditions.isNotFalling);

            // A stop can still be interrupted by a fall. Otherwise it ends unconditionally in
            // standing.
            if (runningToStop != null)
            {
                runningToStop.AddConnection(conditionToRunningToFalling);
                runningToStop.AddConnection(AnimationConnection.ProceedTo(standing));
            }

            if (startRunning != null)
            {
                startRunning.AddConnection(conditionToRunningToFalling);
                startRunning.AddConnection(AnimationConnection.ProceedTo(running));
            }

            // The turn plays faster with speed, then continues into climbing, walking or running
            // once a cycle ends and their condition holds. Otherwise it settles into standing.
            if (turningBack != null)
            {
                turningBack.SetProcess(ScaleTurningAnimationBySpeed);
                turningBack.AddConnection(AnimationConnection.ProceedTo(climbing, conditions.isClimbing));
                turningBack.AddConnection(AnimationConnection.ProceedTo(walking, conditions.isWalkingAfterAnimation));
                turningBack.AddConnection(AnimationConnection.ProceedTo(running, conditions.isRunningAfterAnimation));
                turningBack.AddConnection(AnimationConnection.ProceedTo(standing));
            }

            if (turningBackRunning != null)
            {
                turningBackRunning.AddConnection(AnimationConnection.ProceedTo(climbing, conditions.isClimbing));
                turningBackRunning.AddConnection(AnimationConnection.ProceedTo(running, conditions.isRunningAfterAnimation));
                turningBackRunning.AddConnection(AnimationConnection.ProceedTo(runningToStop ?? walking, conditions.isWalkingAfterAnimation));
                turningBackRunning.AddConnection(AnimationConnection.ProceedTo(runningToStop ?? standing));
            }

            standing.AddConnection(conditionToRunningAfterAnimation).AddConnection(conditionToWalking).AddConnection(conditionToStandingToFalling).AddConnection(conditionToClimbing);
            if (suiteConfig.canBeScared)
            {
                // Only the unarmed suite can branch into the scared sequence, since the armed
                // settings set canBeScared to false.
                standing.AddConnection(AnimationConnection.ProceedTo(scaredAnimations, conditions.isScared));
            }

            // The locomotion nodes sync their time offset with neighbours, so switching between
            // walking, running and climbing keeps the stride phase and the footstep timing.
            walking.syncTimeOffsetWithPrevious = true;
            walking.syncTimeOffsetWithNext = true;
            walking.eventTimeline = animationFootstepEvents;
            walking.AddConnection(conditionToStanding).AddConnection(conditionToStandingToFalling).AddConnection(conditionToRunningAfterAnimationAfterStandingToRun).AddConnection(conditionToClimbing);

            climbing.syncTimeOffsetWithPrevious = true;
            climbing.syncTimeOffsetWithNext = true;
            climbing.eventTimeline = animationFootstepEvents;
            climbing.AddConnection(conditionToStanding).AddConnection(conditionToRunning).AddConnection(conditionToWalkingAfterAnimation);

            running.syncTimeOffsetWithPrevious = true;
            running.syncTimeOffsetWithNext = true;
            running.eventTimeline = animationFootstepEvents;
            running.SetProcess(RunningScale);
            running.AddConnection(conditionToClimbing).AddConnection(conditionToRunningToFalling).AddConnection(conditionToWalkingAfterRunning);

            // Any fall ends when the body is grounded or climbing, then plays landing and
            // landingToStanding before returning to standing.
            standingToFalling.AddConnection(conditionGettingGrounded);
            standingToFalling.AddConnection(AnimationConnection.ProceedTo(falling));
            runningToFalling.AddConnection(conditionGettingGrounded);
            runningToFalling.AddConnection(AnimationConnection.ProceedTo(falling));
            falling.AddConnection(conditionGettingGrounded);
            landed.AddConnection(AnimationConnection.ProceedTo(landedToStanding));
            landedToStanding.AddConnection(AnimationConnection.ProceedTo(standing));

            return standing;
        }

        /// <summary>
        /// Speeds the run cycle with horizontal velocity. |vx| of 0.5 gives 0.53, which is clamped
        /// up to 0.7, while 0.9 gives about 0.95.
        /// </summary>
        private void RunningScale(AnimationNode node)
        {
            node.timeScale = EngineMath.Clamp(Math.Abs(body.center.Velocity.X) / 0.95f, 0.7f, 1f);
        }

        /// <summary>
        /// Wraps a fade-in, a loop and a fade-out in a nested system. The in and out clips clamp
        /// rather than repeat, the loop leaves on the ending condition, and the system returns to
        /// the state that preceded it once the fade-out runs.
        /// </summary>
        private AnimationState CreateSubAnimation(string fadeIn, string main, string fadeOut, AnimationConnection.Condition endingCondition)
        {
            var standingInAnimation = spriteSkin.mutableAnimations[fadeIn].CreateAnimationBackbone(game);
            var mainAnimation = spriteSkin.mutableAnimations[main].CreateAnimationBackbone(game);
            var standingOutAnimation = spriteSkin.mutableAnimations[fadeOut].CreateAnimationBackbone(game);

            standingInAnimation.repeatMode = AnimationTimeRepeatMode.CLAMP;
            standingOutAnimation.repeatMode = AnimationTimeRepeatMode.CLAMP;

            standingInAnimation.AddConnection(AnimationConnection.ProceedTo(mainAnimation));
            mainAnimation.stateChangeDelay = 0.5;
            mainAnimation.AddConnection(AnimationConnection.ProceedTo(standingOutAnimation, endingCondition));

            return new AnimationSystem(game, standingInAnimation, 1f)
                .AddConnection(AnimationConnection.SystemReturnToPrevious(standingOutAnimation));
        }

        public override AABB _Followable_AABB
        {
            get { return aabb; }
        }

        public override MaterialType _Material_GetMaterial
        {
            get { return MaterialType.METAL; }
        }

        /// <summary>
        /// While impersonated, the human reports the impersonated form of its faction, with
        /// criminals mapped to IMPERSONATED_CRIMINALS and everyone else to IMPERSONATED_HUMANS.
        /// </summary>
        public override uint Affiliation
        {
            get 
            {
                if (brain.IsBeingImpersonated)
                    return (defaultAffiliation == AffiliationType.CRIMINALS)
                        ? (uint)AffiliationType.IMPERSONATED_CRIMINALS
                    : (uint)AffiliationType.IMPERSONATED_HUMANS;
                else
                    return (uint)defaultAffiliation;
            }
        }

        public ItemDrop Drop
        {
            get { return itemDrop; }
        }

        public bool IsUsingProp
        {
            get
            {
                return propAction != PropActionType.NONE;
            }
        }

        public bool HasTop { get { return corpse.hasUpper; } }
        public bool HasBottom { get { return corpse.hasLower; } }
        public override bool _Impaleable_UsesTheWholeArmor
        {
            get { return false; }
        }
        public override bool _Character_IsVariant
        {
            get { return true; }
        }
        public override bool _Character_HasCorpse
        {
            get { return true; }
        }
        public bool IsUsingWeapon
        {
            get { return !isWeaponHidden; }
        }

        public PlatformerBody Body
        {
            get { return body; }
        }

        public Vehicle Vehicle { get { return vehicle; } }
        public bool AIIsBeingDetected { get { return aiController.IsBeingDetected; } }

        public override Controller _HasBrain_AI
        {
            get { return aiController; }
        }

        public override Brain _HasBrain_Brain
        {
            get { return brain; }
        }

        /// <summary>
        /// Disabling only detaches the body, and Update, PostPhysicsUpdate, Draw and Hurt then
        /// return early. Enabling an upright human resets and reactivates its body, while enabling
        /// a ragdolled one goes through the IsPlatformerPhysics setter to try standing up.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            this.isEnabled = isEnabled;

            if (isEnabled)
            {
                if (isPlatformerPhysics)
                {
                    body.Reset();
                    body.IsDynamic = true;
                    body.Activate();
                }
                else
                {
                    IsPlatformerPhysics = true;
                }
            }
            else
                body.RemoveReferences();
        }

        /// <summary>
        /// Switches between upright and ragdoll. Setting true moves the body onto a spawned corpse,
        /// probes the headroom and either refuses, leaving the ragdoll as it is, or starts the
        /// lying-to-standing sequence. Setting false hands the character to the corpse and arms the
        /// get-up delay.
        /// </summary>
        public bool IsPlatformerPhysics
        {
            get { return isPlatformerPhysics; }
            set
            {
                if (isPlatformerPhysics == value)
                    return;

                isPlatformerPhysics = value;

                if (value)
                {
                    if (wasCorpseEverSpawned)
                    {
                        // The body centre goes to the corpse middle, offset on Y by Height/2 - 6.5
                        // = 13.5 for the 40-unit body. Clearing velocity and force stops stale
                        // ragdoll motion from carrying over, and Confuse is called on the
                        // controller.
                        body.IsDynamic = true;
                        body.FluidSubmergence = default;
                        body.Activate();
                        body.center.Velocity = body.center.Force = Vector2.Zero;
                        body.TeleportTo(corpse.BodyMiddle.center.Position -
                                        new Vector2(0,
                                                    body.Height * 0.5f - 2.5f - 4f));
                        Confuse();
                    }

                    RaycastResult collision;
                    var feetPos = body.center.Position + feetOffset;

                    // A corpse submerged 16 or more cannot get up. Otherwise two probes measure
                    // headroom: 48 units along negative Y from the feet, then 40 units back from
                    // the hit point. A distance under 20 keeps the ragdoll. Otherwise tunnelOffset
                    // = min((distance - 40) / 2, 0), so a distance of 30 gives (0, -5) and
                    // canGetUp false.
                    if (corpse.BodyMiddle.FluidSubmergence.depth < 16f)
                    {
                        if (game.Physics.Raycast(new Segment(feetPos, feetPos + new Vector2(0, -48f)), out collision) &&
                            game.Physics.Raycast(new Segment(collision.point, collision.point + new Vector2(0, fullHeight)), out collision))
                        {
                            var distance = MathF.Sqrt(collision.sqrDistance);
                            if (distance < bodyRadius)
                            {
                                isPlatformerPhysics = false;
                                body.RemoveReferences();
                                return;
                            }

                            tunnelOffset = new Vector2(0, Math.Min((distance - fullHeight) / 2, 0));
                            canGetUp = tunnelOffset.Y == 0;

                            // A skin with no sitting animation cannot lie squeezed in a low space,
                            // so it stays a ragdoll.
                            if (!spriteSkin.isSittingAnimated && !canGetUp)
                            {
                                isPlatformerPhysics = false;
                                body.RemoveReferences();
                                return;
                            }
                        } else
                        {
                            // If either probe misses there is no ceiling in range, and the human
                            // may stand fully.
                            canGetUp = true;
                            tunnelOffset = Vector2.Zero;
                        }
                    }
                    else
                    {
                        canGetUp = false;
                        tunnelOffset = Vector2.Zero;
                    }

                    // Impersonated humans lie for 1 cycle, armored ones for 0, and others for a
                    // random 5 to 7, since Random.Next's upper bound is exclusive. The facing
                    // comes from which side the corpse's upper body lies on before the corpse is
                    // destroyed.
                    if (wasCorpseEverSpawned || !canGetUp)
                    {
                        gettingUp.CleanUp();
                        animation.CurrentState = gettingUp;
                        if (brain.IsBeingImpersonated)
                            gettingUpCycles = 1;
                        else
                            gettingUpCycles = isArmored ? 0 : game.Random.Next(5, 8);

                        if (corpse.BodyUpper.center.Position.X < corpse.BodyMiddle.center.Position.X)
                            direction = 1;
                        else
                            direction = -1;

                        corpse.Destroy();
                    }

                    if (hasAntenna)
                        antenna.SetPosition(AntennaPosition);
                } else
                {
                    // Going ragdoll stops any prop sound, detaches the body, drops the shield and
                    // revives the corpse at the feet. The get-up delay is 1 s when impersonated,
                    // 0.5 s when armored and 2 s otherwise, and PostPhysicsUpdate restarts it
                    // while the corpse keeps moving.
                    if (propAction != PropActionType.NONE &&
                        screams.IsPlaying(propAnimations.PropSound))
                        screams.Stop();

                    body.RemoveReferences();

                    if (shield.Active)
                        shield.Active = false;
                    wasCorpseEverSpawned = true;
                    corpse?.Revive(body.center.Position + feetOffset);

                    if (brain.IsBeingImpersonated)
                        getUpTimer.Set(1f);
                    else
                    getUpTimer.Set(isArmored ? 0.5f : 2f);
                }
            }
        }

        public bool IsLying
        {
            get { return isLying; }
        }

        public bool IsClimbing
        {
            get { return isClimbing; }
            // The stored flag can only be true while upright, but collisions and gravity follow
            // the requested value. Climbing ignores level platforms and gravity, and a weapon that
            // cannot work while concealed is cleaned up.
            set
            {
                isClimbing = value && isPlatformerPhysics;

                if (value)
                {
                    if (weapon != null && weapon.isProcessing && !weapon.canProcessWhileConcealed)
                        weapon.CleanUp();

                    body.collideWith &= ~CollisionMask.LEVEL_PLATFORM;
                    body.Point.gravityMultiplier = 0f;
                } else
                {
                    body.collideWith |= CollisionMask.LEVEL_PLATFORM;
                    body.Point.gravityMultiplier = 1f;
                }
            }
        }

        public override Corpse _Character_Corpse
        {
            get { return corpse; }
        }

        public override bool _Character_IsCorpseSpawned
        {
            get { return !isPlatformerPhysics; }
        }

        public bool IsGrounded
        {
            get { return body.IsGrounded > 0; }
        }

        public bool IsArmored
        {
            get { return isArmored; }
        }

        public bool CanDropWeapon
        {
            get { return aiController.canDropWeapon; }
            set { aiController.canDropWeapon = value; }
        }

        public bool IsScientist
        {
            get { return aiController.isScientist; }
            set { aiController.isScientist = value; }
        }

        /// <summary>
        /// Any assignment shows a non-null weapon and hides a null one. The armed and unarmed
        /// suites are swapped only when the other suite is the current top-level state, so a
        /// running special node is not interrupted, and the flags are refreshed so same-frame
        /// checks see the change.
        /// </summary>
        public Weapon Weapon
        {
            get { return weapon; }
            set
            {
                weapon = value;

                if (weapon != null)
                {
                    isWeaponHidden = false;
                    if (animation.CurrentState == animationUnarmed)
                        animation.CurrentState = animationArmed;
                }
                else
                {
                    isWeaponHidden = true;
                    if (animation.CurrentState == animationArmed)
                        animation.CurrentState = animationUnarmed;
                }

                currentAnimationFlags = animation.GetCombinedFlags();
            }
        }

        /// <summary>
        /// True while a special node such as an interaction, prop, getting-up or impersonation
        /// state is current rather than a movement suite.
        /// </summary>
        public bool IsPlayingAnimation
        {
            get
            {
                return !(animation.CurrentState == animationArmed || animation.CurrentState == animationUnarmed);
            }
        }

        public Vector2 PlatformerPosition
        {
            get { return body.center.Position; }
            set { body.center.Position = value; }
        }

        public override bool _Impaleable_IsBodyPartImpalable(Body b, out bool removeExistingSpikes)
        {
            return corpse._Impaleable_IsBodyPartImpalable(b, out removeExistingSpikes);
        }

        /// <summary>
        /// Blocked by busy or no-motion animation flags, by climbing and by armor, so only
        /// unarmored humans can play the utility animation from Control.
        /// </summary>
        public bool CanPerformSpecialAction
        {
            get { return (currentAnimationFlags & (FLAGS_BUSY | FLAGS_NO_MOTION)) == 0
                         && !isClimbing && !isArmored; }
        }

        /// <summary>
        /// While upright, the hit's Y offset from the body centre is divided by the body height and
        /// split into thirds. With height 40, a point 10 units past the centre gives 0.25 and maps
        /// to the lower part, and anything within about ±6.67 maps to the middle.
        /// </summary>
        public override Body _Impaleable_GetClosestPart(Vector2 position)
        {
            if (!isPlatformerPhysics)
                return corpse._Impaleable_GetClosestPart(position);

            var diff = position.Y;
            diff -= body.center.Position.Y;
            diff /= body.Height;
            if (diff < -0.166666f)
                return corpse.BodyUpper;
            if (diff > 0.166666f)
                return corpse.BodyLower;
            return corpse.BodyMiddle;
        }

        /// <summary>
        /// Prefers the corpse's middle while ragdolled and the vehicle's main body while riding.
        /// </summary>
        public Body GetTargetBody()
        {
            if (!isPlatformerPhysics)
                return corpse.BodyMiddle;

            if (vehicle != null)
                return vehicle.MainBody;

            return body;
        }

        public override Vector2 _Impaleable_GetImpalementPosition(float lerp, Body b)
        {
            if (!isPlatformerPhysics)
                return corpse._Impaleable_GetImpalementPosition(lerp, b);

            return body.center.Interpolate(lerp);
        }

        public override Vector2 _Impaleable_GetImpalementNormal(Body b)
        {
            if (!isPlatformerPhysics)
                return corpse._Impaleable_GetImpalementNormal(b);

            return new Vector2(1, 0);
        }

        public Vector2 EyesPosition
        {
            // While lying, the eyes drop by the 22-unit lying offset and by any tunnel squeeze.
            get { return body.center.Position + eyesOffset + (isLying ? new Vector2(0, lyingArmedOffset.Y) + tunnelOffset : Vector2.Zero); }
        }

        public Vector2 DisplayEyesPosition
        {
            get { return body.center.displayPosition + eyesOffset + (isLying ? new Vector2(0, lyingArmedOffset.Y) + tunnelOffset : Vector2.Zero); }
        }

        public Vector2 Position
        {
            get { return body.center.Position + legsOffset; }
        }

        /// <summary>
        /// Upright, the antenna sits at the legs position plus the legs pivot from the last draw,
        /// with its X mirrored by facing. Ragdolled, it sits at the corpse middle.
        /// </summary>
        private Vector2 AntennaPosition
        {
            get
            {
                return isPlatformerPhysics ?
                    body.center.Position + legsOffset + new Vector2(legsAnimationPivot.X * direction, legsAnimationPivot.Y)
                    : corpse.BodyMiddle.center.Position;
            }
        }

        public bool IsInteracting
        {
            get { return isInteracting; }
        }

        public override Texture2D _Character_VariantTexture
        {
            get { return parent.MultichannelVariantTexture; }
        }

        public override Color _Character_Variant
        {
            get { return variant; }
        }

        public bool IsInVehicle { get { return vehicle != null; } }

        public bool IsZombie { get { return isZombie; } }

        public static Human CreateAIHuman(GameSystem system, HumanManager parent, Vector2 feetPosition)
        {
            return new Human().Initialize(system, parent, feetPosition, new HumanConfig { armor = ArmorType.NONE });
        }
        /// <summary>
        /// Same setup as an AI human, but the brain is switched to the engine's player controls.
        /// </summary>
        public static Human CreatePlayerHuman(GameSystem system, HumanManager parent, Vector2 feetPosition, int playerNumber)
        {
            var human = new Human().Initialize(system, parent, feetPosition, new HumanConfig { armor = ArmorType.NONE });
            human.brain.SetController(system.Engine.PlayerControls);
            return human;
        }

        public bool CanUseWeaponAtTheMoment()
        {
            return animation.IsFlagSet(FLAGS_ACTIVE_WHEN_USING_WEAPON);
        }

        /// <summary>
        /// Only the core objects are rebuilt. aiController must already be set, because
        /// InitializeCore assigns its controllee, and a loaded zombie starts at health 0.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            InitializeCore(game);
            if (isZombie)
                health = 0;
        }

        /// <summary>
        /// The controller, item drop, burner and shield are created before InitializeCore, which
        /// wires aiController and builds the body and animations. The corpse comes next, then
        /// placement and OnRevive, which resets health to 1000 and runs SoftReset. Armor, variant
        /// and weapon come after that, so the variant colour uses full health and the weapon setter
        /// finds the animation graph ready.
        /// </summary>
        public Human Initialize(GameSystem game, HumanManager parent, Vector2 feetPosition, HumanConfig config)
        {
            this.parent = parent;
            this.armorType = config.armor;
            this.propAction = config.propAction;

            aiController = new HumanController().Initialize(game, false);
            aiController.canDropWeapon = false;
            aiController.isScientist = config.isScientist;
            itemDrop = new ItemDrop().Initialize(game);
            burner = new Burner().Initialize(game, this, 60);
            shield = new Shield().Initialize(game, this, feetPosition, Vector2.UnitX, 18f, CollisionMask.BIOMASS);
            InitializeCore(game);

            // Set true so SetFeetPosition places the antenna. SoftReset then clears it, and
            // ConfigureArmorAndVariant restores the value from the config.
            hasAntenna = true;
            this.corpse = new HumanCorpse().Initialize(game, this);
            SetFeetPosition(feetPosition);
            OnRevive();
            ConfigureArmorAndVariant(config);

            if (config.weaponType != null)
                Weapon = Weapon.CreateWeapon(game, config.weaponType);
            else
                Weapon = null;
            Weapon?.SetBaseSpritesheet(spriteSkin.baseSpritesheet);

            direction = config.facingDirection;

            return this;
        }

        /// <summary>
        /// Timers: shield turn 0.25 s, weapon turn 0.5 s, damage invulnerability 0.2 s, daze 0.125
        /// s, scream 4 s and get-up 2 s. The body is 14 wide and 40 tall, with margins of 4, 8, 4,
        /// 4, and it is only activated when upright and not in a vehicle.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            this.game = game;
            // Shared main-thread buffer. Every query that fills it here clears it afterwards.
            tmpBodies = game.mainThreadBuffers.bodies;

            shieldTurnCooldown = new TimeTracker(game.Engine, 0.25f);
            weaponTurnCooldown = new TimeTracker(game.Engine, 0.5f);
            damageInvulnerability = new TimeTracker(game.Engine, 0.2f);
            daze = new TimeTracker(game.Engine, 0.125f);

            spinePartHeight = new Vector2(0, -bodyPartSeparation);
            torsoAimSeparation = new Vector2(0, -11.7f);
            runningLean = new SweepFloat(game.Engine, 0f, 6f);
            walkingForce = new SweepFloat(game.Engine, 0f, 55);
            turningBack = new SweepFloat(game.Engine, 1, 10f);
            aiController.controllee = this;
            brain = new HumanBrain(this);

            body = new PlatformerBody(game.Physics, new PhysicalPoint(Vector2.Zero, 100f, 0.995f, 1f))
            {
                Width = bodyRadius * 0.7f,
                Height = fullHeight,
                Margin = new Vector4(bodyRadius * 0.2f, bodyRadius * 0.4f, bodyRadius * 0.2f, bodyRadius * 0.2f),
                collideWith = CollisionMask.LEVEL_TALL_PLATFORM | CollisionMask.LEVEL_SHORT_TOP_PLATFORM | CollisionMask.STATIC_OBSTACLE | CollisionMask.BIOMASS_PLATFORM | CollisionMask.BIOMASS | CollisionMask.VEHICLE | CollisionMask.BODY_PART,
                allowPlatformerDynamicCollision = CollisionMask.STATIC_OBSTACLE,
                ghostCollision = CollisionMask.BIOMASS_ALLY_WEAPON | CollisionMask.PHYSICAL_EFFECT | CollisionMask.PHYSICAL_EFFECT_ONLY | CollisionMask.DECOR | CollisionMask.DECOR_ALLOW_PASSTHROUGH,
                collisionFlags = CollisionMask.BIOMASS | CollisionMask.HUMAN_WITH_SHIELD | CollisionMask.PHYSICAL_EFFECT,
                grabImportance = GrabPriority.USEFUL_PLUS,
                floorCollisionDecay = 0.5f,
                canBeHeld = false,
                IsDynamic = true,
            };
            body.OnCollision += OnBiomassCollision;

            if (isPlatformerPhysics && vehicle == null)
                body.Activate();

            CreateAnimation();
            body.userData = this;
            detectAABB = new AABB();
            screams = new SoundSource(game.SoundSystem, game.AISoundSystem);
            screamTimer = new TimeTracker(game.Engine, 4.0f);
            getUpTimer = new TimeTracker(game.Engine, 2f);
            antenna = new Antenna(Vector2.Zero, 4);
        }

        /// <summary>
        /// While riding, the corpse and body leave the simulation, and Update, PostPhysicsUpdate
        /// and Draw return early because vehicle is set.
        /// </summary>
        public override void _Character_GetInVehicle(Vehicle vehicle)
        {
            this.vehicle = vehicle;
            corpse.Destroy();
            body.RemoveReferences();
        }

        public override void _Character_GetOutOfVehicle()
        {
            // SoftReset clears hasAntenna, so the value is saved and restored around it.
            // Reassigning the weapon after the animation reset shows it again and selects the
            // armed suite, and the human then faces the vehicle's direction at its exit point.
            var ha = hasAntenna;
            SoftReset();
            hasAntenna = ha;
            walkingForce.Set(0);
            runningLean.Set(0);
            oldDirection = direction = vehicle.Direction;
            if (weapon != null)
                Weapon = weapon;
            SetFeetPosition(vehicle.ExitPosition);
            vehicle = null;
        }

        private void OnBiomassCollision(BodyCollision collision)
        {
            // A climber hit by level geometry or a static obstacle at a relative speed above 2
            // falls off the ladder. The applied force is 2% of the impact direction.
            if (isClimbing && (collision.b.collisionFlags &
                (CollisionMask.LEVEL_TALL_BOTTOM_PLATFORM | CollisionMask.LEVEL_SHORT_TOP_PLATFORM | CollisionMask.STATIC_OBSTACLE)) > 0 && collision.velocityDifference.Length() > 2f)
                _Character_FallDown(HurtType.COLLISION, collision.velocityDifference.SafeNormalize() * 0.02f);
        }

        /// <summary>
        /// Climbing speed drives the climb cycle: speed 0.1 gives 0.5, 0.2 or more gives 1, and a
        /// stationary climber freezes mid-pose.
        /// </summary>
        private void ScaleAnimationBySpeed(AnimationNode node)
        {
            node.timeScale = Math.Min(1, body.center.Velocity.Length() * 5f);
        }

        /// <summary>
        /// Turning plays between 1× and 2×, so speed 0.3 gives 1.5.
        /// </summary>
        private void ScaleTurningAnimationBySpeed(AnimationNode node)
        {
            node.timeScale = MathHelper.Clamp(body.center.Velocity.Length() * 5f, 1, 2);
        }

        private void ScaleAnimationByGroundedState(AnimationNode node)
        {
            node.timeScale = body.IsGrounded > 0 ? 1f : 0.5f;
        }

        /// <summary>
        /// Returns 0 once the delay is over.
        /// </summary>
        public float GettingUpProgress()
        {
            return getUpTimer.IsFinished ? 0 : getUpTimer.Progress;
        }

        public void AddForce(Vector2 force)
        {
            body.AddForce(force);
        }

        /// <summary>
        /// Places the body centre 13 units less on Y than the feet and moves the antenna with it.
        /// </summary>
        public void SetFeetPosition(Vector2 feetPosition)
        {
            var offsetLegs = new Vector2(0, bodyPartSeparation);

            body.TeleportTo(feetPosition - offsetLegs);

            if (hasAntenna)
                antenna.SetPosition(AntennaPosition);
        }

        public void Confuse()
        {
            var controller = brain.Controller as HumanController;
            controller?.Confuse();
        }

        /// <summary>
        /// Toggles the door, passing 1 when the controller is alarmed and 0 otherwise, and plays
        /// the open animation. The door's side distance sets the facing through PlayInteraction.
        /// </summary>
        private bool InteractWithDoor(PlainDoor door)
        {
            var controller = brain.Controller;
            if (door != null && !isClimbing)
            {
                var distance = door.GetSideDistance(body.center.Position);
                if (door.isOpened)
                    door.Close(this, controller.isAlarmed ? 1 : 0, false);
                else
                    door.Open(this, controller.isAlarmed ? 1 : 0);

                PlayInteraction(InteractionAnimationType.OPEN, distance);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The facing is updated even when no-motion or busy flags suppress the animation. A
        /// distance of exactly 0 sets direction to 0, which PostPhysicsUpdate later replaces with a
        /// random side.
        /// </summary>
        public void PlayInteraction(InteractionAnimationType interactionAnimation, float distanceX)
        {
            lastInteraction = Position;
            if ((animation.GetCombinedFlags() & (FLAGS_NO_MOTION | FLAGS_BUSY)) == 0)
            {
                if (interactionAnimation != InteractionAnimationType.NO_ANIMATION)
                    animation.CurrentState = interactionState[(int)interactionAnimation];
            }

            direction = Math.Sign(distanceX);
        }

        /// <summary>
        /// Forcing the field to false before assigning true makes the IsPlatformerPhysics setter
        /// run its full stand-up path even for a human that was already upright. hasAntenna is
        /// cleared first, so the setter does not move the antenna.
        /// </summary>
        private void SoftReset()
        {
            screams.Stop();
            body.Reset();
            body.Activate();
            body.IsDynamic = true;
            shield.Active = false;
            aiWantsToShoot = false;
            corpse?.Destroy();
            hasAntenna = false;
            isPlatformerPhysics = false;
            IsPlatformerPhysics = true;
            isAlarmed = false;
            animation.Reset(0);
            if (brain.Controller != null)
                brain.Controller.Reset();
        }

        public void DestroyTorso()
        {
            corpse.DestroyUpper();
        }

        public void DestroyLegs()
        {
            corpse.DestroyLower();
        }

        /// <summary>
        /// Runs the upright character after physics: sensors are cleared and refilled, input
        /// applied, animation advanced and flags cached. A ragdoll only counts down to getting up
        /// or drowning. Riding or disabled humans clear their flags and skip everything.
        /// </summary>
        public void PostPhysicsUpdate()
        {
            aiWantsToShoot = false;

            if (vehicle != null || !isEnabled)
            {
                currentAnimationFlags = 0;
                return;
            }

            isDamping = IsClimbing || IsGrounded;
            canClimb = false;
            isOnTopOfLadder = false;
            isAtBottomOfLadder = false;
            isOnRightEdge = false;
            isOnLeftEdge = false;
            isBelowHuman = false;
            isAboveHuman = false;
            // Control sets this from the controller. When the update returns early, the human
            // stays not alarmed for the frame.
            isAlarmed = false;

            // Damaged armor blinks. Between 1 and 499 health, the variant shows 0 at the 16th
            // update and 0.1 at the 32nd, then the counter restarts, so the blink has a 32-update
            // period.
            if (isArmored && !isZombie && health > 0 && health < 500)
            {
                healthWarningCounter++;
                if (healthWarningCounter == 16)
                    parent.ChangeHealthVariant(ref variant, 0, armorType);

                if (healthWarningCounter == 32)
                {
                    parent.ChangeHealthVariant(ref variant, 0.1f, armorType);
                    healthWarningCounter = 0;
                }
            }

            // Antenna pose: pointing up with a slight backward tilt when the animation holds it
            // above the head, pointing back and lowered by 2 for on-right or no-motion poses, and
            // otherwise tilted back and shifted 3 units behind. A ragdoll uses the upper corpse
            // normal with a 6-unit offset rotated into it.
            if (hasAntenna && health > 0)
            {
                Vector2 direction, offset;
                if (isPlatformerPhysics)
                {
                    if ((currentAnimationFlags & FLAGS_ABOVE_HEAD) != 0)
                    {
                        direction = new Vector2(-0.2f * this.direction, -1f).SafeNormalize();
                        offset = new Vector2(0, 0);
                    }
                    else if ((currentAnimationFlags & (FLAGS_ON_RIGHT | FLAGS_NO_MOTION)) != 0)
                    {
                        direction = new Vector2(-1f * this.direction, -0.2f).SafeNormalize();
                        offset = new Vector2(0, 2);
                    }
                    else
                    {
                        direction = new Vector2(-0.2f * this.direction, -1f).SafeNormalize();
                        offset = new Vector2(-3 * this.direction, 0);
                    }
                } else
                {
                    direction = corpse.UpperMiddle.Normal;
                    offset = new Vector2(0, -(6) * corpse.Direction).ComplexMul(direction);
                }
                antenna.Update(AntennaPosition + offset, direction);
            }

            if (!isPlatformerPhysics)
            {
                if (health > 0)
                {
                    if (!corpse.IsAtRest)
                    {
                        // While the corpse is still moving, the get-up timer restarts, so standing
                        // needs the corpse at rest for the whole delay.
                        getUpTimer.Set();
                    }

                    if (corpse.BodyMiddle.FluidSubmergence.depth > 0)
                    {
                        drowning++;
                        if (drowning >= 120)
                        {
                            corpse.didScreamInAgony = true;
                            corpse.PlayDrownScream();
                            health = 0;
                        }
                    } else
                    {
                        drowning = 0;
                        if (getUpTimer.IsFinished && corpse.CanGetUp)
                        {
                            if (corpse._Hurtable_IsDead)
                            {
                                health = 0;
                            }
                            else
                            {
                                IsPlatformerPhysics = true;
                            }
                        }
                    }
                }

                // A human that is still ragdolled skips the upright logic and only updates the
                // brain when impersonated, so input keeps being read.
                if (!isPlatformerPhysics)
                {
                    if (brain.IsBeingImpersonated)
                        brain.Update();

                    return;
                }
            }

            // Wading 16 or more deep knocks an upright human into ragdoll.
            if (body.FluidSubmergence.depth >= 16f)
            {
                IsPlatformerPhysics = false;
                return;
            }

            // The follow bounds are widened 12 units each side. The detection bounds are the body
            // width plus 8, used for interaction and neighbour queries.
            aabb = body.AABB;
            aabb.minX -= 12f;
            aabb.maxX += 12f;
            detectAABB.Update(body.center.Position, body.Width + 8f, body.Height);
            isNearWallOnLeft = body.IsWallOnLeft;
            isNearWallOnRight = body.IsWallOnRight;

            DetectLadders();
            Control();

            if (!wasGrounded && IsGrounded)
                PlayFootstep();

            if (brain.IsBeingImpersonated)
                RecognizeObjectsDuringImpersonation();

            if (isDamping)
                DampBody();

            // A facing of 0, for example after PlayInteraction at zero distance, becomes a random
            // side.
            if (direction == 0)
                direction = game.Random.NextDouble() > 0.5 ? 1 : -1;

            animation.Update();
            legsAnimationPivotUpdate = legsAnimationPivot;

            currentAnimationFlags = animation.GetCombinedFlags();
            // A prop user returns to its prop loop whenever no flag blocks it. The prop sound
            // plays only while the camera's current chamber overlaps the human and stops when it
            // does not. The instance parameter poolIndex & 3 spreads humans over four instances,
            // so poolIndex 6 uses instance 2.
            if (propAction != PropActionType.NONE)
            {
                if ((currentAnimationFlags & (FLAGS_NO_MOTION | FLAGS_NO_MOVING_HORIZONTALLY | FLAGS_CANNOT_BE_DEACTIVATED)) == 0)
                {
                    propAnimations.SwitchToUsingProp();
                    currentAnimationFlags = animation.GetCombinedFlags();
                }

                var chamber = game.Camera.CurrentChamber;
                if (chamber != null && chamber.AABB.Overlaps(_Followable_AABB))
                {
                    if (!(propAnimations.PropSound == null || screams.IsPlaying(propAnimations.PropSound)))
                    {
                        screams.PlaySoundDelayed(propAnimations.PropSound, body.center.Position, body.center.Velocity);
                        screams.SetParameter(instancePath, poolIndex & 3);
                        screams.StartSound();
                    }
                }
                else if (screams.IsPlaying())
                {
                    screams.Stop();
                    screams.ReleaseNow();
                }
            }

            isLying = (currentAnimationFlags & FLAGS_NO_MOTION) != 0 || !isPlatformerPhysics;
            isInteracting = (currentAnimationFlags & FLAGS_INTERACTING) != 0;

            DetectTurning();

            // The shield is raised only upright and out of a vehicle, while defensive action is
            // held and the turn cooldown is over. It appears 20 units ahead in the facing
            // direction.
            if (isArmored)
            {
                if (vehicle != null)
                {
                    shield.Active = false;
                    return;
                }

                if (!isLying)
                {
                    if (brain.Controller.defensiveAction && shieldTurnCooldown.IsFinished)
                    {
                        if (!shield.Active)
                        {
                            shield.Active = true;
                            var normal = new Vector2(1, 0) * direction;
                            shield.Teleport(body.center.Position + normal * bodyRadius, normal);
                        }
                    }
                    else
                        shield.Active = false;
                }
                else if (shield.Active)
                    shield.Active = false;
            }
        }

        /// <summary>
        /// Lets callers turn the human and trigger the turning animation in the same call.
        /// </summary>
        public void TurnTo(int direction)
        {
            this.direction = direction;
            DetectTurning();
        }

        /// <summary>
        /// oldDirection is updated in Update, so a change is seen once per facing flip. Turning
        /// with the shield up starts both turn cooldowns. The turning animation plays unless
        /// interacting, climbing or lying, and an armed human only turns visibly when not
        /// impersonated and the aim is mostly horizontal, with |aim.x| above 0.4.
        /// </summary>
        private void DetectTurning()
        {
            if (oldDirection == direction)
                return;

            if (shield.Active)
            {
                shieldTurnCooldown.Set();
                weaponTurnCooldown.Set();
            }

            if (isInteracting || isClimbing || isLying)
                return;

            if (isWeaponHidden || 
                (!brain.IsBeingImpersonated && Math.Abs(Vector2.Dot(weaponAim, Vector2.UnitX)) > 0.4f))
            {
                TriggerTurningAnimation();
                currentAnimationFlags = animation.GetCombinedFlags();
            }
        }

        /// <summary>
        /// Works only when a movement suite is the current top-level state. A running turn is used
        /// when running and the suite has one, and the armed suite never does. When a turn is
        /// already in progress its progress carries into the new turn rather than restarting.
        /// </summary>
        private void TriggerTurningAnimation()
        {
            var animationNode = isWeaponHidden ? turningBackRunningAnimation : turningBackRunningAnimationArmed;
            var conditionalAnimationNode = isWeaponHidden ? turningBackAnimation : turningBackAnimationArmed;
            var animationSystem = animation.CurrentState as AnimationSystem;
            if (animationSystem == null)
                return;

            var turningInProgress = (currentAnimationFlags & FLAGS_DETACHED_MODEL_CONDITION) != 0;
            if (IsRunning() && animationNode != null)
            {
                var progress = turningInProgress ? animation.CurrentState.GetProgress() : 0;
                animationSystem.CurrentState = animationNode;
                animationNode.SetProgress(progress);
            } else if (conditionalAnimationNode != null)
            {
                var progress = turningInProgress ? animation.CurrentState.GetProgress() : 0;
                animationSystem.CurrentState = conditionalAnimationNode;
                conditionalAnimationNode.SetProgress(progress);
            }
        }

        public void Update()
        {
            if (!isEnabled)
                return;

            // The shield snaps to the new side on a turn and otherwise moves smoothly with the
            // body.
            if (isPlatformerPhysics && shield.Active)
            {
                var normal = Vector2.UnitX * direction;
                if (oldDirection != direction)
                    shield.Teleport(body.center.Position + normal * bodyRadius, normal);
                else
                    shield.Move(body.center.Position + normal * bodyRadius, normal);
            }

            oldDirection = direction;

            // Each damaging burner tick removes 200 health, clamped at 0, so five ticks kill a
            // full-health human. A burning AI human panics, drops its weapon and keeps reporting
            // the burning.
            if (burner.IsActive)
            {
                Vector2 pos = isPlatformerPhysics ? body.center.Position : corpse.BodyMiddle.center.Position;
                bool inFluid = isPlatformerPhysics ? body.FluidSubmergence.depth > 0 : corpse.BodyMiddle.FluidSubmergence.depth > 0;
                if (burner.Update(_Followable_ChamberPosition, body.center.Velocity, inFluid) && health > 0)
                {
                    health -= 200;
                    if (health < 0)
                        health = 0;
                }
                if (burner.isBurning && !brain.IsBeingImpersonated)
                {
                    if (!aiController.isAlarmed || !isWeaponHidden)
                    {
                        aiController.Panic(pos);
                        if (!isWeaponHidden)
                            DropWeapon();
                    }
                    aiController.Burning();
                }
            }

            if (lastAggressor != null && !Affiliations.CanInflictDamage(lastAggressor.Affiliation, Affiliation))
                lastAggressor = null;

            if (vehicle != null)
                return;

            body.grabImportance = IsUsingWeapon ? GrabPriority.USEFUL : GrabPriority.USEFUL_PLUS;

            // Animations that forbid horizontal motion cap the walking target to ±0.5 before the
            // sweep advances.
            if ((currentAnimationFlags & FLAGS_NO_MOVING_HORIZONTALLY) != 0)
                walkingForce.target = MathHelper.Clamp(walkingForce.target, -0.5f, 0.5f);

            walkingForce.ProcessLinearInUpdate();

            if (!isPlatformerPhysics)
            {
                corpse.Update();
                if (corpse._Hurtable_IsDead)
                    health = 0;
            }

            if (body.IsCrushed)
                health = 0;

            // hasDiedSuccessfully limits Die to once per life. BecomeZombie clears it again.
            if (health <= 0 && !hasDiedSuccessfully)
                Die();

            if (lastAggressor != null && lastAggressor._Hurtable_IsDead)
                lastAggressor = null;

            // The colour variant is recomputed only when health changes: 750 health gives 0.75,
            // and zombies always use 0.
            if (health != oldHealth)
            {
                parent.ChangeHealthVariant(ref variant, isZombie ? 0 : health * invMaxHealth, armorType);
                oldHealth = health;
            }

            // Recorded for the next PostPhysicsUpdate, which plays a footstep on landing.
            wasGrounded = IsGrounded;
        }

        /// <summary>
        /// The weapon reference is kept, so Weapon still returns it while IsUsingWeapon becomes
        /// false.
        /// </summary>
        private void DropWeapon()
        {
            this.isWeaponHidden = true;
            weapon?.CleanUp();
            animation.CurrentState = animationUnarmed;
        }

        /// <summary>
        /// Adds neighbour information to the flags that PostPhysicsUpdate reset. Nearby humans,
        /// shielded humans and obstacle platforms may act as walls or set ladder stacking, and
        /// doors or vehicles may be interacted with. Two downward probes 16 units either side of
        /// the centre then mark ledges when no wall is on that side.
        /// </summary>
        public void UpdateAISensors()
        {
            // The edge probes below look for floor, so the mask takes the level as well.
            var raycastMask = CollisionMask.LEVEL_ALL | CollisionMask.STATIC_OBSTACLE | CollisionMask.BIOMASS | CollisionMask.HUMAN_WITH_SHIELD;
            var rayPointFrom = body.center.Position;

            bool foundInteractable = false;

            if (!isLying)
            {
                var layer = game.Level.ForegroundLayer;
                game.Physics.QueryBucketUnique(detectAABB.GetBucketSpan(layer.bucketsW, layer.bucketsH),
                    CollisionMask.HUMAN | CollisionMask.HUMAN_WITH_SHIELD | CollisionMask.OBSTACLE_PLATFORM, tmpBodies);
                if (tmpBodies.Count > 0)
                {
                    for (int i = 0, l = tmpBodies.Count; i < l; i++)
                    {
                        var cBody = tmpBodies[i];
                        if (cBody.userData == this)
                            continue;

                        AABB aabbB = cBody.AABB;

                        float x1Avg = (aabb.maxX + aabb.minX) / 2;
                        float y1Avg = (aabb.maxY + aabb.minY) / 2;
                        float x2Avg = (aabbB.maxX + aabbB.minX) / 2;
                        float y2Avg = (aabbB.maxY + aabbB.minY) / 2;

                        var otherHuman = cBody.userData as Human;
                        var otherPhysicalBody = cBody as SinglePointBody;

                        if ((cBody.collisionFlags & (CollisionMask.OBSTACLE_PLATFORM | CollisionMask.HUMAN)) > 0 && aabb.Overlaps(aabbB))
                        {
                            if ((otherPhysicalBody == null || otherPhysicalBody.sponge < 0.05f))
                            {
                                if (isClimbing && otherHuman != null)
                                {
                                    // Between two climbers the one with the larger centre Y has
                                    // the other above it. At equal Y, the higher poolIndex
                                    // decides, so the two never both claim the same side.
                                    isBelowHuman |= y2Avg < y1Avg && otherHuman.IsClimbing;
                                    isAboveHuman |= y2Avg > y1Avg && otherHuman.IsClimbing;
                                    if (y2Avg == y1Avg)
                                    {
                                        isBelowHuman |= (otherHuman.poolIndex > poolIndex) && otherHuman.IsClimbing;
                                        isAboveHuman |= (otherHuman.poolIndex < poolIndex) && otherHuman.IsClimbing;
                                    }
                                }

                                var movement = body.center.Position.X - body.center.OldPosition.X;
                                var otherMovement = cBody.center.Position.X - cBody.center.OldPosition.X;

                                // A neighbour counts as a wall unless both are moving towards each
                                // other. With my step +1 and theirs -1 the product is -1, so they
                                // can pass. Between humans, only two unarmed ones block each
                                // other.
                                if (movement * otherMovement >= -0.01f)
                                    if (otherHuman == null || (!IsUsingWeapon && !otherHuman.IsUsingWeapon))
                                    {
                                        isNearWallOnLeft |= x2Avg < x1Avg;
                                        isNearWallOnRight |= x2Avg > x1Avg;
                                    }

                                // An unarmed human exactly centred on an armed one at nearly equal
                                // speed gets a wall on the side given by poolIndex, which
                                // separates them.
                                if (x2Avg == x1Avg && MathF.Abs(body.center.Velocity.X - cBody.center.Velocity.X) < 0.1f
                                    && otherHuman != null && (!IsUsingWeapon && otherHuman.IsUsingWeapon))
                                {
                                    isNearWallOnLeft |= otherHuman.poolIndex > poolIndex;
                                    isNearWallOnRight |= otherHuman.poolIndex < poolIndex;
                                }
                            }
                        }

                        // Only the first successful interaction per scan is handled.
                        if (!foundInteractable && InteractWithObjects(cBody, aabbB))
                            foundInteractable = true;
                    }
                    tmpBodies.Clear();
                }
            }

            if (!isNearWallOnRight && !game.Physics.Raycast(new Segment(rayPointFrom + new Vector2(16f, 0),
                rayPointFrom + new Vector2(16f, fullHeight)), raycastMask, out _))
                isOnRightEdge = true;

            if (!isNearWallOnLeft && !game.Physics.Raycast(new Segment(rayPointFrom + new Vector2(-16f, 0),
                rayPointFrom + new Vector2(-16f, fullHeight)), raycastMask, out _))
                isOnLeftEdge = true;
        }

        /// <summary>
        /// Ignored while already scared, and only possible when a movement suite is current. It
        /// switches that suite's inner state to the scared sequence.
        /// </summary>
        public void BeScared()
        {
            if ((currentAnimationFlags & FLAGS_SCARED) != 0)
                return;

            var systemAnimation = animation.CurrentState as AnimationSystem;
            if (systemAnimation != null)
                systemAnimation.CurrentState = scaredAnimations[0];
        }

        /// <summary>
        /// Impersonated humans also scan doors and vehicles each frame, stopping at the first
        /// interaction handled.
        /// </summary>
        private void RecognizeObjectsDuringImpersonation()
        {
            var layer = game.Level.ForegroundLayer;
            game.Physics.QueryBucketUnique(detectAABB.GetBucketSpan(layer.bucketsW, layer.bucketsH),
                CollisionMask.DOOR | CollisionMask.VEHICLE, tmpBodies);
            if (tmpBodies.Count > 0)
            {
                for (int i = 0, l = tmpBodies.Count; i < l; i++)
                {
                    var cBody = tmpBodies[i];
                    AABB aabbB = cBody.AABB;
                    if (InteractWithObjects(cBody, aabbB))
                        break;
                }
                tmpBodies.Clear();
            }
        }

        /// <summary>
        /// Mounts a vehicle whose body covers the human's centre, unless already riding or dead.
        /// </summary>
        public void MountNearbyVehicle()
        {
            if (vehicle != null || health <= 0)
                return;

            var position = body.center.Position;
            var obscured = game.Physics.IsPointObscured(position, CollisionMask.VEHICLE);
            if (obscured != null)
                (obscured.userData as Vehicle)?.Mount(this);
        }

        /// <summary>
        /// Doors are offered when not climbing and no body-action flag blocks. The AI also needs
        /// the controller's permission and remembers the door. Vehicles need the human not burning,
        /// a free seat and a centre within 32 units horizontally, plus CanImpersonationMount when
        /// impersonated. Showing a vehicle prompt without the press returns false.
        /// </summary>
        private bool InteractWithObjects(Body otherBody, AABB bAABB)
        {
            if ((otherBody.collisionFlags & (CollisionMask.DOOR | CollisionMask.VEHICLE)) != 0 && detectAABB.Overlaps(bAABB))
            {
                var door = otherBody.userData as PlainDoor;
                var iAnims = (currentAnimationFlags & FLAGS_BLOCK_BODY_ACTIONS) == 0;
                if (door != null && !isClimbing && door.CanInteract && iAnims)
                {
                    brain.RecognizeInteraction(door.isOpened ? PlayerLocalization.INTERACTION_CLOSE : PlayerLocalization.INTERACTION_OPEN);
                    if (brain.Controller.interaction &&
                        (brain.IsBeingImpersonated || aiController.CanInteractWithDoor(door)) &&
                        InteractWithDoor(door))
                    {
                        if (!brain.IsBeingImpersonated)
                            aiController.RememberInteractionWithDoor(door);
                        return true;
                    }
                }
                else
                {
                    var beingImpersonated = brain.IsBeingImpersonated;
                    var vehicle = otherBody.userData as Vehicle;
                    var isVehicleMountingAllowed = !burner.isBurning && vehicle != null && !vehicle.IsFull && iAnims &&
                                                   Math.Abs(body.center.Position.X - vehicle._Followable_ChamberPosition.X) < 32f;
                    if (isVehicleMountingAllowed && (!beingImpersonated || vehicle.CanImpersonationMount))
                    {
                        brain.RecognizeInteraction(PlayerLocalization.INTERACTION_GET_IN);
                        if (brain.Controller.interaction)
                        {
                            if (beingImpersonated)
                            {
                                vehicle.SetImpersonationCooldown();
                            }
                            lastInteraction = vehicle._Followable_ChamberPosition;
                            vehicle.Mount(this);
                            return true;
                        }
                        return false;
                    }

                    // Other impersonation-interactive objects show their prompt, and on the press
                    // play the object's interaction animation facing it before calling it with the
                    // offset from the object to the body.
                    if (beingImpersonated)
                    {
                        var gameObject = otherBody.userData;
                        var isInteractive = (gameObject.interfaces & IMPERSONATION_INTERACTIVE_INTERFACE) == IMPERSONATION_INTERACTIVE_INTERFACE;
                        if (gameObject != null && isInteractive && gameObject._ImpersonationInteractive_CanDisplayPrompt
                            && iAnims)
                        {
                            brain.RecognizeInteraction(gameObject._ImpersonationInteractive_InteractionToken);
                            gameObject._ImpersonationInteractive_OnRecognizeInteraction();
                            if (brain.Controller.interaction)
                            {
                                PlayInteraction(gameObject._ImpersonationInteractive_Animation, (otherBody.center.Position.X - Position.X));
                                gameObject._ImpersonationInteractive_OnImpersonationInteraction(this, 
                                    body.center.Position - otherBody.center.Position);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lying or blocked humans stop climbing. The ladder probe sits at the body centre plus
        /// Height/2 - 8, which is 12 for the 40-unit body. The ladder column's centre becomes the
        /// climbing target, so tile x = 3 gives 56.
        /// </summary>
        private void DetectLadders()
        {
            if (isLying || (currentAnimationFlags & FLAGS_BLOCK_BODY_ACTIONS) != 0)
            {
                IsClimbing = false;
                return;
            }

            var height = body.Height;
            var calculationPoint = body.center.Position + new Vector2(0, height*0.5f);

            calculationPoint.Y -= 8f;

            game.Level.BackgroundLayer.GetLadders(calculationPoint,
                out var x, out var y, out var ladderIsAbove, out canClimb, out var ladderIsBelow);

            if (canClimb)
            {
                perfectLadderPosition = (x + 0.5f) * 16f;
                // The ladder's bottom elevation is only updated when no ladder continues below,
                // and Control uses it to keep the climber's feet from going past it.
                if (!ladderIsBelow)
                    perfectLadderElevation = (y + 1) << Level.tileSizeBits;
            }
            else
                IsClimbing = false;

            isOnTopOfLadder = !ladderIsAbove;
            isAtBottomOfLadder = !ladderIsBelow;
        }

        public void Scream()
        {
            PlayScream(screamSound);
        }
        /// <summary>
        /// Picks the terrified or hysterical sound with equal odds.
        /// </summary>
        public void PanicBreathing()
        {
            PlayScream(game.Random.NextFloat() > 0.5f ? terrifiedSound : hystericalSound);
        }

        /// <summary>
        /// Turns controller input into movement. The walking target and lean are reset each frame,
        /// set again from input, and the body receives the previous swept force. Ladders are
        /// handled with a spring towards the ladder centre. Alarm cancels prop use, then the
        /// weapon, utility animation and facing are updated.
        /// </summary>
        private void Control()
        {
            screams.Update(body.center.Position, body.center.Velocity);
            var controller = brain.Controller;
            brain.Update();
            // With no controller there is no input to read, so this returns whether standing or
            // lying.
            if (controller == null)
                return;

            // True when the animation does not forbid horizontal movement. Walking forces,
            // climbing and facing changes are applied only in that case.
            var lockedMovement = !animation.IsFlagSet(FLAGS_NO_MOVING_HORIZONTALLY);

            float yAddition = 0f;

            var climbingForce = 0f;
            zeroedAim = brain.GetZeroedAim(_Followable_Position(0));

            walkingForce.target = 0;
            runningLean.target = 0;

            walkingX = walkingForce.current;
            runScaler = maxRunScaler;
            if (controller.isMoving)
            {
                climbingForce = Math.Abs(controller.y);
                if (controller.isRunning)
                {
                    runScaler = maxRunScaler;
                    // Running with a weapon while aiming behind sets a backward lean of -0.5.
                    // Otherwise the lean is 1. The run target is sign(x) × 3.6 × 4 = ±14.4 either
                    // way.
                    var behindBack = (zeroedAim.X * walkingX < 0);
                    if (weapon != null && walkingX != 0)
                    {
                        if (behindBack)
                        {
                            runScaler = maxBackwardsRunScaler;
                            runningLean.target = -0.5f;
                        }
                        else
                        {
                            runScaler = maxRunScaler;
                            runningLean.target = 1f;
                        }
                    }
                    walkingForce.target = Math.Sign(controller.x) * xMovement * runScaler;

                    yAddition = Math.Sign(controller.y) * yMovement * 2;
                }
                else
                {
                    walkingForce.target = Math.Sign(controller.x) * xMovement;

                    yAddition = Math.Sign(controller.y) * yMovement;
                }
            }

            // The push is 0.1 × walkingX times mass, only while damped, so when grounded or
            // climbing. Off the ground at a ladder end it is cut to a quarter.
            if (((Math.Abs(walkingX) > 0.1f && (body.IsGrounded > 0 || isAtBottomOfLadder || isOnTopOfLadder)) && lockedMovement))
            {
                Vector2 runningForce = right * 0.1f * walkingX;
                if (body.IsGrounded == 0)
                    runningForce.X *= 0.25f;
                body.AddForce(isDamping ? runningForce * body.Point.mass : Vector2.Zero);
            }

            if (lockedMovement && canClimb && isPlatformerPhysics)
            {
                float newAddition = 1;
                float dampingMultiplier = 1;
                // A vertical input of 0.5 or more starts climbing and stiffens the centring
                // spring. An offset of 4 units at zero speed then gives 4 × 0.15 × 2 = 1.2.
                if (climbingForce >= 0.5f)
                {
                    IsClimbing = true;
                    newAddition = 2;
                    dampingMultiplier = 8;
                }
                if (isClimbing)
                {
                    var feetY = (body.center.Position.Y + body.Height / 2);
                    var diffX = (perfectLadderPosition - body.center.Position.X) * 0.15f * newAddition - body.center.Velocity.X * 0.1f * dampingMultiplier;
                    // At the ladder's top the climber cannot continue in negative Y, and at its
                    // bottom, once the feet pass the elevation, not in positive Y. Walking off an
                    // end without enough vertical input also drops the centring force.
                    if (isOnTopOfLadder)
                    {
                        if (yAddition < 0.1f*runScaler && walkingX != 0)
                            diffX = 0;
                        yAddition = Math.Max(0, yAddition);
                    }
                    if (isAtBottomOfLadder)
                    {
                        if (yAddition > -0.1f*runScaler && walkingX != 0)
                            diffX = 0;
                        if (feetY > perfectLadderElevation)
                            yAddition = Math.Min(0, yAddition);
                    }
                    body.AddForce(new Vector2(diffX, 0.1f * yAddition) * body.Point.mass);
                }
            }

            body.canExtendGroundedDetector = !IsClimbing;
            isAlarmed = controller.isAlarmed;
            if (propAction != PropActionType.NONE && isAlarmed)
            {
                propAction = PropActionType.NONE;
                if (screams.IsPlaying(propAnimations.PropSound))
                    screams.Stop();
            }
            if (brain.IsBeingImpersonated)
            {
                UseWeapon(controller);
            }
            else
            {
                UseWeaponAsAI();
            }
            

            if (controller.utilityAction && CanPerformSpecialAction)
                animation.CurrentState = specialAnimation;

            // Truncating the target to hundredths ignores tiny residues: 0.005 gives 0, so the
            // facing is kept. An armed human faces its aim, an unarmed one the walking direction,
            // and prop users never turn here.
            var walkingForceRounded = (int)(walkingForce.target*100);
            var lookingDirection = Math.Sign(!isWeaponHidden ? zeroedAim.X : walkingForceRounded);
            if ((lockedMovement && lookingDirection != 0 && 
                (currentAnimationFlags & FLAGS_IGNORES_DIRECTION) == 0) &&
                propAction == PropActionType.NONE)
                direction = lookingDirection;
        }

        /// <summary>
        /// Impersonated weapon use. Shooting needs the aim on the facing side, ammo from the eyes
        /// position, an animation that allows the weapon and weapon.CanShoot. A weapon still
        /// processing is cleaned up while interacting, climbing or hidden, unless it works
        /// concealed.
        /// </summary>
        private void UseWeapon(Controller controller)
        {
            if ((!isClimbing && !isWeaponHidden) || (weapon != null && weapon.canProcessWhileConcealed))
            {
                if (!isInteracting)
                {
                    var pointsInTheRightDirection = (zeroedAim.X * direction) > 0;
                    if (controller.offensiveAction &&
                             pointsInTheRightDirection &&
                             weapon.HasAmmo(EyesPosition) && CanUseWeaponAtTheMoment() && weapon.CanShoot())
                        weapon.Shoot(this, EyesPosition, zeroedAim, WeaponBehaviorMode.IMPERSONATION);

                    weapon.Update();

                    if (controller.isDroppingWeapon)
                        DropWeapon();
                }
                else if (weapon != null && weapon.isProcessing)
                    weapon.CleanUp();
            }
            else if (weapon != null && weapon.isProcessing)
                weapon.CleanUp();
        }

        /// <summary>
        /// AI weapon use. aiWantsToShoot reports intent to the manager. Firing also needs the
        /// manager's permission and a finished weapon-turn cooldown, and a calm human denied
        /// permission decocks.
        /// </summary>
        private void UseWeaponAsAI()
        {
            if (!isClimbing && !isInteracting && !isWeaponHidden)
            {
                var pointsInTheRightDirection = (zeroedAim.X * direction) > 0;
                if (isPlatformerPhysics && aiController.isActive && aiController.offensiveAction && pointsInTheRightDirection)
                    aiWantsToShoot = true;

                if (parent.CanHumanShoot(this))
                {
                    if (pointsInTheRightDirection && 
                        CanUseWeaponAtTheMoment() &&
                        weapon.CanShoot() &&
                        weaponTurnCooldown.IsFinished)
                    {
                        weapon.Shoot(this, EyesPosition, zeroedAim, WeaponBehaviorMode.DEFAULT);
                    }
                }
                else if (!isAlarmed)
                    weapon.Decock();

                weapon.Update();

                if (aiController.isDroppingWeapon)
                    DropWeapon();
            }
        }

        /// <summary>
        /// Scales velocity by 0.8 per call, so 10 becomes 8 and then 6.4.
        /// </summary>
        private void DampBody()
        {
            body.Point.Velocity *= 0.8f;
        }

        /// <summary>
        /// The antenna is drawn before the body, or after it when FLAGS_NO_ANTENNA_DURING_UTILITY
        /// is set so it ends up on top. Ragdolls draw the corpse, and upright humans outside the
        /// camera's chamber bounds are skipped. The part set depends on the flip flag and on
        /// whether the weapon flag is active.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (vehicle != null || !isEnabled)
                return;

            if ((currentAnimationFlags & FLAGS_NO_ANTENNA_DURING_UTILITY) == 0 &&
                hasAntenna && health > 0)
                antenna.Draw(batches, true);

            if (!isPlatformerPhysics)
            {
                corpse.Draw(batches);
                return;
            }
            var targetAABB = game.Camera.BoundsWithinChamber;

            if (!aabb.Overlaps(targetAABB))
                return;

            var fastSpriteBatch = batches.fastSpriteBatch;

            var directionScale = direction;
            var hasWeapon = IsUsingWeapon;
            if (directionScale == 0)
                directionScale = 1;


            var midPoint = body.center.Interpolate(batches.lerp);
            // Equals the body centre plus 13 on Y. The draw methods receive it as their
            // lowPosition parameter, the legs anchor.
            var highPosition = midPoint - spinePartHeight;

            var isWeaponVisible = (currentAnimationFlags & FLAGS_ACTIVE_WHEN_USING_WEAPON) != 0;
            skinConfig = (currentAnimationFlags & FLAGS_HORIZONTALLY_FLIP) != 0 ?
                    (isWeaponVisible ? HumanAnimationClass.platformerPartsArmedReversed : HumanAnimationClass.platformerPartsReversed)
                    :
                    (isWeaponVisible ? HumanAnimationClass.platformerPartsArmed : HumanAnimationClass.platformerParts);

            if (isLying)
                DrawLying(batches, fastSpriteBatch, directionScale, hasWeapon,
                    isWeaponVisible, midPoint, highPosition);
            else
                DrawStanding(batches, fastSpriteBatch, directionScale, hasWeapon,
                    isWeaponVisible, midPoint, highPosition);

            if ((currentAnimationFlags & FLAGS_NO_ANTENNA_DURING_UTILITY) != 0 &&
                hasAntenna && health > 0)
                antenna.Draw(batches, true);
        }

        public void DrawAdditive(BatchManager batches)
        {
            if (!isEnabled)
                return;

            if (burner.isBurning)
                burner.Draw(batches, _Followable_Position(batches.lerp), body.center.displayVelocity);
            shield.Draw(batches);

            if (IsUsingWeapon)
                weapon.DrawAdditive(batches);
        }

        /// <summary>
        /// Chooses backward-walking skins when the facing is opposite the motion, rounds anchors to
        /// whole pixels and falls back to a +X aim when the aim is zero. Armed mode rotates the
        /// torso and arm with the aim, while normal mode varies the layer order. Each branch
        /// records the legs attachment offset, which feeds the antenna and follow positions.
        /// </summary>
        private void DrawStanding(BatchManager batches, FastSpriteBatch spriteBatch, int directionScale, bool hasWeapon, bool isWeaponVisible, Vector2 midPoint, Vector2 lowPosition)
        {
            var turningInProgress = (currentAnimationFlags & FLAGS_DETACHED_MODEL_CONDITION) != 0;

            var facingBackwards = this.direction * walkingX < 0;
            var skinHead = skinConfig.head.GetSkin(facingBackwards);
            var skinTorso = skinConfig.torso.GetSkin(facingBackwards);
            var skinTorsoOnly = skinConfig.torsoOnly.GetSkin(facingBackwards);
            var skinBackArm = skinConfig.backArm.GetSkin(facingBackwards);
            var skinFrontArm = skinConfig.frontArm.GetSkin(facingBackwards);
            var skinLegs = skinConfig.legs.GetSkin(facingBackwards);

            Vector2 highPosition;
            if (IsPlatformerPhysics)
                highPosition = midPoint + spinePartHeight;
            else
                highPosition = body.Point.Interpolate(batches.lerp) + eyesOffset;

            lowPosition = lowPosition.ReturnRound();
            highPosition = highPosition.ReturnRound();

            if (Math.Abs(weaponAim.X) <= 0.00000000000000000001 && Math.Abs(weaponAim.Y) <= 0.00000000000000000001)
            {
                weaponAim.X = 1;
                weaponAim.Y = 0;
            }

            if (skinConfig.mode == (HumanAnimationClass.PartsConfigMode.ARMED))
            {
                turningBack.ProcessLinear();
                UpdateWeaponAim(batches.lerp, directionScale);

                // During a turn the sweep eases the aim towards horizontal, so the arm swings
                // level as the body turns.
                if (turningBack.current < 1)
                    weaponAim = Vector2.Lerp(Vector2.UnitX, weaponAim, turningBack.current).SafeNormalize();

                var isUsingWeaponBase = (currentAnimationFlags & FLAGS_DETACHED_MODEL_CONDITION) == 0;
                // The torso follows the aim only partly. An aim of (0, -1) gives (2, -1)/√5, about
                // (0.89, -0.45), a tilt of roughly 27° against the arm's 90°.
                var torsoAngle = new Vector2(2 + weaponAim.X, weaponAim.Y).SafeNormalize();
                var displayWeapon = hasWeapon && CanUseWeaponAtTheMoment();
                if (hasWeapon)
                    UpdateRecoil(directionScale);

                // Rotates the torso about a pivot 11.7 units along negative Y from the shoulder
                // anchor, then shifts X by twice the tilt, keeping the neck joint in place.
                var highPosTorso = torsoAimSeparation.ComplexMul(torsoAngle) - torsoAimSeparation + highPosition;
                highPosTorso.X -= 2f * torsoAngle.Y;

                runningLean.ProcessLinear();
                
                animation.Skin = skinTorsoOnly;
                var weaponArmPosition = AdjustArmAnimation(directionScale, highPosTorso);
                if (displayWeapon)
                {
                    animation.Draw(skinHead, batches, highPosTorso, torsoAngle, variant, directionScale);
                    if (isUsingWeaponBase)
                        DrawWeapon(skinBackArm, batches, spriteBatch, weaponArmPosition, torsoAngle, directionScale);
                }

                animation.Draw(skinLegs, batches, lowPosition, variant, directionScale);
                legsAnimationPivot = animation.CurrentAttachment.pixelOffset;

                animation.Draw(skinTorsoOnly, batches, highPosTorso, torsoAngle, variant, directionScale);

                if (displayWeapon)
                {
                    // Weapons attached to a detached model are drawn after the torso so they
                    // appear in front of it, and the front arm always comes last.
                    if (!isUsingWeaponBase)
                        DrawWeapon(skinBackArm, batches, spriteBatch, weaponArmPosition, torsoAngle, directionScale);
                    animation.Draw(skinFrontArm, batches, weaponArmPosition, weaponAim, variant, directionScale);
                }

            } else if (skinConfig.mode == HumanAnimationClass.PartsConfigMode.NORMAL)
            {
                if ((currentAnimationFlags & FLAGS_OVERRIDE_ANIMATION_ORDER) == 0)
                {
                    // In the first half of a turn the back arm is drawn last, over the body,
                    // reversing the usual order as the body rotates.
                    if (!(turningInProgress && animation.CurrentState.GetProgress() < 0.5f))
                    {
                        animation.Skin = skinBackArm;
                        animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                        animation.Skin = skinLegs;
                        animation.Draw(batches, lowPosition, Vector2.UnitX, variant, directionScale);
                        legsAnimationPivot = animation.CurrentAttachment.pixelOffset;
                        animation.Skin = skinTorso;
                        animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                    }
                    else
                    {
                        animation.Skin = skinTorso;
                        animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                        animation.Skin = skinLegs;
                        animation.Draw(batches, lowPosition, Vector2.UnitX, variant, directionScale);
                        legsAnimationPivot = animation.CurrentAttachment.pixelOffset;
                        animation.Skin = skinBackArm;
                        animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                    }
                } else
                {
                    animation.Skin = skinLegs;
                    animation.Draw(batches, lowPosition, Vector2.UnitX, variant, directionScale);
                    legsAnimationPivot = animation.CurrentAttachment.pixelOffset;
                    animation.Skin = skinTorso;
                    animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                    animation.Skin = skinBackArm;
                    animation.Draw(batches, highPosition, Vector2.UnitX, variant, directionScale);
                }

                if (hasWeapon && weapon.canProcessWhileConcealed)
                    weapon.DrawConcealed(batches, midPoint);
            }
        }

        private void PlayFootstepInAnimation(AnimationState state)
        {
            PlayFootstep();
        }
        /// <summary>
        /// Samples the ground 4 units below the feet, checking the foreground tile first, then a
        /// static obstacle that exposes a material, then the background tile. Landing or running
        /// plays intensity 1.1, walking 0.5, and particles use 1.4 times that and appear 4 units
        /// ahead unless climbing.
        /// </summary>
        private void PlayFootstep()
        {
            var feetPosition = body.center.Position + feetOffset;
            var sensorPosition = feetPosition;
            sensorPosition.Y += 4;
            if (!isClimbing)
                feetPosition.X += direction * 4;

            var footstepIntensity = (!wasGrounded || brain.Controller.isRunning) ? 1.1f : 0.5f;
            int matX, matY;
            MaterialType material;
            var matSys = game.Engine.Materials;
            
            if (game.Level.ForegroundLayer.GetMaterialAtPosition(sensorPosition, out material, out matX, out matY))
            {
                matSys.PlayFootstep(material, sensorPosition, footstepIntensity);
                matSys.SpawnContactParticles(material, feetPosition, -Vector2.UnitY, footstepIntensity * 1.4f);
            }
            else
            {
                var physicsOccupant = game.Physics.IsPointObscured(sensorPosition, CollisionMask.STATIC_OBSTACLE);

                if (physicsOccupant != null && physicsOccupant.userData != null && 
                    (physicsOccupant.userData.interfaces & MATERIALIZED_INTERFACE) ==
                    MATERIALIZED_INTERFACE)
                {
                    material = physicsOccupant.userData._Material_GetMaterial;
                    matSys.PlayFootstep(material, sensorPosition, footstepIntensity);
                    matSys.SpawnContactParticles(material, feetPosition, -Vector2.UnitY, footstepIntensity * 1.4f);
                } else if (game.Level.BackgroundLayer.GetMaterialAtPosition(sensorPosition, out material, out matX, out matY))
                {
                    matSys.PlayFootstep(material, sensorPosition, footstepIntensity);
                    matSys.SpawnContactParticles(material, feetPosition, -Vector2.UnitY, footstepIntensity * 1.4f);
                }
            }
        }

        /// <summary>
        /// Lying skins never use the backward variants. With a usable weapon the head and arm
        /// rotate around the 22-unit lying offset, and the legs and torso are shifted by the tunnel
        /// squeeze. A skin index of -1 means that part is not drawn.
        /// </summary>
        private void DrawLying(BatchManager batches, FastSpriteBatch spriteBatch, int directionScale, bool hasWeapon, bool isWeaponVisible, Vector2 midPoint, Vector2 lowPosition)
        {
            var highPosition = midPoint + spinePartHeight + tunnelOffset;
            int skinTorso, skinLegs, skinBackArm;
            if (skinConfig.mode == HumanAnimationClass.PartsConfigMode.ARMED)
            {
                skinTorso = skinConfig.torsoOnly.GetSkin(false);
                skinLegs = skinConfig.legs.GetSkin(false);
                skinBackArm = skinConfig.backArm.GetSkin(false);
            }
            else
            {
                skinTorso = skinConfig.torso.GetSkin(false);
                skinLegs = skinConfig.legs.GetSkin(false);
                skinBackArm = skinConfig.backArm.GetSkin(false);
            }
            var skinHead = skinConfig.head.GetSkin(false);
            var skinFrontArm = skinConfig.frontArm.GetSkin(false);

            highPosition = highPosition.ReturnRound();

            if (hasWeapon)
            {
                if (CanUseWeaponAtTheMoment())
                {
                    UpdateWeaponAim(batches.lerp, directionScale);
                    // Lying torsos follow only 30% of the aim: (0, -1) gives (0.7, -0.3) before
                    // normalizing.
                    var torsoAngle = new Vector2(1 + weaponAim.X * 0.3f - 0.3f, weaponAim.Y * 0.3f).SafeNormalize();
                    var highPosTorso = -lyingArmedOffset.ComplexMul(torsoAngle) + lyingArmedOffset + highPosition;
                    animation.Draw(skinHead, batches, highPosTorso, torsoAngle, variant, directionScale);
                    UpdateRecoil(directionScale);
                    weaponArmPosition = highPosition + new Vector2(lyingArmedOffset.X * direction, lyingArmedOffset.Y);
                    DrawWeapon(skinBackArm, batches, spriteBatch, weaponArmPosition, Vector2.UnitX, directionScale);
                }
                else if (weapon.canProcessWhileConcealed)
                    weapon.DrawConcealed(batches, midPoint);
            }
            else if (skinHead != -1)
                animation.Draw(skinHead, batches, highPosition, Vector2.UnitX, variant, directionScale);

            animation.Draw(skinTorso, batches, highPosition, Vector2.UnitX, variant, directionScale);
            animation.Draw(skinLegs, batches, (lowPosition + tunnelOffset).ReturnRound(), Vector2.UnitX, variant, directionScale);
            legsAnimationPivot = animation.CurrentAttachment.pixelOffset;
            if (skinFrontArm != -1)
                animation.Draw(skinFrontArm, batches, highPosition, Vector2.UnitX, variant, directionScale);
        }

        /// <summary>
        /// Converts the aim into facing-local space, with X always non-negative and Y mirrored by
        /// the facing. During a turn, progress is remapped to -1 through 1, so the first half uses
        /// the previous facing and the second half the new one, and the turn sweep heads to 0 at
        /// speed 10. Otherwise it returns to 1 at speed 3.
        /// </summary>
        private void UpdateWeaponAim(float lerp, float directionScale)
        {
            weaponAim = zeroedAim.SafeNormalize();
            var directionX = (float)direction;

            if ((currentAnimationFlags & FLAGS_DETACHED_MODEL_CONDITION) != 0)
            {
                turningBack.target = 0f;
                turningBack.sweepSpeed = 10;
                var progress = (animation.CurrentState.GetProgress(lerp) - 0.5f) * 2;
                directionX *= Math.Sign(progress);
                directionScale = directionX;
            }
            else
            {
                turningBack.target = 1f;
                turningBack.sweepSpeed = 3;
            }

            if (zeroedAim.X * directionX < 0)
                weaponAim.X *= -1;

            weaponAim.X = Math.Abs(weaponAim.X);
            weaponAim.Y = directionScale * weaponAim.Y;
        }

        /// <summary>
        /// Rotates the aim by the weapon's recoil vector, with the recoil's Y mirrored to the
        /// facing.
        /// </summary>
        private void UpdateRecoil(int directionScale)
        {
            var recoil = weapon.CurrentRecoil;
            weaponAim = weaponAim.ComplexMul(new Vector2(recoil.X, directionScale * recoil.Y));
        }

        /// <summary>
        /// Draws the arm along the aim, then mirrors the arm's attachment point and direction to
        /// the facing and rotates them by the aim. The weapon is drawn there, flipped by which side
        /// of the torso axis the attachment lies.
        /// </summary>
        private void DrawWeapon(int armSkin, BatchManager batches, FastSpriteBatch spriteBatch,
            Vector2 position, Vector2 torsoAngle, int directionScale)
        {
            if (directionScale == 0)
                directionScale = 1;
            animation.Draw(armSkin, batches, position, weaponAim, variant, directionScale);
            var recoilAim = directionScale * weaponAim;
            var at = animation.CurrentAttachment;
            at.pixelOffset.Y *= directionScale;
            at.direction.Y *= directionScale;
            at.direction = at.direction.ComplexMul(recoilAim);
            at.pixelOffset = at.pixelOffset.ComplexMul(recoilAim);
            weapon.Draw(batches, position + at.pixelOffset, at.direction, 1f, Math.Sign(Vector2.Dot(torsoAngle, at.pixelOffset)));
        }

        /// <summary>
        /// Poses flagged as facing down shift the arm by twice |aim.y| on Y, and on X only when the
        /// aim points downward for the facing. An aim Y of 0.5 with facing 1 moves it by 1 on each
        /// axis.
        /// </summary>
        private Vector2 AdjustArmAnimation(int directionScale, Vector2 position)
        {
            var facingDown = (currentAnimationFlags & FLAGS_FACING_DOWN) != 0;
            if (facingDown)
            {
                position.Y += 2 * Math.Abs(weaponAim.Y);
                position.X += (directionScale * 2 * Math.Max(0, directionScale * weaponAim.Y));
            }

            return position;
        }

        /// <summary>
        /// Draws the impersonation end sprites in their own multichannel batch, recolouring each
        /// part from the variant before drawing it at the spine or legs offset.
        /// </summary>
        private void DrawTransformation(BatchManager batches)
        {
            var resources = game.VariantEnemy;
            batches.BeginFastSprite(resources.MultichannelEffect, resources.MultichannelMatrixParameter,
                resources.MultichannelTextureParameter);

            var color = variant;
            spriteSkin.impersonationEndBackArm.GetMultichannelColor(ref color);
            spriteSkin.impersonationEndBackArm.Draw(spinePartHeight, color, direction);
            spriteSkin.impersonationEndTorso.GetMultichannelColor(ref color);
            spriteSkin.impersonationEndTorso.Draw(spinePartHeight, color, direction);
            spriteSkin.impersonationEndLegs.GetMultichannelColor(ref color);
            spriteSkin.impersonationEndLegs.Draw(legsOffset, color, direction);

            batches.EndFastSprite();
        }

        /// <summary>
        /// Restores full health before SoftReset, so the stand-up logic and any later variant
        /// update see a living human.
        /// </summary>
        public void OnRevive()
        {
            health = 1000;
            SoftReset();
        }

        /// <summary>
        /// The variant colour uses the current health fraction, or 0 for zombies, so it should run
        /// after health is set. The armored flag, antenna sprite and sounds all come from the skin
        /// Configure produces.
        /// </summary>
        public void ConfigureArmorAndVariant(HumanConfig config)
        {
            hasAntenna = config.hasAntenna;
            variant = parent.RandomizeVariant(config, isZombie ? 0f : health * invMaxHealth);
            modelVariant = spriteSkin.Configure(game, config.armor, config.model);
            isArmored = spriteSkin.isArmored;
            antenna.SetSprite(spriteSkin.antennaSprite);
            UpdateModelVariantSounds();
        }

        private void UpdateModelVariantSounds()
        {
            terrifiedSound = spriteSkin.terrifiedSound;
            hystericalSound = spriteSkin.hystericalSound;
            screamSound = spriteSkin.screamSound;
            deathSound = spriteSkin.deathSound;
        }

        /// <summary>
        /// Hands the pool slot to the replacement, marks this human dead and unpooled, increments
        /// the generation counters of the human and its corpse, and tears down the corpse, weapon
        /// and body.
        /// </summary>
        public void OnReturnToPool(Human takingPlace)
        {
            takingPlace.poolIndex = poolIndex;
            poolIndex = -1;
            health = 0;
            generation++;
            corpse.generation++;
            corpse.Destroy();
            weapon?.CleanUp();
            body.RemoveReferences();
        }

        public override void _Hurtable_ForceVulnerability()
        {
            damageInvulnerability.Finish();
        }

        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            return true;
        }

        /// <summary>
        /// Ignored while disabled, during impersonated collisions, when dead and during the 0.2 s
        /// invulnerability. TRANSFORMATION kills outright and also hurts the vehicle. Other hits
        /// cancel prop use, daze the human and may flag the aggressor as a criminal. Unarmored
        /// humans fall and lose 100 × amount, so 0.3 costs 30, and machine-gun hits kill them
        /// outright.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force,
            Vector2 position, Body affectedBody = null)
        {
            if (!isEnabled)
                return;

            if (type == HurtType.COLLISION && brain.IsBeingImpersonated)
                return;

            if (type == HurtType.TRANSFORMATION)
            {
                vehicle?._Hurtable_Hurt(HurtType.TRANSFORMATION, aggressor, amount, force, position);
                KillMe();
                return;
            }

            if (health <= 0)
                return;

            if (!damageInvulnerability.IsFinished)
                return;
            propAction = PropActionType.NONE;

            if (!isArmored || type != HurtType.FLAME)
                Confuse();

            damageInvulnerability.Set();

            lastAggressor = aggressor as Human;
            if (lastAggressor != null && Affiliations.IsAssaultCrime(aggressor.Affiliation, Affiliation) &&
                defaultAffiliation != AffiliationType.CRIMINALS)
                parent.JustBecomeCriminal(lastAggressor);

            daze.Set();
            dazeDirection = Math.Sign(force.X);

            if (type == HurtType.IMPERSONATION)
            {
                animation.CurrentState = impersonationAnimation;
            } else if (type == HurtType.FLAME && !isArmored)
                burner.Burn(aggressor);
            else 
            {
                // Armor takes 100 from flame and 50 × amount otherwise, at least 1, so 0.3 costs
                // 15, and sparks fly from non-flame hits. Except for machine gun and flame, every
                // hit knocks an armored human down, and an upright one also falls when the hit
                // leaves it at 0 or less.
                if (isArmored)
                {
                    if (type == HurtType.FLAME)
                        health -= 100;
                    else
                    {
                        if (isPlatformerPhysics || corpse != null)
                        {
                            var v = isPlatformerPhysics ? body.center.Velocity : corpse.BodyMiddle.center.Velocity;
                            game.AllParticles.Sparks.Explode(position, 10, 4f, v, 1f, 1f);
                            game.AllParticles.Rubble.Explode(position, 2, 2.1f, v, 1f, 1f);
                        }
                        health -= (int)Math.Max(1, 100f * amount * 0.5f);
                    }
                    
                    if ((type != HurtType.MACHINE_GUN && type != HurtType.FLAME) ||
                        (isPlatformerPhysics && (health <= 0 || type == HurtType.GRAB)))
                    {
                        _Character_FallDown(type, force);
                    }
                }
                else
                {
                    if (isPlatformerPhysics)
                        _Character_FallDown(type, force);
                    health -= (int)Math.Max(1, 100f*amount);

                    if (type == HurtType.MACHINE_GUN)
                    {
                        game.AllParticles.Blood.Explode(Position, 13, 3f, force * 0.3f, 1f, 1f);
                        health = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Removal goes through the manager.
        /// </summary>
        public void KillMe()
        {
            parent.KillHuman(this);
        }

        /// <summary>
        /// Switches to ragdoll and pushes the corpse horizontally. Machine-gun hits use the force's
        /// X and everything else doubles it, and any drawn weapon is cleaned up.
        /// </summary>
        public override void _Character_FallDown(HurtType type, Vector2 force)
        {
            IsPlatformerPhysics = false;
            propAction = PropActionType.NONE;
            if (type == HurtType.MACHINE_GUN)
                corpse.AddForce(new Vector2(force.X, 0));
            else
                corpse.AddForce(new Vector2(force.X * 2, 0));

            if (IsUsingWeapon)
                weapon.CleanUp();
        }

        /// <summary>
        /// Zombies get 2000 health, become criminals through the manager and may die again, because
        /// hasDiedSuccessfully is cleared.
        /// </summary>
        public void BecomeZombie()
        {
            health = 2000;
            isZombie = true;
            parent.JustBecomeCriminal(this);
            hasDiedSuccessfully = false;
            if (hasAntenna)
                antenna.SetPosition(AntennaPosition);
        }

        public void DieQuietly()
        {
            Die(true);
        }

        /// <summary>
        /// Notifies the level of the kill unless quiet, leaves any vehicle and silences screams. An
        /// alarmed human screams its death sound, and otherwise the corpse plays a stealth kill
        /// with effects only when not quiet. The item drops where the body or corpse is, before an
        /// upright human switches to ragdoll.
        /// </summary>
        private void Die(bool quietly = false)
        {
            hasDiedSuccessfully = true;
            propAction = PropActionType.NONE;
            if (!quietly)
                game.Level.Players.NotifyKill(_Followable_Position(0));

            vehicle?.Unmount(this);
            screamTimer.Finish();
            screams.Stop();
            if (isAlarmed && !quietly)
            {
                PlayScream(deathSound);
            } else
                corpse.StealthKill(direction, !quietly);

            if (isPlatformerPhysics)
            {
                itemDrop.Drop(body.center.Position);
                game.AllParticles.Blood.Explode(body.center.Position, 20, 1f, body.center.Velocity, 1f, 1f);

                IsPlatformerPhysics = false;
            }
            else
            {
                itemDrop.Drop(corpse.BodyMiddle.center.Position);
            }

            if (IsUsingWeapon)
                weapon.CleanUp();

            shield.Active = false;
            body.Reset();

            burner.Reset();
        }

        /// <summary>
        /// Stunned means ragdolled or still dazed, and only while alive.
        /// </summary>
        public override bool _Hurtable_IsStunned
        {
            get { return (!isPlatformerPhysics || !daze.IsFinished) && health > 0; }
        }

        public override bool _Hurtable_IsDead
        {
            get { return health <= 0; }
        }

        public override Vector2 _Followable_ChamberPosition
        {
            get
            {
                // Upright, this is the body centre plus 13 on Y plus the last drawn legs pivot.
                // Ragdolled, it is the corpse middle.
                return isPlatformerPhysics ? body.center.Position - spinePartHeight + legsAnimationPivotUpdate : corpse.BodyMiddle.center.Position;
            }
        }

        public override Vector2 _Followable_Velocity
        {
            get
            {
                return !isPlatformerPhysics ? corpse.BodyMiddle.center.Velocity : body.center.Velocity;
            }
        }

        public override Vector2 _Followable_Position(float lerp)
        {
            if (!isPlatformerPhysics)
                return corpse.BodyMiddle.center.Interpolate(lerp);

            if (vehicle != null)
                return vehicle._Followable_Position(lerp);

            return body.center.Interpolate(lerp) + legsAnimationPivotUpdate;
        }

        /// <summary>
        /// The jammer point is the vehicle's while riding, the antenna tip when the human has one,
        /// and otherwise the follow position.
        /// </summary>
        public override Vector2 _Followable_JammerPosition(float lerp)
        {
            if (vehicle != null)
                return vehicle._Followable_JammerPosition(lerp);
            if (hasAntenna)
                return antenna.Tip;
            return _Followable_Position(lerp);
        }

        public override void _Hearing_HearSound(Vector2 position, float intensity, AISoundType soundType)
        {
            brain.HearSound(position, intensity, soundType);
        }

        public override Body _HasBody_OwnBody
        {
            get { return body; }
        }

        /// <summary>
        /// Screams are limited to one per 4-second timer and are silent while impersonated. A
        /// ragdoll screams from its corpse. The timer restarts even when the sound is null, which
        /// still blocks screams for that period.
        /// </summary>
        private void PlayScream(SoundDescription screamSound)
        {
            if (screamTimer == null ||
                !screamTimer.IsFinished || brain.IsBeingImpersonated)
                return;

            var position = body.center.Position;
            var velocity = body.center.Velocity;

            if (_Character_IsCorpseSpawned)
            {
                position = corpse.BodyMiddle.center.Position;
                velocity = corpse.BodyMiddle.center.Velocity;
            }

            if (screamSound != null)
                screams.PlaySoundAI(screamSound, position, 
                velocity, 0.7f,
                AISoundType.HUMAN_SCREAM);

            screamTimer.Set();
        }

        public override BlastShieldConfig _BombTarget_BlastShield
        {
            get { return default; }
        }

        public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position)
        {
            return isPlatformerPhysics ? this : corpse._BombTarget_GetNewPart(current, position);
        }

        public override bool _BombTarget_IsTeleporting
        {
            get { return false; }
        }

        /// <summary>
        /// A full blast always knocks the human down, and an unarmored corpse not yet cut in half
        /// is cut in half.
        /// </summary>
        public override void _BombTarget_ReceiveFullBlast()
        {
            _Character_FallDown(HurtType.EXPLOSION, Vector2.Zero);
            if (!IsArmored && !corpse.IsCutInHalf)
                corpse.CutInHalf();
        }

        public override void _BombTarget_StickToBomb()
        {
        }

        public override GameObject _BombTarget_TargetObject
        {
            get { return this; }
        }
    }
}
