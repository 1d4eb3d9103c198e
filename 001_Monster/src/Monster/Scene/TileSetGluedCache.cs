using Monster.Engine;
using System.Collections.Generic;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace Monster.Scene
{
	/// <summary>
	/// Holds information about what walls can be "glued" to other walls and
	/// obscure whether the inner wall would actually be visible in the game,
	/// for things like ledge climbing and wall hanging at the cost of memory.
	/// </summary>
	public class TileSetGluedCache
	{
		private const int sides = 4;

		/// <summary>
		/// A neighbour's segments are shifted by one tile to the left or up, so they meet this
		/// tile's edge in shared coordinates.
		/// </summary>
		private static readonly Vector2 leftOffset = -Vector2.UnitX * Level.tileSize, topOffset = -Vector2.UnitY * Level.tileSize;

		//  tile ID to index array - maps tile GID to its respective index
		private int[] tileIDToIndex, usedIndices;

		//  GETS CACHE[tile id][side][wall]
		private CacheEntry[][] cache;

		/// <summary>
		/// One flat array per tile and side. The index otherTile * walls + wall gives "wall of this
		/// tile is glued to some wall of otherTile".
		/// </summary>
		private class CacheEntry
		{
			public int walls;
			public bool[] isWallGluedForTile;

			public void SetWallGlued(int otherTile, int wall)
			{
				isWallGluedForTile[otherTile * walls + wall] = true;
			}

			public bool IsWallGlued(int otherTile, int wall)
			{
				return isWallGluedForTile[otherTile * walls + wall];
			}
		}

		public TileSetGluedCache(TileSet tileSet)
		{
			// Build the cache and few constructors that would just limit itself to
			// values that actually have colliders on it.
			tileIDToIndex = new int[tileSet.tileMapData.Length];
			var usedIndicesList = new List<int>(tileSet.tileMapData.Length);

			int usedTilesCount = 0;

			for (int i = 0; i < tileIDToIndex.Length; i++)
			{
				var tileData = tileSet.tileMapData[i];
				if (tileData != null && tileData.collisionSegments != null && tileData.collisionSegments.Length > 0)
				{
					usedIndicesList.Add(i);
					tileIDToIndex[i] = usedTilesCount++;
				}
				else
				{
					tileIDToIndex[i] = -1;
				}
			}

			usedIndices = usedIndicesList.ToArray();

			cache = new CacheEntry[sides][];

			for (int side = 0; side < sides; side++)
			{
				cache[side] = new CacheEntry[usedTilesCount];
				for (int i = 0; i < usedTilesCount; i++)
				{
					//  for each tile that's not empty, iterate through its respective
					//  segments. For segment of side left (West), compare to every
					//  tile's East or segment by replacing it with wall.
					//  For every matching tile, index in that table gets a true.
					int tileID = usedIndices[i];
					byte walls = (byte)tileSet.tileMapData[tileID].collisionSegments.Length;

					cache[side][i] = new CacheEntry
					{
						walls = walls,
						isWallGluedForTile = new bool[usedTilesCount * walls]
					};
				}
			}


			for (int i = 0; i < usedTilesCount; i++)
			{
				// Side 0 (left) and side 2 (right) are filled together, and so are 1 (top) and 3
				// (bottom). Each match is written from both tiles' points of view, so the loop
				// only needs one shift direction.
				PopulateCache(cache[0], cache[2], leftOffset, i, usedIndices[i], tileSet.tileMapData);
				PopulateCache(cache[1], cache[3], topOffset, i, usedIndices[i], tileSet.tileMapData);
			}
		}

		private void PopulateCache(CacheEntry[] entriesA, CacheEntry[] entriesB, Vector2 offset, int index, int id, TileData[] data)
		{
			var tileA = data[id];

			for (int nextIndex = 0; nextIndex < usedIndices.Length; nextIndex++)
			{
				int nextId = usedIndices[nextIndex];
				var tileB = data[nextId];

				// Walls of different collision kinds never glue, for example a platform and a
				// block.
				if (tileA.mask != tileB.mask) //	compare segment by segment only if masks are the same.
					continue;

				for (int wallOfA = 0; wallOfA < tileA.collisionSegments.Length; wallOfA++)
				{
					var segmentA = tileA.collisionSegments[wallOfA];

					//  now it's only increasing wall complexity for the other tile.
					for (int wallOfB = 0; wallOfB < tileB.collisionSegments.Length; wallOfB++)
					{
						var segmentB = tileB.collisionSegments[wallOfB];

						// The segment is a copy, so moving it does not change the stored tile
						// data.
						segmentB.start += offset;
						segmentB.end += offset;

						if (!segmentA.IsSimilar(segmentB))
							continue;

						//	if side A is left, cache index of the other tile and wall you're gluing it to.
						entriesA[index].SetWallGlued(nextIndex, wallOfA);

						//	if side A is left, cache index of your tile and the wall that's gluing to you.
						entriesB[nextIndex].SetWallGlued(index, wallOfB);
					}
				}
			}
		}

		/// <summary>
		/// tileA and tileB must be local IDs within the tileset and smaller than
		/// tileMapData.Length.
		/// </summary>
		public bool IsGlued(int side, uint tileA, uint tileB, int wall)
		{
			// Get the indices from the original tile IDs.
			int iA = tileIDToIndex[tileA];
			int iB = tileIDToIndex[tileB];

			// Error fallback if we don't find the tiles in the cache at all
			if (iA == -1 || iB == -1)
				return false;

			// Return a bool indicating whether wall is currently glued.
			return cache[side][iA].IsWallGlued(iB, wall);
		}
	}
}
