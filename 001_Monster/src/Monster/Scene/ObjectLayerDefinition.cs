/*
 * Describes one object layer by its enum index and name, and stores a Comparison that orders
 * ObjectSystems by their order value for that layer.
 */
using System;

namespace Monster.Scene
{
    public class ObjectLayerDefinition
    {
        public readonly int layerIndex;
        public readonly string debugName;
        public readonly Comparison<ObjectSystem> sortComparison;
        public int CompareSystems(ObjectSystem a, ObjectSystem b)
        {
            return a.layerOrders[layerIndex].CompareTo(b.layerOrders[layerIndex]);
        }

        public ObjectLayerDefinition(ObjectLayers layer)
        {
            this.layerIndex = (int)layer;
            this.debugName = layer.ToString();
            this.sortComparison = CompareSystems;
        }
    }
}
