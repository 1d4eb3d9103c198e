using Microsoft.Xna.Framework;

namespace Monster.Engine
{
    /// <summary>
    /// Something the camera can follow: its bounds, its position interpolated for drawing, its
    /// position in the chamber and its velocity.
    /// </summary>
    public interface IFollowable
    {
        AABB AABB { get; }
        Vector2 Position(float lerp);
        Vector2 ChamberPosition { get; }
        Vector2 Velocity { get; }
    }
}
