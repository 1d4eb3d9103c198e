/*
 * Acts as a scripted input source for a sequence actor by writing the Controller's x, y, aim and
 * movement flags. Initialize must run first to build the timers and PathFollower, and SetOwner
 * supplies the actor. Follow steers a walking, climbing Human along the path. FollowFloat steers a
 * FOLLOWABLE owner using the two PID controllers from SetupController1/2. Both return true when
 * they consider the target reached or the owner is missing.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.Common;
using System;

namespace Monster.Gameplay.Sequences
{
	public class SequenceActorController : Controller
	{
		private GameSystem game;
		private TimeTracker runningCooldown;
		private TimeTracker movingCooldown;
		private TimeTracker followTimer;
		private PathFollower path;
		private PIDController controller1;
		private PIDController controller2;
		private Handle owner;
		private bool isTargetSet;
		private Vector2 target;
		public Vector2[] floaterConstraint;
		/// <summary>
		/// Counters that debounce direction changes. A reversal of x, or a change of y, only takes
		/// effect after 4 consecutive Follow calls request it.
		/// </summary>
		private int turningFrames;
		private int climbingFrames;
		/// <summary>
		/// Set to 10 by DoUtility and counted down in Update, so utilityAction stays true for 10
		/// updates.
		/// </summary>
		private int utilityFrames;

		public SequenceActorController Initialize(
			GameSystem game,
			Pathfinder pathfinder,
			Pathfinder.OnNeighborsRequest neighborRequest,
			float heuristicMultiplier = 1f,
			float crawlSpeed = 256f,
			int maxPathNodes = 1024,
			float followDelay = 1f)
		{
			this.game = game;
			followTimer = new TimeTracker(game.Engine, followDelay);
			runningCooldown = new TimeTracker(game.Engine, 1f);
			movingCooldown = new TimeTracker(game.Engine, 0.25f);
			path = new PathFollower(game, pathfinder, neighborRequest, maxPathNodes, heuristicMultiplier)
			{
				pathCrawlerSpeed = crawlSpeed
			};
			return this;
		}

		public override void DrawDebug(Graphics.BatchManager batches)
		{
			path.DrawDebug(batches);
		}

		public override void Reset()
		{
			x = 0f;
			y = 0f;
			aimX = 0f;
			aimY = 0f;
			interaction = false;
			interactionSpecial = false;
			offensiveAction = false;
			utilityAction = false;
			utilityFrames = 0;
			isMoving = false;
			isRunning = false;
			isDroppingWeapon = false;
		}

		public override void Update()
		{
			utilityAction = utilityFrames > 0;
			if (utilityFrames > 0)
			{
				utilityFrames--;
			}
		}

		public void SetupController1(float p, float i, float d)
		{
			controller1 = new PIDController(p, i, d);
		}

		public void SetupController2(float p, float i, float d)
		{
			controller2 = new PIDController(p, i, d);
		}

		public void SetOwner(GameObject owner)
		{
			this.owner = new Handle(owner);
		}

		public bool FollowFloat(float minDistance, Vector2 targetPosition, float proximity = 0f)
		{
			var ownerComponent = owner.Value;
			if (ownerComponent == null || (ownerComponent.interfaces & Interface.FOLLOWABLE) != Interface.FOLLOWABLE)
			{
				return true;
			}
			var position = ownerComponent._Followable_ChamberPosition;
			var velocity = ownerComponent._Followable_Velocity;

			var pathPoint = path.Update(position, targetPosition, 8f, 24f);
			if (proximity == 0f)
			{
				proximity = minDistance;
			}
				
			// The first call targets the owner's own position so there is no initial jump. Later
			// calls use the current path point.
			if (!isTargetSet)
			{
				isTargetSet = true;
				target = position;
			}
			else
			{
				target = pathPoint;
			}
			var targetLineMask = CollisionMask.LEVEL_SOLID;
			Vector2 targetOffset = new Vector2(30f, 0f);
			// Keeps 30 units of horizontal clearance from solid level geometry. If a wall is
			// within 30 to the right, the target moves to 30 left of the hit point; otherwise the
			// left side is checked the same way.
			if (game.Physics.Raycast(new Segment(target, target + targetOffset), targetLineMask, out var raycastResult))
			{
				target = raycastResult.point - targetOffset;
			}
			else if (game.Physics.Raycast(new Segment(target, target - targetOffset), targetLineMask, out raycastResult))
			{
				target = raycastResult.point + targetOffset;
			}

			Vector2 difference = (target - position).Clamp(3f);

			var xDiff = difference.X;
			var yDiff = difference.Y;
			isMoving = true;
			// controller1 drives x and controller2 drives y, so both must be set up before
			// FollowFloat is called.
			x = controller1.Update(xDiff);
			y = controller2.Update(yDiff);
			var trueDiff = targetPosition - position;
			// Arrival requires being within proximity (minDistance when 0 is passed), speed under
			// 0.5, and a combined PID output below 1.
			if (trueDiff.LengthSquared() < proximity * proximity && velocity.LengthSquared() < 0.25f)
			{
				trueDiff = new Vector2(x, y);
				return trueDiff.LengthSquared() < 1f;
			}

			return false;
		}

		public bool Follow(float minDist, Vector2 targetPosition, bool canRun = true)
		{
			if (!(owner.Value is Human target))
			{
				return true;
			}

			Vector2 position = target.Position;
			// Takes the larger of the remaining path length and the straight-line gap, so a short
			// straight gap through a wall does not count as close.
			float distance = Math.Max(path.GetTotalLength(), (position - targetPosition).Length());
			// Hysteresis: while moving, the actor must get under minDist to stop, but when idle,
			// anything under 1.25·minDist keeps it idle.
			bool isCloseEnough = isMoving ? distance < minDist : distance < minDist * 1.25f;
			Vector2 pathPoint = path.Update(target.Position, targetPosition, 16f, 24f);

			// After an arrival, followTimer holds the actor in place for followDelay before it may
			// move again.
			if (!followTimer.IsFinished)
			{
				isCloseEnough = true;
			}

			Vector2 vector = pathPoint - target.Position;

			const CollisionMask pathMask = CollisionMask.LEVEL_ALL;
			// Beyond 1.5·minDist the raycast is skipped. Within that range, the actor only moves
			// if line of sight to the target is blocked.
			var isEarlyOut = (target.Position - targetPosition).LengthSquared() >= minDist * minDist * 1.5f * 1.5f;
			bool isBlockedOrFar = isEarlyOut || game.Physics.Raycast(new Segment(target.Position, targetPosition), pathMask, out _);
			if (!isCloseEnough && isBlockedOrFar)
			{
				target.UpdateAISensors();
				// UpdateAISensors refreshes the flags first. Vertical moves are allowed toward a
				// side only when its matching flag is set, or freely when neither flag is set.
				bool canMoveVertically = (vector.Y > 0 && target.isBelowHuman) ||
											(vector.Y < 0 && target.isAboveHuman) ||
											(!target.isBelowHuman && !target.isAboveHuman);
				bool forceClimb = false;
				// Steps toward the path point when it is over 8 units away horizontally, or over
				// 16 vertically with any horizontal offset above 1. Otherwise the current x is
				// kept.
				var horizontalMove = Math.Abs(vector.X) > 8f || (Math.Abs(vector.Y) > 16f && Math.Abs(vector.X) > 1f) ? Math.Sign(vector.X) : this.x;
				if (horizontalMove * this.x < 0f)
				{
					this.turningFrames++;
					if (this.turningFrames >= 4)
					{
						this.turningFrames = 0;
						this.x = horizontalMove;
					}
				}
				else
				{
					this.turningFrames = 0;
					this.x = horizontalMove;
				}

				if (target.IsClimbing)
				{
					// In the middle of a ladder, horizontal input stops and climbing is forced. At
					// the top or bottom, a horizontal offset over 8 releases the ladder.
					if (!target.isOnTopOfLadder && !target.isAtBottomOfLadder)
					{
						this.x = 0f;
						forceClimb = true;
					}
					else if (Math.Abs(vector.X) > 8f)
					{
						target.IsClimbing = false;
					}
				}

				int verticalMove = (Math.Abs(vector.Y) > 16f || forceClimb) && canMoveVertically ? Math.Sign(vector.Y) : 0;
				if (verticalMove != y)
				{
					if (target.canClimb)
					{
						runningCooldown.Set();
					}
					climbingFrames++;
					if (climbingFrames >= 4)
					{
						climbingFrames = 0;
						y = verticalMove;
					}
				}
				else
				{
					climbingFrames = 0;
				}

				if (target.IsClimbing)
				{
					runningCooldown.Set();
				}
				// Running starts when the path point is not more than 16 units below and the
				// distance exceeds 250+(minDist-32), which is 282 for minDist 64.
				if (!isRunning && vector.Y < 16f && distance > 250f + (minDist - 32f))
				{
					isRunning = canRun;
				}
				// Within 200+(minDist-32), or while climbing, the one-second cooldown restarts and
				// suppresses running below.
				if (distance < 200f + (minDist - 32f) || target.IsClimbing)
				{
					runningCooldown.Set();
				}
				if (!runningCooldown.IsFinished)
				{
					isRunning = false;
				}
				isMoving = true;
				movingCooldown.Set();
				return false;
			}
			// Inputs are zeroed only when no path request is pending.
			if (!path.IsScheduled)
			{
				x = 0f;
				y = 0f;
				isMoving = false;
			}
			isRunning = false;
			// Returns true, and restarts the follow delay, only when the target is within
			// 1.5·minDist with clear line of sight.
			if (!isBlockedOrFar)
			{
				followTimer.Set();
			}
			return !isBlockedOrFar;
		}

		public void DoUtility()
		{
			utilityFrames = 10;
		}

		public void Aim(Vector2 position, Vector2 target)
		{
			aimX = target.X - position.X;
			aimY = target.Y - position.Y;
		}
	}
}
