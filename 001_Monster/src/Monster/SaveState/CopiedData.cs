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

        public class PhysicalPointSmall : ICopy
        {
            public Vector2 p;
            public Vector2 v;

            public void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
            }

            public void CopyTo(ref PhysicalPoint point)
            {
                if (point == null)
                    point = new PhysicalPoint(p, v);
                point.TeleportTo(p);
                point.Velocity = v;
            }

            void ICopy.Save(object source) => CopyFrom((PhysicalPoint)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var point = (PhysicalPoint)existing;
                CopyTo(ref point);
                return point;
            }
        }

        public class PhysicalPointMedium : ICopy
        {
            public Vector2 p;
            public Vector2 v;
            public float m;

            public void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
                m = point.mass;
            }

            public void CopyTo(ref PhysicalPoint point)
            {
                if (point == null)
                    point = new PhysicalPoint(p, v, m);
                point.TeleportTo(p);
                point.Velocity = v;
                point.mass = m;
            }

            void ICopy.Save(object source) => CopyFrom((PhysicalPoint)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var point = (PhysicalPoint)existing;
                CopyTo(ref point);
                return point;
            }
        }

        public class PhysicalPointFull : ICopy
        {
            public Vector2 p;
            public Vector2 v;
            public Vector2 f;
            public float d;
            public float gM;
            public float m;

            public void CopyFrom(PhysicalPoint point)
            {
                p = point.Position;
                v = point.Velocity;
                f = point.Force;
                d = point.decay;
                gM = point.gravityMultiplier;
                m = point.mass;
            }

            public void CopyTo(ref PhysicalPoint point)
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

            void ICopy.Save(object source) => CopyFrom((PhysicalPoint)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var point = (PhysicalPoint)existing;
                CopyTo(ref point);
                return point;
            }
        }

        /// <summary>
        /// Only the rest distance; the joint itself is rebuilt by its owner.
        /// </summary>
        public class DistanceJointSmall : ICopy
        {
            public float distance;

            public void CopyFrom(DistanceJoint joint)
            {
                distance = joint.Distance;
            }

            public void CopyTo(ref DistanceJoint joint)
            {
                joint.Distance = distance;
            }

            void ICopy.Save(object source) => CopyFrom((DistanceJoint)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var joint = (DistanceJoint)existing;
                CopyTo(ref joint);
                return joint;
            }
        }

        public class StretchableJointSmall : ICopy
        {
            public float distance;
            public float springCoef;

            public void CopyFrom(StretchableJoint joint)
            {
                distance = joint.distance;
                springCoef = joint.springCoef;
            }

            public void CopyTo(ref StretchableJoint joint)
            {
                joint.distance = distance;
                joint.springCoef = springCoef;
            }

            void ICopy.Save(object source) => CopyFrom((StretchableJoint)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var joint = (StretchableJoint)existing;
                CopyTo(ref joint);
                return joint;
            }
        }

        /// <summary>
        /// The body's point, radius and collision masks; the body itself is rebuilt by its owner.
        /// </summary>
        public class SinglePointBodySmall : ICopy
        {
            public PhysicalPointSmall point = new PhysicalPointSmall();
            public float r;
            public CollisionMask cW;
            public CollisionMask cF;

            public void CopyFrom(SinglePointBody body)
            {
                point.CopyFrom(body.center);
                r = body.radius;
                cW = body.collideWith;
                cF = body.collisionFlags;
            }

            public void CopyTo(ref SinglePointBody body)
            {
                point.CopyTo(ref body.center);
                body.radius = r;
                body.collideWith = cW;
                body.collisionFlags = cF;
            }

            void ICopy.Save(object source) => CopyFrom((SinglePointBody)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var body = (SinglePointBody)existing;
                CopyTo(ref body);
                return body;
            }
        }

        public class SinglePointBodyMedium : ICopy
        {
            public PhysicalPointMedium point = new PhysicalPointMedium();
            public float r;
            public CollisionMask cW;
            public CollisionMask cF;

            public void CopyFrom(SinglePointBody body)
            {
                point.CopyFrom(body.center);
                r = body.radius;
                cW = body.collideWith;
                cF = body.collisionFlags;
            }

            public void CopyTo(ref SinglePointBody body)
            {
                point.CopyTo(ref body.center);
                body.radius = r;
                body.collideWith = cW;
                body.collisionFlags = cF;
            }

            void ICopy.Save(object source) => CopyFrom((SinglePointBody)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var body = (SinglePointBody)existing;
                CopyTo(ref body);
                return body;
            }
        }

        /// <summary>
        /// As the medium copy, with the full point and the bounce coefficient (restitution).
        /// </summary>
        public class SinglePointBodyFull : ICopy
        {
            public PhysicalPointFull point = new PhysicalPointFull();
            public float r;
            public float bC;
            public CollisionMask cW;
            public CollisionMask cF;

            public void CopyFrom(SinglePointBody body)
            {
                point.CopyFrom(body.center);
                r = body.radius;
                bC = body.restitution;
                cW = body.collideWith;
                cF = body.collisionFlags;
            }

            public void CopyTo(ref SinglePointBody body)
            {
                point.CopyTo(ref body.center);
                body.radius = r;
                body.restitution = bC;
                body.collideWith = cW;
                body.collisionFlags = cF;
            }

            void ICopy.Save(object source) => CopyFrom((SinglePointBody)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var body = (SinglePointBody)existing;
                CopyTo(ref body);
                return body;
            }
        }

        /// <summary>
        /// The period p and the time elapsed since the tracker's start, dt, so a loaded tracker
        /// resumes relative to the engine's current time.
        /// </summary>
        public class TimeTracker : ICopy
        {
            public float p;
            public double dt;

            public void CopyFrom(CommonTimeTracker tracker)
            {
                p = tracker.Period;
                dt = tracker.TimeDifference;
            }

            public void CopyTo(ref CommonTimeTracker tracker)
            {
                tracker.RestoreState(p, dt);
            }

            void ICopy.Save(object source) => CopyFrom((CommonTimeTracker)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var tracker = (CommonTimeTracker)existing ?? new CommonTimeTracker(game.Engine, p);
                CopyTo(ref tracker);
                return tracker;
            }
        }

        public class SweepVector2 : ICopy
        {
            public Vector2 current;
            public Vector2 target;
            public float sweepSpeed;

            public void CopyFrom(CommonSweepVector2 sweep)
            {
                current = sweep.current;
                target = sweep.target;
                sweepSpeed = sweep.sweepSpeed;
            }

            public void CopyTo(ref CommonSweepVector2 sweep)
            {
                sweep.current = current;
                sweep.target = target;
                sweep.sweepSpeed = sweepSpeed;
            }

            void ICopy.Save(object source) => CopyFrom((CommonSweepVector2)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var sweep = (CommonSweepVector2)existing ?? new CommonSweepVector2(game.Engine, current, sweepSpeed);
                CopyTo(ref sweep);
                return sweep;
            }
        }

        public class SweepFloat : ICopy
        {
            public float current;
            public float target;
            public float sweepSpeed;

            public void CopyFrom(CommonSweepFloat sweep)
            {
                current = sweep.current;
                target = sweep.target;
                sweepSpeed = sweep.sweepSpeed;
            }

            public void CopyTo(ref CommonSweepFloat sweep)
            {
                sweep.current = current;
                sweep.target = target;
                sweep.sweepSpeed = sweepSpeed;
            }

            void ICopy.Save(object source) => CopyFrom((CommonSweepFloat)source);

            object ICopy.Load(object existing, GameSystem game)
            {
                var sweep = (CommonSweepFloat)existing ?? new CommonSweepFloat(game.Engine, current, sweepSpeed);
                CopyTo(ref sweep);
                return sweep;
            }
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
