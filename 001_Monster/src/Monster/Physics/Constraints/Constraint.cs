/*
 * Base for constraints that a PhysicsSystem steps. Constructing one registers it at once through
 * Activate, which records its slot in dynamicIndex. Deactivate either removes it right away or
 * defers the removal while the system reports being inside its loop or a thread.
 */
using Monster.Graphics;
using System;

namespace Monster.Physics.Constraints
{
    public abstract class Constraint :  IEntity<Constraint>, IEquatable<Constraint>
    {
        /// <summary>
        /// -1 means unregistered, and RemoveFromDynamic does nothing in that state.
        /// </summary>
        private int dynamicIndex = -1;
        protected PhysicsSystem parentSystem;
        
        public int DynamicIndex => dynamicIndex;

        public abstract void Update();

        public abstract void DrawDebug(float updateLerp, PixelBatch batch);

        public Constraint(PhysicsSystem parentSystem)
        {
            this.parentSystem = parentSystem;
            // This runs before a subclass constructor body, so a subclass is registered while its
            // own fields still hold their defaults.
            Activate();
        }

        public void Activate()
        {
            parentSystem.AddConstraint(this, out dynamicIndex);
        }

        public void Deactivate()
        {
            if (parentSystem.IsInsideLoop || parentSystem.IsInsideThread) 
            {
                parentSystem.DelayRemoveConstraint(this);
            }
            else 
            {
                parentSystem.RemoveConstraint(this);
            }
        }
        
        public void RemoveReferences()
        {
            Deactivate();
        }
        
        public void RemoveFromDynamic(Constraint last)
        {
            if (dynamicIndex == -1)
            {
                return;
            }
            
            if (last != null)
            {
                // The constraint passed as last takes over the freed slot; removing the one at
                // index 3 leaves last at 3.
                last.dynamicIndex = dynamicIndex;
            }
                
            dynamicIndex = -1;
        }

        public bool Equals(Constraint other)
        {
            // Equality is by reference only.
            return this == (object)other;
        }
    }
}
