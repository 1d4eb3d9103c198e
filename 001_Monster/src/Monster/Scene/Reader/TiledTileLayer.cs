/*
 * Builds one tile layer's tile-id array, either copied straight from a plain layer or put together
 * from chunks placed in a shared flattened span. The calls must come in order: the constructor
 * records the chunk bounds in subLayerSpan, then ProcessChunks gets the flattened span (from the
 * caller), works out where each chunk starts, allocates data and copies the chunks in.
 * ExtendForWorld runs after that, or right after the constructor for a plain layer, and overlays
 * the extension layer so that its non-zero ids replace the base ids. In the map editor's data an
 * id of 0 means an empty cell, which is why the overlay skips zeros.
 */
using CarrionJson;
using Microsoft.Xna.Framework;
using System;

namespace Monster.Scene.Reader
{
    public class TiledTileLayer : TiledLayer
    {
        [JsonIgnore]
        public TiledRect subLayerSpan;

        public bool isChunked;

        /// <summary>
        /// Row-major tile ids. For a chunked layer this is only filled once ProcessChunks has run.
        /// </summary>
        public uint[] data;

        private readonly RawTiledLayer layer;
        private readonly RawTiledLayer extensionLayer;
        
        public TiledTileLayer(TiledLevel level, RawTiledLayer layer, RawTiledLayer extensionLayer, Vector2 additionalOffset) : base(level, layer, additionalOffset)
        {
            AssertLayerType(layer, "tilelayer");
            AssertExtensionLayerTypeOrNull(extensionLayer, "tilelayer");
            
            this.layer = layer;
            this.extensionLayer = extensionLayer;

            if (layer.chunks == null)
            {
                isChunked = false;
                data = layer.data.ToArray();
            }
            else
            {
                isChunked = true;
                FindLayerChunkBounds(layer);
            }
        }

        /// <summary>
        /// data is sized to the whole flattened span, so cells that no chunk covers stay 0.
        /// </summary>
        public void ProcessChunks(TiledRect flattenedLayerSpan)
        {
            PrepareChunkIndices(layer, flattenedLayerSpan);
            layer.chunks.Sort();
            // For a span 48 wide and 32 high this allocates 1536 entries.
            data = new uint[flattenedLayerSpan.Width * flattenedLayerSpan.Height];
            CopyChunkData(layer, flattenedLayerSpan);
        }

        public void ExtendForWorld(TiledRect flattenedLayerSpan)
        {
            if (extensionLayer != null)
            {
                if (isChunked)
                {
                    PrepareChunkIndices(extensionLayer, flattenedLayerSpan); 
                    extensionLayer.chunks.Sort();
                    CopyChunkDataAdditive(extensionLayer, flattenedLayerSpan);
                }
                else
                {
                    // A plain extension must match the base layer cell for cell, because the two
                    // are overlaid index by index.
                    if (extensionLayer.data.Count != data.Length)
                    {
                        throw new Exception($"World extension tile map {name} is of wrong dimensions.");
                    }

                    for (int i = 0; i < data.Length; i++)
                    {
                        if (extensionLayer.data[i] != 0)
                        {
                            data[i] = extensionLayer.data[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each chunk row goes in as one block copy of chunk.width ids, and the destination then
        /// moves on by the flattened width. This relies on startIndex having been set by
        /// PrepareChunkIndices for the same span.
        /// </summary>
        private void CopyChunkData(RawTiledLayer layer, TiledRect flattenedLayerSpan)
        {
            int src;
            int dst;
            int flatWidth = flattenedLayerSpan.Width;

            for (int j = 0, jend = layer.chunks.Count; j < jend; j++)
            {
                var chunk = layer.chunks[j];
                dst = chunk.startIndex;
                src = 0;
                for (int i = 0; i < chunk.height; i++)
                {
                    Array.Copy(chunk.data, src, data, dst, chunk.width);
                    src += chunk.width;
                    dst += flatWidth;
                }
            }
        }

        /// <summary>
        /// Works like CopyChunkData, but copies one id at a time so that zero ids leave the base
        /// layer's tile in place.
        /// </summary>
        private void CopyChunkDataAdditive(RawTiledLayer layer, TiledRect flattenedLayerSpan)
        {
            int src;
            int dst;
            int flatWidth = flattenedLayerSpan.Width;

            for (int j = 0, jend = layer.chunks.Count; j < jend; j++)
            {
                var chunk = layer.chunks[j];
                dst = chunk.startIndex;
                src = 0;
                for (int i = 0; i < chunk.height; i++)
                {
                    for (int p = 0; p < chunk.width; p++)
                    {
                        if (chunk.data[src] != 0)
                        {
                            data[dst + p] = chunk.data[src];
                        }

                        src++;
                    }

                    dst += flatWidth;
                }
            }
        }

        private void PrepareChunkIndices(RawTiledLayer layer, TiledRect flattenedLayerSpan)
        {
            int flatWidth = flattenedLayerSpan.Width;

            for (int i = 0, iend = layer.chunks.Count; i < iend; i++)
            {
                var chunk = layer.chunks[i];
                // For a span with minX -16, minY 0 and width 48, a chunk at (0,16) starts at 16 +
                // 16*48 = 784.
                chunk.startIndex = (chunk.x - flattenedLayerSpan.minX) + ((chunk.y - flattenedLayerSpan.minY) * flatWidth);
            }
        }

        /// <summary>
        /// The resulting maxX and maxY are exclusive ends: chunks at x=-16 and x=0, each 16 wide,
        /// give minX -16 and maxX 16. It starts from whatever SetToBlank leaves in the span.
        /// </summary>
        private void FindLayerChunkBounds(RawTiledLayer layer)
        {
            subLayerSpan.SetToBlank();

            for (int i = 0, iend = layer.chunks.Count; i < iend; i++)
            {
                var chunk = layer.chunks[i];
                if (chunk.x < subLayerSpan.minX)
                {
                    subLayerSpan.minX = chunk.x;
                }

                if (chunk.y < subLayerSpan.minY)
                {
                    subLayerSpan.minY = chunk.y;
                }

                if (chunk.x + chunk.width > subLayerSpan.maxX)
                {
                    subLayerSpan.maxX = chunk.x + chunk.width;
                }

                if (chunk.y + chunk.height > subLayerSpan.maxY)
                {
                    subLayerSpan.maxY = chunk.y + chunk.height;
                }
            }
        }
    }
}
