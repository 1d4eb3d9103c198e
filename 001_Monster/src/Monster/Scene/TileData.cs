using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Physics.Bodies;
using System;
using System.Numerics;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace Monster.Scene
{
	public class TileData
	{
		public MaterialType material;
		public CollisionMask mask;

		public bool isOverlay;
		public bool canClimb;

		public bool isPipe;

		public bool[] pixelCollisionMask;
		public Segment[] collisionSegments;

		/// <summary>
		/// X position in pixels on tileset.
		/// </summary>
		public int tileSetX;
		/// <summary>
		/// Y position in pixels in tileset.
		/// </summary>
		public int tileSetY;

		public byte occlusion;

		public TileType type;

		public static readonly bool[] emptyCollisionMask = new bool[Level.tileSize * Level.tileSize];

		/// <summary>
		/// Returns true if the tile type is Pipe or any other non-passable pipe type.
		/// </summary>
		public static bool IsPipe(int typeInt)
		{
			return IsPipe((TileType)typeInt);
		}

		/// <summary>
		/// Returns true if the tile type is Pipe or any other non-passable pipe type.
		/// </summary>
		public static bool IsPipe(TileType type)
		{
			// This relies on all pipe types lying next to each other in TileType, from PIPES_LR to
			// PIPES_ENDING. A new pipe type placed outside that range is not treated as a
			// pipe.
			return type >= TileType.PIPES_LR && type <= TileType.PIPES_ENDING;
		}

		/// <summary>
		/// Gets direction a pipe would push object off it. Direction is in units
		/// so (0, 1) would be moving object down, (1, 0) right and so on. Since
		/// we're dealing with discrete level geometry, diagonal movement is usually
		/// off limits. If it's possible in the rare case, direction.z will be 1.
		/// </summary>
		/// <param name="incomingX">Incoming velocity's X in units.</param>
		/// <param name="incomingY">Incoming velocity's Y in units.</param>
		/// <param name="typeInt">Type of pipe as given by the <see cref="TileType"/> enum.</param>
		/// <param name="direction">Direction force should be pushing off.</param>
		/// <returns>True if object entered pipe in a valid manner and should be moved</returns>
		public static bool GetPipeDirection(int incomingX, int incomingY, int typeInt, out Vector3 direction)
		{
			return GetPipeDirection(incomingX, incomingY, (TileType)typeInt, out direction);
		}

		/// <summary>
		/// Gets direction a pipe would push object off it. Direction is in units
		/// so (0, 1) would be moving object down, (1, 0) right and so on. Since
		/// we're dealing with discrete level geometry, diagonal movement is usually
		/// off limits. If it's possible in the rare case, direction.z will be 1.
		/// </summary>
		/// <param name="incomingX">Incoming velocity's X in units.</param>
		/// <param name="incomingY">Incoming velocity's Y in units.</param>
		/// <param name="type">Type of pipe as given by the <see cref="TileType"/> enum.</param>
		/// <param name="direction">Direction force should be pushing off</param>
		/// <returns>True if object entered pipe in a valid manner and should be moved.</returns>
		public static bool GetPipeDirection(int incomingX, int incomingY, TileType type, out Vector3 direction)
		{
			switch (type)
			{
				default:
					// Not a pipe, bad call! Or this pipe can be traversed by objects.
					direction = Vector3.Zero;
					return false;

				// Linear pipes are easy, when incoming is nonzero, keep it going
				// in the same direction as it's incoming.
				case TileType.PIPES_LR:
					direction = new Vector3(incomingX, 0, 0);
					return incomingX != 0;

				case TileType.PIPES_UD:
					direction = new Vector3(0, incomingY, 0);
					return incomingY != 0;

				// 2x2 Corners that have 3 solids, only 1 path.
				// Closed corners: try all 8 permutations.
				case TileType.PIPES_C1:
					// If we're entering in the top
					return PipeCorner(incomingX, incomingY, 0, -1, -1, 0, out direction);

				case TileType.PIPES_C2:
					// If we're entering in the top
					return PipeCorner(incomingX, incomingY, 0, 1, -1, 0, out direction);

				case TileType.PIPES_C3:
					// If we're entering in the top
					return PipeCorner(incomingX, incomingY, 0, 1, 1, 0, out direction);

				case TileType.PIPES_C4:
					// If we're entering in the top
					return PipeCorner(incomingX, incomingY, 0, -1, 1, 0, out direction);

				//  3x3 Branching corners, these are the only pipes
				//  in this category that are WTYG.
				case TileType.PIPES_CR1:
					return PipeJunction(incomingX, incomingY, 0, -1, 1, 0, out direction);

				case TileType.PIPES_CR2:
					return PipeJunction(incomingX, incomingY, -1, 0, 0, 1, out direction);

				case TileType.PIPES_CR3:
					return PipeJunction(incomingX, incomingY, 0, 1, 1, 0, out direction);

				case TileType.PIPES_CR4:
					return PipeJunction(incomingX, incomingY, 1, 0, 0, 1, out direction);

				//  2x2 corners that are always open.
				case TileType.PIPES_CROSS:
				case TileType.PIPES_ENDING:
					//  Map to direction, if the output's nonzero, then return true.
					direction = new Vector3(incomingX, incomingY, 0);
					return incomingX != 0 || incomingY != 0;
			}
		}

		/// <summary>
		/// Entering along one exit leaves against the other. For exits (0,-1) and (-1,0), incoming
		/// (0,-1) gives direction (1,0,0).
		/// </summary>
		private static bool PipeCorner(int incomingX, int incomingY, int exit1X, int exit1Y, int exit2X, int exit2Y, out Vector3 direction)
		{
			if (incomingX == exit1X && incomingY == exit1Y)
			{
				direction = new Vector3(-exit2X, -exit2Y, 0);
				return true;
			}
			if (incomingX == exit2X && incomingY == exit2Y)
			{
				direction = new Vector3(-exit1X, -exit1Y, 0);
				return true;
			}
			direction = Vector3.Zero;
			return false;
		}

		/// <summary>
		/// Entering along the stem gives the perpendicular axis with Z set to 1, which marks a
		/// branch where more than one way is possible. Any other entry keeps only the parts that
		/// (tX, tY) let through. For stem (0,-1), incoming (0,-1) gives (1,0,1).
		/// </summary>
		private static bool PipeJunction(int incomingX, int incomingY, int exitX, int exitY, int tX, int tY, out Vector3 direction)
		{
			if (incomingX == exitX && incomingY == exitY)
			{
				direction = new Vector3(Math.Abs(exitY), Math.Abs(exitX), 1);
				return true;
			}

			direction = new Vector3(incomingX * tX, incomingY * tY, 0);
			return direction.X != 0 || direction.Y != 0;
		}
	}
}
