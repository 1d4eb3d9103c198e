/*
 * A point mass advanced by an explicit integration step, meant to run off the main thread, with
 * separate display fields that the main thread reads for rendering. A step runs in this order:
 * PrepareForThreading sets the thread flag, Prepare saves the current position, Update applies
 * forces, gravity, decay and a speed cap, and SynchronizeWithMainThread clears the flag and copies
 * the result into the display fields. While the flag is set, the public properties, TeleportTo,
 * MoveTo and AddForce throw. Interpolate blends the previous and current display positions for
 * drawing between steps.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;

namespace Monster.Physics
{
    public class PhysicalPoint
    {
        #region Variables

        /// <summary>
        /// Set by PrepareForThreading and cleared only by SynchronizeWithMainThread; Prepare and
        /// Update do not check it.
        /// </summary>
        internal bool _isInThread;

        // LERPED_VALUES ===================
        public Vector2 displayPosition;
        public Vector2 displayVelocity;
        public Vector2 oldDisplayPosition;
        // =================================

        internal Vector2 _position;
        internal Vector2 _force;
        internal Vector2 _velocity;
        internal Vector2 _oldPosition;

        public bool receiveForces;
        public float mass = 1;
        public float decay;
        public float gravityMultiplier;
        public bool isDestroyed;

        #endregion
        
        #region Properties

        public Vector2 Position
        {
            get
            {
                Assert(false, _isInThread);
                return _position;
            }
            set
            {
                Assert(false, _isInThread);
                // Moves displayPosition too but leaves oldDisplayPosition, so Interpolate still
                // blends from the previous display position.
                displayPosition = _position = value;
            }
        }

        public Vector2 Velocity
        {
            get
            {
                Assert(false, _isInThread);
                return _velocity;
            }
            set
            {
                Assert(false, _isInThread);
                _velocity = value;
            }
        }

        public Vector2 Force
        {
            get
            {
                Assert(false, _isInThread);
                return _force;
            }
            set
            {
                Assert(false, _isInThread);
                _force = value;
            }
        }

        public Vector2 OldPosition
        {
            get
            {
                Assert(false, _isInThread);
                return _oldPosition;
            }
            set
            {
                Assert(false, _isInThread);
                oldDisplayPosition = _oldPosition = value;
            }
        }

        #endregion

        #region Constructors

        public PhysicalPoint(Vector2 position, float mass = 1f, float decay = 1f, float gravityMultiplier = 1f)
            : this(position, Vector2.Zero, mass, decay, gravityMultiplier)
        {
        }

        public PhysicalPoint(Vector2 position, Vector2 velocity, float mass = 1f, float decay = 1f, float gravityMultiplier = 1f)
        {
            // All four positions start equal, so Interpolate returns the start position for any t
            // before the first step.
            oldDisplayPosition = displayPosition = _oldPosition = _position = position;
            _velocity = velocity;
            this.mass = mass;
            this.decay = decay;
            this.gravityMultiplier = gravityMultiplier;
            _force = Vector2.Zero;
        }

        #endregion

        public void TeleportTo(Vector2 position)
        {
            Assert(false, _isInThread);
            _oldPosition = _position = position;
            oldDisplayPosition = displayPosition = position;
            
            _velocity.X = 0;
            _velocity.Y = 0;
            
            displayVelocity.X = 0;
            displayVelocity.Y = 0;
        }
        
        public void MoveTo(Vector2 position)
        {
            Assert(false, _isInThread);
            
            _oldPosition = _position;
            _position = position;
            // Velocity is the step just taken, e.g. moving from (0,0) to (3,4) gives (3,4).
            _velocity = _position - _oldPosition;

            displayVelocity = _velocity;
            oldDisplayPosition = displayPosition;
            displayPosition = position;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddForce(Vector2 force)
        {
            Assert(false, _isInThread);
            _force += force;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SynchronizeWithMainThread()
        {
            _isInThread = false;
            
            // Easier to read when declaring variables outside of the function call.
            Vector2 distance = _oldPosition - _position;
            // The previous display position is saved before being overwritten, so Interpolate can
            // blend across this step.
            oldDisplayPosition = displayPosition;
            displayPosition = _position;

            // For moves shorter than one unit, adding distance sets displayPosition back to
            // _oldPosition, so sub-unit motion does not move the display, e.g. a 0.5 step leaves
            // it at the old spot.
            if (distance.LengthSquared() < 1)
                displayPosition += distance;

            displayVelocity = _velocity;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void PrepareForThreading()
        {
            _isInThread = true;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Prepare()
        {
            _oldPosition = _position;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Update()
        {
            // Only the accumulated force is divided by mass; gravity is scaled by
            // gravityMultiplier and is independent of mass.
            Vector2 acceleration = (_force / mass) + (PhysicsSystem.gravity * gravityMultiplier);

            _velocity += acceleration;
            // Decay multiplies velocity every step, so 1 keeps it and 0.9 removes a tenth per
            // step.
            _velocity *= decay;
            
            // 2500 is 50 squared, so this tests speed above 50 without a square root before
            // calling Clamp with 50.
            if (_velocity.LengthSquared() > 2500f)
                _velocity = Vector2Extensions.Clamp(_velocity, 50f);

            _position += _velocity;

            // Forces added through AddForce last for a single Update and must be added again for
            // the next step.
            _force.X = 0;
            _force.Y = 0; // Clear the force
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Vector2 Interpolate(float t)
        {
            // t = 0 gives oldDisplayPosition and t = 1 gives displayPosition.
            return (oldDisplayPosition * (1 - t)) + (displayPosition * t);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Assert(bool expected, bool guard)
        {
            // Callers pass false as expected, so this throws whenever _isInThread is true.
            if (expected != guard)
                throw new Exception("Can't read this property in this thread.");
        }
    }
}
