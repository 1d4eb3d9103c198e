/*
 * Holds plain data records for name and value string pairs and for raw Tiled object properties,
 * and declares the callback shapes used to build a level from a layer or to process object and
 * tile layers.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Microsoft.Xna.Framework.Graphics;
using CarrionJson;

namespace Monster.Scene.Reader
{
    public struct JsonTuple
    {
        public string name;
        public string value;
    }

    public delegate void LayerCreator(TiledLevel level, RawTiledLayer layer);

    public delegate void ObjectLayerProcessor(Level level, TiledObjectLayer layer, SaveState.LevelObjectSaveMode saveMode);

    public struct RawTiledObjectProperty
    {
        public string name;    public string type;    public string value;    }

    /// <summary>
    /// Receives every tile layer together as one list, while the object-layer callback gets one
    /// layer plus a save mode.
    /// </summary>
    public delegate void TileLayerProcessor(Level level, System.Collections.Generic.List<TiledTileLayer> layer);

}
