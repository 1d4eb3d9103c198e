/*
 * Describes one tileset texture as a power-of-two grid of TileData, indexed by tile ID relative to
 * firstGID. Raw GIDs are masked with Level.GIDCoordinatesFilter and reduced by firstGID. The local
 * ID then splits into a column (the low colsBits bits) and a row (the remaining bits).
 * ReadCollisions fills tileMapData per tile. BuildGluedCache builds its cache from that data only
 * once, so it belongs after the reads, and IsGlued returns false until it has run.
 */
using Graphics = Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Scene.Reader;
using System;
using System.Collections.Generic;

namespace Monster.Scene
{
	public class TileSet
	{
		public readonly string name;
		public readonly int cols, colsBits, rows;
		public readonly uint firstGID;

		public readonly Texture2D texture;
		public readonly TileData[] tileMapData;

		TileSetGluedCache gluedCache;

		public TileSet(string name, int cols, int rows, uint firstGID, Texture2D texture)
		{
			// x & (x - 1) is zero only for powers of two and for zero, so zero also passes.
			if ((cols & (cols - 1)) != 0 || (rows & (rows - 1)) != 0)
				throw new Exception("Tileset's dimensions must be power of 2.");

			this.name = name;
			this.cols = cols;
			// Used as a shift in place of multiplying by cols, which works because cols is a power
			// of two.
			this.colsBits = EngineMath.IntLog2(cols);
			this.rows = rows;
			this.firstGID = firstGID;
			this.texture = texture;

			this.tileMapData = new TileData[cols * rows];
		}

		public void BuildGluedCache()
		{
			if (gluedCache == null)
				gluedCache = new TileSetGluedCache(this);
		}

		/// <summary>
		/// Sides are numbered 0 left, 1 top, 2 right, 3 bottom. A zero GID means no tile, and the
		/// result is true if the given wall is glued to any present neighbour.
		/// </summary>
		public bool IsGlued(uint rawTileGID, uint rawLeftTileGID, uint rawTopTileGID, uint rawRightTileGID, uint rawBottomTileGID, int wall)
		{
			if (gluedCache == null || rawTileGID == 0)
				return false;

			uint tileGID = (rawTileGID & Level.GIDCoordinatesFilter) - firstGID;
			
			return
				(rawLeftTileGID != 0 && gluedCache.IsGlued(0, tileGID, (rawLeftTileGID & Level.GIDCoordinatesFilter) - firstGID, wall)) ||
				(rawTopTileGID != 0 && gluedCache.IsGlued(1, tileGID, (rawTopTileGID & Level.GIDCoordinatesFilter) - firstGID, wall)) ||
				(rawRightTileGID != 0 && gluedCache.IsGlued(2, tileGID, (rawRightTileGID & Level.GIDCoordinatesFilter) - firstGID, wall)) ||
				(rawBottomTileGID != 0 && gluedCache.IsGlued(3, tileGID, (rawBottomTileGID & Level.GIDCoordinatesFilter) - firstGID, wall));
		}

		public bool IsGlued(int side, uint rawTileGID, uint rawOtherTileID, int wall)
		{
			if (gluedCache == null || rawTileGID == 0 || rawOtherTileID == 0)
				return false;

			uint tileGID = (rawTileGID & Level.GIDCoordinatesFilter) - firstGID;
			uint otherTileGID = (rawOtherTileID & Level.GIDCoordinatesFilter) - firstGID;
			return gluedCache.IsGlued(side, tileGID, otherTileGID, wall);
		}

		/// <summary>
		/// Retrieves <see cref="TileData"/> from <see cref="tileMapData"/>,
		/// by translating given global ID into <see cref="TileSet"/>'s local coordinates.
		/// </summary>
		public TileData GetTileData(uint rawGID)
		{
			// A GID below firstGID wraps to a large unsigned value and fails the length check, so
			// null comes back.
			uint coords = (rawGID & Level.GIDCoordinatesFilter) - firstGID;
			if (coords < 0 || coords >= tileMapData.Length)
				return null;
			return tileMapData[coords];
		}

		/// <summary>
		/// Retrieves <see cref="TileData"/> from <see cref="tileMapData"/>, by tileset's X and Y coordinates.
		/// </summary>
		public TileData GetTileData(int tX, int tY)
		{
			if (tX < 0 || tX >= cols || tY < 0 || tY >= rows)
				return null;

			// e.g. cols 32 gives colsBits 5, so tX 3 and tY 2 give index 67.
			int coords = (tY << colsBits) + tX;
			return tileMapData[coords];
		}

		/// <summary>
		/// Coordinates out of range are ignored without error.
		/// </summary>
		private void SetTileData(int tX, int tY, TileData data)
		{
			if (tX < 0 || tX >= cols || tY < 0 || tY >= rows)
				return;

			int coords = (tY << colsBits) + tX;
			tileMapData[coords] = data;
		}

		/// <summary>
		/// Reads collision layer from <see cref="RawTiledLayer"/> and uses
		/// it to build collision masks and collision meshes for a single tile.
		/// </summary>
		public void ReadCollisions(uint rawGID, TiledTile tile)
		{
			// GID zero is an empty cell and gets no TileData.
			if (rawGID == 0)
				return;

			bool isPlatform = tile.isPlatform;
			bool canClimb = tile.canClimb;
			bool isOverlay = tile.isOverlay;
			bool isPipe = tile.isPipe;
			TileType type = default;

			// The type name is upper-cased before parsing, and a name that matches no TileType
			// throws from Enum.Parse.
			if (tile.type != null && tile.type.Length > 0)
				type = (TileType)Enum.Parse(typeof(TileType), tile.type.ToUpperInvariant());

			GetTileCoords(rawGID, out int tX, out int tY);

			// Collision points form a chain, so n points give n - 1 segments, e.g. 5 points give
			// 4. Fewer than two points give none.
			var collision = new Segment[Math.Max(0, tile.collision.Count - 1)];
			for (int i = 0; i < collision.Length; i++)
				collision[i] = new Segment(tile.collision[i], tile.collision[i + 1]);

			// Later checks win: water overrides pipe, which overrides platform.
			var mask = CollisionMask.LEVEL_BLOCK;
			if (isPlatform) mask = CollisionMask.LEVEL_PLATFORM;
			if (isPipe) mask = CollisionMask.PIPE_BLOCK;
			if (type == TileType.WATER_BLOCK) mask = CollisionMask.WATER_BLOCK;

			SetTileData(tX, tY, new TileData
			{
				mask = mask,
				canClimb = canClimb,
				isOverlay = isOverlay,
				isPipe = isPipe,
				pixelCollisionMask = GeneratePixelCollisionMask(tile.collision, mask, out byte occlusion),
				collisionSegments = collision,
				tileSetX = tX,
				tileSetY = tY,
				occlusion = occlusion,
				type = type
			});
		}

		/// <summary>
		/// Each pixel is solid when its corner point lies inside the collision polygon. Occlusion
		/// counts solid pixels and stops at 255, and pipe tiles are set to 128 whatever their
		/// coverage.
		/// </summary>
		private bool[] GeneratePixelCollisionMask(List<Microsoft.Xna.Framework.Vector2> collisionPoints, CollisionMask collisionMask, out byte occlusion)
		{
			bool[] pixelCollisionMask = new bool[Level.tileSize * Level.tileSize];
			occlusion = 0;

			if (collisionPoints == null)
				return pixelCollisionMask;

			for (int y = 0; y < Level.tileSize; y++)
			{
				for (int x = 0; x < Level.tileSize; x++)
				{
					bool colliding = EngineMath.IsPointInPoly(new Microsoft.Xna.Framework.Vector2(x, y), collisionPoints);
					// Row-major index, using a shift by tileSizeBits in place of multiplying by
					// the tile size.
					pixelCollisionMask[x + (y << Level.tileSizeBits)] = colliding;
					if (colliding && occlusion != 255)
						++occlusion;
				}
			}

			if ((collisionMask & CollisionMask.PIPE_BLOCK) != 0)
				occlusion = 128;

			return pixelCollisionMask;
		}

		/// <summary>
		/// Returns real ID of tile (local within tileset, without GID bits) and extracts
		/// tileset coordinates X and Y (horizontal, vertical) from it.
		/// </summary>
		/// <returns>Zero-based ID of tile, relative to the start of tileset.</returns>
		public uint GetTileCoords(uint rawGID, out int tX, out int tY)
		{
			// e.g. with cols 32, a local ID of 67 gives tX 3 and tY 2.
			uint tId = (rawGID & Level.GIDCoordinatesFilter) - firstGID;
			tX = (int)(tId & (cols - 1));
			tY = (int)(tId >> colsBits);
			return tId;
		}

		/// <summary>
		/// Disposes the texture, so the tileset can no longer be drawn afterwards.
		/// </summary>
		public void Uninitialize()
		{
			texture.Dispose();
		}
	}
}
