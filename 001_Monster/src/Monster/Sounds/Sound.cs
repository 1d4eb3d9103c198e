/*
 * Wraps one FMOD Studio event instance as a pooled, reusable sound. Position and velocity go into
 * a cached 3D attribute block that only Start and Update push to FMOD, so the setters take effect
 * at the next of those calls. OnRevive readies a pooled object, Release marks it for retirement,
 * and Update reports isDying once a released instance has stopped. OnReturnToPool then releases
 * the FMOD instance, marks it dead and bumps generation so outstanding SoundHandles stop
 * resolving. While occluded, Update writes a muffle value from the parent SoundSystem into the
 * parameter bound by UpdateOcclusionParameter.
 */
using FMOD;
using FMOD.Studio;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Xna.Framework;

namespace Monster.Sounds {
    public class Sound : IEquatable<Sound> {
        public SoundSystem parentSoundSystem;
        /// <summary>
        /// Set by OnReturnToPool and cleared by OnRevive; while it is set, parameter accessors and
        /// IsPlaying return defaults without touching the instance.
        /// </summary>
        public bool isInstanceDead = false;
        /// <summary>
        /// Incremented on every return to the pool; SoundHandle compares against it to detect
        /// reuse.
        /// </summary>
        public uint generation;
        static readonly FMOD.ChannelGroup tmpChannelGroup = new FMOD.ChannelGroup(IntPtr.Zero);
        /// <summary>
        /// Cached 3D attributes in scaled units; the setters write them and Start and Update send
        /// them to FMOD.
        /// </summary>
        FMOD.Studio._3D_ATTRIBUTES attributes;
        bool isReleased;

        public SoundDescription description;
        public bool IsReleased {
            get { return isReleased; }
        }
        public EventInstance instance = new EventInstance();
        public bool canAutoRelease = true;

        /// <summary>
        /// Cleared by UpdateOcclusionParameter when the event lacks an occlusion parameter, which
        /// stops Update from writing it.
        /// </summary>
        public bool isOccluded = true;
        ParameterInstance occlusionParameter = new ParameterInstance();
        public Sound(SoundSystem parentSoundSystem) {
            this.parentSoundSystem = parentSoundSystem;
        }

        public void SetPosition(Vector2 position) {
            // Positions are multiplied by 0.0625, so 160 becomes 10; Update later passes this
            // scaled value to TestMuffleInMeters.
            attributes.position.x = position.X * 0.0625f;
            attributes.position.y = position.Y * 0.0625f;
        }
        public void SetPosition3D(Vector3 position) {
            attributes.position.x = position.X * 0.0625f;
            attributes.position.y = position.Y * 0.0625f;
            attributes.position.z = position.Z * 0.0625f;
        }
        public void SetVelocity(Vector2 velocity) {
            // Velocity uses a factor of 3.75, not the position factor.
            attributes.velocity.x = velocity.X * 3.75f;
            attributes.velocity.y = velocity.Y * 3.75f;
        }
        public void SetParameter(int index, float value) {
            if(isInstanceDead) {
                return;
            }
            instance.setParameterValueByIndex(index, value);
        }
        public void SetParameter(SoundPath name, float value) {
            if(isInstanceDead) {
                return;
            }
            var str = name.str;
            instance.setParameterValue(str, value);
        }
        /// <summary>
        /// Scratch parameter handle shared by every Sound and overwritten on each GetParameterIndex
        /// call.
        /// </summary>
        static ParameterInstance inst = new ParameterInstance();
        /// <summary>
        /// Resolves a name to an index through the instance's parameter and then its description; a
        /// dead instance or any FMOD failure gives -1.
        /// </summary>
        public int GetParameterIndex(SoundPath name) {
            if(isInstanceDead) {
                return -1;
            }
            
            var res = instance.getParameter(name.str, ref inst);
            if(res != RESULT.OK) {
                return -1;
            }
            PARAMETER_DESCRIPTION_NOALLOC descr = default;

            var res2 = inst.getDescriptionNoAlloc(ref descr);
            if(res2 != RESULT.OK) {
                return -1;
            }

            return descr.index;
        }
        public float GetParameter(SoundPath name) {
            if(isInstanceDead) {
                return 0f;
            }
            var str = name.str;
            instance.getParameterValue(str, out float value, out float localValue);
            return value;
        }
        public float GetParameter(int index) {
            if(isInstanceDead) {
                return 0f;
            }
            instance.getParameterValueByIndex(index, out float value, out float localValue);
            return value;
        }

        public bool IsValid {
            get { return !isInstanceDead; }
        }
        public float Volume {
            get {
                // Returns the volume set on the instance, not the final mixed volume.
                instance.getVolume(out float volume, out float finalvolume);
                return volume;
            }
            set { instance.setVolume(value); }
        }
        public void SetTimelinePosition(int milliseconds) {
            instance.setTimelinePosition(milliseconds);
        }
        public int GetTimelinePosition() {
            instance.getTimelinePosition(out int position);
            return position;
        }

        public void Start() {
            // Attributes are pushed before starting so the event begins at the position set
            // beforehand.
            instance.set3DAttributes(attributes);
            instance.start();
        }

        public void Stop() {
            // ALLOWFADEOUT lets the event run its fade-out, while StopNow cuts it off at once.
            instance.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }
        public void StopNow() {
            instance.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        }
        public void SetPaused(bool paused) {
            instance.setPaused(paused);
        }
        public void SetMinMaxDistance(float minDistance, float maxDistance) {
            instance.setProperty(FMOD.Studio.EVENT_PROPERTY.MINIMUM_DISTANCE, minDistance * 0.0625f);
            instance.setProperty(FMOD.Studio.EVENT_PROPERTY.MAXIMUM_DISTANCE, maxDistance * 0.0625f);
        }
        /// <summary>
        /// Calls to this method are omitted unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void DebugLog(string action) {
        }
        public void StopAndRelease() {
            Stop();
            Release();
        }
        /// <summary>
        /// Only marks the sound released, and a dead instance is not released again; Update reports
        /// the sound dying once playback has stopped.
        /// </summary>
        public void Release() {
            if(!isInstanceDead) {
                instance.release();
            }
            isReleased = true;
        }
        public bool IsPlaying() {
            if(isInstanceDead) {
                return false;
            }
            PLAYBACK_STATE pstate = default;
            instance.getPlaybackState(ref pstate);
            // Any state other than STOPPED counts as playing, including starting and stopping.
            return pstate != PLAYBACK_STATE.STOPPED;
        }

        /// <summary>
        /// Pushes the attributes and refreshes occlusion. For a released sound, it sets isDying
        /// when the playback-state query fails or reports STOPPED; an unreleased sound never
        /// reports dying here.
        /// </summary>
        public void Update(out bool isDying) {
            isDying = false;
            
            instance.set3DAttributes(attributes);

            if(isOccluded) {
                Vector2 pos = new Vector2(attributes.position.x, attributes.position.y);
                // The muffle value comes from the parent system, computed for the scaled position.
                occlusionParameter.setValue(parentSoundSystem.TestMuffleInMeters(pos));
            }

            if(isReleased) {
                PLAYBACK_STATE pstate = default;
                var res = instance.getPlaybackState(ref pstate);
                if(res != RESULT.OK || pstate == PLAYBACK_STATE.STOPPED) {
                    isDying = true;
                }
            }
        }
        public void OnReturnToPool() {
            // Bumping generation first invalidates every SoundHandle that still points at this
            // object.
            generation++;

            instance.release();
            instance.Reset();

            isReleased = true;
            isInstanceDead = true;

            occlusionParameter.Reset();

            canAutoRelease = true;
            isOccluded = true;

            description = null;
        }
        /// <summary>
        /// Binds occlusionParameter to the event's occlusion parameter, which Update then writes
        /// through. On failure it logs the event path when it can be read, resets the handle and
        /// turns occlusion off for this sound.
        /// </summary>
        public void UpdateOcclusionParameter() {
            if(!isOccluded) {
                return;
            }
            var res = instance.getParameter(SoundSystem.occlusionParameter.str, ref occlusionParameter);
            if(res != RESULT.OK) {
                
                var res2 = description.description.getPath(out var pathStr);
                if(res2 == RESULT.OK) {
                    Out.Error($"{pathStr} doesn't have the 'occlusion' parameter");
                } else {
                    Out.Error($"Unknown error.");
                }

                occlusionParameter.Reset();
                isOccluded = false;
            }
        }

        /// <summary>
        /// Readies a pooled sound with default attributes, neither released nor dead; isOccluded
        /// and canAutoRelease keep the values OnReturnToPool set.
        /// </summary>
        public void OnRevive() {
            attributes = SoundSystem.defaultAttributes;
            isReleased = false;
            isInstanceDead = false;
        }

        public bool Equals(Sound other) {
            // Reference equality.
            return this == other;
        }
    }
}
