using System;

namespace Monster.Graphics
{
    /// <summary>
    /// Stack of BatchLayers and the depth each batch draws at. Inside the current layer every
    /// flush moves to the next sublayer, so what is drawn later lands in front; batches active at
    /// the same time are ordered by their batch ID.
    /// </summary>
    public class BatchLayerManager
    {
        /// <summary>
        /// Layer used while no BeginLayer is open.
        /// </summary>
        private const BatchLayer defaultLayer = BatchLayer.MIDGROUND_0;

        private readonly BatchLayer[] stack = new BatchLayer[BatchConstants.maxStackLevels];
        private readonly int[] sublayers = new int[(int)BatchLayer.NONE];
        private int depth;
        private int batchCount;
        private int maxSublayersInFrame;

        public readonly int weaponID;
        public readonly int waterID;

        public BatchLayerManager()
        {
            weaponID = GenerateBatchID();
            waterID = GenerateBatchID();
        }

        /// <summary>
        /// Number of open layers.
        /// </summary>
        public int Depth => depth;
        public int MaxSublayers => BatchConstants.layerSize;
        public int MaxSublayersInFrame => maxSublayersInFrame;

        private BatchLayer Current => depth > 0 ? stack[depth - 1] : defaultLayer;

        /// <summary>
        /// IDs are never given back (each level makes a PixelBatch of its own), so once all are
        /// taken the batches made later share the last one.
        /// </summary>
        public int GenerateBatchID()
        {
            return batchCount < BatchConstants.maxBatches ? batchCount++ : BatchConstants.maxBatches - 1;
        }

        /// <summary>
        /// Called once per frame: closes every layer and starts all sublayers over.
        /// </summary>
        public void CleanUp()
        {
            depth = 0;
            maxSublayersInFrame = 0;
            CleanUpBetweenLayers();
        }

        public void CleanUpBetweenLayers()
        {
            Array.Clear(sublayers, 0, sublayers.Length);
        }

        public void BeginLayer(BatchLayer layerType)
        {
            if (depth == stack.Length)
                throw new Exception("BatchLayerManager: too many nested layers.");
            stack[depth++] = layerType;
        }

        public void EndLayer()
        {
            if (depth == 0)
                throw new Exception("BatchLayerManager: EndLayer() without BeginLayer().");
            depth--;
        }

        /// <summary>
        /// Moves the current layer to its next sublayer; the last sublayer is reused once all are
        /// taken, where equal depths still keep the drawing order.
        /// </summary>
        public void NextSublayer()
        {
            int layer = (int)Current;
            if (sublayers[layer] < BatchConstants.layerSizeMinus1)
                sublayers[layer]++;
            maxSublayersInFrame = Math.Max(maxSublayersInFrame, sublayers[layer] + 1);
        }

        public float GetDepth(int globalLayer)
        {
            int layer = (int)Current;
            int slot = (((layer << BatchConstants.layerSizeBits) + sublayers[layer]) << BatchConstants.maxBatchesBits) + globalLayer;
            return BatchConstants.ToRange01(slot);
        }
    }
}
