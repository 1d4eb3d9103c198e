/*
 * Generation-checked reference to a pooled Sound. It captures the sound's generation when created
 * and resolves only while that generation still matches. A handle taken before the sound returned
 * to the pool therefore yields null afterwards, and NULL or default handles hold no sound and are
 * never valid.
 */
using System.Runtime.CompilerServices;

namespace Monster.Sounds {
    public struct SoundHandle {
        public static readonly SoundHandle NULL = new SoundHandle();

        public readonly uint generation;
        public readonly Sound sound;
        
        public SoundHandle(Sound sound) {
            if(sound != null) {
                this.generation = sound.generation;
            } else {
                this.generation = 0;
            }
            this.sound = sound;
        }

        public Sound Value {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get {
                if(sound == null)
                    return null;
                return generation == sound.generation ? sound : null;

            }
        }
        public bool IsValid {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return sound != null && generation == sound.generation; }
        }
    }

}
