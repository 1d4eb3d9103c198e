using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two colors with a float variable
    /// </summary>
    public class LerpColor : ICurvable<Color>
    {
        /// <summary>
        /// Never changed in this class, so Get always returns val1 and ignores timeCurveInfo.
        /// </summary>
        float variable = 0;
        readonly Color val1;
        readonly Color val2;

        /// <summary>
        /// Constructor that sets the two values
        /// </summary>
        /// <param name="val1">The start, when the variable is 0</param>
        /// <param name="val2">The end when the variable is 1</param>
        public LerpColor(Color val1, Color val2)
        {
            this.val1 = val1;
            this.val2 = val2;
        }

        /// <summary>
        /// Gets the color value from
        /// </summary>
        public Color Get(TimeCurveInfo timeCurveInfo)
        {
            // The argument is not read; the blend depends only on variable.
            return Color.Lerp(val1, val2, variable);
        }

        /// <summary>
        /// Does nothing, so a reset leaves variable as it was.
        /// </summary>
        public void Reset(IMethodContinue method)
        {
        }
    }
}
