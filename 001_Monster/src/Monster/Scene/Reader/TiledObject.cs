/*
 * Builds placed map objects from the raw JSON records, filling any field the record leaves out
 * from a shared template object. RawTiledObject uses nullable fields so that an absent value can
 * be told apart from zero or false. The main TiledObject constructor loads the template through
 * the level, resolves each field as record-or-template, floors position and size, and works out
 * direction and a center offset from the rotation. Property lookups fall through the object's own
 * properties, then the template, then the object type.
 */
using CarrionJson;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System;
using System.Collections.Generic;
using Monster;

namespace Monster.Scene.Reader
{
    public struct RawTiledVector2
    {
        public float x;
        public float y;

        public Vector2 ToVector2()
        {
            return new Vector2(x, y);
        }
    }

    public class RawTiledObject
    {
        /// <summary>
        /// These nullable fields are null when the JSON omits them, which is what makes each
        /// template fallback below take effect.
        /// </summary>
        public uint? id;
        public string name;
        public string type;
        public string template;

        public float? x;
        public float? y;
        public float? width;
        public float? height;

        public float? rotation;
        public bool? visible;
        public bool? ellipse;
        public List<RawTiledVector2> polyline;
        public List<RawTiledVector2> polygon;
        public List<RawTiledObjectProperty> properties;

        public RawTiledObject()
        {
            properties = new List<RawTiledObjectProperty>();
        }
    }

    public class TiledObject : TiledPropertyHolder
    {
        public readonly uint id;
        public readonly string name;
        public readonly TiledObject template;

        public readonly ObjectType type;
        public Vector2 position;
        public readonly float rotation;
        public readonly Vector2 direction;
        private readonly Vector2 pivotOffset;

        /// <summary>
        /// For an unrotated object this is the middle of its box: position (32,48) with size (16,8)
        /// gives a center of (40,52).
        /// </summary>
        public Vector2 Center => position + pivotOffset;

        public readonly Vector2 size;
        public readonly bool visible;
        public readonly bool isEllipse;
        public readonly bool isPolyline;
        public readonly bool isPolygon;

        public readonly List<Vector2> points = new List<Vector2>();

        private readonly Dictionary<string, TiledObjectProperty> properties = new Dictionary<string, TiledObjectProperty>();

        /// <summary>
        /// Gives a blank object with no properties. It serves as the template for objects that name
        /// no template file, so their fallbacks produce zeros, an empty name and visible set to
        /// false.
        /// </summary>
        public TiledObject()
        {
            id = 0;
            name = "";
            template = null;
            type = new ObjectType("");
            position = new Vector2(0, 0);
            rotation = 0f;
            direction = Vector2.UnitX;
            size = new Vector2(0, 0);
            visible = false;
            isEllipse = false;
            isPolygon = false;
            isPolyline = false;
        }

        public TiledObject(TiledLevel level, RawTiledObject rawObject, Vector2 offset) : base(rawObject.properties)
        {
            // An empty or null template name gives the shared blank template, so template is never
            // null after this line.
            template = level.templates.LoadTemplate(rawObject.template);

            id = rawObject.id ?? template.id;
            name = rawObject.name ?? template.name;
            type = rawObject.type != null ? level.objectTypes.GetType(rawObject.type) : template.type;

            float x = rawObject.x ?? template.position.X;
            float y = rawObject.y ?? template.position.Y;
            float width = rawObject.width ?? template.size.X;
            float height = rawObject.height ?? template.size.Y;

            position = new Vector2(x, y) + offset;
            size = new Vector2(width, height);

            // The offset is added before flooring, so fractional offsets are also rounded down to
            // whole units.
            position = position.ReturnFloor();
            size = size.ReturnFloor();
                
            rotation = rawObject.rotation ?? template.rotation;
            if (rotation != 0)
            {
                // Rotation is stored in degrees. For 90 the direction comes out close to (0,1),
                // and the center offset is built from size and direction with ComplexMul.
                float radRotation = rotation * (MathHelper.Pi / 180.0f);
                direction = new Vector2(MathF.Cos(radRotation), MathF.Sin(radRotation));
                pivotOffset = size.ComplexMul(direction) * 0.5f;
            }
            else
            {
                direction = Vector2.UnitX;
                pivotOffset = size * 0.5f;
            }

            visible = rawObject.visible ?? template.visible;
            isEllipse = rawObject.ellipse ?? template.isEllipse;
            isPolyline = rawObject.polyline != null;
            isPolygon = rawObject.polygon != null;

            if (isPolygon || isPolyline)
            {
                // When a record has both lists, the polygon wins.
                var sourcePoints = isPolygon ? rawObject.polygon : rawObject.polyline;
                for (int i = 0; i < sourcePoints.Count; i++)
                {
                    points.Add(sourcePoints[i].ToVector2());
                }
            }
            else
            {
                isPolygon = template.isPolygon;
                isPolyline = template.isPolyline;
                // With no points of its own, the object shares the template's list instance, so
                // changing either list shows in both.
                points = template.points;
            }
        }

        /// <summary>
        /// Lookup order is own properties, then the template, then the object type, and the first
        /// match wins. A value set on the object overrides the same name on its template.
        /// </summary>
        public override bool TryGetProperty(string name, out TiledObjectProperty property)
        {
            if (!base.TryGetProperty(name, out property))
            {
                if  (template == null || !template.TryGetProperty(name, out property))
                {
                    if (type == null || !type.TryGetProperty(name, out property))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
