/*
 * Describes where a control sits as an AlignMode plus six style values: four edges, a width and a
 * height. Static factories return a new rect preset for a common layout, filling only the fields
 * that layout needs; the rest keep the default StyleValue, whose value is 0. CopyFrom makes one
 * rect take on all of another's settings.
 */
namespace Monster.Engine.UI
{
    public class StyleRect
    {
        /// <summary>
        /// CreateHorizTable keeps the caller's mode, the centering and edge factories set CENTER,
        /// and CreateFullClient and CreateHorizSpan leave the default.
        /// </summary>
        public AlignMode align;

        public StyleValue left;
        public StyleValue top;
        public StyleValue right;
        public StyleValue bottom;
        public StyleValue width;
        public StyleValue height;

        /// <summary>
        /// The style values are structs, so nothing is shared with other afterwards. A null other
        /// throws NullReferenceException before any field changes.
        /// </summary>
        public void CopyFrom(StyleRect other)
        {
            align = other.align;
            left = other.left;
            top = other.top;
            right = other.right;
            bottom = other.bottom;
            width = other.width;
            height = other.height;
        }

        /// <summary>
        /// All four edges use the one unit given; width, height and align stay at their defaults.
        /// </summary>
        public static StyleRect CreateFullClient(float left, float top, float right, float bottom, StyleUnit unit)
        {
            return new StyleRect()
            {
                left = StyleValue.Create(left, unit),
                top = StyleValue.Create(top, unit),
                right = StyleValue.Create(right, unit),
                bottom = StyleValue.Create(bottom, unit),
            };
        }

        public static StyleRect CreateHorizSpan(float left, float top, float width, StyleUnit unit)
        {
            return new StyleRect()
            {
                left = StyleValue.Create(left, unit),
                top = StyleValue.Create(top, unit),
                height = StyleValue.Create(width, unit),
            };
        }

        /// <summary>
        /// left and right are ZERO; top, bottom and tableHeight are in pixels.
        /// </summary>
        public static StyleRect CreateHorizTable(float top, float bottom, float tableHeight, AlignMode align)
        {
            return new StyleRect()
            {
                align = align,
                left = StyleValue.ZERO,
                right = StyleValue.ZERO,
                top = StyleValue.CreatePixels(top),
                bottom = StyleValue.CreatePixels(bottom),
                height = StyleValue.CreatePixels(tableHeight),
            };
        }

        /// <summary>
        /// Zero margins, with width and height at ratio 1.0, which ComputeValue resolves to the
        /// full size it is given.
        /// </summary>
        public static StyleRect CreateCenter()
        {
            return new StyleRect()
            {
                left = StyleValue.ZERO,
                right = StyleValue.ZERO,
                top =  StyleValue.ZERO,
                bottom =  StyleValue.ZERO,
                height =  StyleValue.CreateRatio(1.0f),
                width =  StyleValue.CreateRatio(1.0f),
                align = AlignMode.CENTER
            };
        }

        /// <summary>
        /// Zero margins and a fixed size in pixels.
        /// </summary>
        public static StyleRect CreateCenter(float width, float height)
        {
            return new StyleRect()
            {
                left = StyleValue.ZERO,
                right = StyleValue.ZERO,
                top =  StyleValue.ZERO,
                bottom =  StyleValue.ZERO,
                height =  StyleValue.CreatePixels(height),
                width =  StyleValue.CreatePixels(width),
                align = AlignMode.CENTER
            };
        }

        /// <summary>
        /// Only the left margin is non-zero; the parameter order is width, height, then margin.
        /// </summary>
        public static StyleRect CreateLeft(float width, float height, float leftMargin)
        {
            return new StyleRect()
            {
                left = StyleValue.CreatePixels(leftMargin),
                right = StyleValue.ZERO,
                top =  StyleValue.ZERO,
                bottom =  StyleValue.ZERO,
                height =  StyleValue.CreatePixels(height),
                width =  StyleValue.CreatePixels(width),
                align = AlignMode.CENTER
            };
        }

        /// <summary>
        /// Mirror of CreateLeft, with the margin on the right.
        /// </summary>
        public static StyleRect CreateRight(float width, float height, float rightMargin)
        {
            return new StyleRect()
            {
                left = StyleValue.ZERO,
                right = StyleValue.CreatePixels(rightMargin),
                top =  StyleValue.ZERO,
                bottom =  StyleValue.ZERO,
                height =  StyleValue.CreatePixels(height),
                width =  StyleValue.CreatePixels(width),
                align = AlignMode.CENTER
            };
        }

        /// <summary>
        /// The same horizMargin goes on both sides; top and bottom are zero.
        /// </summary>
        public static StyleRect CreateCenterVertical(float width, float height, float horizMargin)
        {
            return new StyleRect()
            {
                left = StyleValue.CreatePixels(horizMargin),
                right = StyleValue.CreatePixels(horizMargin),
                top =  StyleValue.ZERO,
                bottom =  StyleValue.ZERO,
                height =  StyleValue.CreatePixels(height),
                width =  StyleValue.CreatePixels(width),
                align = AlignMode.CENTER
            };
        }
    }
}
