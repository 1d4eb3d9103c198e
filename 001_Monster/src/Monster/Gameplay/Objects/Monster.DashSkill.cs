/*
 * Runs a charged melee dash for the monster. Holding the button gathers up to six nodes nearest
 * the aim, pulls them back during a windup, then launches them at the aim while collisions deal
 * damage. Update drives a per-frame counter in dashCharge through ControlDashing. DrawUI shows the
 * windup trace, Draw shows claw sprites until dashEndTime, and the collision callbacks read
 * IsDamaging. dashNodes, dashAim and dashStartTime are shared by every phase, and CleanUp strips
 * the melee flag and slows the body when the dash ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monster.Common;
using Monster.Graphics;
using Monster.Scene;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Physics.Bodies;
using Monster.Physics;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public partial class DashSkill : MonsterSkill
		{
			/// <summary>
			/// This speed is set directly on each node's velocity on every attack frame rather than
			/// added as a force.
			/// </summary>
			const float dashSpeed = 16f;
			/// <summary>
			/// These are frame thresholds for dashCharge. From 10 to 29 a release counts as an
			/// interrupted windup, at 30 the attack fires, and counting stops at 32. For example,
			/// holding from frame 0 fires on the 30th update and stops incrementing on the 32nd.
			/// </summary>
			const int initDashCharge = 0xa;
			const int attackDashCharge = 0x1e;
			const int releaseDashCharge = 0x20;
			const int maxDashCharge = 0x20;
			const int maxDashNodes = 6;

			const double dashAnimationDuration = 0.1;
			const double maxDashTime = 38d / 60d;
			/// <summary>
			/// DrawSlash starts swinging the claws this long after dashStartTime, and the swing
			/// ramps over dashAnimationDuration.
			/// </summary>
			const double attackDashTime = 0.6;

			/// <summary>
			/// Set to 1 when at least one node's DashShoot returned a positive count, otherwise 0.
			/// At 0 no launch velocity is applied.
			/// </summary>
			float dashForceMultiplier;

			/// <summary>
			/// Nodes stay unbreakable for 4 when a dash starts and for about 0.1 when it ends with
			/// resetJoints.
			/// </summary>
			private const double jointUnbreakableTimeBefore = 4d;
			private const double jointUnbreakableTimeAfter = 0.10000000149011612d;

			/// <summary>
			/// Limits wall-impact feedback to once per 0.5.
			/// </summary>
			readonly TimeTracker destructionCooloff;
			/// <summary>
			/// This is re-set on every frame while dashCharge &gt;= 0, so a new dash needs 0.5
			/// after the last active frame.
			/// </summary>
			readonly TimeTracker dashCooldown;

			/// Ability receives input at this time (change trigger/auxTrigger to respond)
			bool isTriggered;

			/// >=0: number of frames since Dash started;
			/// -1: Dash took place.
			///  0x1e: shoot command fired
			/// 0x20: fire was released
			int dashCharge = -1;

			double dashStartTime;
			double dashEndTime;
			SpriteCollection monsterClawLarge;
			SpriteCollection monsterClawSmall;
			readonly Sprite dashTrace;
			readonly Sprite dashDamage;
			Vector2 dashAim;
			/// <summary>
			/// These lists are filled in step with dashNodes, so index i refers to the same node in
			/// each. DrawUI rewrites finishPositions every frame.
			/// </summary>
			readonly List<Vector2> startPositions = new List<Vector2>(maxDashNodes);
			readonly List<Vector2> finishPositions = new List<Vector2>(maxDashNodes);
			readonly List<MonsterNode> dashNodes = new List<MonsterNode>(maxDashNodes);

			/// <summary>
			/// Starts with the non-dark claw set; ChangeClass can later swap it for the dark one.
			/// </summary>
			public DashSkill(GameSystem game, Monster parent)
							: base (game, parent, SkillUpgradeType.ENFORCER_OFFENSIVE, true)
			{
				unlockedSprite = game.Engine.Sprites["Menu/skill_punch"];
				ChangeClass(MonsterClass.ENFORCER);
				dashTrace = game.Engine.Sprites["Monsters/dash_trace"].Sprite;
				dashDamage = game.Engine.Sprites["Monsters/dash_damage"].Sprite;
				destructionCooloff = new TimeTracker(game.Engine, 0.5f);
				dashCooldown = new TimeTracker(game.Engine, 0.5f);
			}

			public override void ChangeClass(MonsterClass newClass)
			{
				// Only the FLAVOR bits are compared, so other class bits do not affect which claw
				// sprites are chosen.
				if ((newClass & MonsterClass.FLAVOR) == MonsterClass.DARK)
				{
					monsterClawLarge = game.Engine.Sprites["Monsters/monster_claw_large_dark"];
					monsterClawSmall = game.Engine.Sprites["Monsters/monster_claw_small_dark"];
				}
				else
				{
					monsterClawLarge = game.Engine.Sprites["Monsters/monster_claw_large"];
					monsterClawSmall = game.Engine.Sprites["Monsters/monster_claw_small"];
				}
			}

			private void ControlDashing(Monster parent, Controller controller, bool trigger, bool auxTrigger)
			{
				// Closes a dash once its display window has passed: it strips the melee flag,
				// halves velocities, briefly protects joints and stops the skill. This runs before
				// input handling, so a finished dash is closed before a new one can start.
				if (game.Engine.time > dashEndTime && isBeingUsed)
				{
					CleanUp(true);
					StopUsing();
					dashNodes.Clear();
				}

				// Initiate ability if it's not used
				if (trigger) // primary button pressed
				{
					// isTriggered makes starting edge-triggered, so holding the button after a
					// dash does not start another until it is released. dashCharge must also be -1
					// (idle) and the cooldown must be finished.
					if (!isTriggered && dashCharge == -0x1 && dashCooldown.IsFinished) // if ability is not actively used
					{
						dashEndTime = game.Engine.time + dashAnimationDuration;
						UseSuccessfully();
						dashCharge = 0;
						if (parent.dashSoundInstance != null)
							parent.dashSoundInstance.Stop();
						parent.dashSoundInstance.PlaySound(parent.dashSound);
						isTriggered = true;
					}
				}
				else // primary button released
				{
					isTriggered = false;
					
					// Revert action if it was interrupted
					if (dashCharge >= initDashCharge && dashCharge < attackDashCharge || dashCharge >= maxDashCharge)
					{
						if (dashCharge < maxDashCharge)
						{
							if (parent.dashSoundInstance != null)
								parent.dashSoundInstance.Stop();
							if (parent.dashFailSound != null)
								parent.dashSoundInstance.PlaySound(parent.dashFailSound);
							dashEndTime = game.Engine.time + 0.25;
						}
						dashCharge = -1;
					}
				}

				// Update ability if it's being used
				if (dashCharge >= 0)
				{
					dashCooldown.Set();
					// Gather movable nodes
					if (dashCharge == 0)
					{
						startPositions.Clear();
						finishPositions.Clear();

						// At most six nodes are kept. With 9 nodes, nodeCount is 6 and
						// RemoveRange(6, 3) drops the three farthest; with 4 nodes, RemoveRange(4,
						// 0) keeps them all.
						var nodeCount = Math.Min(parent.allNodes.Count, maxDashNodes);
						// Clear up urgent dependences and make all cargo listed below unbreakable for a while
						for (int i = 0, j = parent.allNodes.Count; i < j; ++i)
						{
							var node = parent.allNodes[i];
							node.ReleaseAllTentaclesAndAdhesives(true);
							node.MakeUnbreakableUntil(game.Engine.time + jointUnbreakableTimeBefore);
						}

						// Clears the melee flag on the previous dash's nodes before dashNodes is
						// rebuilt, and halves every node's velocity. resetJoints is false, so the
						// 4 of protection just granted is not shortened.
						CleanUp(false);

						dashNodes.Clear();
						for (int i = 0, j = parent.allNodes.Count; i < j; ++i)
							dashNodes.Add(parent.allNodes[i]);

						// Find only the closest nodes
						dashComparer.aim = parent.aim.worldPosition;
						// The shared comparer reads its aim field, so the aim must be stored
						// before sorting.
						dashNodes.Sort(dashComparer.comparison);
						dashNodes.RemoveRange(nodeCount, dashNodes.Count - nodeCount);

						// Update nodes and integrate into the skill process
						for (int i = 0, j = dashNodes.Count; i < j; ++i)
						{
							var node = dashNodes[i];
							startPositions.Add(node.Position);
							finishPositions.Add(node.Position);

							// MELEE_RECEIVER is added only for the selected nodes, and CleanUp
							// removes it again.
							node.SinglePointBody.collideWith |= CollisionMask.MELEE_RECEIVER;
							// This per-node random picks the claw side and adds to the claw length
							// in DrawSlash.
							node.dashClawsRandom = game.Random.NextFloat();
						}
						dashStartTime = game.Engine.time;
					}

					// Apply force to the selected nodes
					if (dashNodes.Count > 0 && parent.shieldCooldown.IsFinished)
					{
						if (dashCharge < attackDashCharge)
						{
							const float radius = -1f;
							dashAim = GetStandardAim(parent, controller, radius);
						}
						for (int i = 0; i < dashNodes.Count; ++i)
							dashNodes[i].AddForce((dashNodes[i].Position - dashAim).SafeNormalize() * 0.05f);
					}

					// Update the skill charge
					if (dashCharge < releaseDashCharge)
					{
						dashCharge++;

						// slow down while the shield cooldown is pending
						if (!parent.shieldCooldown.IsFinished && dashCharge >= maxCocoonCounter)
							for (int i = 0; i < dashNodes.Count; ++i)
								dashNodes[i].SinglePointBody.center.Velocity *= 0.5f;

						// Each frame below 32 pushes dashEndTime 1 ahead, so the dash cannot time
						// out mid-charge. Reaching 32 leaves 0.1, which also bounds IsDamaging and
						// the claw drawing.
						if (dashCharge == maxDashCharge) // max charge reached - start cooldown and beginning of visual fade                                            
							dashEndTime = game.Engine.time + dashAnimationDuration;
						else
							dashEndTime = game.Engine.time + 1.0;
					}

					// Fire if charged and do post(release)-charge actions
					if (dashCharge >= attackDashCharge)
					{
						// Initialize attack charge
						if (dashCharge == attackDashCharge)
						{
							// Vibrate at the start of dash
							game.Engine.Input.PlayVibration(VibrationCurves.dashNoTarget);
							var busyCount = 0;
							// Spreads the launch directions. middle = count/2 and t = (i -
							// middle)/middle, and the normalized (1-|t|, t) rotates each node's
							// away-from-aim direction by atan2(t, 1-|t|). With 6 nodes, middle is
							// 3 and t runs -1, -0.67, -0.33, 0, 0.33, 0.67, which is -90° up to
							// about +63°. With one node, middle is 0 and t is 0.
							for (int i = 0, j = dashNodes.Count, middle = j / 2; i < j; ++i)
							{
								float t = middle == 0 ? 0f : (float)(i - middle) / middle;
								busyCount += dashNodes[i].DashShoot((dashNodes[i].Position - dashAim).SafeNormalize().ComplexMul((new Vector2(1f - Math.Abs(t), t)).SafeNormalize()));
							}

							// When no node reported a shot, the launch loop below is skipped.
							if (busyCount > 0)
								dashForceMultiplier = 1f;
							else
								dashForceMultiplier = 0f;
						}

						// Apply fire (update it until it naturally fades)
						if (dashCharge <= releaseDashCharge && dashForceMultiplier > 0f)
						{
							for (int i = 0, j = dashNodes.Count; i < j; ++i)
							{
								var node = dashNodes[i];
								node.dashing = 1f;

								var velocity = (dashAim - node.Position).SafeNormalize() * dashSpeed;
								node.SinglePointBody.center.Velocity = velocity;

								// One node per physics frame emits particles, chosen by frame
								// modulo node count; for example, 6 nodes on frame 13 pick node 1.
								// Skill levels outside 2–4 emit none.
								var randomShocks = dashNodes.Count;
								if (game.Engine.CurrentPhysicsFrame % (ulong)randomShocks == (ulong)i)
								{
									Vector2 position = node.SinglePointBody.center.Position;

									var level = parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE);
									switch (level)
									{
										case 2: // puff
											game.AllParticles.Smoke.Explode(position, 1, 0.5f, Vector2.Zero, 1f, 1f);
											break;
										case 3: // sparks through a puff
										case 4:
											game.AllParticles.Smoke.Explode(position, 1, 0.5f, Vector2.Zero, 1f, 1f);
											game.AllParticles.Sparks.Explode(position, 2, 2f, Vector2.Zero, 1f, 1f);
											break;
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Releases the dash nodes' tentacles and removes MELEE_RECEIVER from them, then halves
			/// the velocity of every node of the monster. With resetJoints set, every node also
			/// becomes unbreakable until now plus jointUnbreakableTimeAfter.
			/// </summary>
			private void CleanUp(bool resetJoints)
			{
				for (int i = 0, j = dashNodes.Count; i < j; ++i)
				{
					var node = dashNodes[i];
					node.ReleaseAllTentaclesAndAdhesives(false);
					node.SinglePointBody.collideWith &= ~CollisionMask.MELEE_RECEIVER;
				}

				for (int i = 0, j = parent.allNodes.Count; i < j; ++i)
				{
					var node = parent.allNodes[i];
					node.SinglePointBody.center.Velocity *= 0.5f;
					if (resetJoints)
						node.MakeUnbreakableUntil(game.Engine.time + jointUnbreakableTimeAfter);
				}
			}

			/// <summary>
			/// Joints are re-protected only when a dash was running. Setting isTriggered makes a
			/// still-held button count as already used, so it must be released before the next
			/// dash.
			/// </summary>
			public override void Reset()
			{
				CleanUp(isBeingUsed);
				StopUsing();
				isTriggered = true;
			}

			/// <summary>
			/// fireAnimation goes from 0 to 1 over 0.1, starting 0.6 after dashStartTime; when
			/// dashCharge is -1 the start time is infinite, so it stays 0. clawVisibility is the
			/// smaller of the fade-in since the start and the fade-out before dashEndTime, each
			/// over 0.1, plus a ±0.2 sine wobble, clamped to 0..1. For example, 0.05 after the
			/// start with 1 left gives a base of 0.5.
			/// </summary>
			private void DrawSlash(Monster parent, BatchManager batches)
			{
				var time = batches.time;
				var animation = (time - dashStartTime) / maxDashTime;
				var fireAnimationStartTime = dashCharge >= 0 ? attackDashTime : double.PositiveInfinity;
				var fireAnimation = MathHelper.Clamp((float)((time - dashStartTime - fireAnimationStartTime) / dashAnimationDuration), 0f, 1f);
				var clawSpriteLarge = monsterClawLarge.Sprite;
				var velocity = parent.FollowVelocity.Length();
				var oscillation = (float)Math.Sin(time * 30d) * 0.2f;
				var clawVisibility = MathHelper.Clamp(Math.Min(
					(float)((time - dashStartTime) / dashAnimationDuration),
					(float)((dashEndTime - time) / dashAnimationDuration)) + oscillation, 0f, 1f);
				for (int i = 0, j = dashNodes.Count; i < j; ++i)
				{
					var node = dashNodes[i];

					// item "clawsRandom" affects claws/cuts only
					const float minAngle = 2.1991148f;
					// A random above 0.5 picks one side. The sign flips both the swing angle and
					// the sprite's vertical scale, so the claw is mirrored.
					var clawDirection = node.dashClawsRandom > 0.5f ? 1 : -1;
					var angle = (-MathHelper.PiOver2 + (minAngle + invMaxJarLevels * node.dashClawsRandom) * fireAnimation) * clawDirection;
					var nodeToTarget = (dashAim - node.Interpolate(batches.lerp)).SafeNormalize();
					var atan2 = MathF.Atan2(nodeToTarget.Y, nodeToTarget.X);
					// The length factor is 0.2, plus up to 0.5 from the follow speed, plus up to
					// 0.3 from the node's random. For example, speed 0.4 and random 0.5 give 0.2 +
					// 0.2 + 0.15 = 0.55.
					var len = 0.2f + Math.Min(0.5f, 0.5f * velocity) + 0.3f * node.dashClawsRandom;

					clawSpriteLarge.DrawRotated(node.Interpolate(batches.lerp), atan2 + angle, Color.White, new Vector2(clawSpriteLarge.Width, clawSpriteLarge.Height * clawDirection) * len * clawVisibility);
				}
			}

			public override void Update(Controller controller, bool trigger, bool auxTrigger)
			{
				if (parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) == 0) return; // Feature is locked

				ControlDashing(parent, controller, trigger, auxTrigger);
			}

			public override void Draw(Controller controller, BatchManager batches)
			{
				// Claws are drawn until dashEndTime, which also covers the 0.25 linger after a
				// cancelled windup.
				if (batches.time < dashEndTime) 
					DrawSlash(parent, batches);
			}

			public override void DrawUI(Controller controller, BatchManager batches)
			{
				// Runs only during the windup, frames 0–29. process = (dashCharge - 1)/30, so
				// frame 16 gives 0.5. Each trace marker slides from 96 units toward the aim back
				// onto its node and shifts from white to red. Its alpha pulses five times over the
				// windup through 0.5 - 0.5·cos(process·2π·5).
				if (dashCharge >= 0 && dashCharge < attackDashCharge) 
				{
					var camera = game.Camera;
					var aim = GetStandardAim(parent, controller, batches.lerp);
					const float dashFrames = attackDashCharge;
					var process = (dashCharge - 1) / dashFrames;
					var animation = 0.5f - 0.5f * (float)EngineMath.QuickCos(process * MathHelper.TwoPi * 5f);
					for (int i = 0, j = dashNodes.Count; i < j; ++i)
					{
						const float dashTraceLength = 96f;
						var position = dashNodes[i].Interpolate(batches.lerp);
						var direction = (aim - position).SafeNormalize();
						// finishPositions was filled with one entry per dash node at setup, so
						// index i is valid here.
						finishPositions[i] = Vector2.Lerp(position + direction * dashTraceLength, position, process);
						var color = Color.Lerp(Color.White, Color.Red, process);
						dashTrace.DrawRotated(camera.WorldToScreen(finishPositions[i]), direction, Color.Lerp(Color.Transparent, color, animation));
					}
				}
			}

			public override bool MustPreventSizeReduction => isBeingUsed;

			/// <summary>
			/// Damage is dealt only after the attack fires (frame 30 and later), while the shield
			/// cooldown is finished and before dashEndTime.
			/// </summary>
			public override bool IsDamaging => parent.shieldCooldown.IsFinished && dashCharge >= attackDashCharge && game.Engine.time <= dashEndTime;
			
			public override bool CanUseNormalMovement => !isBeingUsed;

			/// <summary>
			/// A body is damaged only if it has interface bit 2 set, affiliations allow the hit,
			/// and the segment this node swept since its last step crosses the body's box grown by
			/// 10. The reciprocal direction is precomputed for the segment test; because this is
			/// float division, a zero component becomes infinity rather than throwing.
			/// </summary>
			public override void OnBodyCollision(Body a, Body b)
			{
				if (IsDamaging)
				{
					var userObject = b.userData;

					// if object is hurtable, and it isn't the owner of this body
					const uint attackableMask = 2u;
					if (userObject != null && (userObject.interfaces & attackableMask) == attackableMask && Affiliations.CanInflictDamage(userObject, parent))
					{
						var prevPosition = a.center.OldPosition;
						var currPosition = a.center.Position;
						var direction = currPosition - prevPosition;
						var invDirection = new Vector2(1f / direction.X, 1f / direction.Y);
						var bb = b.AABB;
						bb.Extend(10f);
						if (EngineMath.SegmentFilledRectIntersection(prevPosition, currPosition, invDirection, bb.minX, bb.minY, bb.maxX, bb.maxY))
						{
							Vector2 force = (dashAim - a.center.Position).SafeNormalize() * 5f;
							// Damage is 10 per skill level, so level 3 deals 30. The target body
							// also receives a fifth of the 5-unit push toward the aim.
							userObject._Hurtable_Hurt(HurtType.MELEE, a.userData, parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) * 10, force, b.center.Position, null);
							b.AddForce(force * 0.2f);
							game.Engine.Input.PlayVibration(VibrationCurves.dash);
						}
					}
				}
			}

			public override void OnWallCollision(Body b, WallCollision wc)
			{
				// A dot product below -0.7 means the wall normal points against the dash direction
				// within about 45.6°, so only near head-on hits count. The 0.5 cooloff stops one
				// wall contact from repeating every frame.
				if (IsDamaging && Vector2.Dot(wc.normal, (dashAim - b.center.Position).SafeNormalize()) < -0.7f && destructionCooloff.IsFinished)
				{
					destructionCooloff.Set();
					DashFeedback(b, wc.normal, true);
					game.Engine.Input.PlayVibration(VibrationCurves.dash);
				}
			}

			private void DashFeedback(Body b, Vector2 normal, bool staticHit)
			{
				// dashLevel is the skill level minus one, so level 1 uses the base amounts. At
				// level 3 (dashLevel 2), 4 + dashLevel * 3 becomes 10 and 2 + dashLevel becomes 4.
				int dashLevel = parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) - 1;
				// physical feedback
				game.Camera.Shake(200f, 0.4f);
				// Effects spawn 8 units from the body centre, opposite the wall normal.
				Vector2 VFX = b.center.Position - normal * 8f;
				if (staticHit)
				{
					game.AllParticles.Rubble.Explode(VFX, 4 + dashLevel * 3, 2f + dashLevel * 1.4f, normal * (1.2f + dashLevel * 1.4f), 1f, 1f);
					game.Level.PaintExplosion(VFX, dashDamage, 10f + dashLevel * 1.2f, 32f + dashLevel * 8, 2, LevelPaintMode.FOREGROUND);
				}
				game.AllParticles.Sparks.Explode(VFX, maxSize + 10 * dashLevel, 20.3f, Vector2.Zero, 1f, 1f);
				game.AllParticles.Smoke.Explode(VFX, 2 + dashLevel, 0.3f, Vector2.Zero, 1f, 1f);
			}
		}
	}
}
