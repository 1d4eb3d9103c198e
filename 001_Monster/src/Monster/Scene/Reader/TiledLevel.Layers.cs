/*
 * Defines the raw JSON shapes of Tiled layers and chunks, and a base class that turns a raw layer
 * into name, visibility, position, offset, size and properties. Chunks sort by startIndex, which
 * is not read from JSON. The static checks throw when a layer's type string differs from the
 * expected one; the extension check also accepts a null layer.
 */
using CarrionJson;
using Monster.Engine;
using System;
using System.Collections.Generic;
using Graphics = Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Scene.Reader
{
	public class RawTiledChunk : IComparable<RawTiledChunk>
	{
		/// <summary>
		/// Excluded from deserialization, so it keeps its default until assigned; CompareTo orders
		/// chunks by it.
		/// </summary>
		[JsonIgnore]
		public int startIndex;

		public int x;
		public int y;
		public int width;
		public int height;
		public uint[] data;

		public int CompareTo(RawTiledChunk other)
		{
			return startIndex.CompareTo(other.startIndex);
		}
	}
	public class RawTiledLayer
	{
		/// <summary>
		/// Child layers of a group; TiledLevel reads them for "group" tile layers and for the
		/// Light_World extension group.
		/// </summary>
		public List<RawTiledLayer> layers = new List<RawTiledLayer>();
		public List<RawTiledObject> objects = new List<RawTiledObject>();
		public List<uint> data = new List<uint>();
		public List<RawTiledObjectProperty> properties = new List<RawTiledObjectProperty>();
		public List<RawTiledChunk> chunks;
		public string name = "";
		public string type = "";
		public bool visible;
		public int x;
		public int y;
		public int offsetx;
		public int offsety;
		public int width;
		public int height;
	}

	public abstract class TiledLayer : TiledPropertyHolder
	{
		public readonly bool visible;
		public readonly Vector2 position, extensionPosition;
		public readonly Vector2 offset;
		public readonly Vector2 size;
		public readonly string name = "";

		public TiledLayer(TiledLevel level, RawTiledLayer layer, Vector2 additionalOffset) : base(layer.properties)
		{
			name = layer.name;

			visible = layer.visible;
			// additionalOffset is added to position only, not to offset.
			position = new Vector2(layer.x, layer.y) + additionalOffset;
			offset = new Vector2(layer.offsetx, layer.offsety);
			size = new Vector2(layer.width, layer.height);
		}

		protected static void AssertLayerType(RawTiledLayer layer, string type)
		{
			if (!layer.type.Equals(type))
				throw new Exception("Expected '" + type + "' type for layer: " + layer.name);
		}

		public static void AssertExtensionLayerTypeOrNull(RawTiledLayer extensionLayer, string type)
		{
			if (extensionLayer != null && !extensionLayer.type.Equals(type))
				throw new Exception(string.Format("Extension layer type mismatch for {0}: expected \"{1}\".", extensionLayer.name, type));
		}
	}
}
