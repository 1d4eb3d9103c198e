/*
 * Turns a sound event into hearing events for AI. PlayOneShot may play the sound aloud, scales the
 * event's FMOD distance range by the AI attenuation, and gathers nearby bodies in the camera's
 * chamber. It then queues one propagation record per listener. Update later delivers each queued
 * record through _Hearing_HearSound and empties the queue, so hearing is deferred until the next
 * Update. The body list is a buffer taken from the GameSystem: the bucket query fills it and
 * PlayOneShot clears it before returning.
 */
using Monster.Engine;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Monster.Sounds {
    public class AISoundSystem {
        /// <summary>
        /// Borrowed from system.mainThreadBuffers rather than owned here; it is emptied at the end
        /// of each PlayOneShot.
        /// </summary>
        readonly List<Body> tmpBodies;
        readonly GameSystem system;
        readonly SoundSystem soundSystem;
        readonly PhysicsSystem physicsSystem;
        public AISoundSystem(GameSystem system) {
            this.system = system;
            this.tmpBodies = system.mainThreadBuffers.bodies;
            this.soundSystem = system.SoundSystem;
            this.physicsSystem = system.Physics;
        }

        /// <summary>
        /// Filled by PlayOneShot and drained by Update; 64 is only the starting capacity, and the
        /// list grows past it.
        /// </summary>
        readonly List<AISoundPropagation> propagationQueue = new List<AISoundPropagation>(64);

        public void PlayOneShot(Vector2 position, float volume, float aiAttenuation, SoundDescription soundDescription, AISoundType soundType = AISoundType.ENVIRONMENT, bool isSilent = false, IAISoundSieve soundSieve = null) {
            PlayOneShot(position, Vector2.Zero, volume, aiAttenuation, soundDescription, soundType, isSilent, soundSieve);
        }
        public void PlayOneShot(Vector2 position, Vector2 velocity, float volume, float aiAttenuation, SoundDescription soundDescription, AISoundType soundType = AISoundType.ENVIRONMENT, bool isSilent = false, IAISoundSieve soundSieve = null) {
            // A zero volume produces neither audible playback nor AI propagation.
            if(volume == 0) {
                return;
            }

            // A silent call skips the audible sound but still reaches AI listeners, as
            // SoundSource.PlaySoundAI uses when it plays its own instance.
            if(!isSilent) {
                soundSystem.PlayOneShot(position, velocity, volume, soundDescription);
            }

            soundDescription.description.getMinimumDistance(out float minDistance);
            soundDescription.description.getMaximumDistance(out float maxDistance);

            // Distances are scaled by volume * aiAttenuation / 0.0625, so 0.0625 at full volume
            // keeps the event's own range. For example, aiAttenuation 0.25 at volume 1 gives a
            // factor of 4 and turns min 2 / max 20 into 8 / 80. A max of 200 would become 800
            // before the cap of 600 applies.
            aiAttenuation *= volume;
            minDistance *= aiAttenuation / 0.0625f;
            maxDistance *= aiAttenuation / 0.0625f;
            maxDistance = Math.Min(600f, maxDistance);


            // Square query area around the source, cut down to the current chamber's bounds when
            // the camera has one.
            AABB queryAABB = new AABB {
                minX = position.X - maxDistance,
                maxX = position.X + maxDistance,
                minY = position.Y - maxDistance,
                maxY = position.Y + maxDistance
            };
            Chamber currentChamber = system.Camera.CurrentChamber;
            if(currentChamber != null) {
                queryAABB = currentChamber.AABB.GetIntersection(queryAABB);
            }

            float invRange = 1f / (maxDistance - minDistance);


            Layer layer = physicsSystem.ActiveLayer;
            // Fills tmpBodies with the bodies in grid buckets that overlap the query area; the
            // exact distance test in the loop does the final filtering.
            physicsSystem.QueryBucketUnique(AABBUtils.GetBucketSpan(ref queryAABB, layer.bucketsW, layer.bucketsH), tmpBodies);
            int actualCount = 0;
            for(int i = 0, cnt = tmpBodies.Count; i < cnt; i++) {
                Body body = tmpBodies[i];
                // Listeners outside the camera's current chamber are ignored, so sound does not
                // carry between chambers.
                if(system.Camera.CurrentChamber != null && system.Camera.CurrentChamber != system.Level.GetNewOrCurrentChamber(body.center.Position)) {
                    continue;
                }

                // Bodies whose user data lacks the CAN_HEAR_SOUNDS interface bit are skipped; bodies with null
                // user data pass this test and are rejected by the handle check below.
                if(body.userData != null && (body.userData.interfaces & Interface.CAN_HEAR_SOUNDS) == 0) {
                    continue;
                }
                // The optional sieve lets the caller exclude specific listeners.
                if(soundSieve != null && !soundSieve.CanObjectHearSound(body.userData)) {
                    continue;
                }

                Handle enemyHandle = new Handle(body.userData);
                if(enemyHandle.BaseValue == null) {
                    continue;
                }

                float distance = (body.center.Position - position).Length();
                if(distance > maxDistance) {
                    continue;
                }

                // Only the upper end is clamped. With min 8, max 80 and a listener at 44, the
                // result is (44 - 8) / 72 = 0.5, times volume; a listener nearer than minDistance
                // yields a negative value.
                float attenuation = Math.Min(1f, (distance - minDistance) * invRange) * volume;
                propagationQueue.Add(new AISoundPropagation {
                    enemy = enemyHandle,
                    position = position,
                    attenuation = attenuation,
                    soundType = soundType,
                });
                actualCount++;
            }
            // Leaves the shared buffer empty so these bodies do not carry into its next use.
            tmpBodies.Clear();
        }

        /// <summary>
        /// Delivers the hearing events queued since the last call, in the order they were queued.
        /// </summary>
        public void Update() {
            var gameTime = system.Engine.time;
            for(int i = 0, l = propagationQueue.Count; i < l; i++) {
                AISoundPropagation propagation = propagationQueue[i];
                // The null-conditional call skips listeners whose handle no longer resolves by
                // delivery time.
                propagation.enemy.BaseValue?._Hearing_HearSound(propagation.position, propagation.attenuation, propagation.soundType);
            }
            propagationQueue.Clear();
        }
        /// <summary>
        /// One pending hearing event: who hears it, where it came from, its attenuation and its
        /// type.
        /// </summary>
        struct AISoundPropagation : IEquatable<AISoundPropagation> {
            public Handle enemy;
            public Vector2 position;
            public float attenuation;
            public AISoundType soundType;

            public bool Equals(AISoundPropagation other) {
                return enemy.Equals(other.enemy) 
                    && position.Equals(other.position)
                    && attenuation.Equals(other.attenuation)
                    && soundType.Equals(other.soundType);
            }
        }
    }
}
