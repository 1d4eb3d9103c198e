/*
 * Holds one shared rumble setting per gameplay event as static readonly fields, built once when
 * the class is first used and only read after that. The priorities used here run from 0 (hurt,
 * explosion) to 4 (wiggling, test). Every level vector ends at 0, so each motor finishes each
 * curve at zero.
 */
using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
    /// <summary>
    /// The rumble shapes the game plays. Levels are (start, middle, end) per motor, timings the two
    /// points in seconds; a lower priority number overrides a playing higher one.
    /// </summary>
    public static class VibrationCurves
    {
        /// <summary>
        /// Worked reading of the layout: the first motor goes 1 → 0.6 → 0, with its points at 0.1 s
        /// and 0.35 s. The second goes 1 → 0.8 → 0, at 0.15 s and 0.45 s. Priority 0 is the lowest
        /// number used, so this curve overrides any curve of priority 1 to 4 that is playing.
        /// </summary>
        public static readonly VibrationSetting hurt = new VibrationSetting(0, new Vector3(1f, 0.6f, 0f), new Vector3(1f, 0.8f, 0f), new Vector2(0.1f, 0.35f), new Vector2(0.15f, 0.45f));
        public static readonly VibrationSetting explosion = new VibrationSetting(0, new Vector3(0.8f, 0.5f, 0f), new Vector3(1f, 0.7f, 0f), new Vector2(0.1f, 0.5f), new Vector2(0.2f, 0.8f));
        /// <summary>
        /// Priority 1: hurt and explosion override it, but it overrides a playing curve of priority
        /// 2 to 4, such as grab or shoot.
        /// </summary>
        public static readonly VibrationSetting decapitation = new VibrationSetting(1, new Vector3(1f, 0.4f, 0f), new Vector3(0.8f, 0.4f, 0f), new Vector2(0.08f, 0.3f), new Vector2(0.1f, 0.4f));
        public static readonly VibrationSetting dash = new VibrationSetting(1, new Vector3(0.7f, 0.3f, 0f), new Vector3(0.5f, 0.3f, 0f), new Vector2(0.05f, 0.25f), new Vector2(0.1f, 0.3f));
        public static readonly VibrationSetting dashNoTarget = new VibrationSetting(1, new Vector3(0.4f, 0.2f, 0f), new Vector3(0.2f, 0.1f, 0f), new Vector2(0.05f, 0.15f), new Vector2(0.05f, 0.2f));
        public static readonly VibrationSetting impersonationLaunch = new VibrationSetting(1, new Vector3(0.6f, 0.3f, 0f), new Vector3(0.4f, 0.6f, 0f), new Vector2(0.1f, 0.3f), new Vector2(0.15f, 0.4f));
        public static readonly VibrationSetting impersonation = new VibrationSetting(1, new Vector3(0.3f, 0.6f, 0f), new Vector3(0.6f, 0.8f, 0f), new Vector2(0.2f, 0.5f), new Vector2(0.25f, 0.6f));
        public static readonly VibrationSetting upgrade = new VibrationSetting(1, new Vector3(0.2f, 0.8f, 0f), new Vector3(0.3f, 1f, 0f), new Vector2(0.5f, 1f), new Vector2(0.6f, 1.2f));
        /// <summary>
        /// Priority 2, so any of the priority 0 and 1 curves above overrides it, such as dash.
        /// </summary>
        public static readonly VibrationSetting grab = new VibrationSetting(2, new Vector3(0.5f, 0.2f, 0f), new Vector3(0.3f, 0.1f, 0f), new Vector2(0.05f, 0.2f), new Vector2(0.05f, 0.2f));
        public static readonly VibrationSetting eating = new VibrationSetting(2, new Vector3(0.3f, 0.6f, 0f), new Vector3(0.5f, 0.7f, 0f), new Vector2(0.15f, 0.4f), new Vector2(0.2f, 0.5f));
        public static readonly VibrationSetting cobweb = new VibrationSetting(2, new Vector3(0.3f, 0.3f, 0f), new Vector3(0.2f, 0.2f, 0f), new Vector2(0.1f, 0.3f), new Vector2(0.1f, 0.3f));
        public static readonly VibrationSetting cobwebCapture = new VibrationSetting(2, new Vector3(0.6f, 0.3f, 0f), new Vector3(0.4f, 0.2f, 0f), new Vector2(0.05f, 0.25f), new Vector2(0.1f, 0.3f));
        public static readonly VibrationSetting tentacleVortex = new VibrationSetting(2, new Vector3(0.2f, 0.7f, 0f), new Vector3(0.4f, 0.8f, 0f), new Vector2(0.3f, 0.6f), new Vector2(0.3f, 0.7f));
        public static readonly VibrationSetting tentacleVortexReturn = new VibrationSetting(2, new Vector3(0.6f, 0.2f, 0f), new Vector3(0.5f, 0.2f, 0f), new Vector2(0.1f, 0.3f), new Vector2(0.1f, 0.35f));
        public static readonly VibrationSetting lightBending = new VibrationSetting(2, new Vector3(0.1f, 0.4f, 0f), new Vector3(0.1f, 0.3f, 0f), new Vector2(0.2f, 0.4f), new Vector2(0.2f, 0.4f));
        public static readonly VibrationSetting lightBendingOff = new VibrationSetting(2, new Vector3(0.3f, 0.1f, 0f), new Vector3(0.2f, 0.1f, 0f), new Vector2(0.05f, 0.2f), new Vector2(0.05f, 0.2f));
        public static readonly VibrationSetting spikeArmor = new VibrationSetting(2, new Vector3(0.5f, 0.7f, 0f), new Vector3(0.3f, 0.6f, 0f), new Vector2(0.1f, 0.35f), new Vector2(0.15f, 0.4f));
        public static readonly VibrationSetting spikeArmorOff = new VibrationSetting(2, new Vector3(0.3f, 0.1f, 0f), new Vector3(0.2f, 0.1f, 0f), new Vector2(0.05f, 0.2f), new Vector2(0.05f, 0.2f));
        /// <summary>
        /// Priority 1 among neighbours of priority 2, so it overrides a spikeArmor or spikeArmorOff
        /// curve that is still playing.
        /// </summary>
        public static readonly VibrationSetting spikeArmorImpale = new VibrationSetting(1, new Vector3(1f, 0.5f, 0f), new Vector3(0.6f, 0.3f, 0f), new Vector2(0.05f, 0.25f), new Vector2(0.1f, 0.3f));
        public static readonly VibrationSetting keratosis = new VibrationSetting(2, new Vector3(0.2f, 0.6f, 0f), new Vector3(0.5f, 0.8f, 0f), new Vector2(0.15f, 0.4f), new Vector2(0.2f, 0.5f));
        public static readonly VibrationSetting keratosisOff = new VibrationSetting(2, new Vector3(0.4f, 0.1f, 0f), new Vector3(0.3f, 0.1f, 0f), new Vector2(0.05f, 0.2f), new Vector2(0.05f, 0.25f));
        /// <summary>
        /// Priority 3: the shortest timings in the table, with the first motor's points at 0.03 s
        /// and 0.12 s. Everything but wiggling and test overrides it.
        /// </summary>
        public static readonly VibrationSetting shoot = new VibrationSetting(3, new Vector3(0.6f, 0.2f, 0f), new Vector3(0.3f, 0.1f, 0f), new Vector2(0.03f, 0.12f), new Vector2(0.05f, 0.15f));
        /// <summary>
        /// Both motors start at 0.8 here. The second motor's points (0.1 s, 0.2 s) come earlier
        /// than the first's (0.2 s, 0.4 s), so the second motor reaches zero first.
        /// </summary>
        public static readonly VibrationSetting taserShoot = new VibrationSetting(3, new Vector3(0.8f, 0.8f, 0f), new Vector3(0.2f, 0.2f, 0f), new Vector2(0.2f, 0.4f), new Vector2(0.1f, 0.2f));
        public static readonly VibrationSetting flamethrowerShoot = new VibrationSetting(3, new Vector3(0.3f, 0.3f, 0f), new Vector3(0.4f, 0.4f, 0f), new Vector2(0.1f, 0.2f), new Vector2(0.1f, 0.2f));
        /// <summary>
        /// The only entry that passes the two extra boolean arguments, as true and false. Priority
        /// 4 is the highest number used, so any other curve here overrides it.
        /// </summary>
        public static readonly VibrationSetting wiggling = new VibrationSetting(4, new Vector3(0.2f, 0.4f, 0f), new Vector3(0.1f, 0.2f, 0f), new Vector2(0.1f, 0.25f), new Vector2(0.1f, 0.25f), true, false);
        /// <summary>
        /// Both motors share one shape, 0.5 → 1 → 0, with points at 0.25 s and 0.5 s.
        /// </summary>
        public static readonly VibrationSetting test = new VibrationSetting(4, new Vector3(0.5f, 1f, 0f), new Vector3(0.5f, 1f, 0f), new Vector2(0.25f, 0.5f), new Vector2(0.25f, 0.5f));
    }
}
