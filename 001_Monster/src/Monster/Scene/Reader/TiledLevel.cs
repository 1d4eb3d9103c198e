/*
 * Loads a Tiled level from JSON and passes its layers to optional processors. The constructor
 * loads object types and reads the level file, taking it from the loaded mod's Levels folder when
 * it exists there and from Content otherwise. It requires at least one tileset and 16x16 tiles. It
 * indexes top-level layers by name and the children of an optional Light_World group as extension
 * layers. ReadTileLayers builds the foreground and background tile layers and grows levelSpan in
 * tiles. Object layers built by ReadObjectLayers are shifted by levelSpan's minimum, so
 * ReadTileLayers has to run first.
 */
using CarrionJson;
using Microsoft.Xna.Framework;
using Monster.SaveState;
using System;
using System.Collections.Generic;
using System.IO;

namespace Monster.Scene.Reader
{
    public class RawTileSets
    {
        public uint firstgid;
        public string source;
    }

    public class RawTiledLevel
    {
        public string backgroundColor;
        public int width;
        public int height;
        public int tilewidth;
        public int tileheight;

        public List<RawTileSets> tilesets = new List<RawTileSets>();
        public List<RawTiledLayer> layers = new List<RawTiledLayer>();
        public List<RawTiledObjectProperty> properties = new List<RawTiledObjectProperty>();
    }

    /// <summary>
    /// A null entry skips its layers entirely. The parallax, parallaxFront, fog and objects
    /// processors are each invoked for three layer variants.
    /// </summary>
    public class LayerProcessorConfig
    {
        public TileLayerProcessor foreground;
        public TileLayerProcessor background;
        public ObjectLayerProcessor chambers;
        public ObjectLayerProcessor decals;
        public ObjectLayerProcessor parallax;
        public ObjectLayerProcessor parallaxFront;
        public ObjectLayerProcessor lights;
        public ObjectLayerProcessor water;
        public ObjectLayerProcessor verlets;
        public ObjectLayerProcessor fog;
        public ObjectLayerProcessor objects;
        public ObjectLayerProcessor ambientSounds;
    }

    /// <summary>
    /// Bounds in tiles; Width and Height are plain differences, e.g. minX 0 and maxX 40 give a
    /// width of 40.
    /// </summary>
    public struct TiledRect
    {
        public int minX;
        public int minY;
        public int maxX;
        public int maxY;

        public int Width => maxX - minX;

        public int Height => maxY - minY;

        /// <summary>
        /// Sets an inverted box so the first Math.Min/Math.Max merge in ReadChunks replaces every
        /// bound; Width and Height are not meaningful while blank.
        /// </summary>
        public void SetToBlank()
        {
            minY = minX = Int32.MaxValue;
            maxY = maxX = Int32.MinValue;
        }

        public static explicit operator Rectangle(TiledRect tr)
        {
            return new Rectangle
            {
                X = tr.minX,
                Y = tr.minY,
                Width = tr.maxX - tr.minX,
                Height = tr.maxY - tr.minY
            };
        }
    }

    public class TiledLevel : TiledPropertyHolder
    {
        public readonly int width;
        public readonly int height;
        public readonly Color backgroundColor;
        public readonly EngineSystem engine;
        public readonly ObjectTypes objectTypes;
        public readonly TiledTemplates templates;

        /// <summary>
        /// Union of all tile layer spans, in tiles; it is reset and filled by ReadTileLayers and
        /// read by CreateObjectLayer for the object offset.
        /// </summary>
        [JsonIgnore]
        public TiledRect levelSpan;

        public readonly uint firstGID;
        public readonly string tileSet;

        private readonly Level parentLevel;
        private readonly LayerProcessorConfig processors;

        /// <summary>
        /// Optional group layer named "Light_World"; its children are matched to main layers by
        /// name.
        /// </summary>
        [JsonIgnore] private readonly RawTiledLayer extensionGroupLayer;

        /// <summary>
        /// Top-level layers by name; a repeated name throws while the constructor fills it.
        /// </summary>
        [JsonIgnore] private readonly Dictionary<string, RawTiledLayer> nameToLayer = 
            new Dictionary<string, RawTiledLayer>();

        [JsonIgnore] private readonly Dictionary<string, RawTiledLayer> nameToExtensionLayer =
            new Dictionary<string, RawTiledLayer>();

        public readonly List<TiledTileLayer> foregroundLayers = new List<TiledTileLayer>();

        public readonly List<TiledTileLayer> backgroundLayers = new List<TiledTileLayer>();

        public TiledLevel(EngineSystem engine, Level parentLevel, string name, LayerProcessorConfig processors)
        {
            this.engine = engine;
            this.parentLevel = parentLevel;
            this.processors = processors;
            objectTypes = new ObjectTypes(this);
            templates = new TiledTemplates(this);
            objectTypes.ReadObjectTypes();

            var data = engine.JsonUtils.ReadJsonFromFile<RawTiledLevel>(GetLevelFileFullName(engine, name + ".json"));

            if (data.tilesets.Count == 0)
            {
                throw new Exception("No tilesets available in this level.");
            }

            // Only the first tileset entry is kept; later entries are not read here.
            firstGID = data.tilesets[0].firstgid;
            tileSet = data.tilesets[0].source;
            
            InitializeProperties(data.properties);

            // The rest of the reader hardcodes 16 pixels per tile, e.g. the object layer offset,
            // so any other size is rejected.
            if (data.tileheight != data.tilewidth || data.tilewidth != 16)
            {
                throw new Exception("Tile size must be 16x16");
            }

            for (int i = 0; i < data.layers.Count; i++)
            {
                nameToLayer.Add(data.layers[i].name, data.layers[i]);
            }

            // Extension layers are looked up by the same name as the main layer they extend.
            nameToLayer.TryGetValue("Light_World", out extensionGroupLayer);

            if (extensionGroupLayer != null)
            {
                for (int i = 0; i < extensionGroupLayer.layers.Count; i++)
                {
                    nameToExtensionLayer.Add(extensionGroupLayer.layers[i].name, extensionGroupLayer.layers[i]);
                }
            }

            width = data.width;
            height = data.height;
            backgroundColor = TiledUtils.ConvertFromTiledColor(data.backgroundColor);
        }

        /// <summary>
        /// Both size outputs receive the same rectangle, taken from levelSpan in tiles after all
        /// four layers have merged.
        /// </summary>
        public void ReadTileLayers(ref Rectangle foregroundSize, ref Rectangle backgroundSize)
        {
            levelSpan.SetToBlank();
            
            // Each of these four layers must exist, or CreateTileLayer throws.
            CreateTileLayer("Foreground", foregroundLayers);
            CreateTileLayer("Foreground_Details", foregroundLayers);
            CreateTileLayer("Background", backgroundLayers);
            CreateTileLayer("Background_Details", backgroundLayers);

            // Post-processing needs the final span from all four layers, so it runs only after
            // every CreateTileLayer call.
            PostProcessTileLayers(foregroundLayers);
            PostProcessTileLayers(backgroundLayers);

            backgroundSize = foregroundSize = (Rectangle) levelSpan;

            processors.foreground?.Invoke(parentLevel, foregroundLayers);
            processors.background?.Invoke(parentLevel, backgroundLayers);
        }

        /// <summary>
        /// Each layer is created only when its processor is set, because the null-conditional call
        /// skips its argument too. A missing required layer therefore throws only when its
        /// processor exists, and layers marked canFail may reach their processor as null.
        /// </summary>
        public void ReadObjectLayers(LevelObjectSaveMode saveMode)
        {
            processors.chambers?.Invoke(parentLevel, CreateObjectLayer("Chambers"), saveMode);
            processors.decals?.Invoke(parentLevel, CreateObjectLayer("Decals", true), saveMode);
            processors.parallax?.Invoke(parentLevel, CreateObjectLayer("Parallax"), saveMode);
            processors.parallax?.Invoke(parentLevel, CreateObjectLayer("Parallax+", true), saveMode);
            processors.parallax?.Invoke(parentLevel, CreateObjectLayer("Parallax++", true), saveMode);
            processors.parallaxFront?.Invoke(parentLevel, CreateObjectLayer("ParallaxFront", true), saveMode);
            processors.parallaxFront?.Invoke(parentLevel, CreateObjectLayer("ParallaxFront+", true), saveMode);
            processors.parallaxFront?.Invoke(parentLevel, CreateObjectLayer("ParallaxFront++", true), saveMode);
            processors.lights?.Invoke(parentLevel, CreateObjectLayer("Lights"), saveMode);
            processors.water?.Invoke(parentLevel, CreateObjectLayer("Water"), saveMode);
            processors.verlets?.Invoke(parentLevel, CreateObjectLayer("Verlets"), saveMode);
            processors.fog?.Invoke(parentLevel, CreateObjectLayer("Fog"), saveMode);
            processors.fog?.Invoke(parentLevel, CreateObjectLayer("Fog+", true), saveMode);
            processors.fog?.Invoke(parentLevel, CreateObjectLayer("Fog++", true), saveMode);
            processors.objects?.Invoke(parentLevel, CreateObjectLayer("Objects"), saveMode);
            processors.objects?.Invoke(parentLevel, CreateObjectLayer("Objects+", true), saveMode);
            processors.objects?.Invoke(parentLevel, CreateObjectLayer("Objects++", true), saveMode);
            processors.ambientSounds?.Invoke(parentLevel, CreateObjectLayer("AmbientSounds", true), saveMode);
        }

        private TiledObjectLayer CreateObjectLayer(string name, bool canFail = false)
        {
            if (nameToLayer.TryGetValue(name, out var layer))
            {
                nameToExtensionLayer.TryGetValue(name, out var extensionLayer);
                // The offset moves the span's minimum tile to the origin in pixels; e.g.
                // levelSpan.minX of -3 gives +48 on X.
                return new TiledObjectLayer(parentLevel.Overworld, this, layer, extensionLayer,
                    new Vector2(-levelSpan.minX * 16, -levelSpan.minY * 16));
            }
            
            if (!canFail)
            {
                throw new Exception($"Can't find layer: {name}");
            }
            
            return null;
        }

        /// <summary>
        /// A group layer adds one tile layer per child. Children of the matching extension group
        /// are paired by position, so that group needs at least as many children.
        /// </summary>
        private void CreateTileLayer(string name, List<TiledTileLayer> targetTileLayers)
        {
            if (nameToLayer.TryGetValue(name, out var layer))
            {
                if (layer.type.Equals("group"))
                {
                    nameToExtensionLayer.TryGetValue(name, out RawTiledLayer extensionContainer);
                    TiledLayer.AssertExtensionLayerTypeOrNull(extensionContainer, "group");

                    for (int i = 0; i < layer.layers.Count; i++)
                    {
                        var newLayer = new TiledTileLayer(this, layer.layers[i],
                            extensionContainer != null ? extensionContainer.layers[i] : null, Vector2.Zero);
                        
                        targetTileLayers.Add(newLayer);
                    }
                }
                else
                {
                    nameToExtensionLayer.TryGetValue(name, out RawTiledLayer extensionLayer);
                    var newLayer = new TiledTileLayer(this, layer, extensionLayer, Vector2.Zero);
                    targetTileLayers.Add(newLayer);
                }

                // Rescans every layer in the list, including those added by earlier calls; merging
                // by min and max makes the repeats harmless.
                ReadChunks(targetTileLayers);
            }
            else
            {
                throw new Exception($"Can't find layer: {name}");
            }
        }

        private void PostProcessTileLayers(List<TiledTileLayer> targetTileLayers)
        {
            for (int i = 0, iend = targetTileLayers.Count; i < iend; i++)
            {
                var layer = targetTileLayers[i];
                if (layer.isChunked)
                {
                    layer.ProcessChunks(levelSpan);
                }

                layer.ExtendForWorld(levelSpan);
            }
        }

        /// <summary>
        /// Chunked layers add their own subLayerSpan. Other layers span from 0 to their size, e.g.
        /// a 40x30 layer extends the span to at least 0..40 by 0..30.
        /// </summary>
        private void ReadChunks(List<TiledTileLayer> layers)
        {
            for (int i = 0, iend = layers.Count; i < iend; i++)
            {
                var layer = layers[i];
                if (layer.isChunked)
                {
                    levelSpan.minX = Math.Min(layer.subLayerSpan.minX, levelSpan.minX);
                    levelSpan.minY = Math.Min(layer.subLayerSpan.minY, levelSpan.minY);
                    levelSpan.maxX = Math.Max(layer.subLayerSpan.maxX, levelSpan.maxX);
                    levelSpan.maxY = Math.Max(layer.subLayerSpan.maxY, levelSpan.maxY);
                }
                else
                {
                    levelSpan.minX = Math.Min(0, levelSpan.minX);
                    levelSpan.minY = Math.Min(0, levelSpan.minY);
                    levelSpan.maxX = Math.Max((int) layer.size.X, levelSpan.maxX);
                    levelSpan.maxY = Math.Max((int) layer.size.Y, levelSpan.maxY);
                }
            }
        }

        /// <summary>
        /// A mod level file takes priority only when a mod is loaded and the file exists in its
        /// Levels folder.
        /// </summary>
        public static string GetLevelFileFullName(EngineSystem engine, string name)
        {
            if (engine.currentMod.isLoaded)
            {
                var modPath = Path.Combine(engine.currentMod.directory, Path.Combine("Levels", name));
                if (File.Exists(modPath))
                {
                    return modPath;
                }
            }

            return Path.Combine("Content", Path.Combine("Levels", name));
        }
    }
}
