/*
 * Builds the object list for one object layer, appending any objects from a matching extension
 * layer after the layer's own. Each raw object is built with the layer's position plus offset. An
 * object that resolves a "_RequireLevel" property, whether its own, its template's or its type's,
 * is kept only when the overworld reports that the named level is completed.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Monster.Gameplay.Overworld;

namespace Monster.Scene.Reader
{
    public class TiledObjectLayer : TiledLayer
    {
        public readonly List<TiledObject> objects;

        private const string requireLevelKey = "_RequireLevel";
        private const string requireDarkKey = "_RequireDark";
        
        public TiledObjectLayer(OverworldState overworld, TiledLevel level, RawTiledLayer layer, RawTiledLayer extensionLayer, Vector2 additionalOffset) : base(level, layer, additionalOffset)
        {
            AssertLayerType(layer, "objectgroup");
            AssertExtensionLayerTypeOrNull(extensionLayer, "objectgroup");
            
            objects = new List<TiledObject>();
            for (int i = 0; i < layer.objects.Count; i++)
            {
                AddObjectToLayer(overworld, level, layer.objects[i], i);
            }

            if (extensionLayer != null)
            {
                for (int i = 0; i < extensionLayer.objects.Count; i++)
                {
                    AddObjectToLayer(overworld, level, extensionLayer.objects[i], i);
                }
            }
        }

        private void AddObjectToLayer(OverworldState overworld, TiledLevel level,
            RawTiledObject rawObject, int i)
        {
            var newObject = new TiledObject(level, rawObject, position + offset);

            if (newObject.TryGetProperty(requireLevelKey, out TiledObjectProperty requiredLevelProperty))
            {
                // The property's raw text is the level name, and only a result above zero keeps
                // the object. Objects with no such property are always kept.
                if (overworld.IsLevelCompleted(requiredLevelProperty.stringValue) > 0)
                {
                    objects.Add(newObject);
                }
            }
            else
            {
                objects.Add(newObject);
            }
        }
    }
}
