/*
 * Turns style values into pixel rectangles for UI layout. StyleValue pairs a number with an
 * integer unit code and resolves it against a parent dimension. StyleRect holds six such values
 * and an AlignMode and offers factories for common layouts. ComputeRect applies the align bits in
 * a fixed order: centering, then left and top, then right and bottom. It gives size and position
 * relative to the parent's top-left corner.
 */
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    public struct StyleValue
    {
        /// <summary>
        /// Value 0 with unit code -1; ComputeValue gives 0 for any parent size. StyleRect copies it
        /// into all six fields when a rect is created.
        /// </summary>
        public static StyleValue ZERO = Create(0, StyleUnit.UNDEFINED);

        public float value;
        /// <summary>
        /// Raw unit code; Unit casts it back and accepts integers StyleUnit does not name.
        /// </summary>
        public int unitValue;

        public StyleUnit Unit
        {
            get { return (StyleUnit)unitValue; }
        }

        public static StyleValue Create(float value, StyleUnit unit = StyleUnit.PIXELS)
        {
            return new StyleValue
            {
                value = value,
                unitValue = (int)unit
            };
        }

        /// <summary>
        /// The factor 1 + unitValue × (parentDimension - 1) is 1 for PIXELS (0) and parentDimension
        /// for RATIO (1). Examples: 20 pixels stays 20 for any parent; ratio 0.25 of 400 gives 100.
        /// The int cast truncates toward zero.
        /// </summary>
        public int ComputeValue(int parentDimension)
        {
            return (int)(value * (1 + unitValue * (parentDimension - 1)));
        }
    }

    public class StyleRect
    {
        /// <summary>
        /// Initializers copy StyleValue.ZERO as it stands when the rect is built; left unchanged,
        /// it makes unset fields resolve to 0.
        /// </summary>
        public StyleValue left = StyleValue.ZERO;
        public StyleValue top = StyleValue.ZERO;
        public StyleValue right = StyleValue.ZERO;
        public StyleValue bottom = StyleValue.ZERO;
        public StyleValue width = StyleValue.ZERO;
        public StyleValue height = StyleValue.ZERO;
        public AlignMode align;

        /// <summary>
        /// StyleValue is a struct, so the copied fields stay independent of rect afterwards.
        /// </summary>
        public void CopyFrom(StyleRect rect)
        {
            this.align = rect.align;
            this.left = rect.left;
            this.top = rect.top;
            this.right = rect.right;
            this.bottom = rect.bottom;
            this.width = rect.width;
            this.height = rect.height;
        }

        /// <summary>
        /// Margins are fractions of the parent width and height is in pixels; top and bottom stay
        /// ZERO.
        /// </summary>
        public static StyleRect CreateHorizTable(float leftMarginRatio, float rightMarginRatio, float height, AlignMode alignMode = AlignMode.CENTER)
        {
            return new StyleRect
            {
                left = StyleValue.Create(leftMarginRatio, StyleUnit.RATIO),
                right = StyleValue.Create(rightMarginRatio, StyleUnit.RATIO),
                height = StyleValue.Create(height, StyleUnit.PIXELS),
                align = alignMode
            };
        }

        public static StyleRect CreateFullClient(float left, float top, float right, float bottom, StyleUnit unit = StyleUnit.PIXELS)
        {
            return new StyleRect
            {
                left = StyleValue.Create(left, unit),
                top = StyleValue.Create(top, unit),
                right = StyleValue.Create(right, unit),
                bottom = StyleValue.Create(bottom, unit),
                align = AlignMode.CLIENT
            };
        }

        /// <summary>
        /// LEFT and RIGHT together make ComputeRect stretch the width between both margins.
        /// </summary>
        public static StyleRect CreateHorizSpan(float left, float right, float height, StyleUnit unit = StyleUnit.PIXELS)
        {
            return new StyleRect
            {
                left = StyleValue.Create(left, unit),
                right = StyleValue.Create(right, unit),
                height = StyleValue.Create(height, unit),
                align = AlignMode.LEFT | AlignMode.RIGHT,
            };
        }

        public static StyleRect CreateCenter()
        {
            return new StyleRect
            {
                align = AlignMode.CENTER,
            };
        }

        public static StyleRect CreateCenter(float width, float height)
        {
            return new StyleRect
            {
                width = StyleValue.Create(width, StyleUnit.PIXELS),
                height = StyleValue.Create(height, StyleUnit.PIXELS),
                align = AlignMode.CENTER,
            };
        }

        public static StyleRect CreateLeft(float left, float width, float height)
        {
            return new StyleRect
            {
                width = StyleValue.Create(width, StyleUnit.PIXELS),
                height = StyleValue.Create(height, StyleUnit.PIXELS),
                left = StyleValue.Create(left, StyleUnit.PIXELS),
                align = AlignMode.LEFT | AlignMode.CENTER_VERTICAL
            };
        }

        public static StyleRect CreateRight(float right, float width, float height)
        {
            return new StyleRect
            {
                width = StyleValue.Create(width, StyleUnit.PIXELS),
                height = StyleValue.Create(height, StyleUnit.PIXELS),
                right = StyleValue.Create(right, StyleUnit.PIXELS),
                align = AlignMode.RIGHT | AlignMode.CENTER_VERTICAL
            };
        }

        public static StyleRect CreateCenterVertical(float left, float right, float height)
        {
            return new StyleRect
            {
                left = StyleValue.Create(left, StyleUnit.PIXELS),
                right = StyleValue.Create(right, StyleUnit.PIXELS),
                height = StyleValue.Create(height, StyleUnit.PIXELS),
                align = AlignMode.LEFT | AlignMode.RIGHT | AlignMode.CENTER_VERTICAL
            };
        }

        /// <summary>
        /// Only the parent's width and height are read. Width and Height are always written; X or Y
        /// keeps the value passed in by ref when no align bit positions that axis.
        /// </summary>
        public void ComputeRect(ref Rectangle rect, Rectangle parentRect)
        {
            var parentWidth = parentRect.Width;
            var parentHeight = parentRect.Height;

            // available = parent - left - right, and the size is resolved against it. Example:
            // parent 400, margins 20 and 20, width 100 pixels gives available 360 and X = (260 >>
            // 1) + 20 = 150; the shift applies after the subtraction.
            if ((align & AlignMode.CENTER_HORIZONTAL) != 0)
            {
                var leftMargin = left.ComputeValue(parentWidth);
                var rightMargin = right.ComputeValue(parentWidth);
                var tempWidth = parentWidth - rightMargin - leftMargin;
                rect.Width = width.ComputeValue(tempWidth);
                rect.X = (tempWidth - rect.Width >> 1) + leftMargin;
            }

            if ((align & AlignMode.CENTER_VERTICAL) != 0)
            {
                var topMargin = top.ComputeValue(parentHeight);
                var bottomMargin = bottom.ComputeValue(parentHeight);
                var tempHeight = parentHeight - bottomMargin - topMargin;
                rect.Height = height.ComputeValue(tempHeight);
                rect.Y = (tempHeight - rect.Height >> 1) + topMargin;
            }

            bool leftSpecified = false, topSpecified = false;

            // LEFT and TOP overwrite any centered position and mark that edge as fixed.
            if ((align & AlignMode.LEFT) != 0)
            {
                rect.X = left.ComputeValue(parentWidth);
                leftSpecified = true;
            }

            if ((align & AlignMode.TOP) != 0)
            {
                rect.Y = top.ComputeValue(parentHeight);
                topSpecified = true;
            }

            // With LEFT also set, the width stretches: parent 400, left 10 and right 30 give a
            // width of 360. Otherwise the box is pinned right: width 100 and right 30 give X =
            // 270.
            if ((align & AlignMode.RIGHT) != 0)
            {
                if (leftSpecified)
                {
                    rect.Width = parentRect.Width - rect.X - right.ComputeValue(parentWidth);
                }
                else
                {
                    rect.Width = width.ComputeValue(parentWidth);
                    rect.X = parentRect.Width - rect.Width - right.ComputeValue(parentWidth);
                }
            }
            else
            {
                // Width is resolved against the whole parent width here, replacing any width from
                // the centering step; X is kept.
                rect.Width = width.ComputeValue(parentWidth);
            }

            // Same rules vertically, with TOP, BOTTOM and height.
            if ((align & AlignMode.BOTTOM) != 0)
            {
                if (topSpecified)
                {
                    rect.Height = parentRect.Height - rect.Y - bottom.ComputeValue(parentHeight);
                }
                else
                {
                    rect.Height = height.ComputeValue(parentHeight);
                    rect.Y = parentRect.Height - rect.Height - bottom.ComputeValue(parentHeight);
                }
            }
            else
            {
                rect.Height = height.ComputeValue(parentHeight);
            }
        }
    }
}
