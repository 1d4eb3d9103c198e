/*
 * Keeps one reusable search node per foreground tile and records every node a search touches. This
 * lets CleanUp reset only those nodes, and lets GetClosest and DrawDebug inspect them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Scene
{
	public class PathfinderLattice
	{
		private readonly Layer layer;
		private readonly Rectangle totalArea;
		/// <summary>
		/// Row-major over Width by Height, starting from tile (0,0).
		/// </summary>
		private readonly PathfinderNode[] nodes;
		/// <summary>
		/// Touched nodes in first-visit order; CleanUp resets them but keeps the list until the
		/// next NewComputation.
		/// </summary>
		private readonly List<PathfinderNode> allUsedNodes = new List<PathfinderNode>(8192);
		private bool isClean = true;

		public PathfinderLattice(Layer layer)
		{
			this.layer = layer;
			totalArea = layer.TotalArea;
			nodes = new PathfinderNode[totalArea.Width * totalArea.Height];

			var x = 0;
			var y = 0;
			for (var i = 0; i < nodes.Length; i++)
			{
				nodes[i] = new PathfinderNode()
				{
					x = x,
					y = y,
					isVisited = false,
					gScore = float.PositiveInfinity
				};
				x += 1;
				if (x >= totalArea.Width)
				{
					x = 0;
					y++;
				}
			}
		}

		/// <summary>
		/// Resets any nodes a previous search left dirty before the list is cleared.
		/// </summary>
		public void NewComputation()
		{
			if (!isClean)
			{
				CleanUp();
			}
			allUsedNodes.Clear();
			isClean = false;
		}

		/// <summary>
		/// Compares squared distances, so the first node found is kept on a tie; returns null if no
		/// node was touched.
		/// </summary>
		public PathfinderNode GetClosest(int tx, int ty)
		{
			var minDistance = float.PositiveInfinity;
			PathfinderNode closest = null;
			for (int i = 0, n = allUsedNodes.Count; i < n; i++)
			{
				var node = allUsedNodes[i];
				var distX = node.x - tx;
				var distY = node.y - ty;
				var distSq = distX * distX + distY * distY;
				if (distSq >= minDistance)
				{
					continue;
				}
				minDistance = distSq;
				closest = node;
			}
			return closest;
		}

		public void CleanUp()
		{
			for (int i = 0, n = allUsedNodes.Count; i < n; i++)
			{
				allUsedNodes[i].Reset();
			}
			isClean = true;
		}

		/// <summary>
		/// Returns null off the grid; for example, in a 100-wide grid, (3,2) is index 203.
		/// </summary>
		public PathfinderNode GetNode(int x, int y)
		{
			if (x < 0 || x >= totalArea.Width || y < 0 || y >= totalArea.Height)
			{
				return null;
			}
			var index = (y * totalArea.Width + x);
			return nodes[index];
		}

		/// <summary>
		/// Registers a node only once, so repeated visits don't grow the list.
		/// </summary>
		public void VisitNode(PathfinderNode node)
		{
			if (!node.isVisited)
			{
				node.isVisited = true;
				allUsedNodes.Add(node);
			}
		}

		public void DisableNode(PathfinderNode node)
		{
			VisitNode(node);
			node.isDisabled = true;
		}

		public void DrawDebug(BatchManager batches)
		{
			for (int i = 0, n = allUsedNodes.Count; i < n; i++)
			{
				var node = allUsedNodes[i];
				Color color;
				switch (node.territory)
				{
					case PathfinderQueueMode.FORWARD_QUEUE:
						color = new Color(0, 255, 255, 255);
						break;
					case PathfinderQueueMode.BACKWARD_QUEUE:
						color = new Color(255, 0, 255, 255);
						break;
					default:
						color = Color.White;
						break;
				}
				batches.pixelBatch.PutCross(layer.GetPositionFromTile(new Point(node.x, node.y)), color, 4);
			}
		}
	}
}
