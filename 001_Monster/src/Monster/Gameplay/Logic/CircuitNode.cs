/*
 * Base for circuit nodes: each node holds a float value plus two lists, one of the nodes feeding
 * it and one of the nodes it feeds. ConnectTo records a link on both sides, and SendUpdatedValue
 * pushes to every destination through ReceiveSignal. Each subclass decides whether to react to a
 * signal at once or to wait for Update. CircuitNodeData saves and restores the value and both link
 * lists, and calls hooks for fields a subclass adds.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Logic
{
    public abstract class CircuitNode
    {
        protected List<CircuitNode> sources = new List<CircuitNode>();
        protected List<CircuitNode> destinations = new List<CircuitNode>();
        protected float value;
        /// <summary>
        /// A value at or below 0.02 counts as off; invRange is 1/0.98, about 1.0204.
        /// </summary>
        protected const float onThreshold = 0.02f;
        protected const float invRange = 1 / (1 - onThreshold);
        
        public float Value => value;

        public bool IsOn => value > onThreshold;

        /// <summary>
        /// Rescales so that the threshold maps to 0 and 1 maps to 1. For example, 0.51 gives 0.49 ×
        /// 1.0204 ≈ 0.5, and any value below the threshold gives a negative ratio.
        /// </summary>
        public float ValueRatio => (value - onThreshold) * invRange;

        /// <summary>
        /// Returns the destination so links can be chained, as in a.ConnectTo(b).ConnectTo(c). A
        /// null destination is reported and returns null, leaving both lists unchanged. Connecting
        /// the same pair twice adds duplicate entries, so each signal is then delivered twice.
        /// </summary>
        public CircuitNode ConnectTo(CircuitNode newDest, int line = -1)
        {
            if (newDest == null)
            {
                Out.Error("Can't connect a NULL node to " + GetType().Name);
                return null;
            }
        
            newDest.sources.Add(this);
            destinations.Add(newDest);
            return newDest;
        }

        public abstract void ReceiveSignal(CircuitNode source);
        public abstract void Update();
        
        public virtual void SetState(float value)
        {
            this.value = value;
            SendUpdatedValue();
        }

        /// <summary>
        /// Delivery is synchronous, so a destination that forwards at once can run a whole chain
        /// before this loop reaches the next destination.
        /// </summary>
        public void SendUpdatedValue()
        {
            for (int i = 0, end = destinations.Count; i < end; ++i)
            {
                destinations[i].ReceiveSignal(this);
            }
        }

        public abstract class CircuitNodeData<T> : DataModel<T> where T : CircuitNode
        {
            public float value;
            public RefList sources = new RefList();
            public RefList destinations = new RefList();
            
            public override void OnSave(DataInstances instances, T node)
            {
                for (int i = 0; i < node.sources.Count; ++i)
                {
                    sources.Add(instances.Save(node.sources[i]));
                }

                for (int i = 0; i < node.destinations.Count; ++i)
                {
                    destinations.Add(instances.Save(node.destinations[i]));
                }

                value = node.value;
                OnSaveNode(instances, node);
            }

            /// <summary>
            /// The subclass hook runs first, so any value it sets, for example through Initialize,
            /// is overwritten by the saved value afterwards. Saved links are appended to whatever
            /// the node's lists already hold.
            /// </summary>
            public override void OnLoad(DataInstances instances, GameSystem game, T node)
            {
                OnLoadNode(instances, game, node);
                for (int i = 0; i < sources.Count; ++i)
                {
                    node.sources.Add(instances.Load<CircuitNode>(sources[i]));
                }

                for (int i = 0; i < destinations.Count; ++i)
                {
                    node.destinations.Add(instances.Load<CircuitNode>(destinations[i]));
                }
                
                node.value = value;
            }

            protected virtual void OnSaveNode(DataInstances instances, T node)
            {
                
            }
            
            protected virtual void OnLoadNode(DataInstances instances, GameSystem game, T node)
            {
                
            }
        }
    }
}
