/*
 * Runs the player-controlled monster once per update and draws it. Update gathers per-node flags
 * before each node's per-frame state is reset, then handles burning, the held puzzle item, input
 * and movement, squeezing, removal of dead or detached nodes, and finally the centroid and bounds.
 * All of these steps share the node list `allNodes`, the movement root `tmpRoot`, and the scratch
 * lists `tmpNodes` and `nodesToDelete`, which are emptied again before the step that filled them
 * ends. Draw and DrawAdditive read the same nodes with the squeeze and invisibility values to
 * layer adhesives, connections, tentacles, bodies and mouths. Hurt, grid, assimilation and
 * puzzle-item events change the fields that the next Update acts on.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Monster.Engine.Input;
using Monster.SaveState;
using Monster.Gameplay.Objects.BaseObjects;

namespace Monster.Gameplay.Objects
{
    //the player controlled entity
	public partial class Monster : GameObject, ISaveable, IEquatable<Monster>
    {
        public void Update()
        {
            // A class change is applied once, when the class reported by ClassSkills differs from
            // the one last shown.
            if (displayedClass != ClassSkills.CurrentClass)
            {
                // The first time a class is shown there is nothing to animate, so every node takes
                // the new look at once. Later changes reset the nodes and start a spreading switch
                // from the root, or from the first node when there is no root.
                if (displayedClass == MonsterClass.NONE)
                {
                    UpdateClassAppearance(ClassSkills.CurrentClass);
                    for (int i = 0, count = allNodes.Count; i < count; i++)
                    {
                        allNodes[i].UpdateClassAppearance(ClassSkills.CurrentClass);
                    }
                }
                else
                {
                    UpdateClassAppearance(ClassSkills.CurrentClass);

                    for (int i = 0, count = allNodes.Count; i < count; i++)
                    {
                        allNodes[i].Reset();
                    }

                    if (allNodes.Count > 0)
                    {
                        (tmpRoot ?? allNodes[0]).ReachDelaySwitchingClass(ClassSkills.CurrentClass, 0f);
                    }
                }
                // Recording the shown class here stops this block from running again until the
                // next change.
                displayedClass = ClassSkills.CurrentClass;
            }

            // Concussion decays only while it is strictly between 0 and 5 and the hurt cooldown
            // has ended. It drops by invMaxJarLevels each update and is clamped at 0. NotifyHurt
            // zeroes any value above 5.
            if (concussion > 0f && concussion < 5f && hurtCooldown.IsFinished)
            {
                concussion = Math.Max(0f, concussion - invMaxJarLevels);
            }

            canMorphInWater = !isDead && SkillLevels.GetSkillLevel(SkillUpgradeType.MORPHING_IN_WATER) > 0;

            aim.Update();
            grabAim.Update();
            UpdateFollowVelocity();

            // These totals are rebuilt from the nodes on every update, and Control reads them
            // later in this same update.
            isTouchingWalls = false;
            swimmingNodes = 0;
            hotSpringCounter = 0;
            underwaterCounter = 0;

            int burningCount = 0;
            // Each node's flags are read before node.Reset() in the same pass, so its per-frame
            // state is used before it is cleared.
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                MonsterNode node = allNodes[i];
                if (node.IsTouchingWalls)
                {
                    isTouchingWalls = true;
                }
                if (node.Burner.isBurning)
                {
                    burningCount++;
                }
                if (node.IsMorphingInWater)
                {
                    swimmingNodes++;
                }
                if (node.IsSubmerged)
                {
                    underwaterCounter++;
                }
                node.Reset();
            }

            ProcessBurning(burningCount);
            // While any concussion remains, ClassSkills is told about the hurt on every update,
            // not only on the update when the hit landed.
            if (concussion > 0f)
            {
                ClassSkills.OnHurt();
            }

			PuzzleItem heldItem = heldPuzzleItem.Value;
			if (heldItem != null)
			{
				heldItem.UpdateInMonster(this);
			}

            // Input runs after the node flags are gathered, because it uses isTouchingWalls and
            // swimmingNodes. It runs before splitting, so nodes removed this update were still
            // able to move.
            Control();

            ProcessSqueeze();
            SplitByDamage();

            // The centroid and bounds are computed after SplitByDamage, so they cover only the
            // nodes that survived. The sound instances below then follow this new position.
            UpdatePositionAndAABB();

            vocalInstance.Update(currentPosition, followVelocity);
            dashSoundInstance.Update(currentPosition, followVelocity);

            // InstakillGrid sets this counter to 120. Each update it drops by one and, when the
            // random roll passes, plays the hurt sound and jolts every node by 6 in a random
            // direction. On the update it reaches zero, every node is told to die.
            if (isElectrocutedByGrid > 0)
            {
                isElectrocutedByGrid--;
                // The pattern match requires a node to be returned before the random roll is even
                // tested.
                if (allNodes.GetRandom(game.Random) is MonsterNode node && game.Random.NextFloat() > invisibilityThreshold)
                {
                    vocalInstance.PlaySound(hurtSound);
                    for (int i = 0, count = allNodes.Count; i < count; i++)
                    {
                        allNodes[i].AddForce(game.Random.OnUnitCircle() * 6f);
                    }
                }
                if (isElectrocutedByGrid == 0)
                {
                    for (int i = 0, count = allNodes.Count; i < count; i++)
                    {
                        allNodes[i].Die();
                    }
                }
            }

            // When no nodes are left, the monster object itself is removed.
            if (allNodes.Count == 0)
            {
                KillMe(false);
            }
        }

        private void UpdatePositionAndAABB()
        {
            // While the squeeze target is fully set, the monster sits at the squeeze point with a
            // fixed bounds of size 8. Otherwise the position is the mean of the node positions and
            // the bounds enclose every node body.
            aabb.Clear();

            if (squeezing.target == 1f)
            {
                currentPosition = squeezingTargetPosition;
                aabb.Update(currentPosition, 8f);
                return;
            }

            currentPosition = Vector2.Zero;

            // Example: nodes at (0,0), (4,0) and (2,6) sum to (6,6), and dividing by 3 gives
            // (2,2). With no nodes the position stays Vector2.Zero and the division is skipped.
            int count = allNodes.Count;
            for (int i = 0; i < count; i++)
            {
                MonsterNode node = allNodes[i];
                aabb.UpdateAdd(node.SinglePointBody.AABB);
                currentPosition += node.Position;
            }
            if (count != 0)
            {
                currentPosition /= count;
            }
        }

        /// <summary>
        /// Attempts to adjust the burn buildup, and returns true if the monster is burning.
        /// </summary>
        public bool TryBurning()
        {
            // The skill level is capped at the last index of the resistance table. With a 4-entry
            // table and skill level 6, entry 3 is used.
            int burningResistanceLevel = Math.Min(GameplayConstants.monsterBurnBuildupResistancePerLevel.Length - 1, SkillLevels.GetSkillLevel(SkillUpgradeType.FIRE_RESISTANCE));
            float burnResistance = GameplayConstants.monsterBurnBuildupResistancePerLevel[burningResistanceLevel];

            // Every flame contact restarts the fire cooldown. ProcessBurning clears the buildup
            // only after this cooldown runs out with no new contact.
            fireCooldown.Set();

            // isFlameDeflected limits the buildup to one increase per update, however many flames
            // touch the monster. ProcessBurning clears the flag on each update.
            if (!isFlameDeflected)
            {
                burnBuildup += 1f * burnResistance;
                isFlameDeflected = true;
            }
            // The caller is told the monster burns once the accumulated buildup reaches 1.
            // Example: at resistance 0.25 this takes four updates with contact.
            if (burnBuildup >= 1f)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the monster invulnerable as if it was squeezing.
        /// </summary>
        public void SetInvulnerable()
        {
            // ProcessSqueeze sets the same invulnerability on every update while a squeeze is
            // active.
            invulnerability.Set();
        }

        private void ProcessBurning(int burningCount)
        {
            // burningCount comes from Update's pass over the nodes, which happens before they are
            // reset.
            isBurning = burningCount != 0;
            isFlameDeflected = false;

            if (fireCooldown.IsFinished)
            {
                burnBuildup = 0f;
            }

            if (burningCount > 0)
            {
                int burningResistanceLevel = Math.Min(GameplayConstants.monsterBurnResistancePerLevel.Length - 1, SkillLevels.GetSkillLevel(SkillUpgradeType.FIRE_RESISTANCE));
                float burnResistance = GameplayConstants.monsterBurnResistancePerLevel[burningResistanceLevel];

                // The burn counter grows by the resistance factor on each update in which any node
                // burns. Example: with a factor of 1 it passes 120 on the 121st update. At that
                // point it restarts, fire may spread, and one node is destroyed.
                burning += 1f * burnResistance;
                if (burning > 120f)
                {
                    burning = 0f;

					// Fire spreads only while some nodes are still unburnt. The burning nodes are
					// first copied into tmpNodes, so the list being read is not changed by
					// SpreadFire.
					if (burningCount < allNodes.Count) //not all nodes are burning
                    {
                        tmpNodes.Clear();
                        for (int i = 0, count = allNodes.Count; i < count; i++)
                        {
                            MonsterNode node = allNodes[i];
                            if (node.IsBurning)
                            {
                                tmpNodes.Add(node);
                            }
                        }
                        for (int i = 0, count = tmpNodes.Count; i < count; i++)
                        {
                            tmpNodes[i].SpreadFire();
                        }
                        tmpNodes.Clear();
                    }

                    //destroy the node that started burning first
                    double lastTime = double.PositiveInfinity;
                    // The scan keeps the burning node with the smallest LastBurnTime. With no
                    // burning node, nothing is destroyed.
                    MonsterNode minTimeNode = null;
                    for (int i = 0, count = allNodes.Count; i < count; i++)
                    {
                        MonsterNode node = allNodes[i];
                        if (node.IsBurning && node.Burner.LastBurnTime < lastTime)
                        {
                            minTimeNode = node;
                            lastTime = node.Burner.LastBurnTime;
                        }
                    }
                    if (minTimeNode != null)
                    {
                        minTimeNode.Die();
                    }
                }
            }
            else
            {
                // The counter restarts whenever no node burns, so the 120 threshold has to be
                // crossed by burning without a break.
                burning = 0f;
            }
        }

        private void ProcessSqueeze()
        {
            // The value from before the step is kept so the update on which the squeeze returns to
            // zero can be detected below.
            float oldSqueezing = squeezing.current;
            squeezing.ProcessLinearInUpdate();

            if (squeezing.current != 0f)
            {
                invulnerability.Set();

                // The auto-unsqueeze countdown runs only while the squeeze is both fully reached
                // and fully targeted. When it hits zero, Unsqueeze is called toward
                // autoUnsqueezePosition.
                if (autoUnsqueeze > 0 && squeezing.current == 1f && squeezing.target == 1f)
                {
                    if (--autoUnsqueeze == 0)
                    {
                        Unsqueeze(autoUnsqueezePosition, 1.4f);
                    }
                }

                // Each node scales to 1 − current, clamped to its own band of width 1/count.
                // Example: with 4 nodes and current 0.6, the value 0.4 clamps to 0.25, 0.4, 0.5
                // and 0.75. With current 1, the scales fall to each band's lower bound: 0, 0.25,
                // 0.5 and 0.75.
                float scaleStep = 1f / allNodes.Count;
                for (int i = 0, count = allNodes.Count; i < count; i++)
                {
                    float localScale = EngineMath.Clamp(1f - squeezing.current, i * scaleStep, (i + 1) * scaleStep);
                    MonsterNode node = allNodes[i];
                    SinglePointBody body = node.SinglePointBody;
                    // A zero target means the squeeze is being released, so the squeeze collision
                    // flag is restored. Otherwise the flag is removed and the body is pulled
                    // toward the squeeze point by a fraction that grows with the current squeeze.
                    if (squeezing.target == 0f)
                    {
                        body.collideWith |= CollisionMask.PLAYER_SQUEEZE;
                    }
                    else if (squeezing.target != 0f)
                    {
                        if (body.IsActive)
                        {
                            body.RemoveReferences();
                        }
                        body.collideWith &= ~CollisionMask.PLAYER_SQUEEZE;

                        body.center.Position += (squeezingTargetPosition - body.center.Position) * invMaxJarLevels * squeezing.current;
                    }

                    // While squeezed, the bodies ignore gravity, and their force and velocity are
                    // scaled down by the node's scale. Tentacles and adhesives are released, and
                    // the node stays unbreakable for two seconds past the current engine time.
                    body.center.gravityMultiplier = 0f;
                    body.center.OldPosition = body.center.Position;
                    body.center.Force *= localScale;
                    body.center.Velocity *= localScale;

                    body.sponge = localScale * 0.8f;
                    body.repel = localScale * 0.5f;

                    node.scale = localScale;
                    node.ReleaseAllTentaclesAndAdhesives(false);
                    node.MakeUnbreakableUntil(game.Engine.time + 2.0);
                    node.SqueezeShoot(localScale * (1f - squeezing.current));
                }
            }

            // This runs only on the update the squeeze finishes. It restores full scale, gravity,
            // the squeeze collision flag, and the sponge and repel values of 0.8 and 0.5, which
            // are the values at scale 1 above.
            if (squeezing.current == 0f && oldSqueezing != 0f)
            {
                for (int i = 0, count = allNodes.Count; i < count; i++)
                {
                    SinglePointBody body = allNodes[i].SinglePointBody;
                    allNodes[i].scale = 1f;
                    body.collideWith |= CollisionMask.PLAYER_SQUEEZE;
                    body.center.gravityMultiplier = 1f;
                    body.sponge = 0.8f;
                    body.repel = 0.5f;
                }
            }
        }

        private void SplitByDamage()
        {
            // When ClassSkills forbids size reduction, no node is removed this update, but the
            // scratch lists are still cleared at the end.
            if (!ClassSkills.MustPreventSizeReduction)
            {
                bool mustReferenceChange = false, isBurning = false;
                Handle<GameObject> agressor = Handle<GameObject>.NULL;
                Vector2 rootCenter = tmpRoot != null ? tmpRoot.Position : currentPosition;
                int initialCount = allNodes.Count, splitCount = 0;

                // The loop runs from the end, so indices enter nodesToDelete in descending order.
                // RemoveAt later takes them in that order, and each removal leaves the indices
                // still waiting to be removed unchanged.
                for (int i = initialCount - 1; i >= 0; i--)
                {
                    MonsterNode node = allNodes[i];

                    // The first burning node found gives the aggressor. That aggressor re-ignites
                    // a random survivor if the monster loses size.
                    if (!isBurning && node.IsBurning)
                    {
                        isBurning = true;
                        agressor = new Handle<GameObject>(node.Burner.Aggressor);
                    }

                    // Dead nodes are removed for good. Their neighbours are joined to each other,
                    // a death swarm spawns unless the whole monster is dead, and the node is given
                    // back to the manager's pending pool.
                    if (node._Hurtable_IsDead)
                    {
                        if (tmpRoot == node)
                        {
                            mustReferenceChange = true;
                        }
                        nodesToDelete.Add(i);
                        node.ConnectAdjacentTogether();
						if (!isDead)
						{
							manager.SpawnDeathWormSwarm(node.Position);
						}
						manager.PendingNodes.Free(node);

                        splitCount++;
                    }
                    else if (!node.IsReached)
                    {
                        if (tmpRoot == node)
                        {
                            mustReferenceChange = true;
                        }
                        nodesToDelete.Add(i);

                        if (node.parent == this)
                        {
                            tmpNodes.Add(node);
                        }
                    }
                }

                int nodesToDeleteCount = nodesToDelete.Count;
                if (nodesToDeleteCount > 0)
                {
                    for (int i = 0; i < nodesToDeleteCount; i++)
                    {
                        int idx = nodesToDelete[i];
                        if (allNodes[idx] == tmpRoot)
                        {
                            tmpRoot = null;
                        }
                        allNodes.RemoveAt(idx);
                    }
                }

                // The root is chosen again at random only when the old root was among the removed
                // nodes.
                if (mustReferenceChange)
                {
                    ChangeTmpRoot();
                }

                // Reattached nodes are teleported onto the anchor with a tiny random offset, so
                // they don't all share one exact point. The first one attaches to the current root
                // and each later one to the one before it, forming a chain. If there is no root,
                // the first of them becomes the root.
                if (tmpNodes.Count > 0)
                {
                    MonsterNode autoAttach = tmpRoot;
                    Vector2 anchor = tmpRoot != null ? tmpRoot.Position : rootCenter;
                    for (int i = 0, count = tmpNodes.Count; i < count; i++)
                    {
                        MonsterNode node = tmpNodes[i];
                        manager.SpawnDeathWormSwarm(node.Position, this);
						node.DisconnectAll();
						node.SinglePointBody.TeleportTo(anchor + game.Random.OnUnitCircle() * 0.001f);
                        node.OnRevive();
                        AddExistingNode(node, autoAttach);
                        if (tmpRoot == null)
                        {
                            tmpRoot = node;
                        }
                        autoAttach = node;
                    }
                }

                // Only a net loss in node count reports a size change to ClassSkills. The fire is
                // passed on only if at least one node survived.
                if (allNodes.Count < initialCount)
                {
                    ClassSkills.DetectClassChange(MonsterSizeChangeMode.DAMAGE, PlayerManager.NodeResource.HIVE);
                    if (isBurning && allNodes.Count > 0)
                    {
                        allNodes.GetRandom(game.Random).Burner.Burn(agressor.Value);
                    }
                }
            }

            // Both scratch lists are shared with other steps, so they are emptied on every path.
            nodesToDelete.Clear();
            tmpNodes.Clear();
        }

        public Vector2 GetPropelDirection()
        {
            // The direction is the raw controller stick while moving, and zero with no controller
            // or when the stick is idle.
            return controller != null && controller.isMoving? new Vector2(controller.x, controller.y) : Vector2.Zero;
        }

        public void Die()
        {
            // This flags the whole monster as dead. Draw then switches to the cocoon look, whose
            // progress starts from the reset counter.
            isDead = true;
            cocoonCounter = 0;

            alienBiomass = CollisionMask.PROPEL_DEAD | CollisionMask.INTERACTIVE;
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                MonsterNode node = allNodes[i];
                node.ResetAllTentacles();
                node.UpdateDeadStatus();
            }
        }

        public void PutOutFire()
        {
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].PutOutFire();
            }
        }

        public bool WantsToPerformExternalInteraction(LocToken token, GameObject interactor = null)
        {
            // The HUD interactor is cleared on every call. It is set again below only when the
            // interactor's interface mask has the tested bit.
            manager.HUD.interactor = Handle.NULL;
            // A token with index 0 is replaced by the generic interaction text.
            if (token.index == 0)
            {
                token = PlayerLocalization.INTERACTION_UNSPECIFIED;
            }
            if (manager.Impersonation.IsImpersonating)
            {
                return false;
            }
            if (controller != null)
            {
                hintTimeout.Set();
                manager.HUD.interactionToken = token;
                if (interactor != null && (interactor.interfaces & 0x80000u) == 0x80000u)
                {
                    manager.HUD.interactor = new Handle(interactor);
                }
                // The hint is shown whenever a controller exists. The interaction happens only
                // when the special interaction input is held and the monster is not squeezing.
                return !IsSqueezing && controller.interactionSpecial;
            }
            return false;
        }

        public void OnChamberActivate()
        {
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].OnChamberActivate();
            }
        }

        public bool IsBodyManipulatedBySkill(Body b)
        {
            return ClassSkills.IsBodyManipulatedBySkill(b);
        }

        public void UngrabWithUserData(GameObject userData)
        {
            // A null argument is ignored, so the nodes are never asked to release on null.
            if (userData == null)
            {
                return;
            }
            for (int i = 0; i < allNodes.Count; i++)
            {
                allNodes[i].UngrabWithUserData(userData);
            }
        }

        private void Control()
        {
            // Per-node effort falls as the monster grows, capped at 1. Example: 10 nodes give
            // 1/0.7 ≈ 1.43, capped to 1. 20 nodes give 1/1.4 ≈ 0.71. With no nodes the division
            // gives infinity, which the Min turns into 1.
            float invNodes = Math.Min(1f, 1f / ((float)allNodes.Count * 0.07f));
            bool canControlTentaclesAndAdhesives = ClassSkills.CanUseNormalMovement;
            // A squeeze that is only targeted, and not yet under way, already counts as squeezed
            // and disables movement.
            bool isSqueezed = squeezing.current != 0f || squeezing.target != 0f;
            
            ClassSkills.UpdateBowelAttachments();
            isSneaking = false;

            isImpersonating = manager.Impersonation.IsImpersonating && manager.IsPlayer(this);
            if (isImpersonating || isInJar != 0 || isElectrocutedByGrid > 0)
            {
                //movement is basically off during impersonation and jars
                ClassSkills.ImpersonationSkill.UpdateDuringImpersonation();

                // Even with movement off, the root keeps updating so the body stays connected.
                if (tmpRoot != null)
                {
                    tmpRoot.Update(invNodes, canControlTentaclesAndAdhesives);
                }

                // Only a new press of movement, going from idle to moving, tries to break the jar.
                // Success unsqueezes the monster and clears the jar state. A failed attempt lowers
                // isInJar but never below 1.
                if (isInJar != 0 && controller != null) //stuck in jar
                {
                    bool wasmoving = controller.isMoving;
                    controller.Update();
                    if (!wasmoving && controller.isMoving)
                    {
                        if (BreakJar())
                        {
                            Unsqueeze();
                            isInJar = 0;
                            return;
                        }
                        if (isInJar > 1)
                        {
                            isInJar--;
                        }
                    }
                }
                return;
            }

            // Without a controller, or once dead, the monster only updates its root and skills. A
            // controller can still switch to another player, stepping backward when the utility
            // action is held.
            if (controller == null || isDead)
            {
                if (tmpRoot != null)
                {
                    tmpRoot.Update(invNodes, canControlTentaclesAndAdhesives);
                }

                if (controller != null)
                {
                    controller.Update();
                    if (controller.isSwitching)
                    {
                        manager.ChooseNextPlayer(this, controller.utilityAction ? -1 : 1);
                    }
                }

                ClassSkills.Update(controller);
                return;
            }

            controller.Update();

            isSneaking = invisibility.target == 1f;

			bool isTadpole = IsTadpole;

			MonsterNode eatingNode = ClassSkills.GetEatingNode(tmpRoot);

			// Both aims start from the eating node when ClassSkills reports one, and from the
			// centroid otherwise.
			Vector2 aimOrigin = eatingNode != null ? eatingNode.Position : currentPosition;
			grabAim.UpdateAim(aimOrigin, controller.aimX, controller.aimY, controller.IsAimMode(ControllerAimMode.ATTACHED_AIM));
			aim.UpdateAim(aimOrigin, controller.x, controller.y, controller.IsAimMode(ControllerAimMode.ATTACHED_MOVEMENT));

            if (!isSqueezed)
            {
                ClassSkills.Update(controller);
            }

            if (controller == null)
            {
                return;
            }

            float controlSpeed = controller.isMoving ? aim.position.Length() : 0f;

            if (isSqueezed)
            {
                controlSpeed = 0f;
            }

			// Rotation gives each node a sideways force around the centroid. The spin rate is the
			// aim change projected on the aim's perpendicular, clamped to ±0.0125. The lever arm
			// is capped at 16, so a node 30 units out is pushed as if it were 16 units out.
			if (controller.isRotating)
			{
				Vector2 center = currentPosition;
				Vector2 delta = aim.Delta;
				Vector2 hand = new Vector2(-aim.position.Y, aim.position.X);
				float aimLen = aim.position.Length();
				if (aimLen > 0)
				{
					float w = MathHelper.Clamp(0.15f * Vector2.Dot(hand, delta) / aimLen, -0.0125f, 0.0125f);
					for (int i = 0, count = allNodes.Count; i < count; i++)
					{
                        MonsterNode node = allNodes[i];
                        Vector2 dir = node.Position - center;
						float len = dir.Length();
						if (len > 0)
						{
							Vector2 normal = new Vector2(-dir.Y, dir.X) / len * Math.Min(16f, len);
							node.AddForce(normal * w);
						}
					}
				}
			}

			Vector2 movementAimTarget = aim.worldPosition;
			if (tmpRoot != null)
            {
				movementAimTarget = tmpRoot.Position;
            }

			Vector2 actualMovementAim;
			// With attached aim, the movement target is 150 units along the stick, measured from
			// the root. Otherwise it is the aim's world position.
			if (!controller.IsAimMode(ControllerAimMode.ATTACHED_AIM))
			{
				actualMovementAim = aim.worldPosition;
			}
			else
			{
                actualMovementAim = aim.position * 150f + movementAimTarget;
            }

            // The root is chosen again only when it is missing or the root-change cooldown has
            // ended, which stops it from switching on every update.
            if (tmpRoot == null || rootChange.IsFinished)
            {
                ChangeTmpRoot(actualMovementAim);
                movementAimTarget = tmpRoot.Position;
            }

            bool visibleMovementAim = false;
			// A solid wall on the line to the target moves the target to just in front of the hit
			// point, one normal length off the wall.
			if (game.Physics.Raycast(new Segment(movementAimTarget, actualMovementAim), CollisionMask.LEVEL_SOLID, out RaycastResult raycast))
			{
                actualMovementAim = raycast.point + raycast.normal;
                visibleMovementAim = true;
            }

            // Near a chamber with no wall hit, the target is pushed 2000 units along the chamber
            // normal. Moving then picks a new root and forces full speed.
            if (game.Camera.CurrentChamber != null && !visibleMovementAim && aim.nearChamber)
            {
                actualMovementAim = movementAimTarget + aim.chamberNormal * 2000f;
			    if (controller.isMoving)
			    {
				    ChangeTmpRoot(actualMovementAim);
				    controlSpeed = 1;
                }
            }

            if (controlSpeed > 0 & canControlTentaclesAndAdhesives)
            {
				// Sneaking halves the speed after the size scaling is applied.
				controlSpeed = ScaleValueBySize(controlSpeed, controlSpeed * 0.5f);

                if (isSneaking)
                {
                    controlSpeed *= 0.5f;
                }

				tmpRoot.ReachPropelling(tmpRoot, actualMovementAim, controlSpeed, invNodes, true, isTouchingWalls);

                //splash sound for swimmging
                if (controlSpeed > invMaxJarLevels && swimmingNodes > 0 && swimCooldown.IsFinished)
                {
                    // The splash plays only while speed is above invMaxJarLevels and some node
                    // swims. Its volume grows with the excess over that threshold, and the swim
                    // cooldown limits how often it repeats.
                    game.SoundSystem.PlayOneShot(currentPosition, (controlSpeed - invMaxJarLevels) * partialInvisibilityLevel, swimSound);
                    swimCooldown.Set();
                }
            }
			else
            {
                tmpRoot.Update(invNodes, canControlTentaclesAndAdhesives);
            }

            if (!isDead && splitCooldown.IsFinished)
            {
				if (controller.splitAction)
				{
					ClassSkills.GrabSkill.DisableEating();
				}
 			}

			// More than half the nodes must be in a hot spring. With 7 nodes, 7 >> 1 is 3, so 4
			// are needed.
			if (hotSpringCounter > (allNodes.Count >> 1) && splitCooldown.IsFinished)
			{
				MonsterClass oldClass = ClassSkills.CurrentClass;
				hintTimeout.Set();
				manager.HUD.interactionToken = PlayerLocalization.INTERACTION_DEPOSIT_BIOMASS;
				manager.HUD.interactor = Handle.NULL;
				// Confirming creates a cocoon at the centroid. A class above INFILTRATOR, with the
				// flavor bits masked off, steps down one class and keeps its health. Any other
				// class squeezes into the cocoon and impersonates it.
				if (controller.interactionSpecial)
				{
					splitCooldown.Set();

					Cocoon cocoon = game.Level.Cocoons.CreateCocoon(currentPosition);

					if ((ClassSkills.CurrentClass & MonsterClass.NO_FLAVOR) > MonsterClass.INFILTRATOR)
					{
						ChangeClass(oldClass - 1, PlayerManager.NodeResource.NONE, 0, MonsterSizeChange.MAINTAIN_HEALTH);
					}
					else
					{
						SqueezeTo(currentPosition, -1f, 1.4f, true);
						cocoon.Impersonate();
					}
				}
			}

			if (controller.isSwitching)
			{
				manager.ChooseNextPlayer(this, controller.isSneaking ? -1 : 1);
			}
        }

        private void UltimateImpersonation()
        {
			// The two vertical raycasts of 16 units each move the point by −16 or +16 on y,
			// depending on which ray hits. When both rays hit, the two moves cancel out.
			Vector2 p = tmpRoot != null ? tmpRoot.Position : currentPosition;
			Vector2 move = Vector2.Zero;
            if (game.Physics.Raycast(new Segment(p - new Vector2(0f, 16f), p + new Vector2(0f, 16f)), out _))
            {
				move -= new Vector2(0f, 16f);
			}
			if (game.Physics.Raycast(new Segment(p + new Vector2(0f, 16f), p - new Vector2(0f, 16f)), out _))
            {
				move += new Vector2(0f, 16f);
			}

			p += move;
			Vector2 h = p + new Vector2(0f, 16f);

            // The spawned human starts disabled at 16 units along y from the point. The manager
            // takes control of it while the monster squeezes into the point at a sweep speed of
            // 0.2.
            Human human = game.Level.Humans.GetNewHuman(h, new HumanConfig()
			{
				color = 0.11f, armor = ArmorType.NONE, isScientist = true, model = 0, propAction = PropActionType.NONE,
				facingDirection = 1
			});
            human.SetEnabled(false);

			manager.Control(new Handle(human));

			squeezingTargetPosition = p;
			squeezing.sweepSpeed = 0.2f;
			manager.Impersonation.UltimateImpersonationMorph(squeezingTargetPosition);
        }

        private void ChangeTmpRoot()
        {
            MonsterNode tmp = tmpRoot;
			// A random surviving node becomes the root. The root-change cooldown restarts only
			// when the root actually changes.
			tmpRoot = allNodes.GetRandom(game.Random);
            if (tmp != tmpRoot)
            {
                rootChange.Set();
            }
        }

        private void ChangeTmpRoot(Vector2 aimPos)
        {
            MonsterNode tmp = tmpRoot;
            // The node nearest the aim position becomes the root. As above, the cooldown restarts
            // only when the root changes.
            tmpRoot = GetMovementNode(aimPos);
            if (tmp != tmpRoot)
            {
                rootChange.Set();
            }
        }

        private MonsterNode GetMovementNode(Vector2 aimPos, bool preferDirect = true)
        {
            // Two winners are tracked: the overall nearest node, and the best node under the rule
            // that a clear line beats a blocked one, with ties going to the closer node.
            float smallestDistance = float.PositiveInfinity, smallestDirectDistance = float.PositiveInfinity;
            bool bestLineBlocked = true;
            MonsterNode minDist = null, minDirect = null;
            bool isLineBlocked = false;
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                MonsterNode node = allNodes[i];
                float dist = node.GetSqrDistanceFromPos(aimPos, preferDirect, out isLineBlocked);
                if (dist < smallestDistance)
                {
                    smallestDistance = dist;
                    minDist = node;
                }
                if (preferDirect)
                {
                    if (bestLineBlocked == isLineBlocked && dist < smallestDirectDistance || (bestLineBlocked && !isLineBlocked))
                    {
                        bestLineBlocked = isLineBlocked;
                        smallestDirectDistance = dist;
                        minDirect = node;
                    }
                }
            }
            if (preferDirect)
            {
                // If the overall nearest differs from the best line node and no solid wall lies
                // between them, the nearest is returned. Otherwise the best line node is used,
                // falling back to the nearest.
                if (minDist != null && minDirect != null && minDist != minDirect && !game.Physics.Raycast(new Segment(minDist.Position, minDirect.Position), CollisionMask.LEVEL_SOLID, out _))
                {
                    return minDist;
                }
                return minDirect ?? minDist;
            }
            return minDist;
        }

		private MonsterNode GetGrabbingNode(Vector2 aimPos, bool performRaycast)
		{
			// With no nodes the method returns null.
			float smallestDistance = float.PositiveInfinity;
			bool bestLineBlocked = true;
			MonsterNode minDist = null;
			bool isLineBlocked = false;
			for (int i = 0, count = allNodes.Count; i < count; i++)
			{
				MonsterNode node = allNodes[i];
				float dist = node.GetSqrDistanceFromPos(aimPos, performRaycast, out isLineBlocked);
				// A node with a clear line to the aim replaces any blocked one. Blocked nodes are
				// taken, nearest first, only while no clear node has been seen. Once a clear node
				// is found, only closer clear nodes replace it.
				if ((bestLineBlocked == isLineBlocked && dist < smallestDistance) || (bestLineBlocked && !isLineBlocked))
				{
					bestLineBlocked = isLineBlocked;
					smallestDistance = dist;
					minDist = node;
				}
			}
			return minDist;
		}

		private bool BreakJar()
		{
			// With no interactive body at the centroid, the jar counts as broken. A body that is
			// not an UpgradeContainer also counts as broken. Otherwise SpawnBreak decides the
			// result.
			Body c = game.Physics.IsPointObscured(currentPosition, CollisionMask.INTERACTIVE);
			if (c == null)
			{
				return true;
			}
			UpgradeContainer script = c.userData as UpgradeContainer;
			return (script == null || script.SpawnBreak());
		}

        //puzzle items
        public void EatPuzzleItem(PuzzleItem item)
        {
            // Only one item can be held. While an item is already held, a new one is ignored and
            // is not eaten.
            if (item == null)
            {
                return;
            }

            if (heldPuzzleItem.Value == null)
            {
                item.BeEaten(this);
                heldPuzzleItem = new Handle<PuzzleItem>(item);
            }
        }

        public void ThrowUpPuzzleItem(Vector2 position, Vector2 direction)
        {
            // Throwing clears the handle, so another item can be eaten afterward.
            if (heldPuzzleItem.Value != null)
            {
                heldPuzzleItem.Value.BeThrownUp(this, position, direction);
                heldPuzzleItem = Handle<PuzzleItem>.NULL;
            }
        }

        //monstery stuff
        public void Assimilate(Monster other)
        {
            // A dead monster cannot be absorbed into another.
            if (isDead)
            {
                return;
            }

            // Bowel attachments are removed from both monsters before any node changes owner.
            other.ClassSkills.RemoveBowelAttachments();
            ClassSkills.RemoveBowelAttachments();

            // Every node not already owned by the other monster is moved to it and refreshes its
            // dead state. The player role moves with the nodes, and this monster is then emptied
            // and removed.
            foreach (MonsterNode node in allNodes)
            {
                if (node.parent != other)
                {
                    node.parent = other;
                    node.UpdateDeadStatus();
                    other.allNodes.Add(node);
                }
            }

            if (manager.IsPlayer(this))
            {
                manager.Player = other;
            }

            allNodes.Clear();
            tmpRoot = null;

            // The receiving monster reports growth and starts its assimilation cooldown.
            other.ClassSkills.DetectClassChange(MonsterSizeChangeMode.GROWTH, PlayerManager.NodeResource.NONE);
            other.assimilationCooldown.Set();
            KillMe(false);
        }

        public void Draw(BatchManager batches, Color color)
        {
            cameraOffset.ProcessAsymptotic();
            invisibility.ProcessLinear();
            // Invisibility fades the tint by 1 − v². Example: v 0.5 gives 0.75. Alpha is kept at
            // 60 or above, so the monster never fully disappears.
            if (invisibility.current > 0f)
            {
                color = Color.Multiply(color, 1f - invisibility.current * invisibility.current);
                color.A = Math.Max((byte)60, color.A);
            }
            // The smoothed velocity moves toward the real one by min(1, 5·dt) each frame. At 60
            // frames per second that is about 0.083.
            followVelocitySmoothed += (followVelocity - followVelocitySmoothed) * (float)Math.Min(1, 5 * batches.deltaTime.TotalSeconds);

            if (isDead)
            {
                DrawCocoon(batches, color);
            }
            else
            {
                DrawBody(batches, color);
            }

            PuzzleItem heldItem = heldPuzzleItem.Value;
            if (heldItem != null)
            {
                heldItem.DrawInMonster(batches, this);
            }
        }

        public void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].DrawAdditive(batches);
            }

            // While a class change cools down, the feedback marker walks across the nodes as
            // progress grows. Example: progress 0.5 with 6 nodes gives index 3.
            if (!classChangeCooldown.IsFinished)
            {
                float progress = classChangeCooldown.Progress;
                float count = allNodes.Count;
                int drawIndex = EngineMath.Clamp((int)(progress * count), 0, allNodes.Count - 1);
                Color color = MonsterClassSkills.GetMonsterClassColor(displayedClass);
                // During the first 20% of the cooldown, every node also shows the class-change
                // sprite in the class color.
                if (classChangeCooldown.Progress < 0.2f)
                {
                    Vector2 dir = Vector2.UnitX;
                    var nextDir = new Vector2(4f, 1f).SafeNormalize();
                    for (int i = 0, count2 = allNodes.Count; i < count2; i++)
                    {
                        classChangeSprite.DrawRotated(allNodes[i].Interpolate(batches.lerp), nextDir, color);
                        dir = dir.ComplexMul(nextDir);
                    }
                }
                allNodes[drawIndex].DrawClassChangeFeedback(batches, color);
            }
        }

        private void DrawCocoon(BatchManager batches, Color color)
        {
            // Cocoon progress reaches 1 when the counter reaches 16. Die resets the counter to 0.
            float cocoonProgress = cocoonCounter / 16f;

            // All connections are drawn before any cocoon body, so the bodies cover them.
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].DrawConnections(batches, color);
            }
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].DrawCocoonBody(batches, color, cocoonProgress);
            }
        }

        private void DrawBody(BatchManager batches, Color color)
        {
            // The layers are drawn back to front: adhesives first, then connections, background
            // tentacles, tentacles, bodies and mouths.
            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                allNodes[i].DrawAdhesive(batches, color);
            }

            // Connections are hidden once the squeeze passes halfway.
            if (squeezing.current < 0.5)
            {
                for (int i = 0, count = allNodes.Count; i < count; i++)
                {
                    allNodes[i].DrawConnections(batches, color);
                }
            }

			for (int i = 0, count = allNodes.Count; i < count; i++)
			{
				allNodes[i].DrawMovementTentaclesBackground(batches, color);
			}

			// A fully squeezed monster draws no tentacles, bodies or mouths.
			if (squeezing.current < 1f)
			{
				float f = (1f - invisibility.current);
				// The tentacle color is scaled by the visibility f, and its alpha is kept at
				// 60/255 or above, matching the body tint floor in Draw.
				Color tentacleColor = new Color(f * classDecorationTentacleColor.R / (float)byte.MaxValue, f * classDecorationTentacleColor.G / (float)byte.MaxValue, f * classDecorationTentacleColor.B / (float)byte.MaxValue, Math.Max(60 / (float)byte.MaxValue, f));
				for (int i = 0, count = allNodes.Count; i < count; i++)
				{
					allNodes[i].DrawTentacles(batches, tentacleColor);
				}

				for (int i = 0, count = allNodes.Count; i < count; i++)
				{
					allNodes[i].Draw(tmpRoot == allNodes[i], batches, color);
				}

				mouthsOpeness.ProcessLinear();
                // Mouths are drawn only while visibility is above one half. They open while an
                // object is held without shaking, while the offensive skill is in use, or while
                // the hurt cooldown runs.
                if (f > 0.5f)
                {
					Monster.GrabSkill grabSkill = ClassSkills.GrabSkill;
					MonsterNode grabbingNode = grabSkill.EatingNode;
					bool isEdible = grabSkill.IsBodyEdible;
					if ((grabSkill.IsHoldingAnObject && !grabSkill.IsShaking) || ClassSkills.CurrentSkillProfile.Offensive.IsBeingUsed)
					{
						mouthsOpeness.target = 1f;
					}
					else
					{
						mouthsOpeness.target = 0f;
					}

					if (!hurtCooldown.IsFinished)
					{
						mouthsOpeness.target = 1f;
					}

					// Every third node, starting at index 2, gets a mouth. Openness is 0.2 plus up
					// to 0.2 more. Example: node 2 at current 0.25 gives (1 + 1)·0.25 = 0.5, so
					// the openness is 0.3.
					for (int i = 2, count = allNodes.Count; i < count; i+=3)
                    {
                        float openness = 0.2f + (Math.Min(1f, (1f + i * 1f / 2f) * mouthsOpeness.current) * 0.2f);
                        MonsterNode node = allNodes[i];

                        // When the held body is edible, the eating node draws no mouth here.
                        if (!isEdible || node != grabbingNode)
                        {
                            node.DrawMouth(batches, color, openness, isEdible);
                        }
                    }
                }
            }

            ClassSkills.DrawBowels(batches);
            ClassSkills.Draw(controller, batches);
        }


        //events with feedback
        public void InstakillGrid()
        {
            // A grid hit already counting down is not restarted. The first hit saves positions for
            // impersonation and starts the 120-update countdown that Update runs.
            if (isElectrocutedByGrid == 0)
            {
                ClassSkills.ImpersonationSkill.SavePositions();
                isElectrocutedByGrid = 120;
            }
        }

        public void NotifyHurt(float muscleJerk, Vector2 direction = default)
        {
            NotifyHurt(0f, muscleJerk, out _, out _, direction);
        }

        public void NotifyHurt(float amount, float muscleJerk, out bool isMaxedOut, out bool isBlocked, Vector2 direction = default)
        {
            // Hits on a dead monster are blocked before vibration, sound or force.
            if (isDead)
            {
                isBlocked = true;
                isMaxedOut = false;
                return;
            }

            game.Engine.Input.PlayVibration(VibrationCurves.hurt);

            if (isImpersonating)
            {
                manager.Impersonation.EndImpersonation();
            }
            // During the hurt cooldown, a hit is blocked unless it is more than 0.2 above the
            // highest recorded damage. Example: with a highest of 1.0, a hit of 1.1 is blocked and
            // 1.3 is accepted.
            if (hurtCooldown.IsFinished || amount > theHighestDamage + 0.2f)
            {
                theHighestDamage = amount;
            }
            else
            {
                isBlocked = true;
                isMaxedOut = false;
                return;
            }

            hurtCooldown.Set();

            for (int i = 0, count = allNodes.Count; i < count; i++)
            {
                // With no direction given, each node is jerked along its own random direction.
                // Otherwise all nodes are jerked the same way.
                if (direction.X == 0f && direction.Y == 0f)
                {
                    allNodes[i].AddForce(game.Random.OnUnitCircle() * muscleJerk);
                }
                else
                {
                    allNodes[i].AddForce(direction * muscleJerk);
                }
            }
            IsInvisible = false;

            game.MusicState.NotifyPlayerHurt();
            
            if (!vocalInstance.IsPlaying(hurtSound))
            {
                vocalInstance.PlaySound(hurtSound);
            }

            PreventSplitting();

            hurtFeedbackCooldown.Set();

            // Damage adds to the concussion. Going above 5 resets it to 0 and reports a maxed-out
            // hit. Smaller totals decay in Update.
            concussion += amount;
            isBlocked = false;
            if (concussion > 5)
            {
                concussion = 0f;
                isMaxedOut = true;
                return;
            }
            isMaxedOut = false;
        }

        public override BlastShieldConfig _BombTarget_BlastShield
        {
            // Each read builds a new config from the skill charge and the armored flag.
            get =>
                new BlastShieldConfig
                {
                    charge = SkillLevels.charge,
                    isOn = isArmored
                };
        }
    }
}
