/*
 * Pairs an event path with its FMOD Studio event description. GetLength converts the event length
 * from milliseconds to seconds, so 2500 becomes 2.5, and returns 0 when there is no description.
 */
using FMOD.Studio;

namespace Monster.Sounds {
    public class SoundDescription {
        public readonly string path;
        public readonly EventDescription description;

        public SoundDescription(string path, EventDescription description) {
            this.path = path;
            this.description = description;
        }

        public float GetLength() {
            if(description != null) {
                description.getLength(out int len);
                return len * 0.001f;
            }

            return 0;
        }
    }
}
