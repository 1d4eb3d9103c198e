/*
 * Defines the abstract physics body and the static routines that resolve contacts between
 * single-point, platformer, segment and water bodies. ProcessCollision builds a switch key by
 * OR-ing one body's collisionTypeA with the other's collisionTypeB. It swaps mixed pairs into a
 * fixed role order, then runs the matching routine. The routines shown here put position
 * corrections into the caller's ref outputs, while velocity and force changes go straight onto
 * each body's center. A body joins the parent system's dynamic list through IsDynamic, where
 * removal during a loop or thread is deferred. It enters spatial buckets through
 * UpdateBucketIfActive, but only while Activate has marked it active.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Monster;
using Monster.Scene;

namespace Monster.Physics.Bodies {
    public abstract class Body : IEntity<Body>, IEquatable<Body> {
        /// <summary>
        /// The routines shown here never write center._position; positions change only through the
        /// ref outputs, while velocities and forces are changed on the centers directly.
        /// </summary>
        public static class CollisionRoutines {
            /// <summary>
            /// Wall handling depends only on a's own type: platformer and single-point bodies run
            /// their own wall routine, and any other type reports no wall collision.
            /// </summary>
            public static bool ProcessWallCollision(Body a, List<StaticWallCollider> walls, List<WallCollision> wallCollisions, List<WallCollision> tmpWallCollisions) {
                switch (a.collisionTypeA) {
                    case BodyType.PLATFORMER_BODY_A:
                        return ((PlatformerBody)a).ComputeWallCollision(walls, wallCollisions, tmpWallCollisions);

                    case BodyType.SINGLE_POINT_BODY_A:
                        return ((SinglePointBody)a).ComputeWallCollision(walls, wallCollisions, tmpWallCollisions);
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static bool ProcessCollision(Body a, Body b, ref Vector2 outputPositionA, ref Vector2 outputPositionB) {
                // collisionTypeB holds the type moved four bits up, so OR-ing a's type with b's
                // shifted type gives one code per ordered pair. Mixed pairs are reordered so each
                // routine gets its bodies in fixed roles, and each output position travels with
                // its own body. Pairs with no case, such as two segments or two water bodies,
                // report no collision.
                switch (a.collisionTypeA | b.collisionTypeB) {
                    case BodyType.SINGLE_POINT_BODY_A_B:
                        return SphereCollision((SinglePointBody)a, (SinglePointBody)b, ref outputPositionA, ref outputPositionB);

                    case BodyType.PLATFORMER_BODY_A_B:
                        return PlatformerCollision((PlatformerBody)a, (PlatformerBody)b, ref outputPositionA, ref outputPositionB);

                    // The platformer always goes first here, so when it arrived as b its output
                    // position is passed as the first ref.
                    case BodyType.SINGLE_POINT_BODY_A_PLATFORMER_BODY_B: return PlatformerSphereCollision((PlatformerBody)b, (SinglePointBody)a, ref outputPositionB, ref outputPositionA);
                    case BodyType.PLATFORMER_BODY_A_SINGLE_POINT_BODY_B: return PlatformerSphereCollision((PlatformerBody)a, (SinglePointBody)b, ref outputPositionA, ref outputPositionB);

                    // A water pair never moves the other body's output position; it only changes
                    // velocity and force inside ComputeHydroForces.
                    case BodyType.SINGLE_POINT_BODY_A_WATER_BODY_B: return WaterCollision((SinglePointBody)a, (WaterBody)b, ref outputPositionA);
                    case BodyType.WATER_BODY_A_SINGLE_POINT_BODY_B: return WaterCollision((SinglePointBody)b, (WaterBody)a, ref outputPositionB);

                    case BodyType.PLATFORMER_BODY_A_WATER_BODY_B: return WaterCollision((PlatformerBody)a, (WaterBody)b, ref outputPositionA);
                    case BodyType.WATER_BODY_A_PLATFORMER_BODY_B: return WaterCollision((PlatformerBody)b, (WaterBody)a, ref outputPositionB);

                    // A segment body is never displaced; only the other body's output position is
                    // handed on.
                    case BodyType.SEGMENT_BODY_A_SINGLE_POINT_BODY_B: return SegmentSphereCollision((SegmentBody)a, (SinglePointBody)b, ref outputPositionB);
                    case BodyType.SINGLE_POINT_BODY_A_SEGMENT_BODY_B: return SegmentSphereCollision((SegmentBody)b, (SinglePointBody)a, ref outputPositionA);

                    case BodyType.SEGMENT_BODY_A_PLATFORMER_BODY_B: return SegmentPlatformerCollision((SegmentBody)a, (PlatformerBody)b, ref outputPositionB);
                    case BodyType.PLATFORMER_BODY_A_SEGMENT_BODY_B: return SegmentPlatformerCollision((SegmentBody)b, (PlatformerBody)a, ref outputPositionA);
                }
                return false;
            }

            static bool WaterCollision(SinglePointBody a, WaterBody b, ref Vector2 outputPositionA) {
                // The wave sample and the box use the pending output position, while
                // ComputeHydroForces reads center._position, so both matter when earlier contacts
                // have already shifted the output.
                Vector2 wave = b.GetWave(outputPositionA);
                // The particle is treated as a square of side 2*radius. For radius 4 with center.Y
                // equal to the water box's minY + 2, the box spans minY-2 to minY+6, so the
                // submerged part is 6 tall if the water is deep enough.
                AABB particleAABB = new AABB {
                    minX = outputPositionA.X - a.radius,
                    maxX = outputPositionA.X + a.radius,
                    minY = outputPositionA.Y - a.radius,
                    maxY = outputPositionA.Y + a.radius
                };
                AABB submergedPart = b.AABB.GetIntersection(particleAABB);
                ComputeHydroForces(a, b, submergedPart, wave);

                // The return value says whether events are reported for this water body, not
                // whether the boxes overlapped.
                return b.reportCollisionEvents;
            }

            static bool WaterCollision(PlatformerBody a, WaterBody b, ref Vector2 outputPositionA) {
                Vector2 wave = b.GetWave(outputPositionA);
                // A platformer uses its full Width by Height box rather than colliderRadius, so
                // its buoyancy scales with its rectangle area.
                float halfWidth = a.Width * 0.5f;
                float halfHeight = a.Height * 0.5f;
                AABB particleAABB = new AABB {
                    minX = outputPositionA.X - halfWidth,
                    maxX = outputPositionA.X + halfWidth,
                    minY = outputPositionA.Y - halfHeight,
                    maxY = outputPositionA.Y + halfHeight
                };
                AABB submergedPart = b.AABB.GetIntersection(particleAABB);
                ComputeHydroForces(a, b, submergedPart, wave);

                return b.reportCollisionEvents;
            }

            static bool SegmentSphereCollision(SegmentBody segment, SinglePointBody sphere, ref Vector2 outputPositionB) {
                float sphereSponge = sphere.sponge;
                float sphereRadius = sphere.radius;
                float sphereRestitution = sphere.restitution;
                PhysicalPoint sphereCenter = sphere.center;
                bool sphereIsDynamic = sphere.isDynamic;

                return SegmentBodyCollisionCore(segment, ref outputPositionB, sphereSponge, sphereRadius, sphereRestitution, sphereCenter, sphereIsDynamic);
            }

            static bool SegmentPlatformerCollision(SegmentBody segment, PlatformerBody platformer, ref Vector2 outputPositionB) {
                // A platformer meets a segment as a circle of colliderRadius, with a fixed sponge
                // of 1 and restitution of 0.5 instead of per-body values.
                float sphereSponge = 1f;
                float sphereRadius = platformer.colliderRadius;
                float sphereRestitution = 0.5f;
                PhysicalPoint sphereCenter = platformer.center;
                bool sphereIsDynamic = platformer.isDynamic;

                return SegmentBodyCollisionCore(segment, ref outputPositionB, sphereSponge, sphereRadius, sphereRestitution, sphereCenter, sphereIsDynamic);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static bool SegmentBodyCollisionCore(SegmentBody segment, ref Vector2 outputPositionB,
                                                 float sphereSponge, float sphereRadius, float sphereRestitution,
                                                 PhysicalPoint sphereCenter, bool sphereIsDynamic) {
                float segmentSponge = segment.sponge;

                // The world endpoints are center plus or minus extent2D, so extent2D is a
                // half-length vector: position (10,0) with extent (5,0) gives start (15,0) and end
                // (5,0).
                Segment segmentInWorldSpace = new Segment();
                Vector2 segmentPosition = segment.center._position;
                segmentInWorldSpace.end.X = segmentInWorldSpace.start.X = segmentPosition.X;
                segmentInWorldSpace.end.Y = segmentInWorldSpace.start.Y = segmentPosition.Y;
                segmentInWorldSpace.start.X += segment.extent2D.X;
                segmentInWorldSpace.start.Y += segment.extent2D.Y;
                segmentInWorldSpace.end.X -= segment.extent2D.X;
                segmentInWorldSpace.end.Y -= segment.extent2D.Y;

                Vector2 segmentNormal;
                // For a double-sided segment the normal is flipped to the side the circle's center
                // lies on, using the sign of the cross product of the segment direction and the
                // center's offset; a center exactly on the line gives sign 0 and a zero normal.
                if (segment.isDoubleSided) {
                    segmentNormal = MathF.Sign(segmentInWorldSpace.Direction.Cross(sphereCenter._position - segmentPosition)) * segment.normal;
                } else {
                    segmentNormal = segment.normal;
                }

                // Any overlap returns true even when no response is applied, for example for a
                // static circle, a zero segment sponge, or a contact normal facing against
                // segmentNormal.
                if (EngineMath.CircleSegmentIntersection(sphereCenter._position, sphereRadius, segmentInWorldSpace, segmentNormal, out Vector2 projection, out Vector2 normal, out float t)) {
                    if (sphereIsDynamic && segmentSponge != 0f && Vector2.Dot(segmentNormal, normal) >= 0f) {
                        // Removes the velocity part along the contact normal and adds restitution.
                        // With normal (0,-1), velocity (0,4), sponge 1 and restitution 0.5, the
                        // displacement is (0,6), which leaves velocity (0,-2).
                        Vector2 velocityDisplacement = Vector2.Dot(sphereCenter._velocity, normal) * normal * segmentSponge * (1f + sphereRestitution);

                        // Moves the circle so its edge rests on the projected point, scaled by the
                        // segment's sponge, and subtracts the same velocity displacement from the
                        // output position as well.
                        outputPositionB += (projection + (normal * sphereRadius) - sphereCenter._position) * segmentSponge - velocityDisplacement;
                        sphereCenter._velocity -= velocityDisplacement;
                    }
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static void ComputeHydroForces(Body a, WaterBody b, AABB submergedPart, Vector2 wave) {
                // Submerged area divided by 256 acts as a mass-like amount: a 16 by 16 submerged
                // box gives 1.
                float disorderedMass = (submergedPart.maxX - submergedPart.minX) * (submergedPart.maxY - submergedPart.minY) * (1f / 256f);

                // Buoyancy opposes gravity, scaled by 0.8, by the submerged amount and by the
                // body's own buoyancy coefficient.
                Vector2 buoyancyForce = -PhysicsSystem.gravity * 0.8f * disorderedMass * a._buoyancyCoef;

                float velocityLength = a.center._velocity.Length();
                Vector2 velocityVector;

                // At zero speed the inverse is infinite and the direction falls back to (1,0). The
                // drag size is then min(0, 0) = 0, so the fallback only keeps NaN (zero times
                // infinity) out of the product.
                float inv = 1f / velocityLength;

                if (!EngineMath.IsFinite(inv))
                    velocityVector = new Vector2(1f, 0f);
                else
                    velocityVector = a.center._velocity * inv;

                // Drag size is the smaller of the speed and 0.5*v*v*min(1.2, area/256)/mass, then
                // scaled by 0.05*viscosity, so one step cannot exceed the current speed unless
                // viscosity is above 20. Example: speed 2, amount 1 and mass 1 give min(2, 2) = 2,
                // which becomes 0.1*viscosity against the motion.
                Vector2 resistanceForce = -(MathF.Min(velocityLength, 0.5f * velocityLength * velocityLength * MathF.Min(1.2f, disorderedMass) / a.center.mass) * velocityVector) * 0.05f * b.viscosity;

                // Depth keeps the largest value seen, measured as how far center.Y lies past the
                // water box's minY, so a second water body cannot lower it; the fluid type comes
                // from whichever water body ran last.
                a._fluidSubmergence.depth = Math.Max(a._fluidSubmergence.depth, a.center._position.Y - b.AABB.minY);
                a._fluidSubmergence.fluidType = b.fluidType;

                // Update velocities
                a.center._velocity += resistanceForce;

                // Drag above changes velocity at once, while buoyancy and the wave push, 0.02
                // times mass times the wave vector, are added to the force accumulator.
                a.center._force += buoyancyForce + a.center.mass * wave * 0.02f;

                // Splashes only near the surface, at depth below 30, with strength equal to the
                // negated vertical velocity times 0.13 and a width of half the submerged box
                // width.
                if (a._fluidSubmergence.depth < 30f)
                    b.Splash(a.center._position, -a.center._velocity.Y * 0.13f, (submergedPart.maxX - submergedPart.minX) * 0.5f);
            }

            static bool SphereCollision(SinglePointBody sphereA, SinglePointBody sphereB, ref Vector2 outputPositionA, ref Vector2 outputPositionB) {
                // Two static spheres never interact, so no contact is reported.
                if (!sphereA.isDynamic && !sphereB.isDynamic) {
                    return false;
                }

                float sumOfRadii = sphereB.radius + sphereA.radius;
                Vector2 difference = sphereB.center._position - sphereA.center._position;
                float differenceLength = difference.Length();
                float inverseDifferenceLength = 1f / differenceLength;

                // Coincident centers make the inverse length infinite. Instead, if either sponge
                // is positive, the bodies get opposite unit velocity kicks at an angle built from
                // both dynamicIndex values, so different pairs part in different directions. The
                // contact is reported either way.
                if (!EngineMath.IsFinite(inverseDifferenceLength)) {
                    // they have collided at the exact same spot - we need to separate!!
                    if (sphereA.sponge > 0f || sphereB.sponge > 0f) {
                        float directionAngle = 2.1f * sphereB.dynamicIndex + 13.1f * sphereA.dynamicIndex;
                        Vector2 directionVector = new Vector2(MathF.Cos(directionAngle), MathF.Sin(directionAngle));

                        if (sphereA.isDynamic) {
                            sphereA.center._velocity += directionVector;
                        }
                        if (sphereB.isDynamic) {
                            sphereB.center._velocity -= directionVector;
                        }
                    }

                    return true;
                }

                if (differenceLength < sumOfRadii) {
                    // The contact uses the lower of the two restitutions.
                    float minSphereRestitution = Math.Min(sphereA.restitution, sphereB.restitution);

                    if (sphereA.isDynamic && sphereB.isDynamic) {
                        float minSphereSponge = Math.Min(sphereA.sponge, sphereB.sponge);
                        float minSphereRepel = Math.Min(sphereA.repel, sphereB.repel);

                        float massOfSphereA = sphereA.center.mass;
                        float massOfSphereB = sphereB.center.mass;
                        Vector2 velocityOfSphereA = sphereA.center._velocity;
                        Vector2 velocityOfSphereB = sphereB.center._velocity;

                        float totalMass = massOfSphereA + massOfSphereB;
                        float inverseTotalMass = 1f / totalMass;

                        // The inverse is formed before this check but used only after it passes,
                        // so a massless pair reports no contact.
                        if (totalMass == 0f) {
                            return false;
                        }

                        // This is the mass-weighted mean velocity, the frame in which the pair's
                        // momentum is zero; the normal components below are measured in it.
                        Vector2 centerOfVelocity = (massOfSphereA * velocityOfSphereA + massOfSphereB * velocityOfSphereB) * inverseTotalMass;

                        Vector2 diffNormalized = difference * inverseDifferenceLength;

                        // Along the unit normal from A to B, A positive with B negative means they
                        // are closing in. A negative with B positive means they already move
                        // apart, and their normal components are then zeroed.
                        float AirVelToAroundVelDot = Vector2.Dot(velocityOfSphereA - centerOfVelocity, diffNormalized);
                        float BirVelToAroundVelDot = Vector2.Dot(velocityOfSphereB - centerOfVelocity, diffNormalized);

                        Vector2 velOfAOnNorm, velOfBOnNorm;

                        if (AirVelToAroundVelDot < 0f && BirVelToAroundVelDot > 0f) {
                            velOfAOnNorm = Vector2.Zero;
                            velOfBOnNorm = Vector2.Zero;
                        } else {
                            velOfAOnNorm = AirVelToAroundVelDot * diffNormalized;
                            velOfBOnNorm = BirVelToAroundVelDot * diffNormalized;
                        }

                        // The overlap along the normal, scaled by the smaller sponge and the
                        // smaller repel; a repel of 0 gives no positional separation.
                        Vector2 positionChange = difference / differenceLength * (sumOfRadii - differenceLength) * minSphereSponge * minSphereRepel;

                        // True when the pair is closing or at rest along the normal; velocities
                        // are exchanged only then.
                        bool approachingOrSeparating = AirVelToAroundVelDot >= 0f && BirVelToAroundVelDot <= 0f;

                        if (minSphereSponge > 0f) {
                            // Unequal masses split the correction inversely to mass: with masses 1
                            // and 3 and a correction of 4, A moves back 3 and B moves forward 1.
                            if (massOfSphereA != massOfSphereB) {
                                if (minSphereRepel != 0f) {
                                    outputPositionA -= positionChange * massOfSphereB * inverseTotalMass;
                                    outputPositionB += positionChange * massOfSphereA * inverseTotalMass;
                                }

                                if (approachingOrSeparating) {
                                    // Since mA*vAn + mB*vBn is zero in the zero-momentum frame,
                                    // with sponge 1 A's velocity becomes the mean velocity plus
                                    // e*mB*(vBn - vAn)/M. This also drops A's tangential motion
                                    // relative to the mean; a sponge below 1 blends toward that
                                    // result.
                                    sphereA.center._velocity += (centerOfVelocity + (minSphereRestitution * massOfSphereB * (velOfBOnNorm - velOfAOnNorm) + massOfSphereA * velOfAOnNorm + massOfSphereB * velOfBOnNorm) * inverseTotalMass - velocityOfSphereA) * minSphereSponge;
                                    sphereB.center._velocity += (centerOfVelocity + (minSphereRestitution * massOfSphereA * (velOfAOnNorm - velOfBOnNorm) + massOfSphereA * velOfAOnNorm + massOfSphereB * velOfBOnNorm) * inverseTotalMass - velocityOfSphereB) * minSphereSponge;
                                }
                            } else {
                                // Equal masses split the correction evenly, half to each body.
                                if (minSphereRepel != 0f) {
                                    positionChange *= 0.5f;
                                    outputPositionA -= positionChange;
                                    outputPositionB += positionChange;
                                }

                                if (approachingOrSeparating) {
                                    // With equal masses the normal components are opposite, so
                                    // adding e*vBn - vAn turns A's relative normal velocity into
                                    // -e times itself while keeping its tangential motion.
                                    sphereA.center._velocity += (velOfBOnNorm * minSphereRestitution - velOfAOnNorm) * minSphereSponge;
                                    sphereB.center._velocity += (velOfAOnNorm * minSphereRestitution - velOfBOnNorm) * minSphereSponge;
                                }
                            }
                        }
                    } else if (!sphereA.isDynamic) {
                        // Static A: only B moves, by the full overlap times A's sponge, and B's
                        // normal velocity is reflected with restitution; repel plays no part here.
                        difference *= inverseDifferenceLength;
                        // Example: A's sponge 1, restitution 0.5, and B's velocity (-2,0) against
                        // unit normal (1,0) give a reflection of (-3,0), leaving B moving at
                        // (1,0).
                        Vector2 reflection = Vector2.Dot(sphereB.center._velocity, difference) * difference * sphereA.sponge * (1f + minSphereRestitution);
                        outputPositionB += difference * (sumOfRadii - differenceLength) * sphereA.sponge - reflection;

                        sphereB.center._velocity -= reflection;
                    } else {
                        difference *= inverseDifferenceLength;
                        Vector2 reflection = Vector2.Dot(sphereA.center._velocity, difference) * difference * sphereB.sponge * (1f + minSphereRestitution);
                        // The sign flips because difference points from A to B, so A is pushed the
                        // opposite way.
                        outputPositionA -= difference * (sumOfRadii - differenceLength) * sphereB.sponge + reflection;

                        sphereA.center._velocity -= reflection;
                    }

                    return true;
                }
                return false;
            }

            static bool PlatformerSphereCollision(PlatformerBody platformer, SinglePointBody sphere, ref Vector2 outputPositionA, ref Vector2 outputPositionB) {
                if (!sphere.isDynamic && !platformer.isDynamic) {
                    return false;
                }

                // If the sphere's collisionFlags share a bit with the platformer's ghostCollision
                // mask, the contact is reported with no response.
                if ((sphere.collisionFlags & platformer.ghostCollision) != 0) {
                    return true;
                }

                // Shared bits with allowPlatformerDynamicCollision hand the whole contact to the
                // platformer's own routine, which gets only the platformer's output position.
                if ((sphere.collisionFlags & platformer.allowPlatformerDynamicCollision) != 0) {
                    return platformer.ComputePlatformerDynamicCollision(sphere, ref outputPositionA);
                }

                float sumOfRadii = sphere.radius + platformer.colliderRadius;
                Vector2 difference = sphere.center._position - platformer.center._position;
                float differenceLength = difference.Length();
                float inverseDifferenceLength = 1f / differenceLength;

                // Unlike SphereCollision, the kick for coincident centers here does not depend on
                // sponge.
                if (!EngineMath.IsFinite(inverseDifferenceLength)) {
                    // they have collided at the exact same spot - we need to separate!!
                    float directionAngle = 2.1f * sphere.dynamicIndex + 13.1f * platformer.dynamicIndex;
                    Vector2 directionVector = new Vector2(MathF.Cos(directionAngle), MathF.Sin(directionAngle));

                    if (platformer.isDynamic) {
                        platformer.center._velocity += directionVector;
                    }
                    if (sphere.isDynamic) {
                        sphere.center._velocity -= directionVector;
                    }

                    return true;
                }

                if (differenceLength < sumOfRadii) {
                    if (platformer.isDynamic && sphere.isDynamic) {
                        // Only the sphere's sponge and repel count here, each capped at 1.
                        float minSphereSponge = Math.Min(1f, sphere.sponge);
                        float minSphereRepel = Math.Min(1f, sphere.repel);

                        float massOfPlatformer = platformer.center.mass;
                        float massOfSphere = sphere.center.mass;
                        Vector2 velocityOfPlatformer = platformer.center._velocity;
                        Vector2 velocityOfSphere = sphere.center._velocity;

                        float totalMass = massOfPlatformer + massOfSphere;
                        float inverseTotalMass = 1f / totalMass;

                        if (totalMass == 0f) {
                            return false;
                        }

                        Vector2 centerOfVelocity = (massOfPlatformer * velocityOfPlatformer + massOfSphere * velocityOfSphere) * inverseTotalMass;

                        Vector2 diffNormalized = difference * inverseDifferenceLength;

                        float platformersVelToAroundVelDot = Vector2.Dot(velocityOfPlatformer - centerOfVelocity, diffNormalized);
                        float sphereVelToAroundVelDot = Vector2.Dot(velocityOfSphere - centerOfVelocity, diffNormalized);

                        Vector2 velOfPlatformerOnNorm, velOfSphereOnNorm;

                        if (platformersVelToAroundVelDot < 0f && sphereVelToAroundVelDot > 0f) {
                            velOfPlatformerOnNorm = Vector2.Zero;
                            velOfSphereOnNorm = Vector2.Zero;
                        } else {
                            velOfPlatformerOnNorm = platformersVelToAroundVelDot * diffNormalized;
                            velOfSphereOnNorm = sphereVelToAroundVelDot * diffNormalized;
                        }

                        Vector2 positionChange = difference / differenceLength * (sumOfRadii - differenceLength) * minSphereSponge * minSphereRepel;
                        bool approachingOrSeparating = platformersVelToAroundVelDot >= 0f && sphereVelToAroundVelDot <= 0f;

                        if (minSphereSponge > 0f) {
                            if (massOfPlatformer != massOfSphere) {
                                if (minSphereRepel != 0f) {
                                    outputPositionA -= positionChange * massOfSphere * inverseTotalMass;
                                    outputPositionB += positionChange * massOfPlatformer * inverseTotalMass;
                                }

                                if (approachingOrSeparating) {
                                    // There is no restitution term, and the weighted normal sum is
                                    // zero in the zero-momentum frame, so each velocity is pulled
                                    // toward the mean velocity by the sponge fraction; with sponge
                                    // 1 both end up moving together.
                                    platformer.center._velocity += (centerOfVelocity + (massOfPlatformer * velOfPlatformerOnNorm + massOfSphere * velOfSphereOnNorm) * inverseTotalMass - velocityOfPlatformer) * minSphereSponge;
                                    sphere.center._velocity += (centerOfVelocity + (massOfPlatformer * velOfPlatformerOnNorm + massOfSphere * velOfSphereOnNorm) * inverseTotalMass - velocityOfSphere) * minSphereSponge;
                                }
                            } else {
                                if (minSphereRepel != 0f) {
                                    positionChange *= 0.5f;
                                    outputPositionA -= positionChange;
                                    outputPositionB += positionChange;
                                }

                                if (approachingOrSeparating) {
                                    // Equal masses: each body loses its normal component relative
                                    // to the mean, scaled by sponge, so with sponge 1 they stop
                                    // closing in but keep their tangential motion.
                                    platformer.center._velocity -= velOfPlatformerOnNorm * minSphereSponge;
                                    sphere.center._velocity -= velOfSphereOnNorm * minSphereSponge;
                                }
                            }
                        }
                    } else if (!platformer.isDynamic) {
                        // Static platformer: the sphere moves out by the full overlap and loses
                        // its whole velocity component along the normal, with no sponge or
                        // restitution applied.
                        difference *= inverseDifferenceLength;
                        Vector2 reflection = Vector2.Dot(sphere.center._velocity, difference) * difference;
                        outputPositionB += difference * (sumOfRadii - differenceLength) - reflection;

                        sphere.center._velocity -= reflection;
                    } else if (sphere.sponge > 0f) {
                        difference *= inverseDifferenceLength;

                        Vector2 reflection = Vector2.Dot(platformer.center._velocity, difference) * difference * sphere.sponge * 1f;
                        outputPositionA -= difference * (sumOfRadii - differenceLength) * sphere.sponge * 0.33333f + reflection;

                        platformer.center._velocity -= reflection;
                    }

                    return true;
                }
                return false;
            }

            static bool PlatformerCollision(PlatformerBody platformerA, PlatformerBody platformerB, ref Vector2 outputPositionA, ref Vector2 outputPositionB) {
                // If platformerA and platformerB are BOTH static, return false here. Don't calculate anything
                if (!platformerA.isDynamic && !platformerB.isDynamic) {
                    return false;
                }

                // Ghosting between two platformers needs both directions: each body's
                // collisionFlags must hit the other's ghostCollision.
                if ((platformerA.collisionFlags & platformerB.ghostCollision) != 0 && (platformerB.collisionFlags & platformerA.ghostCollision) != 0) {
                    return true;
                }

                float sumOfRadii = platformerB.colliderRadius + platformerA.colliderRadius;
                Vector2 difference = platformerB.center._position - platformerA.center._position;
                float differenceLength = difference.Length();
                float inverseDifferenceLength = 1f / differenceLength;

                if (!EngineMath.IsFinite(inverseDifferenceLength)) {
                    // they have collided at the exact same spot - we need to separate!!
                    float directionAngle = 2.1f * platformerB.dynamicIndex + 13.1f * platformerA.dynamicIndex;
                    Vector2 directionVector = new Vector2(MathF.Cos(directionAngle), MathF.Sin(directionAngle));

                    if (platformerA.isDynamic) {
                        platformerA.center._velocity += directionVector;
                    }
                    if (platformerB.isDynamic) {
                        platformerB.center._velocity -= directionVector;
                    }

                    return true;
                }

                if (differenceLength < sumOfRadii) {
                    if (platformerA.isDynamic && platformerB.isDynamic) {
                        float massOfPlatformerA = platformerA.center.mass;
                        float massOfPlatformerB = platformerB.center.mass;
                        Vector2 velocityOfPlatformerA = platformerA.center._velocity;
                        Vector2 velocityOfPlatformerB = platformerB.center._velocity;

                        float totalMass = massOfPlatformerA + massOfPlatformerB;
                        float inverseTotalMass = 1f / totalMass;

                        if (totalMass == 0f) {
                            return false;
                        }

                        Vector2 centerOfVelocity = (massOfPlatformerA * velocityOfPlatformerA + massOfPlatformerB * velocityOfPlatformerB) * inverseTotalMass;

                        Vector2 diffNormalized = difference * inverseDifferenceLength;

                        float AirVelToAroundVelDot = Vector2.Dot(velocityOfPlatformerA - centerOfVelocity, diffNormalized);
                        float BirVelToAroundVelDot = Vector2.Dot(velocityOfPlatformerB - centerOfVelocity, diffNormalized);

                        Vector2 velOfAOnNorm, velOfBOnNorm;

                        if (AirVelToAroundVelDot < 0f && BirVelToAroundVelDot > 0f) {
                            velOfAOnNorm = Vector2.Zero;
                            velOfBOnNorm = Vector2.Zero;
                        } else {
                            velOfAOnNorm = AirVelToAroundVelDot * diffNormalized;
                            velOfBOnNorm = BirVelToAroundVelDot * diffNormalized;
                        }

                        // Two platformers use no sponge or repel, so the full overlap is resolved.
                        Vector2 positionChange = difference / differenceLength * (sumOfRadii - differenceLength);
                        bool approachingOrSeparating = AirVelToAroundVelDot >= 0f && BirVelToAroundVelDot <= 0f;

                        if (massOfPlatformerA != massOfPlatformerB) {
                            outputPositionA -= positionChange * massOfPlatformerB * inverseTotalMass;
                            outputPositionB += positionChange * massOfPlatformerA * inverseTotalMass;

                            if (approachingOrSeparating) {
                                // As in the platformer-sphere case, both velocities become the
                                // mean velocity, a fully inelastic contact.
                                platformerA.center._velocity += (centerOfVelocity + (massOfPlatformerA * velOfAOnNorm + massOfPlatformerB * velOfBOnNorm) * inverseTotalMass - velocityOfPlatformerA);
                                platformerB.center._velocity += (centerOfVelocity + (massOfPlatformerA * velOfAOnNorm + massOfPlatformerB * velOfBOnNorm) * inverseTotalMass - velocityOfPlatformerB);
                            }
                        } else {
                            positionChange *= 0.5f;
                            outputPositionA -= positionChange;
                            outputPositionB += positionChange;

                            if (approachingOrSeparating) {
                                // Equal masses: both relative normal speeds drop to zero while
                                // tangential motion is kept.
                                platformerA.center._velocity -= velOfAOnNorm;
                                platformerB.center._velocity -= velOfBOnNorm;
                            }
                        }
                    } else if (!platformerA.isDynamic) {
                        difference *= inverseDifferenceLength;
                        Vector2 reflection = Vector2.Dot(platformerB.center._velocity, difference) * difference;
                        outputPositionB += difference * (sumOfRadii - differenceLength) - reflection;
                        platformerB.center._velocity -= reflection;
                    } else {
                        difference *= inverseDifferenceLength;
                        Vector2 reflection = Vector2.Dot(platformerA.center._velocity, difference) * difference;
                        outputPositionA -= difference * (sumOfRadii - differenceLength) + reflection;
                        platformerA.center._velocity -= reflection;
                    }

                    return true;
                }
                return false;
            }
        }

        public CollisionMask collisionFlags;
        public CollisionMask collideWith;
        public bool isProcessed;
        public uint queryNumber;
        public uint uniqueID;

        public readonly BodyType collisionTypeA;
        public readonly BodyType collisionTypeB;

        protected AABB aabb;
        protected BucketSpan bucketSpan;
        protected PhysicsSystem parentSystem;
        /// <summary>
        /// This is the slot in the parent system's dynamic list, with -1 meaning not registered. It
        /// also seeds the separation angle for coincident bodies.
        /// </summary>
        int dynamicIndex = -1;

        public bool noCollisionIfSameUserData;
        protected bool isDynamic;
        bool isActive;
        /// <summary>
        /// Set while a switch to static waits for the current loop or thread to end; the body keeps
        /// its dynamicIndex until then.
        /// </summary>
        bool isPendingStatic;

        public bool canBeHeld = true;
        public GrabPriority grabImportance = GrabPriority.BACKGROUND;

        public abstract void Prepare();
        public abstract void PrepareForThreading();
        public abstract void SynchronizeWithMainThread();
        public abstract void Update();
        public abstract void UpdateAABB();
        public abstract bool ContainsPoint(Vector2 point);
        public abstract void ThreadUpdateAABB();
        public abstract void DrawDebug(float updateLerp, PixelBatch batch);
        public abstract bool Raycast(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal);
        public abstract bool RaycastBox(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal);
        public abstract void AddForce(Vector2 f);
        public abstract void Reset();
        public abstract void TeleportTo(Vector2 position);
        public abstract void MoveTo(Vector2 position);

        /// <summary>
        /// Builds a standalone single-point body with no parent system, so uniqueID stays 0. A
        /// negative dynamicIndex makes it static. Repel 0 removes positional separation when both
        /// spheres are dynamic, so only velocities change then.
        /// </summary>
        public static SinglePointBody CreateBounceTestParams(Vector2 position, Vector2 velocity, float mass, float restitution, float radius, int dynamicIndex) {
            var p = new PhysicalPoint(position, mass, 0f, 0f);
            p.Velocity = velocity;

            return new SinglePointBody(null, p, radius, 1f, false, 1f) {
                dynamicIndex = dynamicIndex,
                isDynamic = dynamicIndex >= 0,
                repel = 0f, restitution = restitution, sponge = 1f
            };
        }

        internal float _buoyancyCoef = 1f;
        internal long _lastTimeSubmerged = long.MinValue;

        public Body(PhysicsSystem parentSystem, PhysicalPoint center, BodyType type) {
            this.parentSystem = parentSystem;

            if (parentSystem != null) {
                // The post-increment hands out the system's next ID; a null system leaves uniqueID
                // at 0.
                this.uniqueID = parentSystem.nextID++;
            }

            this.collisionTypeA = type;
            this.center = center;

            // Moves the type into the high nibble; the byte cast keeps eight bits, so types must
            // fit in four bits for pair codes to stay distinct.
            this.collisionTypeB = (BodyType)(byte)((byte)type << 4);

            this.aabb = new AABB();
            this.bucketSpan = new BucketSpan();
        }

        public int DynamicIndex => dynamicIndex;

        public event WallCollisionEvent OnWallCollision;
        public event CollisionEvent OnCollision;

        public void EmitCollisionEvent(BodyCollision bc) {
            OnCollision?.Invoke(bc);
        }

        public void EmitWallCollisionEvent(WallCollision wc) {
            OnWallCollision?.Invoke(this, wc);
        }

        /// <summary>
        /// A body waiting to turn static is left out even though isDynamic is still true.
        /// </summary>
        public bool CanSimulate => isDynamic && !isPendingStatic;

        #region Buoyancy stuff

        /// <summary>
        /// Each accessor checks center._isInThread against false through PhysicalPoint.Assert;
        /// CollisionRoutines reads and writes the underscored fields directly instead.
        /// </summary>
        public float BuoyancyCoef {
            get {
                PhysicalPoint.Assert(false, center._isInThread);
                return _buoyancyCoef;
            }
            set {
                PhysicalPoint.Assert(false, center._isInThread);
                _buoyancyCoef = value;
            }
        }

        internal FluidSubmergence _fluidSubmergence;

        /// <summary>
        /// Describes the submergence in fluids
        /// </summary>
        public FluidSubmergence FluidSubmergence {
            get {
                PhysicalPoint.Assert(false, center._isInThread);

                return _fluidSubmergence;
            }
            set {
                PhysicalPoint.Assert(false, center._isInThread);

                _fluidSubmergence = value;
            }
        }

        public long LastTimeSubmerged {
            get {
                PhysicalPoint.Assert(false, center._isInThread);

                return _lastTimeSubmerged;
            }
            set {
                PhysicalPoint.Assert(false, center._isInThread);

                _lastTimeSubmerged = value;
            }
        }

        #endregion

        public bool IsPendingStatic => isPendingStatic;

        public bool IsActive => isActive;

        public bool IsDynamic {
            get => isDynamic;
            set {
                // While a switch to static is pending, setting false again does nothing;
                // otherwise, setting the current value does nothing.
                if (isPendingStatic ? !value : value == isDynamic)
                    return;

                PhysicalPoint.Assert(false, center._isInThread);

                if (value) {
                    // Switching back to dynamic while a switch to static is pending cancels it.
                    if (isPendingStatic) {
                        isPendingStatic = false;
                        parentSystem.CancelDelayRemoveDynamicBody(this);
                    }
                    // A body still pending removal keeps its index, so it is not added a second
                    // time.
                    if (dynamicIndex == -1) {
                        parentSystem.AddDynamicBody(this, out dynamicIndex);
                    }
                    isDynamic = true;
                    return;
                }

                if (dynamicIndex != -1) {
                    // During a loop or a worker thread the removal is queued instead of done;
                    // isDynamic stays true meanwhile, and CanSimulate reports false.
                    if (parentSystem.IsInsideLoop || parentSystem.IsInsideThread) {
                        isPendingStatic = true;
                        parentSystem.DelayRemoveDynamicBody(this);
                        return;
                    }
                    // Clears the center's thread flag before an immediate removal.
                    center._isInThread = false;
                    parentSystem.RemoveDynamicBody(this);
                }
            }
        }

        public void Activate() {
            if (!isActive) {
                PhysicalPoint.Assert(false, center._isInThread);

                isActive = true;
                center.isDestroyed = false;
                // Clears the destroyed mark set by Destroy; the body is placed into buckets later,
                // by UpdateBucketIfActive.
                UpdateAABB();
            }
        }

        public void Deactivate() {
            if (isActive) {
                PhysicalPoint.Assert(false, center._isInThread);

                isActive = false;
                // This must run before bucketSpan is reset, since RemoveFromBuckets reads the
                // current span.
                RemoveFromBuckets(parentSystem.ActiveLayer);
                bucketSpan = BucketSpan.None;
            }
        }

        protected void Destroy() {
            PhysicalPoint.Assert(false, center._isInThread);

            center.isDestroyed = true;
        }

        public void RemoveReferences() {
            PhysicalPoint.Assert(false, center._isInThread);

            // Order: leave the dynamic list (possibly deferred), drop out of the buckets, then
            // mark the center destroyed.
            IsDynamic = false;
            Deactivate();

            Destroy();
        }

        /// <summary>
        /// Supports swap-removal: the body passed as last takes over this body's slot index, and
        /// null is allowed. A body without a slot is left unchanged.
        /// </summary>
        public void RemoveFromDynamic(Body last) {
            if (dynamicIndex == -1) {
                return;
            }

            if (last != null) {
                last.dynamicIndex = dynamicIndex;
            }

            dynamicIndex = -1;
            isPendingStatic = false;
            isDynamic = false;
        }

        protected static bool DefaultRaycastBox(PhysicalPoint center, float halfWidth, float halfHeight, Segment ray, Vector2 rayNormal, RaycastMode mode, out Vector2 point, out Vector2 normal) {
            // Tests the ray against the axis-aligned box at center plus or minus the half extents;
            // INTERSECT_AT_START in mode becomes the boolean flag for SegmentRectIntersection.
            return EngineMath.SegmentRectIntersection(ray,
                center._position.X - halfWidth, center._position.Y - halfHeight,
                center._position.X + halfWidth, center._position.Y + halfHeight,
                (mode & RaycastMode.INTERSECT_AT_START) != 0,
                out point, out normal);
        }

        public BucketSpan BucketSpan => bucketSpan;

        public AABB AABB => aabb;

        public GameObject userData;

        public PhysicalPoint center;

        /// <summary>
        /// Steers velocity toward the offset to the target, limited through Clamp(128f). The blend
        /// fraction is smooth times min(1, pos.Length()*0.1) divided by mass, so heavier bodies
        /// follow more slowly. Does nothing when canBeHeld is false.
        /// </summary>
        public void Hold(Vector2 position, float smooth = 0.1f) {
            if (!canBeHeld) {
                return;
            }

            Vector2 pos = (position - center.Position).Clamp(128f);
            pos.SafeNormalize();
            // Adds damping of 5% of the current velocity when the processed offset is shorter than
            // 64.
            Vector2 boost = (pos.Length() < 64f) ? -center.Velocity * 0.05f : Vector2.Zero;

            center.Velocity += boost + (pos - center.Velocity) * Math.Min(float.PositiveInfinity, smooth * Math.Min(1f, pos.Length() * 0.1f) / center.mass);
        }

        public void UpdateBucketIfActive() {
            if (!isActive) {
                return;
            }

            var layer = parentSystem.ActiveLayer;

            // Buckets are rebuilt only when the span changes. The old span must be removed before
            // bucketSpan is overwritten, because RemoveFromBuckets reads the field.
            BucketSpan newBucketSpan = AABBUtils.GetBucketSpan(ref aabb, layer.bucketsW, layer.bucketsH);
            if (bucketSpan.Equals(newBucketSpan))
                return;

            RemoveFromBuckets(layer);
            bucketSpan = newBucketSpan;
            AddToBuckets(layer);
        }

        void RemoveFromBuckets(Layer layer) {
            int layerW = layer.bucketsW;
            int bucketsMaxX = bucketSpan.maxX - bucketSpan.minX;
            int bucketsMaxY = bucketSpan.maxY - bucketSpan.minY;

            // Uses a row-major bucket index with inclusive span bounds: width 10 with a span of x
            // 2..3 and y 1..2 visits 12, 13, 22 and 23.
            int indexAcc = bucketSpan.minY * layerW + bucketSpan.minX;

            for (int y = 0; y <= bucketsMaxY; y++) {
                int arrIndex = indexAcc;
                for (int x = 0; x <= bucketsMaxX; x++) {
                    CollisionBucket bucket = layer.GetBucketByIndex(arrIndex);
                    arrIndex++;
                    bucket.objects.Remove(this);
                }
                indexAcc += layerW;
            }
        }

        /// <summary>
        /// Mirrors RemoveFromBuckets over the same inclusive span, adding one entry to each covered
        /// bucket.
        /// </summary>
        void AddToBuckets(Layer layer) {
            int layerW = layer.bucketsW;
            int bucketsMaxX = bucketSpan.maxX - bucketSpan.minX;
            int bucketsMaxY = bucketSpan.maxY - bucketSpan.minY;

            int indexAcc = bucketSpan.minY * layerW + bucketSpan.minX;

            for (int y = 0; y <= bucketsMaxY; y++) {
                int arrIndex = indexAcc;

                for (int x = 0; x <= bucketsMaxX; x++) {
                    CollisionBucket bucket = layer.GetBucketByIndex(arrIndex);
                    arrIndex++;

                    bucket.objects.Add(this);
                }
                indexAcc += layerW;
            }
        }

        /// <summary>
        /// Debug-draws each bucket the current span covers, using the same row-major walk.
        /// </summary>
        protected void DrawBuckets(PixelBatch batch) {
            var layer = parentSystem.ActiveLayer;

            int layerW = layer.bucketsW;
            int bucketsMaxX = bucketSpan.maxX - bucketSpan.minX;
            int bucketsMaxY = bucketSpan.maxY - bucketSpan.minY;

            int indexAcc = bucketSpan.minY * layerW + bucketSpan.minX;

            for (int y = 0; y <= bucketsMaxY; y++) {
                int arrIndex = indexAcc;
                for (int x = 0; x <= bucketsMaxX; x++) {
                    CollisionBucket bucket = layer.GetBucketByIndex(arrIndex);
                    arrIndex++;
                    bucket.DrawDebug(batch);
                }
                indexAcc += layerW;
            }
        }

        public bool Equals(Body other) {
            // Body declares no == operator, so this is reference identity.
            return this == other;
        }
    }
}
