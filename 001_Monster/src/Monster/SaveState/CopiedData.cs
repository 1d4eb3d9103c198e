using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using CommonSweepFloat = Monster.Common.SweepFloat;
using CommonSweepVector2 = Monster.Common.SweepVector2;
using CommonTimeTracker = Monster.Common.TimeTracker;

namespace Monster.SaveState
{
    /// <summary>
    /// Plain copies of engine objects (points, joints, bodies, timers, sweeps) for data models. A
    /// copy is filled by CopyFrom on save and written back by CopyTo on load; a bound field of a
    /// copy type is converted the same way by SaveData and LoadData. Data models derive from this
    /// class, so they name the copy types without the prefix.
    /// </summary>
    public abstract class CopiedData
    {
        /// <summary>
        /// How SaveData and LoadData convert a bound copy field. Load returns the object to
        /// assign: the target updated in place, or a new one when the target is null.
        /// </summary>
        internal interface ICopy
        {
            void Save(object source);
            object Load(object existing, GameSystem game);
        }

        /// <summary>
        /// A copy of T: Load writes it back into the existing object, or into the one Make gives
        /// when there is none (null by default: CopyTo then makes it, or needs an existing one).
        /// </summary>
        public abstract class Copy<T> : ICopy where T : class
        {
            public abstract void CopyFrom(T source);

            public abstract void CopyTo(ref T target);

            protected virtual T Make(GameSystem game) => null;

            void ICopy.Save(object source) => CopyFrom((T)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var target = (T)existing ?? Make(game);
                CopyTo(ref target);
                return target;
            }
        }

        public class PhysicalPointSmall : Copy<PhysicalPoint>
        {
            public Vector2 p;
            public Vector2 v;

            public override void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
            }

            public override void CopyTo(ref PhysicalPoint point)
            {
                if (point == null)
                    point = new PhysicalPoint(p, v);
                point.TeleportTo(p);
                point.Velocity = v;
            }
        }

        public class PhysicalPointMedium : Copy<PhysicalPoint>
        {
            public Vector2 p;
            public Vector2 v;
            public float m;

            public override void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
                m = point.mass;
            }

            public override void CopyTo(ref PhysicalPoint point)
            {
                if (point == null)
                    point = new PhysicalPoint(p, v, m);
                point.TeleportTo(p);
                point.Velocity = v;
                point.mass = m;
            }
        }

        public class PhysicalPointFull : Copy<PhysicalPoint>
        {
            public Vector2 p;
            public Vector2 v;
            public Vector2 f;
            public float d;
            public float gM;
            public float m;

            public override void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
                f = point.Force;
                d = point.decay;
                gM = point.gravityMultiplier;
                m = point.mass;
            }

            public override void CopyTo(ref PhysicalPoint point)
            {
                if (point == null)
                    point = new PhysicalPoint(p, v, m, d, gM);
                point.TeleportTo(p);
                point.Velocity = v;
                point.Force = f;
                point.decay = d;
                point.gravityMultiplier = gM;
                point.mass = m;
            }
        }

        /// <summary>
        /// Only the rest distance; the joint itself is rebuilt by its owner.
        /// </summary>
        public class DistanceJointSmall : Copy<DistanceJoint>
        {
            public float distance;

            public override void CopyFrom(DistanceJoint joint)
            {
                distance = joint.Distance;
            }

            public override void CopyTo(ref DistanceJoint joint)
            {
                joint.Distance = distance;
            }
        }

        public class StretchableJointSmall : Copy<StretchableJoint>
        {
            public float distance;
            public float springCoef;

            public override void CopyFrom(StretchableJoint joint)
            {
                distance = joint.distance;
                springCoef = joint.springCoef;
            }

            public override void CopyTo(ref StretchableJoint joint)
            {
                joint.distance = distance;
                joint.springCoef = springCoef;
            }
        }

        /// <summary>
        /// The body's point (as copy TPoint), radius and collision masks; the body itself is
        /// rebuilt by its owner.
        /// </summary>
        public abstract class SinglePointBodyCopy<TPoint> : Copy<SinglePointBody> where TPoint : Copy<PhysicalPoint>, new()
        {
            public TPoint point = new TPoint();
            public float r;
            public CollisionMask cW;
            public CollisionMask cF;

            public override void CopyFrom(SinglePointBody body)
            {
                point.CopyFrom(body.center);
                r = body.radius;
                cW = body.collideWith;
                cF = body.collisionFlags;
            }

            public override void CopyTo(ref SinglePointBody body)
            {
                point.CopyTo(ref body.center);
                body.radius = r;
                body.collideWith = cW;
                body.collisionFlags = cF;
            }
        }

        public class SinglePointBodySmall : SinglePointBodyCopy<PhysicalPointSmall> { }

        public class SinglePointBodyMedium : SinglePointBodyCopy<PhysicalPointMedium> { }

        /// <summary>
        /// As the medium copy, with the full point and the bounce coefficient (restitution).
        /// </summary>
        public class SinglePointBodyFull : SinglePointBodyCopy<PhysicalPointFull>
        {
            public float bC;

            public override void CopyFrom(SinglePointBody body)
            {
                base.CopyFrom(body);
                bC = body.restitution;
            }

            public override void CopyTo(ref SinglePointBody body)
            {
                base.CopyTo(ref body);
                body.restitution = bC;
            }
        }

        /// <summary>
        /// The period p and the time elapsed since the tracker's start, dt, so a loaded tracker
        /// resumes relative to the engine's current time.
        /// </summary>
        public class TimeTracker : Copy<CommonTimeTracker>
        {
            public float p;
            public double dt;

            public override void CopyFrom(CommonTimeTracker tracker)
            {
                p = tracker.Period;
                dt = tracker.TimeDifference;
            }

            public override void CopyTo(ref CommonTimeTracker tracker)
            {
                tracker.RestoreState(p, dt);
            }

            protected override CommonTimeTracker Make(GameSystem game) => new CommonTimeTracker(game.Engine, p);
        }

        public class SweepVector2 : Copy<CommonSweepVector2>
        {
            public Vector2 current;
            public Vector2 target;
            public float sweepSpeed;

            public override void CopyFrom(CommonSweepVector2 sweep)
            {
                current = sweep.current;
                target = sweep.target;
                sweepSpeed = sweep.sweepSpeed;
            }

            public override void CopyTo(ref CommonSweepVector2 sweep)
            {
                sweep.current = current;
                sweep.target = target;
                sweep.sweepSpeed = sweepSpeed;
            }

            protected override CommonSweepVector2 Make(GameSystem game) => new CommonSweepVector2(game.Engine, current, sweepSpeed);
        }

        public class SweepFloat : Copy<CommonSweepFloat>
        {
            public float current;
            public float target;
            public float sweepSpeed;

            public override void CopyFrom(CommonSweepFloat sweep)
            {
                current = sweep.current;
                target = sweep.target;
                sweepSpeed = sweep.sweepSpeed;
            }

            public override void CopyTo(ref CommonSweepFloat sweep)
            {
                sweep.current = current;
                sweep.target = target;
                sweep.sweepSpeed = sweepSpeed;
            }

            protected override CommonSweepFloat Make(GameSystem game) => new CommonSweepFloat(game.Engine, current, sweepSpeed);
        }

        public static class Utils
        {
            /// <summary>
            /// Appends a reference to each object, in order.
            /// </summary>
            public static void Save<T>(DataInstances instances, RefList refs, IEnumerable<T> objects)
            {
                foreach (T obj in objects)
                    refs.Add(instances.Save(obj));
            }

            /// <summary>
            /// Loads each referenced node in order and hands it over with its index.
            /// </summary>
            public static void Load(DataInstances instances, RefList refs, Action<int, MonsterNode> onLoad)
            {
                for (int i = 0; i < refs.Count; i++)
                    onLoad(i, instances.Load<MonsterNode>(refs[i]));
            }
        }
    }
}
