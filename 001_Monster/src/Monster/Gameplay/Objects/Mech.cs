/*
 * Simulates a walking mech vehicle that carries passengers, fires a minigun, shines a spotlight
 * and breaks apart piece by piece under damage or grabbing. InitializeForLoad loads sprites and
 * sounds, builds one platformer body for the legs plus single-point bodies for the frame, front
 * armor and seated passenger, then calls CreateAnimation to build a six-node walk cycle whose foot
 * curves read the slope heights that UpdateAISensors measures each tick. Update syncs the part
 * bodies with the destroyed flags, turns controller input into facing, walking force and animation
 * time scale, and moves the part bodies. DrawPassenger computes centerPosition and framePosition,
 * which Draw then reuses. Damage and grabs strip side armor, front armor and upper frame into
 * loose obstacles before the core can be hit.
 */
using Microsoft.Xna.Framework;
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Gameplay;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Weapons;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Objects
{
	public class Mech : Vehicle, ISaveable
	{
		/// <summary>
		/// Saved state for a Mech. InitializeForLoad reads the destroyed flags, direction,
		/// initialPosition and passengers when it builds bodies and tint, so a load only rebuilds
		/// the same mech if these hold their saved values by the time it runs.
		/// </summary>
		public class Data : DataModel<Mech>
		{
			[BindData(DataBindMode.PRE_INIT)]
			public int seatsOccupied;

			[BindData(DataBindMode.PRE_INIT)]
			public RefList passengers;

			[BindData(DataBindMode.PRE_INIT)]
			public bool hasBeenAlarmed;

			[BindData(DataBindMode.PRE_INIT)]
			public bool IsDestroyed;

			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 initialPosition;

			[BindData(DataBindMode.PRE_INIT)]
			public bool isFrontArmorDestroyed;

			[BindData(DataBindMode.PRE_INIT)]
			public bool isSideArmorDestroyed;

			[BindData(DataBindMode.PRE_INIT)]
			public bool isUpperFrameDestroyed;

			[BindData(DataBindMode.PRE_INIT)]
			public int direction;

			[BindData(DataBindMode.PRE_INIT)]
			public float frontArmorHP;

			[BindData(DataBindMode.PRE_INIT)]
			public float sideArmorHP;

			[BindData(DataBindMode.PRE_INIT)]
			public float frameHP;

			[BindData(DataBindMode.PRE_INIT)]
			public float coreHP;

			/// <summary>
			/// The three physical points are created inside InitializeForLoad, so copied point data
			/// can only be applied to them after that method has run.
			/// </summary>
			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.PhysicalPointSmall walkerPoint;

			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.PhysicalPointSmall framePoint;

			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.PhysicalPointSmall frontArmorPoint;

			public override void OnSave(DataInstances instances, Mech entity)
			{
				SaveData(instances, entity);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, Mech entity)
			{
				LoadData(instances, game, entity);
			}
		}

		/// <summary>
		/// Holds one foot still at a fixed local position, raised or lowered by the current slope
		/// height of its side; normalizedTime is ignored.
		/// </summary>
		private class StepConst : AnimationCurve<AnimationState, Vector2>
		{
			private readonly Mech parent;

			private readonly StepSide side;

			private readonly Vector2 a;

			public StepConst(Mech parent, Vector2 a, StepSide side)
			{
				this.parent = parent;
				this.a = a;
				this.side = side;
			}

			/// <summary>
			/// Elevation is read on every call, so a held foot follows the terrain as the mech
			/// creeps over a slope.
			/// </summary>
			public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
			{
				return new Vector2(a.X, a.Y + parent.GetFootElevation(side));
			}
		}

		/// <summary>
		/// Slides a foot in a straight line from a to b, adding each end's own side elevation so
		/// the foot lands at the right height on uneven ground.
		/// </summary>
		private class StepSweep : AnimationCurve<AnimationState, Vector2>
		{
			private readonly Mech parent;

			private readonly Vector2 a;

			private readonly Vector2 b;

			private readonly StepSide sideA;

			private readonly StepSide sideB;

			public StepSweep(Mech parent, Vector2 a, Vector2 b, StepSide sideA, StepSide sideB)
			{
				this.parent = parent;
				this.a = a;
				this.b = b;
				this.sideA = sideA;
				this.sideB = sideB;
			}

			/// <summary>
			/// Both ends are re-read from GetFootElevation each frame, so the line bends with slope
			/// changes that happen mid-step.
			/// </summary>
			public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
			{
				return Vector2.Lerp(new Vector2(a.X, a.Y + parent.GetFootElevation(sideA)), new Vector2(b.X, b.Y + parent.GetFootElevation(sideB)), normalizedTime);
			}
		}

		/// <summary>
		/// Moves the lifted foot along a cubic Bezier from a to b, so it rises and comes back down
		/// instead of dragging along the ground.
		/// </summary>
		private class StepCurve : AnimationCurve<AnimationState, Vector2>
		{
			private readonly Mech parent;

			private readonly Vector2 a;

			private readonly Vector2 b;

			private readonly StepSide sideA;

			private readonly StepSide sideB;

			private readonly Vector2 bezierPoint;

			public StepCurve(Mech parent, Vector2 a, Vector2 b, StepSide sideA, StepSide sideB, Vector2 bezierPoint)
			{
				this.parent = parent;
				this.a = a;
				this.b = b;
				this.sideA = sideA;
				this.sideB = sideB;
				this.bezierPoint = bezierPoint;
			}

			/// <summary>
			/// The control points passed are the start, the start lifted by bezierPoint.Y,
			/// bezierPoint itself with no elevation added, and the end.
			/// </summary>
			public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
			{
				float elevation = parent.GetFootElevation(sideA);
				float elevation2 = parent.GetFootElevation(sideB);
				return EngineMath.CubicBezierCurve(new Vector2(a.X, a.Y + elevation), new Vector2(a.X, a.Y + elevation + bezierPoint.Y), bezierPoint, new Vector2(b.X, b.Y + elevation2), normalizedTime);
			}
		}

		/// <summary>
		/// Chooses which of leftEdgeElevation or rightEdgeElevation a step curve adds to its foot.
		/// </summary>
		private enum StepSide
		{
			LEFT,
			RIGHT
		}

		/// <summary>
		/// The walk-cycle graph built by CreateAnimation. Its skin order sets the indexes that Draw
		/// and Update use with animation.Draw and GetSkinData.
		/// </summary>
		private AnimationSystem animation;

		private static readonly Vector2 spotlightOffset;

		private static readonly Vector2 frameOffset;

		private static readonly Vector2 footUpperOffset;

		private static readonly Vector2 bgFootOffset;

		private static readonly Vector2 fgFootOffset;

		private static readonly Vector2 bottomOffset;

		/// <summary>
		/// Added to the walker center to give ExitPosition, the point where leaving passengers are
		/// placed.
		/// </summary>
		private static readonly Vector2 exitOffset;

		/// <summary>
		/// Offset of the upper leg sprite. Draw mirrors its X by direction and adds the animated
		/// weapon offset to it.
		/// </summary>
		private static readonly Vector2 mechLegOffset;

		private const float baseSpeed = 0.205f;

		/// <summary>
		/// Limits for the animated weapon offset. Walk nodes lerp between the two, and step and
		/// idle nodes hold one or the other.
		/// </summary>
		private static readonly Vector2 weaponOffsetFrameMin;

		private static readonly Vector2 weaponOffsetFrameMax;

		/// <summary>
		/// Armor and passenger offsets are relative to the walker center. Update mirrors their X
		/// through directionChangeSweep, and SpawnObstacle mirrors it by direction.
		/// </summary>
		private static readonly Vector2 frontArmorOffset;

		private static readonly Vector2 sideArmorOffset;

		private static readonly Vector2 passengerOffset;

		private static readonly ObstacleConfig sideArmorObstacleConfig;

		private static readonly ObstacleConfig frontArmorObstacleConfig;

		private static readonly ObstacleConfig upperFrameObstacleConfig;

		/// <summary>
		/// Culling box around the walker center, refreshed at the end of each Update with size 48
		/// and read by IsVisible.
		/// </summary>
		private AABB aabb;

		/// <summary>
		/// Horizontal force added on each update while walking is allowed, with its sign taken from
		/// lastWalkingDirection.
		/// </summary>
		private const float walkingForce = 4.6f;

		private SoundDescription bulletImpactSound;

		private SoundDescription stepSound;

		private SoundDescription destructionSound;

		private SpriteCollection frameSprites;

		private SpriteCollection frameUpperSprites;

		private SpriteCollection sideArmorSprites;

		private SpriteCollection frontArmorSprites;

		private Sprite frameDestroyed;

		private Sprite[] passengerSprites;

		private Sprite footUpper;

		private Sprite footLower;

		private Sprite joint;

		private Sprite mechLegUpper;

		private Sprite spotlightSprite;

		private Sprite spotlightSpriteBright;

		private Sprite aimVisual;

		/// <summary>
		/// Starts true, so a mech that begins grounded produces no landing shake or sound on its
		/// first tick.
		/// </summary>
		private bool oldGrounded = true;

		/// <summary>
		/// Cleared at the start of every Update and set only while the controller asks to move. The
		/// animation connection conditions read it to leave or enter the walk loop.
		/// </summary>
		private bool isWalking;

		private PhysicalPoint framePoint;

		private PhysicalPoint frontArmorPoint;

		private PhysicalPoint walkerPoint;

		private PhysicalPoint passengerPoint;

		private SinglePointBody frameBody;

		private SinglePointBody passengerBody;

		private SinglePointBody frontArmorBody;

		private PlatformerBody walkerBody;

		/// <summary>
		/// Antenna whose tip is reported as the jammer position. It is updated and drawn only while
		/// the mech is not destroyed.
		/// </summary>
		private Antenna antenna;

		/// <summary>
		/// 0.5 s window after a hit during which other non-machine-gun hits are ignored.
		/// </summary>
		private TimeTracker damageCooldown;

		/// <summary>
		/// Short-lived offsets that Draw decays: stepSwing bobs the body per step, fallSwing sags
		/// it after landing, and rotation spreads the feet after a turn.
		/// </summary>
		private SweepFloat stepSwing;

		private SweepFloat fallSwing;

		private SweepFloat rotation;

		private SweepFloat spotlightIntensity;

		private Color variantColor;

		private float sideArmorHP = 100f;

		private float frontArmorHP = 100f;

		private float frameHP = 100f;

		private float coreHP = 150f;

		/// <summary>
		/// Sign of the last nonzero movement input, starting at 1. It survives stopping, so the
		/// animation time scale keeps its last sign while idle.
		/// </summary>
		private float lastWalkingDirection = 1f;

		private Weapon weapon;

		/// <summary>
		/// Visual push from a grab, accumulated in _Interactive_OnContinueInteraction. While its
		/// squared length exceeds 0.2, Update ignores move input.
		/// </summary>
		private SweepVector2 interactionOffset;

		/// <summary>
		/// Eases from the old facing to the new one. Update multiplies part-body X offsets by it,
		/// so the armor bodies swing across instead of jumping.
		/// </summary>
		private SweepFloat directionChangeSweep;

		private Vector2 initialPosition;

		/// <summary>
		/// Facing as 1 or -1. Initialize turns 0 into 1, and Update sets it from the sign of the
		/// controller's aim.
		/// </summary>
		private int direction;

		/// <summary>
		/// Set by DetectMovement during a walk node's process and cleared before each animation
		/// update. Walking force is therefore applied only when the previous animation update ran a
		/// walk node.
		/// </summary>
		private bool canMove;

		/// <summary>
		/// True when a ray from 24 units to that side, reaching 56 units down, finds no level
		/// geometry, meaning there is no ground ahead on that side.
		/// </summary>
		public bool isOnLeftEdge;

		public bool isOnRightEdge;

		/// <summary>
		/// Smoothed foot height offsets taken from the slope under each foot. The step curves add
		/// them to foot Y, and the tilt and center-of-gravity code use their difference.
		/// </summary>
		private float rightEdgeElevation;

		private float leftEdgeElevation;

		/// <summary>
		/// Skin indexes, which follow the order in which CreateAnimation adds skins to every node:
		/// two background foot skins, two foreground foot skins, frame, upper frame, side armor,
		/// front armor, then the frameless weapon offset.
		/// </summary>
		private const int backgroundLowerFootSkin = 0;

		private const int backgroundUpperFootSkin = 1;

		private const int foregroundLowerFootSkin = 2;

		private const int foregroundUpperFootSkin = 3;

		private const int frameSkin = 4;

		private const int frameUpperSkin = 5;

		private const int sideArmorSkin = 6;

		private const int frontArmorSkin = 7;

		private const int weaponOffsetSkin = 8;

		private bool isSideArmorDestroyed;

		private bool isFrontArmorDestroyed;

		private bool isUpperFrameDestroyed;

		/// <summary>
		/// Random phase in [0, 2π) that offsets the spin of the aim reticle in DrawAdditive.
		/// </summary>
		private float timeRandom;

		/// <summary>
		/// Body tilt computed in Draw. DrawPassenger uses the value Draw last stored.
		/// </summary>
		private Vector2 frameDirection;

		/// <summary>
		/// Walker center captured during Update. It places the part bodies and is the origin for
		/// sounds and destruction effects.
		/// </summary>
		private Vector2 updateCenterPosition;

		/// <summary>
		/// Interpolated walker center. Only DrawPassenger sets it, and Draw and DrawAdditive reuse
		/// it.
		/// </summary>
		private Vector2 centerPosition;

		/// <summary>
		/// Set in Draw and read by the next Update as the controller's aim origin and the spotlight
		/// ray start, and by DrawAdditive for the lens.
		/// </summary>
		private Vector2 weaponPosition;

		private Vector2 oldTarget;

		private Vector2 target;

		/// <summary>
		/// Set in DrawPassenger from the slope, then shifted by the grab offset in Draw before
		/// weaponPosition is computed.
		/// </summary>
		private float centerOfGravityOffset;

		private Vector2 framePosition;

		private MechController mechController;

		private Light spotLight;

		/// <summary>
		/// Builds the walk graph: idleStart → walk → step → walkReverse → stepReverse → walk, with
		/// exits to idle poses. Every node adds skins in the same order, which fixes indexes 0
		/// through 8.
		/// </summary>
		private void CreateAnimation()
		{
			Vector2 leftFoot = new Vector2(-6f, 0f);
			Vector2 rightFoot = new Vector2(6f, 0f);
			Vector2 stepLift = new Vector2(0f, -4f);
			Vector2 frameBob = new Vector2(0f, 5f);
			// Forward walk plants the right foot and sweeps it to the left position, while the
			// other foot arcs from left to right. Frame sprites advance through the whole
			// collection.
			AnimationNode walkForward = new AnimationNode(game, Color.White, 0.5f, 0u, false, false).AddSkin(footLower, null, new StepSweep(this, rightFoot, leftFoot, StepSide.RIGHT, StepSide.LEFT)).AddSkin(footUpper, null, new StepSweep(this, rightFoot, leftFoot, StepSide.RIGHT, StepSide.LEFT))
				.AddSkin(footLower, null, new StepCurve(this, leftFoot, rightFoot, StepSide.LEFT, StepSide.RIGHT, stepLift))
				.AddSkin(footUpper, null, new StepCurve(this, leftFoot + footUpperOffset, rightFoot + footUpperOffset, StepSide.LEFT, StepSide.RIGHT, stepLift + footUpperOffset))
				.AddSkin(frameSprites, null, null)
				.AddSkin(frameUpperSprites, null, null)
				.AddSkin(sideArmorSprites, null, null)
				.AddSkin(frontArmorSprites, null, null)
				.AddFramelessSkin(null, new LerpVector2(weaponOffsetFrameMin, weaponOffsetFrameMax));
			walkForward.scaleOffsets = true;
			walkForward.syncTimeScaleWithPrevious = true;
			walkForward.syncTimeScaleWithNext = true;
			walkForward.fadeTime = 0.1f;
			// DetectMovement runs while this node plays. It enables walking force and makes
			// footfall effects each cycle.
			walkForward.SetProcess(DetectMovement);
			// Step nodes pin the frame to the last sprite of the collection, the pose where
			// walkForward ends, and bob it with frameBob so each footfall sinks the body.
			AnimationNode stepForward = new AnimationNode(game, Color.White, 0.25f, 0u, false, false).AddSkin(footLower, null, new StepConst(this, leftFoot, StepSide.LEFT)).AddSkin(footUpper, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(footLower, null, new StepConst(this, rightFoot, StepSide.RIGHT))
				.AddSkin(footUpper, null, new StepSweep(this, rightFoot + footUpperOffset, rightFoot, StepSide.RIGHT, StepSide.RIGHT))
				.AddSkin(frameSprites[frameSprites.Count - 1], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(frameUpperSprites[frameUpperSprites.Count - 1], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(sideArmorSprites[sideArmorSprites.Count - 1], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(frontArmorSprites[frontArmorSprites.Count - 1], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddFramelessSkin(null, new Constant<Vector2>(weaponOffsetFrameMax));
			stepForward.scaleOffsets = true;
			stepForward.syncTimeScaleWithPrevious = true;
			stepForward.syncTimeScaleWithNext = true;
			stepForward.fadeTime = 0.1f;
			stepForward.SetProcess(DetectStep);
			// Mirror of walkForward: the foot roles are swapped, frame sprites run in reverse, and
			// the weapon offset goes from max back to min.
			AnimationNode walkReverse = new AnimationNode(game, Color.White, 0.5f, 0u, false, false).AddSkin(footLower, null, new StepCurve(this, leftFoot, rightFoot, StepSide.LEFT, StepSide.RIGHT, stepLift)).AddSkin(footUpper, null, new StepCurve(this, leftFoot + footUpperOffset, rightFoot + footUpperOffset, StepSide.LEFT, StepSide.RIGHT, stepLift + footUpperOffset))
				.AddSkin(footLower, null, new StepSweep(this, rightFoot, leftFoot, StepSide.RIGHT, StepSide.LEFT))
				.AddSkin(footUpper, null, new StepSweep(this, rightFoot, leftFoot, StepSide.RIGHT, StepSide.LEFT))
				.AddSkinReversed(frameSprites, null, null)
				.AddSkinReversed(frameUpperSprites, null, null)
				.AddSkinReversed(sideArmorSprites, null, null)
				.AddSkinReversed(frontArmorSprites, null, null)
				.AddFramelessSkin(null, new LerpVector2(weaponOffsetFrameMax, weaponOffsetFrameMin));
			walkReverse.scaleOffsets = true;
			walkReverse.syncTimeScaleWithPrevious = true;
			walkReverse.syncTimeScaleWithNext = true;
			walkReverse.fadeTime = 0.1f;
			walkReverse.SetProcess(DetectMovement);
			// stepReverse ends on sprite 0 and the minimum weapon offset, the pose idleStart
			// holds.
			AnimationNode stepReverse = new AnimationNode(game, Color.White, 0.25f, 0u, false, false).AddSkin(footLower, null, new StepConst(this, rightFoot, StepSide.RIGHT)).AddSkin(footUpper, null, new StepSweep(this, rightFoot + footUpperOffset, rightFoot, StepSide.RIGHT, StepSide.RIGHT))
				.AddSkin(footLower, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(footUpper, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(frameSprites[0], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(frameUpperSprites[0], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(sideArmorSprites[0], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddSkin(frontArmorSprites[0], null, new QuadraticBezierVector2(Vector2.Zero, Vector2.Zero, frameBob))
				.AddFramelessSkin(null, new Constant<Vector2>(weaponOffsetFrameMin));
			stepReverse.scaleOffsets = true;
			stepReverse.syncTimeScaleWithPrevious = true;
			stepReverse.syncTimeScaleWithNext = true;
			stepReverse.fadeTime = 0.1f;
			stepReverse.SetProcess(DetectStep);
			// idleStart holds sprite 0 and the minimum weapon offset, matching the end of
			// stepReverse. idleEnd holds the last sprite and the maximum offset, matching
			// stepForward, so stopping doesn't pop the pose.
			AnimationNode idleStart = new AnimationNode(game, Color.White, 0.5f, 0u, false, false).AddSkin(footLower, null, new StepConst(this, rightFoot, StepSide.RIGHT)).AddSkin(footUpper, null, new StepConst(this, rightFoot, StepSide.RIGHT))
				.AddSkin(footLower, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(footUpper, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(frameSprites[0], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(frameUpperSprites[0], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(sideArmorSprites[0], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(frontArmorSprites[0], null, new Constant<Vector2>(Vector2.Zero))
				.AddFramelessSkin(null, new Constant<Vector2>(weaponOffsetFrameMin));
			idleStart.scaleOffsets = true;
			idleStart.syncTimeScaleWithPrevious = true;
			idleStart.syncTimeScaleWithNext = true;
			idleStart.fadeTime = 0.25f;
			AnimationNode idleEnd = new AnimationNode(game, Color.White, 0.5f, 0u, false, false).AddSkin(footLower, null, new StepConst(this, leftFoot, StepSide.LEFT)).AddSkin(footUpper, null, new StepConst(this, leftFoot, StepSide.LEFT))
				.AddSkin(footLower, null, new StepConst(this, rightFoot, StepSide.RIGHT))
				.AddSkin(footUpper, null, new StepConst(this, rightFoot, StepSide.RIGHT))
				.AddSkin(frameSprites[frameSprites.Count - 1], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(frameUpperSprites[frameUpperSprites.Count - 1], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(sideArmorSprites[sideArmorSprites.Count - 1], null, new Constant<Vector2>(Vector2.Zero))
				.AddSkin(frontArmorSprites[frontArmorSprites.Count - 1], null, new Constant<Vector2>(Vector2.Zero))
				.AddFramelessSkin(null, new Constant<Vector2>(weaponOffsetFrameMax));
			idleEnd.scaleOffsets = true;
			idleEnd.syncTimeScaleWithPrevious = true;
			idleEnd.syncTimeScaleWithNext = true;
			idleEnd.fadeTime = 0.25f;
			// A step node drops to idle only after finishing a full cycle with no movement input,
			// so the current stride always completes.
			AnimationConnection.Condition stopCondition = (AnimationState s) => s.FinishedOneCycle && !isWalking;
			stepForward.AddConnection(AnimationConnection.ProceedTo(idleEnd, stopCondition));
			stepReverse.AddConnection(AnimationConnection.ProceedTo(idleStart, stopCondition));
			// From each idle pose, the sign of the time scale (walk direction times facing)
			// chooses the walk node whose boundary pose matches that idle pose.
			idleStart.AddConnection(AnimationConnection.ProceedTo(walkForward, (AnimationState s) => isWalking && s.timeScale > 0.0));
			idleStart.AddConnection(AnimationConnection.ProceedTo(walkReverse, (AnimationState s) => isWalking && s.timeScale < 0.0));
			idleEnd.AddConnection(AnimationConnection.ProceedTo(walkReverse, (AnimationState s) => isWalking && s.timeScale > 0.0));
			idleEnd.AddConnection(AnimationConnection.ProceedTo(walkForward, (AnimationState s) => isWalking && s.timeScale < 0.0));
			// The main loop. stepReverse links back to walkForward, and walkForward has a reversed
			// link to stepReverse so that negative time scales can run the loop backwards.
			walkForward.Chain(stepForward).Chain(walkReverse).Chain(stepReverse);
			stepReverse.AddConnection(AnimationConnection.ProceedTo(walkForward));
			walkForward.AddConnection(AnimationConnection.ReversedProceedTo(stepReverse));
			animation = new AnimationSystem(game, idleStart, 1f);
		}

		/// <summary>
		/// Runs on walk nodes. At the end of each cycle, while grounded, it puts smoke at the
		/// foreground foot, shakes the camera if the walker is on screen, and plays a step sound.
		/// </summary>
		private void DetectMovement(AnimationState state)
		{
			canMove = true;
			if (state.FinishedOneCycle && walkerBody.IsGrounded > 0)
			{
				game.AllParticles.Smoke.AddParticle(walkerBody.center.Position + fgFootOffset, Vector2.Zero, 0f, null, 1f);
				if (game.Camera.IsVisible(walkerBody.AABB))
				{
					game.Camera.Shake(20f, 0.2f);
				}
				game.SoundSystem.PlayOneShot(updateCenterPosition, 1f, stepSound);
			}
		}

		/// <summary>
		/// During the first cycle of a step node, it drives stepSwing from the node's progress,
		/// inverted when playing backwards, so the body sinks 0→1 through the step. Afterwards Draw
		/// lets it decay.
		/// </summary>
		private void DetectStep(AnimationState state)
		{
			if (state.cycles < 1 && !state.isNewCycle)
			{
				stepSwing.current = ((state.timeScale > 0.0) ? state.GetProgress() : (1f - state.GetProgress()));
			}
		}

		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0u)
		{
			MechSystem mechSystem = new MechSystem();
			mechSystem.InitializeForLoad(game);
			return mechSystem;
		}

		public bool IsWallOnLeft => walkerBody.IsWallOnLeft;

		public bool IsWallOnRight => walkerBody.IsWallOnRight;

		public override int Direction => direction;

		/// <summary>
		/// The brain stays hidden while both side and front armor remain. Losing either one exposes
		/// it.
		/// </summary>
		protected override bool HideBrain => !isSideArmorDestroyed && !isFrontArmorDestroyed;

		public override Vector2 ExitPosition => walkerBody.center.Position + exitOffset;

		public override Vector2 _Followable_ChamberPosition => walkerBody.center.Position;

		public override Vector2 _Followable_Velocity => walkerBody.center.Velocity;

		/// <summary>
		/// True only when all three detachable parts are gone. This is the state in which the
		/// walker body and core take damage.
		/// </summary>
		public bool IsFrameDestroyed => isFrontArmorDestroyed && isSideArmorDestroyed && isUpperFrameDestroyed;

		public override bool _Hurtable_IsStunned => false;

		public override bool _Hurtable_IsDead => IsDestroyed;

		public override bool _Interactive_DisablesCloak => true;

		/// <summary>
		/// Once the frame is stripped, cobweb interaction is possible only while someone is still
		/// seated.
		/// </summary>
		public override bool _Interactive_CanInteractWithCobweb
		{
			get
			{
				if (IsFrameDestroyed)
				{
					return seatsOccupied > 0;
				}
				return true;
			}
		}

		public override bool _Interactive_CanInteract => true;

		public override AABB _Followable_AABB => walkerBody.AABB;

		public override Body MainBody => walkerBody;

		public override Body _HasBody_OwnBody => walkerBody;

		public override MaterialType _Material_GetMaterial => MaterialType.METAL;

		public override Vector2 _Followable_Position(float lerp)
		{
			return walkerBody.center.Interpolate(lerp);
		}

		public override Vector2 _Followable_JammerPosition(float lerp)
		{
			// Always the antenna tip. The interpolation factor is unused.
			return antenna.Tip;
		}

		public Mech()
			: base(1, 4354u)
		{
			alarmedThreat = ThreatLevel.MECH;
			base.OnGetIn += MechOnGetIn;
			base.OnGetOut += MechOnGetOut;
		}

		/// <summary>
		/// The weapon is cleaned up here and also in DisableBodies.
		/// </summary>
		protected override void DisposeManaged()
		{
			weapon.CleanUp();
		}

		/// <summary>
		/// Sets the shared layout offsets and the configs for detached parts. Each part uses its
		/// demolished sprite for every obstacle state because a detached piece is already broken.
		/// Armor plates weigh 5 and the upper frame 1.5.
		/// </summary>
		static Mech()
		{
			spotlightOffset = new Vector2(14f, 0f);
			frameOffset = new Vector2(0f, 11f);
			footUpperOffset = new Vector2(0f, -2f);
			bgFootOffset = new Vector2(2f, 30f);
			fgFootOffset = new Vector2(-6f, 30f);
			bottomOffset = new Vector2(0f, 30f);
			exitOffset = new Vector2(0f, 24f);
			mechLegOffset = new Vector2(18f, 11f);
			weaponOffsetFrameMin = new Vector2(-14f, 4f);
			weaponOffsetFrameMax = new Vector2(-10f, 4f);
			frontArmorOffset = new Vector2(12f, -8f);
			sideArmorOffset = new Vector2(-8f, -8f);
			passengerOffset = new Vector2(10f, -16f);
			string upperFrameSprite = "Objects/mech_frame_upper_demolished";
			upperFrameObstacleConfig = new ObstacleConfig
			{
				spriteNormal = upperFrameSprite,
				spriteDamaged = upperFrameSprite,
				spriteDemolished = upperFrameSprite,
				marginSizeX = 0,
				mass = 1.5f
			};
			string sideArmorSprite = "Objects/mech_armor_side_demolished";
			sideArmorObstacleConfig = new ObstacleConfig
			{
				spriteNormal = sideArmorSprite,
				spriteDamaged = sideArmorSprite,
				spriteDemolished = sideArmorSprite,
				marginSizeX = 0,
				mass = 5f
			};
			string frontArmorSprite = "Objects/mech_armor_front_demolished";
			frontArmorObstacleConfig = new ObstacleConfig
			{
				spriteNormal = frontArmorSprite,
				spriteDamaged = frontArmorSprite,
				spriteDemolished = frontArmorSprite,
				marginSizeX = 0,
				mass = 5f
			};
		}

		/// <summary>
		/// Builds all runtime state from the current fields, so Initialize sets initialPosition and
		/// direction before calling it, and a load must restore saved fields before it.
		/// CreateAnimation runs last because it needs the loaded sprites and this instance.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			Initialize(game);
			this.game = game;
			mechController = new MechController(game, this);
			aiController = mechController;
			stepSound = game.SoundSystem.FindSoundDescription("sounds/mech/mech_step_1");
			destructionSound = game.SoundSystem.FindSoundDescription("sounds/mech/mech_death");
			bulletImpactSound = game.SoundSystem.FindSoundDescription("sounds/demolition/bullet_impact");
			frameSprites = game.Engine.Sprites["Objects/mech_frame"];
			frameDestroyed = game.Engine.Sprites["Objects/mech_frame_destroyed"].Sprite;
			frameUpperSprites = game.Engine.Sprites["Objects/mech_frame_upper"];
			sideArmorSprites = game.Engine.Sprites["Objects/mech_armor_side"];
			frontArmorSprites = game.Engine.Sprites["Objects/mech_armor_front"];
			footUpper = game.Engine.Sprites["Objects/mech_foot_upper"].Sprite;
			footLower = game.Engine.Sprites["Objects/mech_foot_lower"].Sprite;
			joint = game.Engine.Sprites["Objects/mech_leg_joint"].Sprite;
			// Indexed by (int)human.armorType in DrawPassenger, so it needs one entry per armor
			// type value that a seated Human can have. There are six.
			passengerSprites = new Sprite[6]
			{
				game.Engine.Sprites["Objects/mech_passenger_normal"].Sprite,
				game.Engine.Sprites["Objects/mech_passenger_armored"].Sprite,
				game.Engine.Sprites["Objects/mech_passenger_armored"].Sprite,
				game.Engine.Sprites["Objects/mech_passenger_armored"].Sprite,
				game.Engine.Sprites["Objects/mech_passenger_armored"].Sprite,
				game.Engine.Sprites["Objects/mech_passenger_parka"].Sprite
			};
			spotlightSprite = game.Engine.Sprites["Objects/mech_spotlight_halo"].Sprite;
			spotlightSpriteBright = game.Engine.Sprites["Objects/mech_spotlight_bright"].Sprite;
			aimVisual = game.Engine.Sprites["Objects/mech_aim"].Sprite;
			mechLegUpper = game.Engine.Sprites["Objects/mech_leg_upper"].Sprite;
			aabb = default(AABB);
			antenna = new Antenna(initialPosition, 4);
			antenna.SetSprite(game.Engine.Sprites["Objects/generic_antenna"].Sprite);
			// The walker point starts bottomOffset above initialPosition. For example,
			// initialPosition (100, 200) gives (100, 170).
			walkerPoint = new PhysicalPoint(initialPosition - bottomOffset, 20f, 1f, 1f);
			walkerBody = new PlatformerBody(game.Physics, walkerPoint)
			{
				Width = 64f,
				Height = 60f,
				Margin = new Vector4(30f, 22f, 16f, 16f),
				collideWith = (CollisionMask.OBSTACLE | CollisionMask.SENSOR_WEAPON | CollisionMask.VULNERABLE | CollisionMask.GHOST_OBSTACLE | CollisionMask.LEVEL_SOLID),
				allowPlatformerDynamicCollision = CollisionMask.STATIC_OBSTACLE,
				ghostCollision = (CollisionMask.DYNAMIC_OBSTACLE | CollisionMask.DEATH_SENSOR | CollisionMask.LEVEL_LIQUID | CollisionMask.LEVEL_SOLID),
				collisionFlags = (CollisionMask.FALL_SENSOR | CollisionMask.GROUNDING | CollisionMask.PLATFORM_COLLIDER),
				floorCollisionDecay = 0.5f,
				userData = this,
				canBeHeld = false,
				IsDynamic = true
			};
			walkerBody.Activate();
			framePoint = new PhysicalPoint(initialPosition - bottomOffset - sideArmorOffset, 10f, 1f, 1f);
			frameBody = new SinglePointBody(game.Physics, framePoint, 20f, 1f, false, 1f)
			{
				collisionFlags = CollisionMask.OBSTACLE,
				grabImportance = GrabPriority.VERY_DANGEROUS,
				userData = this,
				IsDynamic = false
			};
			// Same rule Update applies: the frame body stays solid until both the upper frame and
			// the side armor are gone.
			if (!isUpperFrameDestroyed || !isSideArmorDestroyed)
			{
				frameBody.Activate();
			}
			frontArmorPoint = new PhysicalPoint(initialPosition - bottomOffset + frontArmorOffset, 8f, 1f, 1f);
			frontArmorBody = new SinglePointBody(game.Physics, frontArmorPoint, 14f, 1f, false, 1f)
			{
				collisionFlags = CollisionMask.OBSTACLE,
				grabImportance = GrabPriority.VERY_DANGEROUS,
				userData = this,
				IsDynamic = false
			};
			if (!isFrontArmorDestroyed)
			{
				frontArmorBody.Activate();
			}
			passengerPoint = new PhysicalPoint(initialPosition - bottomOffset + passengerOffset, 1f, 1f, 1f);
			passengerBody = new SinglePointBody(game.Physics, passengerPoint, 5f, 1f, false, 1f)
			{
				collisionFlags = CollisionMask.OBSTACLE,
				grabImportance = GrabPriority.VERY_DANGEROUS,
				userData = this,
				IsDynamic = false
			};
			stepSwing = new SweepFloat(game.Engine, 0f, 4f);
			fallSwing = new SweepFloat(game.Engine, 0f, 10f);
			rotation = new SweepFloat(game.Engine, 0f, 2f);
			interactionOffset = new SweepVector2(game.Engine, Vector2.Zero, 10f);
			directionChangeSweep = new SweepFloat(game.Engine, direction, 3f);
			spotLight = new Light(game, game.Lighting, Vector2.Zero, 100f, 16f, new Color(0.7f, 0.9f, 1f), false, 1f, 63, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);
			spotlightIntensity = new SweepFloat(game.Engine, 0f, 10f);
			weapon = new MechMinigun(game);
			weapon.SetBaseSpritesheet(game.Engine.Sprites.GetSpritesheet("Objects"));
			// The passenger body is exposed only when the frame is fully stripped and someone is
			// seated. Otherwise the armor shields the passenger.
			if (IsFrameDestroyed && seatsOccupied > 0)
			{
				passengerBody.Activate();
			}
			if (IsDestroyed)
			{
				DisableBodies();
			}
			timeRandom = game.Random.NextFloatRange(0f, (float)Math.PI * 2f);
			damageCooldown = new TimeTracker(game.Engine, 0.5f);
			// Tint comes from the first passenger, the driver. If nobody is aboard, variantColor
			// keeps its default.
			if (passengers.Count > 0)
			{
				GameObject driver = passengers[0].BaseValue;
				if (driver != null && driver._Character_IsVariant)
				{
					variantColor = driver._Character_Variant;
				}
				else
				{
					variantColor = Color.White;
				}
			}
			CreateAnimation();
		}

		/// <summary>
		/// Entry point for a newly placed mech. A direction of 0 is treated as facing right (1).
		/// </summary>
		public Mech Initialize(GameSystem game, Vector2 initialPosition, int direction)
		{
			this.initialPosition = initialPosition;
			this.direction = ((direction == 0) ? 1 : direction);
			InitializeForLoad(game);
			return this;
		}

		/// <summary>
		/// Strips two flag bits from the walker, frame and front-armor bodies, then removes the
		/// weapon and plays the death sound. The passenger body's flags are left unchanged.
		/// </summary>
		private void DisableBodies()
		{
			CollisionMask mask = ~(CollisionMask.OWN_DEATH_SOURCE | CollisionMask.DOUBLY_IMPORTANT);
			walkerBody.collisionFlags &= mask;
			frameBody.collisionFlags &= mask;
			frontArmorBody.collisionFlags &= mask;
			weapon.CleanUp();
			game.SoundSystem.PlayOneShot(updateCenterPosition, 1f, destructionSound);
		}

		/// <summary>
		/// Retints for the new driver. When the frame is already stripped, it exposes the passenger
		/// body at once instead of waiting for the next Update.
		/// </summary>
		private void MechOnGetIn(PassengerHandle passenger)
		{
			GameObject driver = passenger.BaseValue;
			if (driver == null)
			{
				return;
			}
			if (driver._Character_IsVariant)
			{
				variantColor = driver._Character_Variant;
			}
			else
			{
				variantColor = Color.White;
			}
			if (!passengerBody.IsActive && IsFrameDestroyed)
			{
				passengerBody.Activate();
			}
		}

		/// <summary>
		/// Clears the passenger body as soon as the last seat empties.
		/// </summary>
		private void MechOnGetOut(PassengerHandle passenger)
		{
			if (seatsOccupied == 0 && passengerBody.IsActive)
			{
				passengerBody.RemoveReferences();
			}
		}

		/// <summary>
		/// One simulation tick. Syncing the bodies comes first so that collisions and grabs see the
		/// current damage state before movement and aiming run.
		/// </summary>
		public void Update()
		{
			if (IsFrameDestroyed && seatsOccupied > 0)
			{
				if (!passengerBody.IsActive)
				{
					passengerBody.Activate();
				}
			}
			else if (passengerBody.IsActive)
			{
				passengerBody.RemoveReferences();
			}
			if (isUpperFrameDestroyed && isSideArmorDestroyed)
			{
				if (frameBody.IsActive)
				{
					frameBody.RemoveReferences();
				}
			}
			else if (!frameBody.IsActive)
			{
				frameBody.Activate();
			}
			if (isFrontArmorDestroyed)
			{
				if (frontArmorBody.IsActive)
				{
					frontArmorBody.RemoveReferences();
				}
			}
			else if (!frontArmorBody.IsActive)
			{
				frontArmorBody.Activate();
			}
			ValidatePassengers();
			directionChangeSweep.ProcessLinearInUpdate();
			UpdateAISensors();
			isWalking = false;
			// Empty or destroyed mechs drop to background grab priority, so grabs prefer other
			// targets.
			if (seatsOccupied == 0 || IsDestroyed)
			{
				frontArmorBody.grabImportance = GrabPriority.BACKGROUND;
				frameBody.grabImportance = GrabPriority.BACKGROUND;
			}
			else
			{
				frontArmorBody.grabImportance = GrabPriority.VERY_DANGEROUS;
				frameBody.grabImportance = GrabPriority.VERY_DANGEROUS;
			}
			// Without a controller, the time scale stays 1 and the walk inputs are skipped.
			float timeScale = 1f;
			UpdateVehicleController(weaponPosition);
			if (currentController != null)
			{
				// When another controller, such as a possessing player, is driving, the AI
				// controller copies its aim so the handover is seamless.
				if (mechController != currentController)
				{
					mechController.MatchAim(currentController);
				}
				float moveX = currentController.x;
				int aimDirection = Math.Sign(currentController.aimX);
				if (interactionOffset.current.LengthSquared() > 0.2f)
				{
					moveX = 0f;
				}
				// Turning sets rotation to 1 to spread the feet and stepSwing to -1 to jolt the
				// body. Both decay in Draw.
				if (aimDirection != 0)
				{
					if (direction != aimDirection)
					{
						rotation.current = 1f;
						stepSwing.current = -1f;
					}
					direction = aimDirection;
					directionChangeSweep.target = direction;
				}
				isWalking = moveX != 0f;
				if (isWalking)
				{
					lastWalkingDirection = Math.Sign(moveX);
				}
				// Positive means walking toward the facing. For example, facing -1 and moving -1
				// gives +1 (forward cycle), while facing 1 and moving -1 gives -1 (backward
				// cycle).
				timeScale = lastWalkingDirection * direction;
				// Force is applied only if the last animation update ran a walk node, the walker
				// is grounded and the landing sag has fully settled.
				if (canMove && walkerBody.IsGrounded > 0 && fallSwing.current == 0f)
				{
					walkerBody.AddForce(new Vector2(walkingForce * lastWalkingDirection, 0f));
				}
			}
			else
			{
				spotlightIntensity.target = 0f;
			}
			animation.CurrentState.timeScale = timeScale;
			// Cleared before animation.Update, so only a walk node's DetectMovement can turn it
			// back on for the next tick.
			canMove = false;
			animation.Update();
			updateCenterPosition = walkerBody.center.Position;
			// Part bodies follow the walker with their X offsets scaled by directionChangeSweep.
			// For example, side armor at facing 1 sits at center + (-8, -8).
			frameBody.MoveTo(updateCenterPosition + new Vector2(sideArmorOffset.X * directionChangeSweep.current, sideArmorOffset.Y));
			frontArmorBody.MoveTo(updateCenterPosition + new Vector2(frontArmorOffset.X * directionChangeSweep.current, frontArmorOffset.Y));
			if (passengerBody.IsActive)
			{
				passengerBody.MoveTo(updateCenterPosition + new Vector2(passengerOffset.X * directionChangeSweep.current, passengerOffset.Y));
			}
			// currentController may be null here, as the branch above allows.
			if (currentController != null && currentController.offensiveAction && weapon.CanShoot())
			{
				// Recomputes the muzzle from the simulated center with the same formula as
				// GetWeaponPosition, using the animated weapon offset at skin 8. For example,
				// center (100, 170), offset (-14, 4), facing 1 and zero swing and slope give (86,
				// 174).
				AnimationState currentState = animation.CurrentState;
				AnimationNode currentNode = currentState as AnimationNode;
				Vector2 weaponOffset = Vector2.Zero;
				if (currentNode != null)
				{
					float progress = currentNode.GetProgress();
					weaponOffset = currentNode.GetSkinData(8).offsetCurve.GetValue(ref currentState, 0f, progress);
				}
				Vector2 muzzlePosition = new Vector2(updateCenterPosition.X + weaponOffset.X * direction + GetCenterOfGravityOffset(), updateCenterPosition.Y + weaponOffset.Y + 2f * GetStepSwing());
				// Only the first passenger, the driver, is credited as the shooter, and no shot is
				// fired when no one is seated.
				if (seatsOccupied > 0)
				{
					weapon.Shoot(passengers[0].BaseValue, muzzlePosition, zeroedAim.SafeNormalize(), WeaponBehaviorMode.DEFAULT);
				}
			}
			// The spotlight aims at zeroedAim relative to the frame body, and the aim point is
			// pulled back to the first solid surface between the weapon and that point.
			if (currentController != null && currentController.defensiveAction)
			{
				spotlightIntensity.target = 1f;
				target = zeroedAim + frameBody.center.Position;
				if (game.Physics.Raycast(new Segment(weaponPosition, target), CollisionMask.LEVEL_SOLID, out var hit))
				{
					target = hit.point;
				}
				oldTarget = target;
			}
			else
			{
				spotlightIntensity.target = 0f;
			}
			if (!IsDestroyed)
			{
				weapon.Update();
				// The antenna is anchored 22 units behind the center on the back side and rides
				// the body's swing offsets.
				Vector2 launchPoint = walkerBody.center.Position + new Vector2(-22 * direction, stepSwing.current + fallSwing.current - 2f);
				antenna.Update(launchPoint, new Vector2(-0.4f * direction, -1f).SafeNormalize());
			}
			// On landing, the body sag and step bob are kicked, and the camera shake and thud
			// happen only when the walker is on screen. Leaving the ground only records the new
			// state.
			bool isGrounded = walkerBody.IsGrounded > 0;
			if (oldGrounded != isGrounded)
			{
				if (isGrounded)
				{
					stepSwing.current = 2f;
					fallSwing.current = 4f;
					if (game.Camera.IsVisible(walkerBody.AABB))
					{
						game.Camera.Shake(20f, 0.2f);
						game.SoundSystem.PlayOneShot(updateCenterPosition, 1f, stepSound);
					}
				}
				oldGrounded = isGrounded;
			}
			aabb.Update(walkerBody.center.Position, 48f);
		}

		/// <summary>
		/// Casts rays down beside the walker for edge detection and slope height. The step curves
		/// add the slope heights to foot Y.
		/// </summary>
		private void UpdateAISensors()
		{
			Vector2 position = walkerPoint.Position;
			Vector2 edgeProbe = new Vector2(24f, 0f);
			isOnLeftEdge = !game.Physics.Raycast(new Segment(position - edgeProbe, position + new Vector2(0f - edgeProbe.X, 56f)), CollisionMask.LEVEL_ALL, out _);
			isOnRightEdge = !game.Physics.Raycast(new Segment(position + edgeProbe, position + new Vector2(edgeProbe.X, 56f)), CollisionMask.LEVEL_ALL, out _);
			Vector2 footProbe = new Vector2(8f, 0f);
			// With no ground under the foot, elevation eases 10% per tick toward 0. On a slope it
			// eases toward 6·direction·(-n.x/n.y). For example, normal (0.6, -0.8) on the right
			// ray at facing 1 gives a target of 4.5, and the first tick moves from 0 to 0.45.
			if (!game.Physics.Raycast(new Segment(position + footProbe, position + new Vector2(footProbe.X, 48f)), CollisionMask.LEVEL_ALL, out var hit))
			{
				rightEdgeElevation = MathHelper.Lerp(rightEdgeElevation, 0f, 0.1f);
			}
			else if (Math.Abs(hit.normal.Y) >= 1e-20f)
			{
				rightEdgeElevation = MathHelper.Lerp(rightEdgeElevation, -direction * 6f * hit.normal.X / hit.normal.Y, 0.1f);
			}
			if (!game.Physics.Raycast(new Segment(position - footProbe, position + new Vector2(0f - footProbe.X, 48f)), CollisionMask.LEVEL_ALL, out hit))
			{
				leftEdgeElevation = MathHelper.Lerp(leftEdgeElevation, 0f, 0.1f);
			}
			else if (Math.Abs(hit.normal.Y) >= 1e-20f)
			{
				leftEdgeElevation = MathHelper.Lerp(leftEdgeElevation, direction * 6f * hit.normal.X / hit.normal.Y, 0.1f);
			}
		}

		/// <summary>
		/// Any side other than LEFT reads the right value.
		/// </summary>
		private float GetFootElevation(StepSide side)
		{
			if (side != StepSide.LEFT)
			{
				return rightEdgeElevation;
			}
			return leftEdgeElevation;
		}

		/// <summary>
		/// Computes the interpolated center and rounded frame position that Draw reuses, then draws
		/// a seated Human driver. It must run before Draw each frame, or Draw works from the
		/// previous frame's positions.
		/// </summary>
		public void DrawPassenger(BatchManager batches)
		{
			if (IsVisible())
			{
				Vector2 offset = interactionOffset.current;
				centerOfGravityOffset = GetCenterOfGravityOffset();
				centerPosition = walkerPoint.Interpolate(batches.lerp);
				// Worked example: center (100, 170) plus frameOffset (0, 11), with no grab, slope
				// or sag, gives framePosition (100, 181).
				framePosition = centerPosition + frameOffset + offset * 0.3f;
				framePosition.X += centerOfGravityOffset + offset.X * 0.3f;
				framePosition.Y += offset.Y * 0.3f + fallSwing.current * 2f;
				framePosition = framePosition.ReturnRound();
				if (seatsOccupied > 0 && passengers[0].BaseValue is Human human)
				{
					Color color = variantColor;
					Sprite sprite = passengerSprites[(int)human.armorType];
					sprite.GetMultichannelColor(ref color);
					sprite.DrawRotated(framePosition + new Vector2(0f, stepSwing.current * 2f), frameDirection, color, direction);
				}
			}
		}

		public void Draw(BatchManager batches)
		{
			// The swing sweeps decay here, once per drawn frame and before the visibility check,
			// so they keep settling while off screen.
			stepSwing.ProcessLinear();
			fallSwing.ProcessLinear();
			interactionOffset.ProcessLinear();
			spotlightIntensity.ProcessLinear();
			rotation.ProcessLinear();
			// The AI aims only when it is the active controller.
			if (currentController == mechController)
			{
				mechController.ProcessAiming();
			}
			if (!IsVisible())
			{
				return;
			}
			float smoothSwing = GetStepSwing();
			// A fresh turn (rotation 1) narrows the stance by 5 units per foot. For example, at
			// facing 1 the background foot X offset goes from 2 to -3 and the foreground from -6
			// to -1.
			float footSpread = rotation.current * 5f;
			Vector2 bgFootPosition = new Vector2(centerPosition.X + (bgFootOffset.X - footSpread) * direction, centerPosition.Y + bgFootOffset.Y).ReturnRound();
			Vector2 fgFootPosition = new Vector2(centerPosition.X + (fgFootOffset.X + footSpread) * direction, centerPosition.Y + fgFootOffset.Y).ReturnRound();
			Vector2 weaponOffset = Vector2.Zero;
			Vector2 footOffset = Vector2.Zero;
			AnimationState currentState = animation.CurrentState;
			if (currentState is AnimationNode currentNode)
			{
				float progress = currentNode.GetProgress();
				weaponOffset = currentNode.GetSkinData(8).offsetCurve.GetValue(ref currentState, 0f, progress);
				footOffset = currentNode.GetSkinData(3).offsetCurve.GetValue(ref currentState, 0f, progress);
			}
			bool isDestroyed = IsDestroyed;
			Vector2 interaction = interactionOffset.current;
			float elevationDelta = leftEdgeElevation - rightEdgeElevation;
			// Tilts the body from the slope difference, the step bob and the grab push. For
			// example, facing 1 with no slope or grab and stepSwing 1 gives the direction (1,
			// 0.09) before normalizing.
			frameDirection = new Vector2(1f, -(float)direction * (elevationDelta - stepSwing.current * 6f + interaction.X * 2f) * 0.015f).SafeNormalize();
			centerOfGravityOffset += interaction.X * 0.2f;
			weaponPosition = GetWeaponPosition(centerPosition, smoothSwing, weaponOffset, centerOfGravityOffset).ReturnRound();
			Vector2 legPosition = new Vector2(centerPosition.X + (mechLegOffset.X + weaponOffset.X) * direction, centerPosition.Y + fallSwing.current * 4f + footOffset.Y * 0.5f + mechLegOffset.Y).ReturnRound();
			// Drawn back to front: background foot, antenna, frame (or its destroyed sprite),
			// remaining armor layers, upper leg, foreground foot, then the weapon.
			animation.Draw(0, batches, bgFootPosition, Color.LightGray, direction);
			animation.Draw(1, batches, bgFootPosition, Color.LightGray, direction);
			if (!isDestroyed)
			{
				antenna.Draw(batches, false);
			}
			if (!isDestroyed)
			{
				animation.Draw(4, batches, framePosition, frameDirection, direction);
			}
			else
			{
				frameDestroyed.DrawRotated(framePosition, frameDirection, Color.White, direction);
			}
			if (!isUpperFrameDestroyed)
			{
				animation.Draw(5, batches, framePosition, frameDirection, direction);
			}
			if (!isSideArmorDestroyed)
			{
				animation.Draw(6, batches, framePosition, frameDirection, direction);
			}
			if (!isFrontArmorDestroyed)
			{
				animation.Draw(7, batches, framePosition, frameDirection, direction);
			}
			mechLegUpper.Draw(legPosition, Color.White, direction);
			animation.Draw(2, batches, fgFootPosition, direction);
			animation.Draw(3, batches, fgFootPosition, direction);
			if (!isDestroyed)
			{
				weapon.Draw(batches, weaponPosition, zeroedAim, 1f, direction);
			}
		}

		/// <summary>
		/// X gets the weapon offset mirrored by facing plus the center-of-gravity shift, and Y gets
		/// twice the smoothed step swing so the gun bobs with the body.
		/// </summary>
		private Vector2 GetWeaponPosition(Vector2 centerPosition, float smoothSwing, Vector2 weaponOffset, float centerOfGravityOffset)
		{
			return new Vector2(centerPosition.X + weaponOffset.X * direction + centerOfGravityOffset, centerPosition.Y + weaponOffset.Y + 2f * smoothSwing);
		}

		/// <summary>
		/// Additive spotlight pass: a light at the aim point, a halo at the lens, and an RGB-split
		/// reticle with beam lines that flicker.
		/// </summary>
		public void DrawAdditive(BatchManager batches)
		{
			if (!IsVisible())
			{
				return;
			}
			if (!(spotlightIntensity.current > 0f))
			{
				return;
			}
			// A sawtooth from 0 to 1 repeating every 0.01 s. It drives the X jitter and the color
			// and halo strength. The Y jitter uses a 0.04 s period in the same way.
			float flicker = (float)(batches.time % 0.009999999776482582) * 100f;
			float jitterX = aimVisual.Width * (flicker - 0.5f);
			float jitterY = aimVisual.Height * ((float)(batches.time % 0.03999999910593033) * 25f - 0.5f);
			Vector2 aimTarget = Vector2.Lerp(oldTarget, target, batches.lerp);
			Vector2 aimDirection = (aimTarget - centerPosition).SafeNormalize();
			// The lens sits 8 units along the aim and 6 units to the side, with the perpendicular
			// flipped by facing.
			Vector2 lensPosition = weaponPosition + aimDirection * 8f + new Vector2(0f - aimDirection.Y, aimDirection.X) * direction * 6f;
			float colorStrength = 0.5f + 0.5f * flicker;
			float haloStrength = 0.8f + 0.2f * flicker;
			spotLight.Position = aimTarget;
			spotLight.intensity = spotlightIntensity.current;
			game.Lighting.DrawLight(spotLight);
			spotlightSprite.Draw(lensPosition, spotLight.color * haloStrength);
			spotlightSpriteBright.Draw(lensPosition, Color.White);
			Color red = new Color(1f, 0.3f, 0.3f);
			Color green = new Color(0.3f, 1f, 0.3f);
			Color blue = new Color(0.3f, 0.3f, 1f);
			red *= colorStrength;
			green *= colorStrength;
			blue *= colorStrength;
			// The channel split is normally 2 units and widens to 6 when the physics frame divided
			// by 4 is a multiple of 11 or 27. For example, frame 44 gives 11 and a split of 6.
			ulong slowFrame = game.Engine.CurrentPhysicsFrame >> 2;
			Vector2 channelSplit = new Vector2(2 + ((slowFrame % 11 == 0L || slowFrame % 27 == 0L) ? 4 : 0), 0f);
			Vector2 lineEnd = aimTarget + new Vector2(jitterX, jitterY);
			double spinAngle = batches.time * 3.0 + timeRandom;
			Vector2 spin = new Vector2((float)EngineMath.QuickCos(spinAngle), (float)EngineMath.QuickSin(spinAngle));
			aimVisual.DrawRotated(aimTarget - channelSplit, spin, red);
			batches.pixelBatch.PutLine(lensPosition, lineEnd - channelSplit, red * 0.5f, Color.Black);
			aimVisual.DrawRotated(aimTarget, spin, green);
			batches.pixelBatch.PutLine(lensPosition, lineEnd, green * 0.5f, Color.Black);
			aimVisual.DrawRotated(aimTarget + channelSplit, spin, blue);
			batches.pixelBatch.PutLine(lensPosition, lineEnd + channelSplit, blue * 0.5f, Color.Black);
		}

		/// <summary>
		/// Visible if the culling box is on screen. While the spotlight is lit, its light bounds
		/// also count, so a beam reaching on screen still gets drawn.
		/// </summary>
		private bool IsVisible()
		{
			Camera camera = game.Camera;
			if (!camera.IsVisible(aabb))
			{
				if (spotlightIntensity.current != 0f)
				{
					return camera.IsVisible(spotLight.aabb);
				}
				return false;
			}
			return true;
		}

		private void DrawDebug(BatchManager batches)
		{
			frontArmorBody.DrawDebug(batches.lerp, batches.pixelBatch);
			frameBody.DrawDebug(batches.lerp, batches.pixelBatch);
			walkerBody.DrawDebug(batches.lerp, batches.pixelBatch);
			if (passengerBody.IsActive)
			{
				passengerBody.DrawDebug(batches.lerp, batches.pixelBatch);
			}
		}

		private float GetStepSwing()
		{
			return EngineMath.Smooth01(stepSwing.current);
		}

		/// <summary>
		/// Shifts the body toward the lower foot. For example, left 4, right 0 and facing 1 give 6,
		/// which is clamped to 5.
		/// </summary>
		private float GetCenterOfGravityOffset()
		{
			return MathHelper.Clamp((leftEdgeElevation - rightEdgeElevation) * 1.5f * direction, -5f, 5f);
		}

		public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
		{
			mechController.HearSound(node.Position, 1f, true);
		}

		/// <summary>
		/// Returns the body the grab should hold next. This lets a pull tear off a part and carry
		/// on holding the spawned piece, or redirect to the next exposed part.
		/// </summary>
		public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
		{
			forceRelease = false;
			if (IsDestroyed)
			{
				return own;
			}
			// Each pull adds a fifth of its force to the visual push, passed through Clamp(6).
			interactionOffset.current = (interactionOffset.current + force * 0.2f).Clamp(6f);
			// A pull must exceed 30 to tear a part, or only 10 once all three parts are gone.
			int releaseThreshold = (isSideArmorDestroyed ? (isFrontArmorDestroyed ? (isUpperFrameDestroyed ? 10 : 30) : 30) : 30);
			// Fully stripped: a hard enough pull drags the driver out. If a corpse results, the
			// grab moves to its upper body, otherwise to the passenger body or the walker.
			if (isFrontArmorDestroyed && isSideArmorDestroyed && isUpperFrameDestroyed)
			{
				if (force.Length() > releaseThreshold && seatsOccupied > 0)
				{
					GameObject driver = passengers[0].BaseValue;
					Unmount(driver);
					if (driver != null && driver._Character_HasCorpse)
					{
						driver._Character_FallDown(HurtType.MELEE, Vector2.Zero);
						if (driver._Character_IsCorpseSpawned)
						{
							return driver._Character_Corpse.BodyUpper;
						}
					}
				}
				if (passengerBody.IsActive)
				{
					return passengerBody;
				}
				return walkerBody;
			}
			// Pulling the frame or legs tears side armor first, then the upper frame. Once the
			// side is gone and front armor remains, the grab is moved to the front armor.
			if (own == frameBody || own == walkerBody)
			{
				if (force.Length() > releaseThreshold)
				{
					if (!isSideArmorDestroyed)
					{
						return DestroySideArmor(force);
					}
					if (!isUpperFrameDestroyed)
					{
						return DestroyFrame(force);
					}
				}
				if (isSideArmorDestroyed && !isFrontArmorDestroyed)
				{
					return frontArmorBody;
				}
			}
			// Pulling the front armor hard tears it off. If it is already gone, the grab falls
			// through to the frame body.
			if (own == frontArmorBody)
			{
				if (force.Length() > releaseThreshold && !isFrontArmorDestroyed)
				{
					return DestroyFrontArmor(force);
				}
				if (isFrontArmorDestroyed)
				{
					return frameBody;
				}
			}
			return own;
		}

		public override void _Interactive_OnStopInteraction(MonsterNode node, Body own)
		{
			if (node != null)
			{
				NotifyPassengerAboutEnemy(node.Position);
			}
		}

		/// <summary>
		/// Ends the hit cooldown so the next hit is not ignored.
		/// </summary>
		public override void _Hurtable_ForceVulnerability()
		{
			damageCooldown.Finish();
		}

		/// <summary>
		/// Hits on the walker body and hits on a fully stripped mech pass through. Otherwise every
		/// type except flame, grab and spike armor is absorbed.
		/// </summary>
		public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
		{
			if (affectedBody == walkerBody || (isSideArmorDestroyed && isFrontArmorDestroyed && IsFrameDestroyed))
			{
				return false;
			}
			if (type != HurtType.FLAME && type != HurtType.GRAB)
			{
				return type != HurtType.SPIKE_ARMOR;
			}
			return false;
		}

		public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
		{
			// Transformation strips all three parts at once through Destroy, skipping cooldown and
			// hit points.
			if (type == HurtType.TRANSFORMATION)
			{
				Destroy();
				return;
			}
			// The legs are immune until all three parts are gone. During the cooldown only
			// machine-gun hits get through, so automatic fire keeps registering every shot.
			if ((affectedBody == walkerBody && (!isSideArmorDestroyed || !isFrontArmorDestroyed || !IsFrameDestroyed)) || (!damageCooldown.IsFinished && type != HurtType.MACHINE_GUN))
			{
				return;
			}
			if (aggressor != null && aggressor is Human && Affiliations.IsAssaultCrime(aggressor.Affiliation, Affiliation))
			{
				game.Level.Humans.JustBecomeCriminal((Human)aggressor);
			}
			if (seatsOccupied > 0)
			{
				GameObject driver = passengers[0].BaseValue;
				Human driverHuman = driver as Human;
				Human attacker = aggressor as Human;
				if (driverHuman != null && attacker != null)
				{
					driverHuman.lastAggressor = attacker;
				}
			}
			// Machine-gun damage is multiplied: 1.8× when the brain is being impersonated,
			// otherwise 2.5×. For example, 10 becomes 25.
			if (type == HurtType.MACHINE_GUN)
			{
				game.SoundSystem.PlayOneShot(position, 1f, bulletImpactSound);
				if (_HasBrain_Brain != null && _HasBrain_Brain.IsBeingImpersonated)
				{
					amount *= 1.8f;
				}
				else
				{
					amount *= 2.5f;
				}
			}
			if (currentController == mechController)
			{
				mechController.HearSound(position, 1f, false);
			}
			// The cooldown restarts even for the types that return below without dealing damage.
			damageCooldown.Set();
			if (IsDestroyed || type == HurtType.FLAME || type == HurtType.GRAB || type == HurtType.SPIKE_ARMOR)
			{
				return;
			}
			game.AllParticles.Rubble.Explode(position, 4, 4.5f, Vector2.Zero, 1f, 1f);
			game.AllParticles.Smoke.Explode(position, 1, 1.3f, Vector2.Zero, 1f, 1f);
			game.AllParticles.Sparks.Explode(position, 4, 6.4f, Vector2.Zero, 1f, 1f);
			// The sign of the force along the facing decides the armor: force pushing forward (≥
			// 0) hits side armor, and force pushing backward hits front armor. Once one armor is
			// gone, every hit goes to the other. A hit damages only one part.
			float facingDot = Vector2.Dot(force, new Vector2(direction, 0f));
			// Heavy hits subtract the part's full remaining hit points, so any one of these types
			// destroys whichever part it reaches.
			bool isHeavyHit = type == HurtType.MELEE || type == HurtType.HARPOON_PULL || type == HurtType.EXPLOSION || type == HurtType.INSTAKILL_GRID;
			if (facingDot >= 0f || isFrontArmorDestroyed)
			{
				if (!isSideArmorDestroyed)
				{
					sideArmorHP -= (isHeavyHit ? sideArmorHP : amount);
					if (sideArmorHP <= 0f)
					{
						DestroySideArmor(force * 10f);
					}
					return;
				}
			}
			if (facingDot < 0f || isSideArmorDestroyed)
			{
				if (!isFrontArmorDestroyed)
				{
					frontArmorHP -= (isHeavyHit ? frontArmorHP : amount);
					if (frontArmorHP <= 0f)
					{
						DestroyFrontArmor(force * 10f);
					}
					return;
				}
			}
			if (!isUpperFrameDestroyed)
			{
				frameHP -= (isHeavyHit ? frameHP : amount);
				if (frameHP <= 0f)
				{
					DestroyFrame(force * 10f);
				}
				return;
			}
			// The core is reached only when all three parts are gone and it still has hit points.
			// Each such hit first throws every seated passenger out.
			if (!(coreHP > 0f))
			{
				return;
			}
			for (int i = 0; i < seatsOccupied; i++)
			{
				GameObject passenger = passengers[i].BaseValue;
				Unmount(passenger);
				if (passenger != null && passenger._Character_HasCorpse)
				{
					passenger._Character_FallDown(type, force * 0.2f);
				}
			}
			// For example, with coreHP 150 and an unimpersonated brain, a machine-gun hit of 10
			// becomes 25, so six hits destroy the mech. The cooldown doesn't stop machine-gun
			// hits.
			coreHP -= (isHeavyHit ? coreHP : amount);
			if (coreHP <= 0f)
			{
				IsDestroyed = true;
				DisableBodies();
				game.AllParticles.Rubble.Explode(updateCenterPosition, 40, 4.5f, Vector2.Zero, 1f, 1f);
				game.AllParticles.Smoke.Explode(updateCenterPosition, 10, 1.3f, Vector2.Zero, 1f, 1f);
				game.AllParticles.Sparks.Explode(updateCenterPosition, 40, 6.4f, Vector2.Zero, 1f, 1f);
				game.Camera.Shake(80f, 0.2f);
			}
		}

		/// <summary>
		/// Strips front armor, side armor and upper frame with fixed pushes mirrored by facing. It
		/// leaves the core and IsDestroyed unchanged.
		/// </summary>
		public override void Destroy()
		{
			if (!isFrontArmorDestroyed)
			{
				DestroyFrontArmor(new Vector2(5 * direction, 0f));
			}
			if (!isSideArmorDestroyed)
			{
				DestroySideArmor(new Vector2(2 * direction, -4f));
			}
			if (!IsFrameDestroyed)
			{
				DestroyFrame(new Vector2(direction, -3f));
			}
		}

		/// <summary>
		/// Marks the side armor gone, zeroes its hit points and returns the body of the 32×16
		/// obstacle spawned in its place.
		/// </summary>
		private Body DestroySideArmor(Vector2 force)
		{
			isSideArmorDestroyed = true;
			sideArmorHP = 0f;
			return SpawnObstacle(sideArmorObstacleConfig, 32, 16, sideArmorOffset, force);
		}

		private Body DestroyFrontArmor(Vector2 force)
		{
			isFrontArmorDestroyed = true;
			frontArmorHP = 0f;
			return SpawnObstacle(frontArmorObstacleConfig, 16, 32, frontArmorOffset, force);
		}

		/// <summary>
		/// Removes any armor still attached before the upper frame, then exposes the passenger
		/// body, so the parts always come off in a consistent state.
		/// </summary>
		private Body DestroyFrame(Vector2 force)
		{
			if (!isSideArmorDestroyed)
			{
				DestroySideArmor(force);
			}
			if (!isFrontArmorDestroyed)
			{
				DestroyFrontArmor(force);
			}
			isUpperFrameDestroyed = true;
			passengerBody.Activate();
			frameHP = 0f;
			return SpawnObstacle(upperFrameObstacleConfig, 48, 32, Vector2.Zero, force);
		}

		/// <summary>
		/// Mirrors the part offset by facing and centers a w×h box there. For example, the side
		/// armor at facing -1 with the center at (100, 170) gives X offset 8 and a top-left corner
		/// of (92, 154).
		/// </summary>
		private Body SpawnObstacle(ObstacleConfig config, int w, int h, Vector2 position, Vector2 force)
		{
			position.X *= direction;
			Vector2 spawnPosition = walkerBody.center.Position + position + new Vector2(-w / 2, -h / 2);
			Obstacle obstacle = new Obstacle().Initialize(game, spawnPosition, w, h, 0, config, false);
			Body body = obstacle.GetBody();
			// Gives the loose piece the given force as a push, then adds it to the camera's
			// current chamber with sparks and a shake.
			obstacle.Unattach(force, body, 50f, 1.2f);
			game.Camera.CurrentChamber.AddObject(obstacle, ObjectSystemAssignMode.SORT_IMMEDIATELY, 0u);
			game.AllParticles.Sparks.Explode(spawnPosition, 40, 2f, force * 0.05f, 1f, 1f);
			game.Camera.Shake(10f, 0.5f);
			return body;
		}
	}
}
