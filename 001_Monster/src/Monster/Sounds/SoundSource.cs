/*
 * Gives a game object a single current sound. Each play call stops the previous Sound with
 * fade-out and releases it, creates a new occluded Sound through the SoundSystem, and keeps it
 * only through a SoundHandle. The last position and velocity are remembered, so overloads without
 * them reuse the previous values. Update polls the sound: it releases it and drops the handle once
 * playback stops, and otherwise moves it. PlaySoundAI also notifies AI listeners through
 * AISoundSystem without playing a second audible copy.
 */
using System.Runtime.CompilerServices;
using FMOD.Studio;
using Microsoft.Xna.Framework;
using FMOD;

namespace Monster.Sounds {
    public class SoundSource {
        Vector2 lastPosition;
        Vector2 lastVelocity;

        readonly SoundSystem parentSystem;
        readonly AISoundSystem aiParentSystem;
        /// <summary>
        /// Empty until the first play; ReleaseNow clears it, as does Update once playback ends.
        /// </summary>
        SoundHandle realSound;

        public SoundSource(SoundSystem parentSystem, AISoundSystem aiParentSystem) {
            this.parentSystem = parentSystem;
            this.aiParentSystem = aiParentSystem;
        }

        public int GetParameterIndex(SoundPath name) {
            if(!realSound.IsValid)
                return -1;
            return realSound.Value.GetParameterIndex(name);
        }
        /// <summary>
        /// Resolves the index by name on every call; an unknown name gives -1, which the index
        /// overload ignores.
        /// </summary>
        public void SetParameter(SoundPath name, float value) {
            int index = GetParameterIndex(name);
            SetParameter(index, value);
        }
        public void SetParameter(int index, float value) {
            if(index > -1) {
                realSound.Value?.SetParameter(index, value);
            }
        }
        public float GetParameter(SoundPath name) {
            int index = GetParameterIndex(name);
            return GetParameter(index);
        }
        public float GetParameter(int index) {
            // An index of -1 or lower and an invalid handle both read as 0.
            if(index <= -1 || !realSound.IsValid)
                return 0;
            return realSound.Value.GetParameter(index);
        }
        public void PlaySound(SoundDescription description) {
            PlaySound(description, lastPosition, lastVelocity);
        }
        public void PlaySound(SoundDescription description, Vector2 position, Vector2 velocity) {
            if(realSound.IsValid)
                realSound.Value.StopAndRelease();

            lastPosition = position;
            lastVelocity = velocity;

            var sound = parentSystem.CreateSound(description, SOUND_OCCLUSION_MODE.OCCLUDE);
            sound.SetPosition(lastPosition);
            sound.SetVelocity(lastVelocity);
            sound.Start();

            this.realSound = new SoundHandle(sound);
        }
        /// <summary>
        /// Creates and positions the sound without starting it; StartSound starts it later.
        /// </summary>
        public void PlaySoundDelayed(SoundDescription description, Vector2 position, Vector2 velocity) {
            if(realSound.Value != null)
                realSound.Value.StopAndRelease();

            lastPosition = position;
            lastVelocity = velocity;

            var sound = parentSystem.CreateSound(description, SOUND_OCCLUSION_MODE.OCCLUDE);
            sound.SetPosition(lastPosition);
            sound.SetVelocity(lastVelocity);

            this.realSound = new SoundHandle(sound);
        }
        public void StartSound() {
            if(realSound.Value != null) {
                realSound.Value.Start();
            }
        }
        public void StartSound(float playbackTime) {
            var sound = realSound.Value;
            if(sound != null) {
                // Playback time is in seconds and is converted to milliseconds, so 1.5 becomes
                // 1500.
                sound.SetTimelinePosition((int)(playbackTime*1000f));
                sound.Start();
            }
        }
        public long GetPtr() {
            return realSound.Value.instance.getRaw().ToInt64();
        }

        public void PlaySoundAI(SoundDescription description, float aiAttenuation, AISoundType soundType) {
            PlaySoundAI(description, lastPosition, lastVelocity, aiAttenuation, soundType);
        }
        public void PlaySoundAI(SoundDescription description, Vector2 position, Vector2 velocity, float aiAttenuation, AISoundType soundType) {
            if(realSound.Value != null) {
                realSound.Value.StopAndRelease();
            }
            lastPosition = position;
            lastVelocity = velocity;

            // Sent at volume 1 and marked silent because the sound created below is the audible
            // copy; aiAttenuation alone sets the AI hearing range.
            aiParentSystem.PlayOneShot(lastPosition, 1, aiAttenuation, description, soundType, true);

            var sound = parentSystem.CreateSound(description, SOUND_OCCLUSION_MODE.OCCLUDE);
            sound.SetPosition(lastPosition);
            sound.SetVelocity(lastVelocity);
            sound.Start();

            this.realSound = new SoundHandle(sound);
        }
        /// <summary>
        /// True while the handle resolves, which can include a sound that has already stopped but
        /// has not yet been caught by Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsPlaying() {
            return realSound.IsValid;
        }
        public bool IsPlaying(SoundDescription description) {
            Sound sound = realSound.Value;
            if(sound == null)
                return false;
            // Compares description references, so the same path loaded as another SoundDescription
            // does not match.
            return sound.description == description;
        }

        public void Stop() {
            var sound = realSound.Value;
            if(sound != null)
                sound.Stop();
        }
        public void StopNow() {
            var sound = realSound.Value;
            if(sound != null)
                sound.StopNow();
        }
        /// <summary>
        /// Releases without stopping, so the event can play out, and forgets it; later calls do
        /// nothing until a new play.
        /// </summary>
        public void ReleaseNow() {
            var sound = realSound.Value;
            if(sound != null) {
                sound.Release();
                realSound = SoundHandle.NULL;
            }
        }

        public void Update(Vector2 position) {
            Update(position, Vector2.Zero);
        }
        /// <summary>
        /// Stores the position even when no sound is active, so later overloads without a position
        /// use it.
        /// </summary>
        public void Update(Vector2 position, Vector2 velocity) {
            lastPosition = position;
            lastVelocity = velocity;
            Sound sound = realSound.Value;
            if(sound != null) {
                bool isPlaying = sound.IsPlaying();
                PLAYBACK_STATE pstate = default;
                sound.instance.getPlaybackState(ref pstate);
                // A stopped sound is released and its handle dropped; only a sound that is still
                // playing receives the new position.
                if(!isPlaying) {
                    sound.Release();
                    realSound = SoundHandle.NULL;
                    return;
                }

                sound.SetPosition(position);
                sound.SetVelocity(velocity);
            }
        }
        /// <summary>
        /// Runs the same stop check without moving the sound.
        /// </summary>
        public void Update() {
            Sound sound = realSound.Value;
            if(sound != null) {
                bool isPlaying = sound.IsPlaying();
                PLAYBACK_STATE pstate = default;
                sound.instance.getPlaybackState(ref pstate);
                if(!isPlaying) {
                    sound.Release();
                    realSound = SoundHandle.NULL;
                    return;
                }
            }
        }
    }
}
