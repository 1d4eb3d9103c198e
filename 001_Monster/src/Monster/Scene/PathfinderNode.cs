/*
 * Per-tile search state: set marks the open set that holds the node, territory marks the search
 * that claimed it, and targetX/targetY link back toward that search's start.
 */
namespace Monster.Scene
{
	public class PathfinderNode
	{
		public PathfinderQueueMode set = PathfinderQueueMode.NO_OWNER;
		public PathfinderQueueMode territory = PathfinderQueueMode.NO_OWNER;
		public bool isVisited = false;
		public bool isDisabled = false;
		public int x, y, targetX, targetY;
		public float fScore;
		public float gScore;

		/// <summary>
		/// A link is usable only after a visit and when it points to another tile.
		/// </summary>
		public bool IsValidPath => isVisited && (targetX != x || targetY != y);

		public void Reset()
		{
			set = PathfinderQueueMode.NO_OWNER;
			territory = PathfinderQueueMode.NO_OWNER;
			isVisited = false;
			isDisabled = false;
			targetX = x;
			targetY = y;
			gScore = float.PositiveInfinity;
			fScore = float.PositiveInfinity;
		}
	}
}
