/*
 * Holds one scene-layer tile's collision, material, occlusion, climbing and occupancy values, with
 * Clear resetting most of them to their default state.
 */
using Monster.Physics.Bodies;
using Monster.Engine.Materials;
using Monster.Physics;
using Monster.Scene;

namespace Monster.Scene
{
    public class LayerTileData
    {
        public const int maxFilth = 16;
        public CollisionMask mask;
        public MaterialType material;
        public bool physicsIllegal;
        public bool[] pixelCollisionMask;
        public byte occlusion;
        public bool canClimb;

        public CollisionBucket bucket;
        public bool isOccupied;

        public int typeInt;
        public int filthCounter;
        public float solidDistance;
        public int overlayTypeInt;

        /// <summary>
        /// Resets the mask to NONE, the material to DIRT, and flags, counters, types and distance
        /// to zero or false, but leaves pixelCollisionMask and bucket unchanged.
        /// </summary>
        internal void Clear()
        {
            mask = CollisionMask.NONE;
            material = MaterialType.DIRT;
            filthCounter = 0;
            physicsIllegal = false;

            occlusion = 0;
            canClimb = false;
            isOccupied = false;
            typeInt = 0;
            solidDistance = 0;
            overlayTypeInt = 0;
        }
    }
}
