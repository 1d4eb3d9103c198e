/*
 * Value type describing a power switch's look: the background, light and grip sprite names, the
 * grip flags, and separate light and grip offsets and colors for the on and off states.
 */
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
    public struct PowerSwitchSettings
    {
        public string backgroundSprite;

        public string lightSpriteOn;

        public string lightSpriteOff;

        public string gripSprite;

        public bool isGripRotated;

        public bool gripInBackground;

        public Vector2 lightOffsetOn;

        public Vector2 lightOffsetOff;

        public Vector2 gripOffsetOn;

        public Vector2 gripOffsetOff;

        public Color colorOn;

        public Color colorOff;
    }
}
