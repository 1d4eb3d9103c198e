/*
 * Value type that bundles one generic interaction's animation, texts, sprites, sound, flags, frame
 * duration, radius, scale and angle. A default instance has animationType OPEN (0), not
 * NO_ANIMATION, and both scaleX and scaleY are 0.
 */
using Microsoft.Xna.Framework;
using Monster.Gameplay;

namespace Monster.Gameplay.Objects
{
    public struct GenericInteractionSettings
    {
        public InteractionAnimationType animationType;

        public string interaction;

        public string description;

        public string spriteBefore;

        public string spriteAfter;

        public string activationSound;

        public bool isForeground;

        public bool initEnabled;

        public bool initState;

        public int frameDuration;

        public float radius;

        public float scaleX;

        public float scaleY;

        public int angle;

    }
}
