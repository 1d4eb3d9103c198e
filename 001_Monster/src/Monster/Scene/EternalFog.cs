/*
 * Value type for one fog area: its pivot, rectangle, color, and a rotation held both as an angle
 * and as a Vector2.
 */
namespace Monster.Scene
{
    public struct EternalFog
    {
        public Microsoft.Xna.Framework.Vector2 pivotPosition;
        public Monster.Engine.FloatRect rectangle;
        public Microsoft.Xna.Framework.Color color;
        public float rotationAngle;
        public Microsoft.Xna.Framework.Vector2 rotation;
    }
}
