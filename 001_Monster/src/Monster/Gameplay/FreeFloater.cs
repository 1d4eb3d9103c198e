/*
 * Provides a camera target that moves by keyboard, independent of physics. Update reads W, A, S
 * and D each step and moves the point a fixed step. The follow properties report the result,
 * interpolated between the last two positions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;

namespace Monster.Gameplay
{
    /// <summary>
    /// The point the camera follows in FREE_FLOAT (editing) mode, moved with W, S, A and D.
    /// </summary>
    public class FreeFloater : GameObject
    {
        private const uint FOLLOWABLE_INTERFACE = 32u;
        /// <summary>
        /// Pixels per update, 60 updates a second.
        /// </summary>
        private const float speed = 4;

        private Vector2 position;
        private Vector2 previousPosition;
        private Vector2 velocity;

        public FreeFloater() : base(FOLLOWABLE_INTERFACE)
        {
        }

        public void SetPosition(Vector2 position)
        {
            // Setting both positions to the same point keeps the camera's interpolation from
            // sweeping from the old spot.
            this.position = previousPosition = position;
            velocity = Vector2.Zero;
        }

        public void Update()
        {
            var keyboard = Keyboard.GetState();
            var direction = Vector2.Zero;
            if (keyboard.IsKeyDown(Keys.A)) direction.X -= 1;
            if (keyboard.IsKeyDown(Keys.D)) direction.X += 1;
            // Opposite keys cancel out. The direction is not normalized, so a diagonal moves about
            // 5.66 pixels per update (4 × √2) instead of 4.
            if (keyboard.IsKeyDown(Keys.W)) direction.Y -= 1;
            if (keyboard.IsKeyDown(Keys.S)) direction.Y += 1;
            // Saved before moving, so _Followable_Position(lerp) blends across exactly the last
            // step.
            previousPosition = position;
            velocity = direction * speed;
            position += velocity;
        }

        public override Vector2 _Followable_Position(float lerp) => Vector2.Lerp(previousPosition, position, lerp);

        public override Vector2 _Followable_ChamberPosition => position;

        public override Vector2 _Followable_Velocity => velocity;

        public override AABB _Followable_AABB
        {
            get
            {
                var aabb = new AABB();
                aabb.Update(position, 8);
                return aabb;
            }
        }
    }
}
