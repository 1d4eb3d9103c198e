/*
 * Describes a colored, rotated sprite quad in a chamber, storing its four corners and a bounding
 * box; LoadSprite restores the sprite reference, which JSON serialization skips.
 */
using Microsoft.Xna.Framework;
using CarrionJson;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Scene
{
	public struct ChamberDecal
	{
		public string sprite;
		public Color color;

		public Vector2 a; //corner 0
		public Vector2 b; //corner 1
		public Vector2 c; //corner 2
		public Vector2 d; //corner 3
		public AABB aabb;

		[JsonIgnore]
		public Sprite loadedSprite;

		public ChamberDecal(GameSystem game, string sprite, Color color, FloatRect rect, Vector2 rotation, bool autoSize)
		{
			this.sprite = sprite;
			this.color = color;
			loadedSprite = game.Engine.Sprites[sprite][0];

			// With autoSize the given rect size is replaced by the sprite's own size, keeping only
			// the position.
			if (autoSize)
				rect.size = loadedSprite.Rect.size;

			// The pivot (0.5, 0.5) rotates the quad about its center.
			EngineMath.ComputeQuadRotation(rect.position, new Vector2(0.5f, 0.5f), rotation, rect.size, out a, out b, out c, out d);
			
			// Clearing and then growing the box over all four corners makes it enclose the rotated
			// quad.
			aabb = new AABB();
			aabb.Clear();
			aabb.UpdateIteration(a.X, a.Y);
			aabb.UpdateIteration(b.X, b.Y);
			aabb.UpdateIteration(c.X, c.Y);
			aabb.UpdateIteration(d.X, d.Y);
		}

		public void LoadSprite(GameSystem game)
		{
			loadedSprite = game.Engine.Sprites[sprite][0];
		}
	}
}
