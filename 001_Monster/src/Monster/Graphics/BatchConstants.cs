namespace Monster.Graphics
{
    /// <summary>
    /// Depth layout shared by all batches. Every BatchLayer holds layerSize sublayers and every
    /// sublayer one slot per batch ID; a higher slot is nearer to the viewer, so it wins the
    /// LessEqual depth test against everything drawn in lower slots.
    /// </summary>
    public static class BatchConstants
    {
        /// <summary>
        /// Depth range the slots are spread over. It stays inside the 0..1 range that the batch
        /// matrix (minMatrixDepth..maxMatrixDepth) passes through, and away from the cleared depth
        /// of 1.
        /// </summary>
        public const float minDepth = 0.01f;
        public const float maxDepth = 0.99f;
        public const float minMatrixDepth = 0f;
        public const float maxMatrixDepth = -1f;

        public const int layerSizeBits = 8;
        public const int layerSize = 1 << layerSizeBits;
        public const int layerSizeMinus1 = layerSize - 1;
        public const int maxBatchesBits = 3;
        public const int maxBatches = 1 << maxBatchesBits;
        public const int maxStackLevels = 16;

        /// <summary>
        /// All slots of all 16 layers, e.g. 16 * 256 * 8 = 32768.
        /// </summary>
        public const int totalSlots = (int)BatchLayer.NONE * layerSize * maxBatches;
        public const float depthStep = (maxDepth - minDepth) / totalSlots;
        public const float invDepthSpan = 1f / (maxDepth - minDepth);

        /// <summary>
        /// Slot 0 is the farthest depth (maxDepth), the last slot the nearest.
        /// </summary>
        public static float ToRange01(int slot)
        {
            return maxDepth - slot * depthStep;
        }
    }
}
