using System;

namespace Monster.Graphics
{
    /// <summary>
    /// A window or screen size. desktop (0x0) means the native display size.
    /// </summary>
    public readonly struct DisplayResolution : IEquatable<DisplayResolution>, IComparable<DisplayResolution>
    {
        public static readonly DisplayResolution desktop = new DisplayResolution(0, 0);

        public readonly int width;
        public readonly int height;

        public DisplayResolution(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Reads the "WxH" text ToString writes.
        /// </summary>
        public static bool FromString(string str, out DisplayResolution resolution)
        {
            resolution = default;
            var parts = str?.Split('x');
            if (parts == null || parts.Length != 2 || !int.TryParse(parts[0], out int w) || !int.TryParse(parts[1], out int h))
                return false;
            resolution = new DisplayResolution(w, h);
            return true;
        }

        /// <summary>
        /// By width, then height; desktop sorts after every real size, so it ends the options list.
        /// </summary>
        public int CompareTo(DisplayResolution other)
        {
            if (Equals(other))
                return 0;
            if (Equals(desktop))
                return 1;
            if (other.Equals(desktop))
                return -1;
            return width != other.width ? width.CompareTo(other.width) : height.CompareTo(other.height);
        }

        public bool Equals(DisplayResolution other) => width == other.width && height == other.height;

        public override bool Equals(object obj) => obj is DisplayResolution other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(width, height);

        public override string ToString() => width + "x" + height;
    }
}
