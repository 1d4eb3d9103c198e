/*
 * Casts a full circle of rays from one point against the physics world and draws each ray as a
 * line from that point to where it stopped. It also exposes its position, a zero velocity and a
 * bounding box through IFollowable. Update fills the shared results array with one entry per ray,
 * in order of angle. Draw reads that array back, so Update has to run first for the lines to match
 * the current position and aim. Draw also refreshes the bounding box from the position and the ray
 * length.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using Monster.HotReload;

namespace Monster.Gameplay
{
    public class TestRaycast : GameObject, IFollowable
    {
        /// <summary>
        /// Origin of every ray, read by both Update and Draw.
        /// </summary>
        public Vector2 position;
        /// <summary>
        /// Only the direction from position to aim matters, because it is normalized and rescaled
        /// to radius. Aim must not equal position, or there is no direction to normalize.
        /// </summary>
        public Vector2 aim;
        private readonly GameSystem system;
        private AABB aabb;
        /// <summary>
        /// Length of every ray. It is also the extent passed when the bounding box is refreshed in
        /// Draw.
        /// </summary>
        private readonly float radius = 900.0f;

        /// <summary>
        /// With 10000 rays, the step between neighbouring rays is 2π/10000, about 0.000628 radians.
        /// </summary>
        private const int rays = 10000;
        /// <summary>
        /// Holds one result per ray, indexed the same way in Update and Draw. On a miss, only the
        /// point field is filled in, with the ray's far end.
        /// </summary>
        private readonly RaycastResult[] results;
        private readonly double ang = Math.PI * 2;

        public TestRaycast(GameSystem game, Vector2 start) : base(0b100000)
        {
            system = game;
            position = start;
            // Starts aim one unit along +X so the first Update has a non-zero direction to
            // normalize.
            aim = start + new Vector2(1f,0);
            aabb = new AABB();
            results = new RaycastResult[rays];
        }

        AABB IFollowable.AABB => aabb;

        Vector2 IFollowable.Position(float lerp)
        {
            return position;
        }

        Vector2 IFollowable.ChamberPosition => position;

        Vector2 IFollowable.Velocity => Vector2.Zero;

        public void Update()
        {
            Vector2 direction = aim - position;
            direction.Normalize();
            direction *= radius;

            // Unit vector at the step angle. Multiplying by it as a complex number rotates a
            // vector by one step without changing its length.
            Vector2 rotOnce = new Vector2((float)Math.Cos(ang / rays), (float)Math.Sin(ang / rays));

            for (int i = 0; i < rays; i++)
            {
                // The vector is rotated before each cast, so ray 0 lies one step past the aim
                // direction. After all 10000 steps the last ray comes back to the aim direction.
                direction = direction.ComplexMul(rotOnce);
                var dest = position + direction;
                    
                // The out argument writes straight into the array slot, so no copy is needed after
                // the call.
                if (!system.Physics.Raycast(
                        new Segment(position, dest),
                        CollisionMask.LEVEL_SHADOW, 
                        out results[i]))
                {
                    // When no hit is reported, the end point is set to the ray's far end, so Draw
                    // always has a point to draw to.
                    results[i].point = dest;
                }
            }
        }

        public void Draw()
        {
            Vector2 direction = aim - position;
            direction.Normalize();
            direction *= radius;
            Vector2 rotOnce = new Vector2((float)Math.Cos(ang / rays), (float)Math.Sin(ang / rays));

            var pixelBatch = system.Engine.Batches.pixelBatch;

            var keyboardState = Keyboard.GetState();
            bool extra = keyboardState.IsKeyDown(Keys.Space);
            
            // Refreshed every Draw, so the box the follower sees tracks the current position.
            aabb.Update(position, radius);

            system.Engine.Batches.BeginPixel();

            for (int i = 0; i < rays; i++)
            {
                direction = direction.ComplexMul(rotOnce);
                var dest = position + direction;
                
                RaycastResult result = results[i];
                Color color = Color.Red;

                // Draws a line from the origin to the stored hit or end point, shaded from yellow
                // toward the second colour.
                pixelBatch.PutLine(
                    position.X,
                    position.Y,
                    result.point.X,
                    result.point.Y,
                    Color.Yellow,
                    color);
            }

            system.Engine.Batches.EndPixel();
        }
    }
}
