/*
 * Grows spike sets on the monster's nodes from a charge pool and impales nearby bodies with them.
 * Activation picks random nodes, one per 40 charge, and GrowSpikes starts their life at a tiny
 * positive value. Each Update then grows the lives, eases spike tips outward, refills pairs up to
 * the charge-based count, and lets AttachBodies impale at most one body per call. Impaling spends
 * charge, sets node lives to -2 and creates AttachedSpike entries that follow the impaled part
 * until they expire. SpawnParticles turns the remaining live spikes into short-lived detached
 * spikes when the skill ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Sounds;
using Monster.Physics;
using Monster.Physics.Bodies;
using Math = System.Math;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public class SpikeArmorSkill : MonsterSkill
		{
			public SpikeArmorSkill(GameSystem game, Monster parent)
				: base(game, parent, SkillUpgradeType.ENFORCER_DEFENSIVE, true)
			{
				// This body buffer is owned by the game, and AttachBodies clears it on every exit
				// so it is empty for the next use.
				this.tmpBodies = game.mainThreadBuffers.bodies;

				this.skillOnSound = game.SoundSystem.FindSoundDescription("sounds/skills/spike_armor_on");
				this.skillOffSound = game.SoundSystem.FindSoundDescription("sounds/skills/spike_armor_off");
				this.impalementSound = game.SoundSystem.FindSoundDescription("sounds/skills/spike_armor_impalement");

				this.unlockedSprite = game.Engine.Sprites["Menu/skill_spike_armor"];
				this.spikeArmorMonsterSprites = game.Engine.Sprites["Monsters/spike_armor_monster"];
				this.spikeArmorSprites = game.Engine.Sprites["Monsters/spike_armor"];
				this.spikeArmorNodes = game.Engine.Sprites["Monsters/monster_spike_nodes"];
				this.spikeCooldown = new TimeTracker(game.Engine, 0.2f);
				this.turnOnProcess = new TimeTracker(game.Engine, 0.5f);

				this.spikes = new Spikes[maxNodes];
				this.spikesLives = new float[maxNodes];

				// Each node gets six unit normals 60° apart, rotated by i × 1.23453 rad so
				// neighbouring nodes do not line up.
				for (int i = 0; i < maxNodes; i++)
				{
					var normals = new Vector2[spikesPerNode];

					// assign spike unit normals
					for (int s = 0; s < spikesPerNode; s++)
					{
						float a = (MathHelper.TwoPi * s) / spikesPerNode + i * 1.23453f;
						normals[s] = new Vector2(MathF.Cos(a), MathF.Sin(a));
					}

					spikesLives[i] = 0.0f;

					spikes[i] = new Spikes()
					{
						normals = normals,
						positions = new Vector2[spikesPerNode],
						oldPositions = new Vector2[spikesPerNode],
					};
				}
			}


			public override void Update(Engine.Controller controller, bool trigger, bool auxTrigger)
			{
				// Losing the upgrade while the skill is active bursts the live spikes off before
				// stopping.
				if (parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_DEFENSIVE) == 0)
				{
					if (isBeingUsed)
					{
						SpawnParticles();
						StopUsing();
					}

					return;
				}

				if (IsCameraSweep())
					trigger = oldTrigger;

				if (trigger && !oldTrigger && !isBeingUsed)
				{
					if (IsAnyChargeLeft)
					{
						this.turnOnProcess.Set();
						this.UseSuccessfully();

						int aliveNodeCount = System.Math.Min(maxNodes, parent.allNodes.Count);
						// Attachment is held off for the first 10 updates after activation.
						spikesFeasibleTimeout = spikesFeasibleTimeoutFrames;

						// maximum spikes per activation
						int maxUnlockedPairs = (int)Math.Round(parent.SkillLevels.charge * 0.025f);
						aliveNodeCount = System.Math.Min(aliveNodeCount, maxUnlockedPairs);

						// The indices cover min(15, node count) nodes. After the shuffle, the
						// first aliveNodeCount of them get spikes, and the list is then cleared
						// for reuse.
						for (int i = 0, c = System.Math.Min(maxNodes, parent.allNodes.Count); i < c; i++)
							shuffledNodeIndices.Add(i);

						// shuffle in-place
						shuffledNodeIndices.Shuffle(game.Random);

						for (int i = 0; i < aliveNodeCount; i++)
							GrowSpikes(shuffledNodeIndices[i]);

						shuffledNodeIndices.Clear();

						// vibration
						game.Engine.Input.PlayVibration(VibrationCurves.spikeArmor, 0, 0);
					}
					else
						UseUnsuccessfullyNoAmmo();
				}

				var engineSystem = this.game.Engine;

				if (isBeingUsed)
				{
					int maxUnlockedPairs = (int)Math.Round(parent.SkillLevels.charge * 0.025f);

					int desiredActiveSpikePairNodes = maxUnlockedPairs;
					int activePairs = 0;
					int activeSpikes = 0;

					int nodeCount = System.Math.Min(maxNodes, parent.allNodes.Count);

					bool isGrabbing = controller != null && controller.interaction;
					Vector2 grabNormal = parent.grabAim.position.SafeNormalize();

					for (int i = 0; i < nodeCount; i++)
					{
						Spikes tentacle = spikes[i];
						float life = spikesLives[i];

						Vector2 nodePosition = parent.allNodes[i].Position;

						if (life > 0)
						{
							activePairs++;

							// Life climbs by 0.01 per update from its tiny start, so a pair
							// reaches full size after about 100 updates.
							if (life < 1)
							{
								life = Math.Min(1, life + 0.01f);
								spikesLives[i] = life;
							}

							for (int s = 0; s < spikesPerNode; s++)
							{
								// The previous tip is kept so Draw can interpolate.
								tentacle.oldPositions[s] = tentacle.positions[s];

								Vector2 normal;

								// visual mitigation of grabbing in a close direction to one or more spikes
								// makes spikes grow in centre-ish direction if aiming close to a spike to make aiming easier
								if (isGrabbing)
									normal = (grabNormal * 0.5f + tentacle.normals[s] * 0.5f).SafeNormalize();
								else
									normal = tentacle.normals[s];

								// interpolate every tentacle's position from their normal towards radial distance
								tentacle.positions[s] += ((nodePosition + normal * spikeLength) - tentacle.positions[s]) * 0.13f;

								activeSpikes++;
							}
						}
						else
							activeSpikes += spikesPerNode;
					}

					// add charge-based spikes if new ones are needed
					if (desiredActiveSpikePairNodes > activePairs)
					{
						for (int i = 0; i < nodeCount; i++)
						{
							if (spikesLives[i] <= 0)
								shuffledNodeIndices.Add(i);
						}

						shuffledNodeIndices.Shuffle(game.Random);

						int missingSpikes = desiredActiveSpikePairNodes - activePairs;

						for (int i = 0, c = Math.Min(shuffledNodeIndices.Count, missingSpikes); i < c; i++)
							GrowSpikes(shuffledNodeIndices[i]);

						shuffledNodeIndices.Clear();
					}

					// Attachment needs the cooldown finished, at least one live pair and the
					// activation delay over. Every node is tried, armored or not, because
					// whole-armor targets can be impaled from bare nodes. The cooldown is
					// rechecked for each node because an impalement sets it.
					if (spikeCooldown.IsFinished && activePairs > 0 && spikesFeasibleTimeout == 0)
					{
						// attachment logic

						for (int i = 0; i < nodeCount; i++)
						{
							// get a free duty slot of this monster
							if (spikeCooldown.IsFinished && engineSystem.dutySlots.spikeArmorUpdate.IsOnDuty())
								AttachBodies(i, activeSpikes, spikesLives[i] > 0, activePairs, isGrabbing, grabNormal);
						}
					}


					// timeout countdown
					if (spikesFeasibleTimeout > 0)
						spikesFeasibleTimeout--;

					// The skill ends when charge is gone, when the button is released after the
					// 0.5 turn-on window, or when no pair is alive.
					if (!IsAnyChargeLeft || ((!trigger && turnOnProcess.IsFinished) || activePairs == 0))
					{
						game.Engine.Input.PlayVibration(VibrationCurves.spikeArmorOff, 0, 0);

						SpawnParticles();
						StopUsing();
					}
				}

				// ATTACHED SPIKE UPDATE

				for (int i = 0, c = attachedSpikes.Count; i < c; i++)
				{
					// Detached spikes (body null) expire 0.25 after impalementTime. Impaled spikes
					// are dropped when the entity handle is invalid, when the part is no longer
					// impalable and reports itself replaceable, when the body is inactive, or 15
					// after impalement.
					var attachedSpike = attachedSpikes[i];

					if(attachedSpike.body == null)
					{
						if(attachedSpike.impalementTime + spikeDetachedLife <= engineSystem.time)
							spikesToBeRemoved.Add(i);

						continue;
					}

					bool isImpalementReplaceable;
					// This reads as !valid || (!impalable & replaceable).
					bool isImpalementLost =
						!attachedSpike.impaledEntity.IsValid
						|| !attachedSpike.impaledEntity.BaseValue._Impaleable_IsBodyPartImpalable(attachedSpike.body, out isImpalementReplaceable) & isImpalementReplaceable;

					if (isImpalementLost ||
						!attachedSpike.body.IsActive ||
						(attachedSpike.impalementTime + spikeLife <= engineSystem.time))
						spikesToBeRemoved.Add(i);
				}

				// The indices were gathered in ascending order, so removing from the end keeps the
				// earlier ones valid.
				for (int i = spikesToBeRemoved.Count - 1; i >= 0; i--)
					attachedSpikes.RemoveAt(spikesToBeRemoved[i]);

				spikesToBeRemoved.Clear();

				oldTrigger = trigger;
			}

			/// <summary>
			/// A life of 0.0001 counts as alive, but Draw scales the node sprite by almost nothing.
			/// Tips start at full length with old equal to new, so the first interpolated frame has
			/// no streak.
			/// </summary>
			private void GrowSpikes(int i)
			{
				var tentacle = spikes[i];

				spikesLives[i] = 0.0001f;

				for (int s = 0; s < 6; s++)
					tentacle.oldPositions[s] = tentacle.positions[s] = parent.allNodes[i].Position + tentacle.normals[s] * spikeLength;
			}

			public override void Draw(Engine.Controller controller, Graphics.BatchManager batches)
			{
				if (isBeingUsed)
				{
					batches.layers.BeginLayer(BatchLayer.MIDGROUND_0);
					// spriteNumber advances by seven per node: six for the spikes plus one. In a
					// live node the cosine uses the value before each increment and the sprite
					// lookup uses the value after, so node 0 draws sprites 1–6 and node 1 draws
					// 8–13.
					int spriteNumber = 0;

					int nodeCount = Math.Min(maxNodes, parent.allNodes.Count);
					for (int i = 0; i < nodeCount; i++)
					{
						Spikes tentacles = spikes[i];
						float life = spikesLives[i];

						MonsterNode node = parent.allNodes[i];
						var normal = node.ConnectionNormal;
						Vector2 pos = node.SinglePointBody.center.Interpolate(batches.lerp);

						if (life > 0)
						{
							spikeArmorNodes[i].DrawRotated(pos, normal, Color.White, life);
							for (int s = 0; s < spikesPerNode; s++)
							{
								float osc = EngineMath.QuickCos(batches.time * 2.1 + (spriteNumber++) * 1.3);
								// Spike bases bob between 0 and 8 units from the node centre, and
								// the drawn direction points from that base to the interpolated
								// tip.
								Vector2 spikePos = pos + tentacles.normals[s] * (4 + 4 * osc);
								Vector2 normalDir = Vector2.Lerp(tentacles.oldPositions[s], tentacles.positions[s], batches.lerp) - spikePos;

								spikeArmorMonsterSprites[spriteNumber].DrawRotated(spikePos, normalDir.SafeNormalize(), Color.White, (1.5f + 0.5f * osc) * life);
							}
						}
						else
							spriteNumber += spikesPerNode;

						spriteNumber++;
					}

					batches.layers.EndLayer();
				}

				if (attachedSpikes.Count > 0)
				{
					batches.layers.BeginLayer(BatchLayer.FOREGROUND_0);

					int i = 0;
					for (int c = attachedSpikes.Count; i < c; i++)
					{
						var attachedSpike = attachedSpikes[i];
						// Impaled spikes fade over 15 (1/spikeLife). Detached spikes fade over
						// 0.25 (factor 4) while sliding up to 64 units outward along their normal,
						// and they use the monster spike sprites.
						float streamLifeMultiplier = attachedSpike.body == null ? 4 : invSpikeLife;
						float life = MathHelper.Clamp(1 - (float)((batches.time - attachedSpike.impalementTime) * streamLifeMultiplier), 0, 1);
						Vector2 normal = attachedSpike.ComputedRotation();
						Vector2 pos = attachedSpike.ComputedPosition(batches.lerp);

						var sprites = spikeArmorSprites;
						if(attachedSpike.body == null)
						{
							pos += normal * 64 * (1 - life);
							sprites = spikeArmorMonsterSprites;
						}

						sprites[attachedSpike.spriteNumber].DrawRotated(pos, normal, Color.White, attachedSpike.lengthMultiplier * life);
					}

					batches.layers.EndLayer();
				}
			}

			// impales the first suitable body overlapping the node's spike range
			void AttachBodies(int node, int spriteNumber, bool isNodeArmored, int aliveCount, bool isGrabbing, Vector2 grabNormal)
			{
				// The query box is built from the node position and spikeLength, and the bucket
				// span uses the foreground layer's grid.
				AABB aabb = default;

				Vector2 pos = parent.allNodes[node].Position;
				aabb.Update(pos, spikeLength);

				var spikeAttachmentLayer = game.Level.ForegroundLayer;
				int bucketW = spikeAttachmentLayer.bucketsW;
				int bucketH = spikeAttachmentLayer.bucketsH;
				game.Physics.QueryBucketUnique(AABBUtils.GetBucketSpan(ref aabb, bucketW, bucketH), parent.alienBiomass | CollisionMask.CHARACTER | CollisionMask.RAGDOLL, tmpBodies);

				for (int i = 0, c = tmpBodies.Count; i < c; i++)
				{
					var body = tmpBodies[i];
					if (!aabb.Overlaps(body.AABB))
						continue;

					var obj = body.userData;

					// Hurtable impaleables count as monster pieces: dead ones are skipped, and
					// live ones take 6 spike damage.
					bool isMonsterPiece = (obj.interfaces & Interface.HURTABLE) == Interface.HURTABLE;

					if ((obj.interfaces & Interface.IMPALEABLE) != Interface.IMPALEABLE)
						continue;

					if (isMonsterPiece && obj._Hurtable_IsDead)
						continue;

					bool impalesEntireObject = obj._Impaleable_UsesTheWholeArmor;

					// A node without live spikes can only impale objects that take the whole
					// armor.
					if (!isNodeArmored && !impalesEntireObject)
						continue;

					// body to attach to
					int spikesToAttach = 6;

					if (impalesEntireObject)
						spikesToAttach *= System.Math.Min(4, aliveCount); // max 4 spike pairs attach to full armor

					var foundBody = obj._Impaleable_GetClosestPart(pos);

					// If the closest part is not impalable, this node's search ends here instead
					// of trying the next body.
					if (!obj._Impaleable_IsBodyPartImpalable(foundBody, out _))
					{
						tmpBodies.Clear();
						return;
					}

					Vector2 entityNormal = obj._Impaleable_GetImpalementNormal(foundBody);

					// randomize the direction of every attached spike
					for (int j = 0; j < spikesToAttach; j++)
					{
						var randomNormal = game.Random.OnUnitCircle();

						// Each spike stores its rotation relative to the part's impalement normal,
						// plus a small offset, so ComputedRotation and ComputedPosition follow the
						// part. Sprite numbers continue from the given start.
						attachedSpikes.Add(new AttachedSpike()
						{
							body = foundBody,
							impaledEntity = new Handle(obj, Interface.IMPALEABLE),
							offset = new Vector2(-randomNormal.X, randomNormal.Y) * game.Random.NextFloatRange(-4, 4), // offset in opposite direction to be like a solid object
							spriteNumber = spriteNumber++,
							impalementTime = game.Engine.time,
							lengthMultiplier = foundBody.userData is StickyBomb ? game.Random.NextFloatRange(1.0f, 2.0f) : game.Random.NextFloatRange(0.5f, 1.0f),
							relativeRotation = EngineMath.GetRelativeNormal(entityNormal, randomNormal)
						});
					}

					game.SoundSystem.PlayOneShot(foundBody.center.Position, 1f, impalementSound);

					// smoke
					game.AllParticles.Smoke.Explode(body.center.Position, 8, partialInvisibilityLevel, Vector2.Zero, new Microsoft.Xna.Framework.Color(0.2f, 0.2f, 0.2f), 1.0f, 1.0f);
					// spark
					game.AllParticles.Sparks.Explode(body.center.Position, 40, 8, Vector2.Zero, Microsoft.Xna.Framework.Color.Red, 1.0f, 1.0f);

					// push the object in the direction of the normal
					Vector2 normal = (foundBody.center.Position - pos).SafeNormalize();

					// hurt the monster and make spike armor not able to hurt anything else this frame

					if (isMonsterPiece)
						obj._Hurtable_Hurt(HurtType.SPIKE_ARMOR, parent.allNodes[node], 6f, normal * 2.5f, foundBody.center.Position, null);

					spikeCooldown.Set();

					// vibration
					game.Engine.Input.PlayVibration(VibrationCurves.spikeArmorImpale, 0, 0);

					// A whole-armor impalement spends every node: all lives go to -2 and the cost
					// is 40 per node, so 10 nodes cost 400. Otherwise only this node is spent, for
					// 40.
					if (impalesEntireObject)
					{
						// extra sparks around the impaled part
						game.AllParticles.Sparks.Explode(foundBody.center.Position + game.Random.InsideUnitCircle() * 16, 140, 8, Vector2.Zero, Microsoft.Xna.Framework.Color.Red, 1.0f, 1.0f);

						// transfers all spikes to hit entity
						int nodeCount = Math.Min(parent.allNodes.Count, maxNodes);
						for (int i2 = 0; i2 < nodeCount; i2++)
							spikesLives[i2] = -2f;

						// the cost scales with the node count
						UseCharge(40 * nodeCount);

						// spawn last-hit particles here
						SpawnParticles();
					}
					else
					{
						spikesLives[node] = -2f;

						UseCharge(40);
					}

					// At most one body is impaled per call, and the shared buffer is cleared on
					// both exits.
					tmpBodies.Clear();
					return;
				}

				tmpBodies.Clear();
			}

			/// <summary>
			/// Turns each live spike into a detached AttachedSpike at its current bobbing position
			/// with its fixed normal; Update removes these after 0.25 and Draw flings them outward.
			/// The cosine matches Draw's formula but uses engine time. The sprite counter here
			/// advances by six per live node only.
			/// </summary>
			void SpawnParticles()
			{
				int spriteNumber = 0;

				int nodeCount = Math.Min(maxNodes, parent.allNodes.Count);
				for (int i = 0; i < nodeCount; i++)
				{
					Spikes tentacles = spikes[i];

					float life = spikesLives[i];

					MonsterNode node = parent.allNodes[i];
					Vector2 pos = node.SinglePointBody.center.Position;

					if (life > 0)
					{
						for (int s = 0; s < spikesPerNode; s++)
						{
							float osc = EngineMath.QuickCos(game.Engine.time * 2.1 + (spriteNumber) * 1.3);
							Vector2 spikePos = pos + tentacles.normals[s] * (4 + 4 * osc);

							attachedSpikes.Add(new AttachedSpike()
							{
								body = null,
								impaledEntity = Handle.NULL,
								offset = spikePos,
								spriteNumber = spriteNumber++,
								impalementTime = game.Engine.time,
								lengthMultiplier = 1.5f + 0.5f * osc,
								relativeRotation = tentacles.normals[s],
							});
						}

						// shower of bloody rubble
						game.AllParticles.Rubble.Explode(node.SinglePointBody.center.Position, 12, 4.5f, Vector2.Zero, new Microsoft.Xna.Framework.Color(0.8f, 0.2f, 0.2f), 1.0f, 1.0f);
						// smoke
						game.AllParticles.Smoke.Explode(node.SinglePointBody.center.Position, 4, 0.5f, Vector2.Zero, new Microsoft.Xna.Framework.Color(0.2f, 0.2f, 0.2f), 1.0f, 1.0f);
					}
				}
			}

			/// <summary>
			/// Bursts rubble at each attached spike's uninterpolated position, then drops all of
			/// them.
			/// </summary>
			public override void Reset()
			{
				if(isBeingUsed)
					StopUsing();

				for(int i =0, c = attachedSpikes.Count; i < c; i++)
					game.AllParticles.Rubble.Explode(attachedSpikes[i].ComputedPosition(0), 12, 4.5f, Vector2.Zero, new Microsoft.Xna.Framework.Color(0.8f, 0.2f, 0.2f), 1.0f, 1.0f);

				attachedSpikes.Clear();
			}

			const int spikesFeasibleTimeoutFrames = 10;
			/// <summary>
			/// These are lifetimes in engine time: impaled spikes last 15 and detached spikes 0.25.
			/// The inverses are the fade rates used by Draw.
			/// </summary>
			const float spikeLife = 15;
			const float spikeDetachedLife = 0.25f;
			const float invSpikeLife = 1.0f / spikeLife;
			const float invSpikeDetachedLife = 1.0f / spikeDetachedLife;

			/// <summary>
			/// Only the first 15 nodes can carry spikes, and the per-node arrays are sized to this.
			/// </summary>
			const int maxNodes = 15;
			const int spikesPerNode = 6;
			const int spikeLength = 32;

			public readonly Spikes[] spikes;
			public readonly float[] spikesLives;
			bool oldTrigger;
			int spikesFeasibleTimeout;

			/// <summary>
			/// Holds both impaled spikes (body set) and detached spikes (body null, with offset as
			/// a world position).
			/// </summary>
			readonly List<AttachedSpike> attachedSpikes = new List<AttachedSpike>(spikesPerNode * maxNodes);
			readonly List<int> spikesToBeRemoved = new List<int>(spikesPerNode * maxNodes);
			readonly List<int> shuffledNodeIndices = new List<int>(maxNodes);

			readonly TimeTracker turnOnProcess;
			readonly SpriteCollection spikeArmorMonsterSprites;
			readonly SpriteCollection spikeArmorSprites;
			readonly SpriteCollection spikeArmorNodes;

			readonly List<Body> tmpBodies;
			readonly SoundDescription impalementSound;

			readonly TimeTracker spikeCooldown;

			/// <summary>
			/// A per-node spike set: fixed unit normals plus current and previous tip positions,
			/// six of each.
			/// </summary>
			public class Spikes
			{
				public Vector2[] normals;
				public Vector2[] positions;
				public Vector2[] oldPositions;
			}

			public struct AttachedSpike : IEquatable<AttachedSpike>
			{
				public Body body;
				public float lengthMultiplier;
				public Handle impaledEntity;
				public Vector2 offset;
				public int spriteNumber;
				public double impalementTime;

				public Vector2 relativeRotation;

				/// <summary>
				/// Rotates the stored relative normal by the entity's current impalement normal
				/// through complex multiplication. With no entity, the stored normal is used as is.
				/// </summary>
				public Vector2 ComputedRotation()
				{
					if(impaledEntity.BaseValue != null)
						return relativeRotation.ComplexMul(impaledEntity.BaseValue._Impaleable_GetImpalementNormal(body));
					return relativeRotation;
				}

				/// <summary>
				/// Returns the impalement point plus the offset rotated by the impalement normal.
				/// For detached spikes, the offset is already the world position.
				/// </summary>
				public Vector2 ComputedPosition(float lerp = 0)
				{
					if(impaledEntity.BaseValue != null)
						return impaledEntity.BaseValue._Impaleable_GetImpalementPosition(lerp, body) + offset.ComplexMul(impaledEntity.BaseValue._Impaleable_GetImpalementNormal(body));
					return offset;
				}

				/// <summary>
				/// Entities are compared by BaseValue reference.
				/// </summary>
				public bool Equals(AttachedSpike other)
				{
					return this.body == other.body &&
					this.lengthMultiplier == other.lengthMultiplier &&
					this.impaledEntity.BaseValue == other.impaledEntity.BaseValue &&
					this.offset == other.offset &&
					this.spriteNumber == other.spriteNumber &&
					this.impalementTime == other.impalementTime &&
					this.relativeRotation == other.relativeRotation;
				}
			}

			/// <summary>
			/// Saves the active flag and the lives of the first min(node count, 15) nodes.
			/// </summary>
			public SpikeArmorSkillData Save(DataInstances instances)
			{
				SpikeArmorSkillData data;
				data.spikesLives = new float[System.Math.Min(parent.allNodes.Count, maxNodes)];
				data.isBeingUsed = this.isBeingUsed;

				for (int i = 0; i < data.spikesLives.Length; i++)
					data.spikesLives[i] = this.spikesLives[i];

				return data;
			}

			/// <summary>
			/// Copies back as many lives as were saved, so the saved array must hold no more than
			/// 15 entries.
			/// </summary>
			public void Load(DataInstances instances, ref SpikeArmorSkillData data)
			{
				this.isBeingUsed = data.isBeingUsed;

				for (int i = 0; i < data.spikesLives.Length; i++)
					this.spikesLives[i] = data.spikesLives[i];
			}

			public struct SpikeArmorSkillData
			{
				public float[] spikesLives;
				public bool isBeingUsed;
			}
		}
	}
}
