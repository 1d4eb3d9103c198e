using System.Collections.Generic;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Reuses the stretchable joints that link the monster's nodes. Both linked nodes hold the same
    /// wrapper; killing it hands the joint back to the pool, and killing it again does nothing.
    /// </summary>
    public class MonsterJointPool
    {
        public class JointWrapper
        {
            public StretchableJoint joint;
            /// <summary>
            /// Creation order within the pool.
            /// </summary>
            public int poolID;
            private readonly MonsterJointPool pool;
            private bool isAlive;

            /// <summary>
            /// A new joint registers itself with the physics system.
            /// </summary>
            public JointWrapper(GameSystem game, MonsterJointPool pool)
            {
                this.pool = pool;
                this.joint = new StretchableJoint(game.Physics);
            }

            public bool IsAlive => isAlive;

            public void OnRevive()
            {
                isAlive = true;
            }

            public void OnReturnToPool()
            {
                joint.Deactivate();
                joint.Reset();
            }

            public void KillMe()
            {
                if (!isAlive)
                    return;
                isAlive = false;
                OnReturnToPool();
                pool.free.Push(this);
            }
        }

        private readonly GameSystem game;
        private readonly Stack<JointWrapper> free = new Stack<JointWrapper>(64);
        private int created;

        public MonsterJointPool(GameSystem game)
        {
            this.game = game;
        }

        public JointWrapper CreateJoint(MonsterNode a, MonsterNode b, float springCoef, float distance, CollisionMask mask)
        {
            JointWrapper wrapper;
            if (free.Count > 0)
            {
                wrapper = free.Pop();
                wrapper.joint.Activate();
            }
            else
            {
                wrapper = new JointWrapper(game, this) { poolID = created++ };
            }

            var joint = wrapper.joint;
            joint.a = a.SinglePointBody.center;
            joint.b = b.SinglePointBody.center;
            joint.springCoef = springCoef;
            joint.mask = mask;
            joint.distance = distance;
            joint.isBroken = false;
            joint.stressFrames = 0;
            joint.unbreakableUntil = double.MinValue;
            joint.userData = wrapper;
            wrapper.OnRevive();
            return wrapper;
        }
    }
}
