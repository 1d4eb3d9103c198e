/*
 * Reads a tileset JSON file and turns its tile entries into per-tile flags and collision outlines.
 * TiledTileSet loads the file through the level's file naming. It throws unless tiles are 16 by 16
 * with no margin and no spacing, then builds one TiledTile for each listed tile, keyed by id.
 * TiledTile sets its flags from properties whose value is the text "true". It turns the tile's
 * single collision object into a list of points, either a polygon closed back on its first point,
 * a polyline, or a rectangle with five points.
 */
using System;
using System.Collections.Generic;

namespace Monster.Scene.Reader
{
    public class RawTiledTile
    {
        public RawTiledLayer objectgroup;

        public uint id;
        public string type;
        public List<RawTiledObjectProperty> properties = new List<RawTiledObjectProperty>();
    }

    public class RawTiledTileSet
    {
        public string image;
        public int imagewidth;
        public int imageheight;
        public int margin;
        public int spacing;
        public int tilecount;
        public int tilewidth;
        public int tileheight;
        public List<RawTiledTile> tiles = new List<RawTiledTile>();
    }

    public class TiledTile
    {
        /// <summary>
        /// Points are the collision object's offsets added to its position. Polygons and rectangles
        /// repeat their first point at the end; polylines do not.
        /// </summary>
        public readonly List<Microsoft.Xna.Framework.Vector2> collision = new List<Microsoft.Xna.Framework.Vector2>();
        public readonly bool isPlatform;
        public readonly bool canClimb;
        public readonly bool isOverlay;
        public readonly bool isPipe;

        public readonly string type;

        public TiledTile(RawTiledTile tile)
        {
            if (tile.properties != null)
            {
                for (int j = 0, jend = tile.properties.Count; j < jend; j++)
                {
                    var property = tile.properties[j];
                    // The match is exact and case-sensitive, so "True" or "1" leaves the flag
                    // false, and names other than the four below are ignored.
                    if (property.value.Equals("true"))
                    {
                        switch (property.name)
                        {
                            case "Platform":
                                isPlatform = true;
                                break;
                            case "CanClimb":
                                canClimb = true;
                                break;
                            case "Overlay":
                                isOverlay = true;
                                break;
                            case "IsPipe":
                                isPipe = true;
                                break;
                        }
                    }
                }
            }

            type = tile.type;

            if (tile.objectgroup != null)
            {
                if (tile.objectgroup.objects.Count > 1)
                {
                    throw new System.Exception("Only one collision layer per tile is supported.");
                }

                if (tile.objectgroup.objects != null && tile.objectgroup.objects.Count > 0)
                {
                    var obj = tile.objectgroup.objects[0];
                    // A missing x or y counts as 0, and the outline points are relative to this
                    // position.
                    Microsoft.Xna.Framework.Vector2 pos = new Microsoft.Xna.Framework.Vector2(obj.x ?? 0, obj.y ?? 0);

                    if (obj.polygon != null && obj.polygon.Count > 0)
                    {
                        for (int k = 0, kend = obj.polygon.Count; k <= kend; k++)
                        {
                            // Мы делаем ->(0)->(1)->(2)->... И в конце еще возвращаемся в (0).
                            collision.Add(pos + obj.polygon[k % kend].ToVector2());
                        }

                        // Winding is adjusted only for polygon and polyline shapes, after all
                        // points have been added.
                        Engine.EngineMath.EnsureConvexWinding(collision, 1);
                    }
                    else if (obj.polyline != null && obj.polyline.Count > 0)
                    {
                        foreach (var point in obj.polyline)
                        {
                            collision.Add(pos + point.ToVector2());
                        }

                        Engine.EngineMath.EnsureConvexWinding(collision, 1);
                    }
                    else
                    {
                        // A missing width or height defaults to 16, one full tile. For position
                        // (0,4) and size 16x12 the points are (0,4), (16,4), (16,16), (0,16),
                        // (0,4).
                        Microsoft.Xna.Framework.Vector2 size = new Microsoft.Xna.Framework.Vector2(obj.width ?? 16, obj.height ?? 16);
                        collision.Add(pos);
                        collision.Add(new Microsoft.Xna.Framework.Vector2(pos.X + size.X, pos.Y));
                        collision.Add(new Microsoft.Xna.Framework.Vector2(pos.X + size.X, pos.Y + size.Y));
                        collision.Add(new Microsoft.Xna.Framework.Vector2(pos.X, pos.Y + size.Y));
                        collision.Add(pos);
                    }
                }
            }
        }
    }

    public class TiledTileSet
    {
        public readonly string imagePath;
        public readonly int imageWidth;
        public readonly int imageHeight;
        /// <summary>
        /// tileCount is a field of this class, but this constructor leaves it unset.
        /// </summary>
        public readonly int tileCount;

        public readonly Dictionary<uint, TiledTile> tiles = new Dictionary<uint, TiledTile>();

        public TiledTileSet(EngineSystem engine, string tileSetPath)
        {
            var fileName = TiledLevel.GetLevelFileFullName(engine, tileSetPath);
            var json = engine.JsonUtils.ReadJsonFromFile<RawTiledTileSet>(fileName);

            imagePath = json.image;
            imageWidth = json.imagewidth;
            imageHeight = json.imageheight;

            if (json.tilewidth != json.tileheight || json.tilewidth != 16)
            {
                throw new Exception("Tileset tile size size should be 16x16");
            }

            if (json.margin != 0)
            {
                throw new Exception("Tileset margin should be 0.");
            }

            if (json.spacing != 0)
            {
                throw new Exception("Tileset spacing should be 0.");
            }

            // Only tiles listed in the file get entries, so ids with no properties or collision
            // have no TiledTile. A repeated id makes Dictionary.Add throw.
            for (int i = 0, iend = json.tiles.Count; i < iend; i++)
            {
                var tile = json.tiles[i];
                tiles.Add(tile.id, new TiledTile(tile));
            }
        }
    }
}
