/*
 * Runs a fixed-capacity pool of 2D particles stored as parallel arrays, where index i in every
 * array belongs to the same particle and only the first usedParticles entries are live. The
 * AddParticle and Explode overloads fill the next free slot. Update saves the positions, applies
 * the life and acceleration curves, moves each particle, optionally raycasts each moved particle
 * against the physics world, and removes expired ones by swapping the last live particle into
 * their slot. Draw ages each particle and turns its age into a 0..1 normalized time. It then
 * evaluates the color, rotation or direction, scale and animation curves, and renders sprites or
 * lines at a position interpolated between the last two Updates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Monster.Particles.Curves;
using Monster.Physics;

namespace Monster.Particles
{

    /*

    NOTES: REMEMBER TO USE OnRaycast WHENEVER SETTING YOU PARTICLE SYSTEM TO COLLIDE WITH ENVIRONMENT

    */
    public class CPUParticleSystem
    {
        /// <summary>
        /// Borrowed from system.mainThreadBuffers rather than owned; Update clears it before
        /// raycasting and again after each particle, so hits never carry over from one particle to
        /// the next.
        /// </summary>
        readonly List<RaycastResult> tmpRaycast;
        readonly GameSystem system;

        /// <summary>
        /// Raised from Update with the particle index and that particle's hits; the list is cleared
        /// as soon as the handler returns, so a handler must copy anything it wants to keep.
        /// </summary>
        public event CPUParticleSystemRaycastEvent OnRaycast;
        public event CPUParticleSystemBirthEvent OnBirth;
        /// <summary>
        /// Raised with the index before the particle's data is swapped away, so a handler can still
        /// read every array at that index.
        /// </summary>
        public event CPUParticleSystemDeathEvent OnDie;

        /// <summary>
        /// Count of live particles; entries at and above this index are stale and get overwritten
        /// by the next add.
        /// </summary>
        int usedParticles;

        public RaycastMode raycastMode = RaycastMode.INTERSECT_AT_START;
        /// <summary>
        /// Raycasting runs only when this mask is greater than zero and an OnRaycast handler is
        /// attached.
        /// </summary>
        public CollisionMask raycastMask;

        readonly int maxParticles;

        public readonly Handle[] userData;
        public readonly Color[] inherentColors;
        public readonly int[] rotations;
        public readonly Vector2[] positions;
        /// <summary>
        /// Copied from positions at the start of each Update; Draw interpolates from here to
        /// positions by batches.lerp, and the raycast segment starts here.
        /// </summary>
        public readonly Vector2[] oldPositions;
        public readonly Vector2[] directions;
        public readonly Vector2[] velocities;
        public readonly Vector2[] scale;
        public readonly Vector2[] accelerations;
        /// <summary>
        /// Life span in the unit of ticks * 1e-7; Update removes a particle once its age reaches
        /// this value.
        /// </summary>
        public readonly float[] lives;
        public readonly Sprite[] animations;
        public readonly Vector2[] startPositions;
        public readonly float[] lifeMultipliers;

        // In ticks
        public readonly uint[] ticks;

        /// <summary>
        /// Age divided by life, clamped to 0..1, written in Draw and passed to every curve as its
        /// time input; Update's life and acceleration curves read whatever the latest Draw wrote.
        /// </summary>
        public readonly float[] normalizedTimes;
        public readonly float[] bounceTimeOffsets;

        /// <summary>
        /// Values from NextDouble, rolled once at spawn, so curves that read them give each
        /// particle the same variation for its whole life.
        /// </summary>
        public readonly float[] rotationRandoms;
        public readonly float[] colorRandoms;
        public readonly float[] scaleRandoms;
        public readonly float[] accelerationRandoms;
        public readonly float[] lifeRandoms;
        public readonly float[] velocityRandoms;
        public readonly float[] directionRandoms;
        public readonly float[] animationRandoms;

        /// <summary>
        /// Scratch outputs for the color and rotation curves, so their results don't overwrite
        /// inherentColors or rotations.
        /// </summary>
        readonly Color[] tmpColors;
        readonly int[] tmpRotations;
        /// <summary>
        /// One-element buffers that let AddParticleCore evaluate the life curve for a single new
        /// particle through the same ComputeForAll call used for the whole pool.
        /// </summary>
        readonly float[] tmpLife = new float[1];
        readonly float[] tmpLifeRandom = new float[1];
        readonly float[] tmpNormalizedTime = new float[1];

        ParticleCurve<Color> colorCurve;
        ParticleCurve<int> rotationCurve;
        ParticleCurve<Vector2> directionCurve;
        ParticleCurve<Vector2> scaleCurve;
        ParticleCurve<Vector2> accelerationCurve;
        ParticleCurve<float> lifeCurve;
        ParticleCurve<Sprite> animationCurve;

        /// <summary>
        /// Each curve setter passes maxParticles to SetupBuffers so composite curves can size their
        /// scratch arrays; assigning null turns that curve off.
        /// </summary>
        public ParticleCurve<Color> ColorCurve
        {
            get => colorCurve; set
            {
                colorCurve = value;
                colorCurve?.SetupBuffers(maxParticles);
            }
        }

        public ParticleCurve<int> RotationCurve
        {
            get => rotationCurve; set
            {
                rotationCurve = value;
                rotationCurve?.SetupBuffers(maxParticles);
            }
        }
        public ParticleCurve<Vector2> DirectionCurve
        {
            get => directionCurve; 
            set
            {
                directionCurve = value;
                directionCurve?.SetupBuffers(maxParticles);
            }
        }
        public ParticleCurve<Vector2> ScaleCurve
        {
            get => scaleCurve; 
            set
            {
                scaleCurve = value;
                scaleCurve?.SetupBuffers(maxParticles);
            }
        }
        public ParticleCurve<Vector2> AccelerationCurve
        {
            get => accelerationCurve; 
            set
            {
                accelerationCurve = value;
                accelerationCurve?.SetupBuffers(maxParticles);
            }
        }

        public ParticleCurve<float> LifeCurve
        {
            get => lifeCurve; 
            set
            {
                lifeCurve = value;
                lifeCurve?.SetupBuffers(maxParticles);
            }
        }
        public ParticleCurve<Sprite> AnimationCurve
        {
            get => animationCurve; 
            set
            {
                animationCurve = value;
                animationCurve?.SetupBuffers(maxParticles);
            }
        }

        // NOTE: The unit is ticks
        const int maxAllowedDeltaTicks = 20000000;
        const float maxParticleDuration = 427.49673f;

        /// <summary>
        /// Allocates every per-particle array at length max up front, so adding particles never
        /// allocates. With the default curves, constant white leaves inherent colors unchanged
        /// after the multiply in Draw, and constant 1 gives every particle a life equal to its
        /// multiplier.
        /// </summary>
        public CPUParticleSystem(GameSystem system, int max)
        {
            this.system = system;
            tmpRaycast = system.mainThreadBuffers.raycastResults;
            maxParticles = max;
            userData = new Handle[max];
            inherentColors = new Color[max];
            tmpColors = new Color[max];
            tmpRotations = new int[max];
            rotations = new int[max];
            positions = new Vector2[max];
            oldPositions = new Vector2[max];
            directions = new Vector2[max];
            velocities = new Vector2[max];
            scale = new Vector2[max];
            accelerations = new Vector2[max];
            lives = new float[max];
            animations = new Sprite[max];
            startPositions = new Vector2[max];
            lifeMultipliers = new float[max];
            ticks = new uint[max];
            normalizedTimes = new float[max];
            bounceTimeOffsets = new float[max];
            rotationRandoms = new float[max];
            colorRandoms = new float[max];
            scaleRandoms = new float[max];
            accelerationRandoms = new float[max];
            lifeRandoms = new float[max];
            velocityRandoms = new float[max];
            directionRandoms = new float[max];
            animationRandoms = new float[max];

            ColorCurve = new Constant<Color>(Color.White);
            // This curve overwrites scale on every Draw, so the scale argument of AddParticle only
            // shows if ScaleCurve is set to null.
            ScaleCurve = new Constant<Vector2>(Vector2.One);
            LifeCurve = new Constant<float>(1);
        }

        public int UsedParticles { get { return usedParticles; } }

        public int MaxParticles { get { return maxParticles; } }

        /// <summary>
        /// Points the particle along its velocity; for example, a velocity of (0, 5) gives an angle
        /// of about π/2.
        /// </summary>
        public void AddParticleAutoAngle(Vector2 position, Vector2 velocity, GameObject userData = null, float lifeMul = 1)
        {
            var rotation = EngineMath.ApproxAtan2(velocity.Y, velocity.X);
            AddParticleCore(position, velocity, Vector2.One, Color.White, rotation, userData, lifeMul);
        }

        public void AddParticleAutoAngle(Vector2 position, Vector2 velocity, Color color, GameObject userData = null, float lifeMul = 1)
        {
            var rotation = EngineMath.ApproxAtan2(velocity.Y, velocity.X);
            AddParticleCore(position, velocity, Vector2.One, color, rotation, userData, lifeMul);
        }

        public void AddParticle(Vector2 position, Vector2 velocity, float rotation = 0, GameObject userData = null, float lifeMul = 1)
        {
            AddParticleCore(position, velocity, Vector2.One, Color.White, rotation, userData, lifeMul);
        }

        public void AddParticle(Vector2 position, Vector2 velocity, Color color, float rotation = 0, GameObject userData = null, float lifeMul = 1)
        {
            AddParticleCore(position, velocity, Vector2.One, color, rotation, userData, lifeMul);
        }

        public void AddParticle(Vector2 position, Vector2 velocity, Vector2 scale, Color color, float rotation = 0, GameObject userData = null, float lifeMul = 1)
        {
            AddParticleCore(position, velocity, scale,  color, rotation, userData, lifeMul);
        }

        /// <summary>
        /// Writes a new particle into slot usedParticles and resets every per-particle field,
        /// because the slot may hold a dead particle's stale data. When the pool is full, the
        /// request is dropped silently. OnBirth fires last, after the count is raised, so handlers
        /// see a fully set up particle.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void AddParticleCore(Vector2 position, Vector2 velocity, Vector2 scale, Color color, float rotation, GameObject userData, float lifeMul)
        {
            if (usedParticles >= maxParticles)
                return;

            int i;
            i = usedParticles;

            this.userData[i] = new Handle(userData);
            lifeMultipliers[i] = lifeMul;
            startPositions[i] = position;
            animations[i] = null;

            // Every per-particle random is rerolled for the new occupant of this slot.
            rotationRandoms[i] = (float)system.Random.NextDouble();
            accelerationRandoms[i] = (float)system.Random.NextDouble();
            lifeRandoms[i] = (float)system.Random.NextDouble();
            colorRandoms[i] = (float)system.Random.NextDouble();
            scaleRandoms[i] = (float)system.Random.NextDouble();
            velocityRandoms[i] = (float)system.Random.NextDouble();
            animationRandoms[i] = (float)system.Random.NextDouble();
            directionRandoms[i] = (float)system.Random.NextDouble();

            inherentColors[i] = color;
            // The angle is scaled by a fixed factor and cast to byte, so rotations holds a small
            // integer form rather than radians; Draw passes that form to QuickCos and QuickSin
            // unchanged.
            rotations[i] = (byte)(rotation * 40.74366543152521);
            // Evaluates the life curve at normalized time 0 for this particle only. If LifeCurve
            // is null, the preset 1 stays and the life equals lifeMul. Example: a Constant(2) life
            // curve with lifeMul 1.5 gives a life of 3.
            tmpLifeRandom[0] = lifeRandoms[i];
            tmpNormalizedTime[0] = 0.0f;
            tmpLife[0] = 1;
            lifeCurve?.ComputeForAll(this, tmpLife, tmpLifeRandom, tmpNormalizedTime, 1);
            this.lives[i] = tmpLife[0] * lifeMul;
            ticks[i] = 0;
            normalizedTimes[i] = 0;
            bounceTimeOffsets[i] = 0;

            // Starting oldPositions at the spawn point keeps the first interpolated draw from
            // reaching back to a stale position left in the slot.
            oldPositions[i] = positions[i] = position;
            this.velocities[i] = velocity;
            this.scale[i] = scale;
            this.accelerations[i] = Vector2.Zero;

            // Placeholder until Draw recomputes directions from the curves or from rotations.
            this.directions[i] = Vector2.UnitX;
                        
            this.usedParticles++;
            OnBirth?.Invoke(i);
        }

        /// <summary>
        /// Spawns amount particles moving in random directions at speeds up to velocityRandom, each
        /// shifted by velocityOffset. angleRandom mixes the drawn angle. At 0 the angle is the
        /// direction of the random velocity before the offset is added, and at 1 it is a random
        /// angle in [-π, π]. At 0.5 a random angle in [-π/2, π/2] is added to the velocity's angle.
        /// </summary>
        public void Explode(Vector2 position, int amount, float velocityRandom, Vector2 velocityOffset, Color color, float lifeMul = 1, float angleRandom = 1)
        {
            for (int i = 0; i < amount; i++)
            {
                var velocity = system.Random.InsideUnitCircle() * velocityRandom;
                float angle = 0;
                float angleWithRandom = 0;
                if (angleRandom > 0)
                {
                    angleWithRandom = system.Random.NextFloatRange(-MathF.PI, +MathF.PI) * angleRandom;
                }
                if (angleRandom < 1)
                {
                    angle = EngineMath.ApproxAtan2(velocity.Y, velocity.X);
                }

                AddParticle(position, velocity + velocityOffset, color, angle + angleWithRandom, null, lifeMul);
            }
        }

        public void Explode(Vector2 position, int amount, float velocityRandom, Vector2 velocityOffset = default, float lifeMul = 1, float angleRandom = 1)
        {
            Explode(position, amount, velocityRandom, velocityOffset, Color.White, lifeMul, angleRandom);
        }

        /// <summary>
        /// Resets the handles of live slots and empties the pool without firing OnDie; the other
        /// arrays keep stale values until AddParticleCore overwrites them.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < usedParticles; i++)
            {
                userData[i] = Handle.NULL;
            }
            usedParticles = 0;
        }

        /// <summary>
        /// Marks the particle instead of removing it, so indices stay valid while other code
        /// iterates. Its age becomes a huge tick count that Update's life check treats as expired.
        /// The subtraction leaves room for one Draw to add a capped delta without the uint wrapping
        /// back to a small age.
        /// </summary>
        public void KillParticle(int index)
        {
            ticks[index] = uint.MaxValue - maxAllowedDeltaTicks;
        }

        /// <summary>
        /// Advances the simulation one step. Velocity and position change by a fixed amount per
        /// call, with no delta-time factor, and Draw interpolates between the positions saved here
        /// and the new ones.
        /// </summary>
        public void Update()
        {
            if (usedParticles == 0)
                return;

            for (int i = 0; i < usedParticles; i++)
            {
                oldPositions[i] = positions[i];
            }

            // Both curves read normalizedTimes as last written by Draw, so their inputs lag one
            // Draw behind.
            lifeCurve?.ComputeForAll(this, lives, lifeRandoms, normalizedTimes, usedParticles);
            accelerationCurve?.ComputeForAll(this, accelerations, accelerationRandoms, normalizedTimes, usedParticles);

            for (int i = 0; i < usedParticles; i++)
            {
                // Only a life computed by a curve needs the multiplier here; without a curve,
                // lives keep the spawn value, which already includes it.
                if (lifeCurve != null)
                    lives[i] *= lifeMultipliers[i];
                velocities[i] += accelerations[i];
                positions[i] += velocities[i];
            }

            if (raycastMask > 0 && OnRaycast != null)
            {
                tmpRaycast.Clear();
                for (int i = 0; i < usedParticles; i++)
                {
                    var position = positions[i];
                    var oldPosition = oldPositions[i];
                    var direction = position - oldPosition;
                    if (direction.X != 0 || direction.Y != 0)
                    {
                        // The segment runs from the old position past the new one by 5% of this
                        // step's movement; for example, a move from (0, 0) to (10, 0) casts to
                        // (10.5, 0). Particles that didn't move are skipped.
                        if (system.Physics.Raycast(new Segment(oldPosition, position + (direction * 0.05f)), raycastMask, raycastMode, tmpRaycast, false))
                        {
                            OnRaycast(i, tmpRaycast);
                        }
                    }
                    tmpRaycast.Clear();
                }
            }

            // Removal swaps the last live particle into slot i, so i is not advanced and the
            // moved-in particle is checked on the next pass.
            for (int i = 0; i < usedParticles;)
            {
                // The factor 1e-7 converts ticks into the unit of lives. Ages only grow in Draw,
                // so a particle expires here only after Draw has aged it or KillParticle has set
                // its ticks.
                if (ticks[i] * 1e-7 >= lives[i])
                {
                    RemoveParticle(i);
                    continue;
                }

                ++i;
            }
        }

        /// <summary>
        /// Calls OnDie first, while the particle's data is still at index, then swaps every array's
        /// entry with the last live one (usedParticles after the decrement), so particle order is
        /// not kept. userData and animations are cleared before the swap, so the vacated end slot
        /// holds no references.
        /// </summary>
        void RemoveParticle(int index)
        {
            OnDie?.Invoke(index);

            userData[index] = Handle.NULL;
            animations[index] = null;
            usedParticles--;
            RemoveProperty(userData, index);
            RemoveProperty(inherentColors, index);
            RemoveProperty(rotations, index);
            RemoveProperty(positions, index);
            RemoveProperty(oldPositions, index);
            RemoveProperty(directions, index);
            RemoveProperty(velocities, index);
            RemoveProperty(scale, index);
            RemoveProperty(accelerations, index);
            RemoveProperty(lives, index);
            RemoveProperty(animations, index);
            RemoveProperty(startPositions, index);
            RemoveProperty(lifeMultipliers, index);
            RemoveProperty(ticks, index);
            RemoveProperty(normalizedTimes, index);
            RemoveProperty(bounceTimeOffsets, index);
            RemoveProperty(rotationRandoms, index);
            RemoveProperty(colorRandoms, index);
            RemoveProperty(scaleRandoms, index);
            RemoveProperty(accelerationRandoms, index);
            RemoveProperty(lifeRandoms, index);
            RemoveProperty(velocityRandoms, index);
            RemoveProperty(directionRandoms, index);
            RemoveProperty(animationRandoms, index);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void RemoveProperty<T>(T[] property, int index)
        {
            // When index is already the last live slot, the entry is swapped with itself.
            EngineMath.Swap(ref property[index], ref property[usedParticles]);
        }

        /// <summary>
        /// Ages every live particle by the capped frame time, computes normalized times, evaluates
        /// the draw-time curves and renders each particle.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (usedParticles == 0)
                return;

            // Example: a frame of 30,000,000 ticks adds only 20,000,000, which is 2.0 in life
            // units after the 1e-7 factor.
            var deltaTicks = (uint)Math.Min(maxAllowedDeltaTicks, system.Engine.scaledDeltaTimeTicks);

            var lerp = batches.lerp;

            var lineBatch = batches.pixelBatch;

            for (int i = 0; i < usedParticles; i++)
            {
                ticks[i] += deltaTicks;
            }
            for (int i = 0; i < usedParticles; i++)
            {
                // Example: 5,000,000 ticks with a life of 2 gives 0.25; the clamp holds
                // KillParticle's huge ages, and any age past life, at 1.
                normalizedTimes[i] = EngineMath.Clamp(ticks[i] * 1e-7f / lives[i], 0, 1);
            }

            Color[] colors;

            if (colorCurve != null)
            {
                colors = tmpColors;
                colorCurve.ComputeForAll(this, tmpColors, colorRandoms, normalizedTimes, usedParticles);
                for (int i = 0; i < usedParticles; i++)
                {
                    var inherentColor = inherentColors[i];
                    var remoteColor = tmpColors[i];
                    // Multiplies each channel by (curve + 1) / 256 in integer math. A curve value
                    // of 255 keeps the inherent value (200 * 256 >> 8 = 200), 0 gives 0, and 127
                    // roughly halves it (200 * 128 >> 8 = 100).
                    tmpColors[i] = new Color((inherentColor.R * (remoteColor.R + 1)) >> 8, (inherentColor.G * (remoteColor.G + 1)) >> 8, (inherentColor.B * (remoteColor.B + 1)) >> 8, (inherentColor.A * (remoteColor.A + 1)) >> 8);
                }
            }
            else
            {
                // Without a color curve, the inherent colors are drawn directly, with no copy.
                colors = inherentColors;
            }

            // Directions come from the direction curve when one is set, otherwise from the
            // rotation curve, and otherwise from each particle's spawn rotation; the last two go
            // through QuickCos and QuickSin.
            if (directionCurve == null)
            {
                if (rotationCurve != null)
                {
                    rotationCurve.ComputeForAll(this, tmpRotations, rotationRandoms, normalizedTimes, usedParticles);
                    for (int i = 0; i < usedParticles; i++)
                    {
                        var r = tmpRotations[i];
                        directions[i] = new Vector2(EngineMath.QuickCos(r), EngineMath.QuickSin(r));
                    }
                }
                else
                {
                    for (int i = 0; i < usedParticles; i++)
                    {
                        var r = rotations[i];
                        directions[i] = new Vector2(EngineMath.QuickCos(r), EngineMath.QuickSin(r));
                    }
                }
            }
            else
            {
                directionCurve.ComputeForAll(this, directions, directionRandoms, normalizedTimes, usedParticles);
            }

            // Whenever a scale curve is set, it overwrites the per-particle scale given at spawn.
            scaleCurve?.ComputeForAll(this, scale, scaleRandoms, normalizedTimes, usedParticles);

            if (animationCurve != null)
            {
                // The curve fills every slot's sprite, replacing the null set at spawn, before
                // DrawRotated uses it.
                animationCurve.ComputeForAll(this, animations, animationRandoms, normalizedTimes, usedParticles);
                for (int i = 0; i < usedParticles; i++)
                {
                    var scale = this.scale[i];
                    var lerpPosition = Vector2.Lerp(oldPositions[i], positions[i], lerp);
                    animations[i].DrawRotated(lerpPosition, directions[i], colors[i], scale.X, scale.Y);
                }
            }
            else
            {
                for (int i = 0; i < usedParticles; i++)
                {
                    var lerpPosition = Vector2.Lerp(oldPositions[i], positions[i], lerp);
                    // Draws a line trailing back from the interpolated position, with a length of
                    // scale.X times the direction's length.
                    lineBatch.PutLine(lerpPosition, lerpPosition - directions[i] * scale[i].X, colors[i]);
                }
            }
        }
    }
}
