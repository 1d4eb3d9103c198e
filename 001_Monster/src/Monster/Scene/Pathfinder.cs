/*
 * Finds tile paths for followers with a bidirectional A* search over the foreground layer's tiles,
 * spread across many frames. Followers wait in a fixed ring buffer, and each Update gives the head
 * follower one CalculatePathIteration call. CalculateIteration runs at most 32 search steps per
 * call against a budget kept in a field, and returns -1 until it finishes. A forward and a
 * backward PathfinderContext each keep their own open set and claim lattice nodes as territory;
 * when one reaches the other's territory, the two halves are joined into the caller's Vector2
 * array. Movement rules come from a neighbor callback, and flying and platformer variants are
 * defined here.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics.Bodies;

namespace Monster.Scene
{
	public class Pathfinder
	{
		/// <summary>
		/// Capacity of the follower ring buffer; ScheduleProcessing quietly ignores followers once
		/// this many are queued.
		/// </summary>
		private const int maxProcessedFollowers = 128;

		private readonly GameSystem game;
		/// <summary>
		/// Scratch list reused by BuildTheBestPath, so building a path allocates nothing new.
		/// </summary>
		private readonly List<Point> tmpPath = new List<Point>(1024);
		/// <summary>
		/// Ring buffer of followers: processedIndex is the head, lastAddedFollower is the next free
		/// slot, and totalFollowers counts the occupied slots.
		/// </summary>
		private readonly PathFollower[] processedFollowers = new PathFollower[maxProcessedFollowers];
		private readonly Layer layer;
		public readonly PathfinderLattice lattice;
		private readonly PathfinderContext forwardContext;
		private readonly PathfinderContext backwardContext;

		private Point pathStart = new Point(0, 0);
		private Point pathFinish = new Point(0, 0);
		/// <summary>
		/// Remaining step budget of the search in progress; zero makes the next CalculateIteration
		/// call start a new search, and a nonzero value lets later calls resume the same one.
		/// </summary>
		private int iterations = 0;
		private int processedIndex;
		private int lastAddedFollower;
		private int totalFollowers;
		/// <summary>
		/// Set true only when the two searches met; the trivial path and the closest-node fallback
		/// leave it false.
		/// </summary>
		public bool isComplete = false;

		public Pathfinder(GameSystem game, Level level)
		{
			this.game = game;
			this.layer = level.ForegroundLayer;
			this.lattice = new PathfinderLattice(layer);
			this.forwardContext = new PathfinderContext(this, PathfinderQueueMode.FORWARD_QUEUE);
			this.backwardContext = new PathfinderContext(this, PathfinderQueueMode.BACKWARD_QUEUE);
		}

		public void DrawDebug(BatchManager batches)
		{
			lattice.DrawDebug(batches);
			batches.pixelBatch.PutCross(layer.GetPositionFromTile(pathStart), Color.Red, 8);
			batches.pixelBatch.PutCross(layer.GetPositionFromTile(pathFinish), Color.Red, 8);
		}

		/// <summary>
		/// Appends at the tail and wraps around; for example, a tail of 127 becomes (127 + 1) % 128
		/// = 0.
		/// </summary>
		public void ScheduleProcessing(PathFollower follower)
		{
			if (follower.IsScheduled || totalFollowers >= maxProcessedFollowers)
			{
				return;
			}
			processedFollowers[lastAddedFollower] = follower;
			totalFollowers++;
			lastAddedFollower = (lastAddedFollower + 1) % maxProcessedFollowers;
		}

		/// <summary>
		/// Works on one follower per call, which keeps the head slot until its
		/// CalculatePathIteration returns true, so the followers behind it wait; an empty slot is
		/// dropped.
		/// </summary>
		public void Update()
		{
			if (totalFollowers <= 0)
			{
				return;
			}
			var current = processedFollowers[processedIndex];
			if (current == null || current.CalculatePathIteration())
			{
				processedFollowers[processedIndex] = null;
				processedIndex = (processedIndex + 1) % maxProcessedFollowers;
				totalFollowers--;
			}
		}

		/// <summary>
		/// Returns the number of points written to targetPath, 0 when no path was found, or -1 when
		/// the caller must call again; the callback, start, finish and obstacles are read only on
		/// the first call of a search.
		/// </summary>
		public int CalculateIteration(
			OnNeighborsRequest neighborsRequest,
			Vector2 newStart,
			Vector2 newFinish,
			Vector2[] targetPath,
			List<Point> dynamicObstacles = null,
			float heuristicMultiplier = 1f,
			int maxIterations = 256
		)
		{
			if (iterations == 0)
			{
				this.neighborsRequest = neighborsRequest;

				pathStart = layer.GetTilePosition(newStart);
				pathFinish = layer.GetTilePosition(newFinish);

				// All three resets happen before obstacles are disabled, because DisableNode
				// records each obstacle in the lattice's used list, and CleanUp later re-enables
				// them.
				forwardContext.NewComputation();
				backwardContext.NewComputation();
				lattice.NewComputation();

				if (dynamicObstacles != null && dynamicObstacles.Count > 0)
				{
					for (int i = 0, n = dynamicObstacles.Count; i < n; i++)
					{
						var obstaclePoint = dynamicObstacles[i];
						var node = lattice.GetNode(obstaclePoint.X, obstaclePoint.Y);
						lattice.DisableNode(node);
					}
				}
				isComplete = false;
				// The || stops at the first failure, so the backward queue is not set up if the
				// forward one fails; either failure gives a short direct path: the start tile's
				// centre, then the exact finish point if it differs and there is room.
				if (pathStart == pathFinish || !forwardContext.InitializeQueue(pathStart, pathFinish, heuristicMultiplier)
					|| !backwardContext.InitializeQueue(pathStart, pathFinish, heuristicMultiplier))
				{
					var n = 1;
					var fVec = layer.GetPositionFromTile(pathStart);
					targetPath[0] = fVec;
					if (!fVec.Equals(newFinish) && targetPath.Length > n)
					{
						targetPath[n++] = newFinish;
					}
					forwardContext.Done();
					backwardContext.Done();
					lattice.CleanUp();
					return n;
				}
				// The budget is set only after setup succeeds, so a nonzero value means there are
				// live open sets to continue.
				iterations = maxIterations;
				isComplete = false;
			}


			// The budget is tested and decremented before the per-call counter, so the failing
			// test also uses one unit; with maxIterations 256 the first call makes 32 steps and
			// leaves 223.
			for (int i = 32; --iterations > 0 && i-- > 0;)
			{
				PathfinderNode fCur = null;
				PathfinderNode bCur = null;
				var fDone = forwardContext.IsDone;
				var bDone = backwardContext.IsDone;
				if (fDone && bDone)
				{
					break;
				}
				// One side has emptied its open set before the two sides met, so the search ends
				// with 0 and iterations is reset for the next search.
				if (fDone)
				{
					forwardContext.Done();
					backwardContext.Done();
					lattice.CleanUp();
					iterations = 0;
					return 0;
				}
				if (bDone)
				{
					forwardContext.Done();
					backwardContext.Done();
					lattice.CleanUp();
					iterations = 0;
					return 0;
				}
				// The backward side steps only when the forward step made no decision; a forward
				// true without Colliding (goal reached or open set empty) leaves bCur null, so
				// nothing is joined in this step.
				if (forwardContext.Iterate(pathFinish, heuristicMultiplier, backwardContext))
				{
					bCur = forwardContext.Colliding;
					fCur = forwardContext.Current;
				}
				else if (backwardContext.Iterate(pathStart, heuristicMultiplier, forwardContext))
				{
					fCur = backwardContext.Colliding;
					bCur = backwardContext.Current;
				}
				if (fCur != null && bCur != null)
				{
					isComplete = true;
					// The first call writes from the start tile up to fCur, and the second
					// continues from bCur to the finish tile, because the backward context's Start
					// is the finish.
					var offset = BuildTheBestPath(0, forwardContext, targetPath, false, ref fCur);
					offset = BuildTheBestPath(offset, backwardContext, targetPath, true, ref bCur);
					lattice.CleanUp();
					// The exact world finish point is appended only while offset is below
					// targetPath.Length - 1.
					if (offset < targetPath.Length - 1)
					{
						targetPath[offset++] = newFinish;
					}
					iterations = 0;
					return offset;
				}
			}

			// The budget is spent, or both open sets are empty; the fallback follows the forward
			// links from the touched node nearest the finish tile and returns that partial path.
			if (iterations == 0 || forwardContext.IsDone && backwardContext.IsDone)
			{
				iterations = 0;
				var closest = lattice.GetClosest(pathFinish.X, pathFinish.Y);
				if (closest != null)
				{
					var n = BuildTheBestPath(0, forwardContext, targetPath, false, ref closest);
					backwardContext.Done();
					lattice.CleanUp();
					return n;
				}
				forwardContext.Done();
				backwardContext.Done();
				lattice.CleanUp();
				return 0;
			}

			// -1 tells the caller to call again in a later frame; the contexts and lattice keep
			// their state meanwhile.
			return -1;
		}

		/// <summary>
		/// Follows targetX/targetY predecessor links from current until it reaches a node that is
		/// unvisited or points to itself, clearing isVisited on the way so a loop in the links ends
		/// the walk; it then adds context.Start. The forward half is written reversed (start first)
		/// and the backward half as walked; writes are clipped to the array, and the index after
		/// the last write is returned. If current is not a valid link, nothing is written and
		/// startIndex comes back.
		/// </summary>
		private int BuildTheBestPath(int startIndex, PathfinderContext context, Vector2[] targetPath, bool isReversed, ref PathfinderNode current)
		{
			tmpPath.Clear();
			while (current.IsValidPath)
			{
				tmpPath.Add(new Point(current.x, current.y));
				current.isVisited = false;
				current = lattice.GetNode(current.targetX, current.targetY);
			}
			if (tmpPath.Count > 0)
			{
				tmpPath.Add(context.Start);
			}
			var n = Math.Min(startIndex + tmpPath.Count, targetPath.Length);
			if (isReversed)
			{
				for (int i = startIndex, j = 0; i < n; i++, j++)
				{
					targetPath[i] = layer.GetPositionFromTile(tmpPath[j]);
				}
			}
			else
			{
				for (int i = startIndex, j = tmpPath.Count - 1; i < n; i++, j--)
				{
					targetPath[i] = layer.GetPositionFromTile(tmpPath[j]);
				}
			}
			context.Done();
			return n;
		}

		private OnNeighborsRequest neighborsRequest;

		/// <summary>
		/// Straight-line tile distance; for example, (0,0) to (3,4) gives 5.
		/// </summary>
		public static float Heuristic(int x, int y, int fx, int fy)
		{
			var distX = (fx - x);
			var distY = (fy - y);
			return MathF.Sqrt(distX * distX + distY * distY);
		}

		/// <summary>
		/// Holds one direction of the search: an unsorted open set of up to 8192 nodes, scanned
		/// linearly for the lowest fScore, plus neighbor lists refilled for each expanded node.
		/// </summary>
		public class PathfinderContext
		{
			private readonly Pathfinder pathfinder;
			private readonly PathfinderNode[] openSet = new PathfinderNode[8192];
			public readonly List<Point> neighbors = new List<Point>(8);
			public readonly List<float> weights = new List<float>(8);
			public readonly PathfinderQueueMode queueMode;
			public PathfinderNode Current { get; private set; }
			public PathfinderNode Colliding { get; private set; }
			/// <summary>
			/// Shared by every expansion in this search: InitializeQueue sets it, and the neighbor
			/// callbacks change it, so a change made while expanding one node affects later nodes.
			/// </summary>
			public int neighborQueryMode = 0;
			public Point Start { get; private set; }
			public Point Finish { get; private set; }
			public bool IsDone => setSize == 0;
			private int setSize;

			public PathfinderContext(Pathfinder pathfinder, PathfinderQueueMode queueMode)
			{
				this.queueMode = queueMode;
				this.pathfinder = pathfinder;
			}

			public void NewComputation()
			{
				Array.Clear(openSet, 0, setSize);
				setSize = 0;
				neighbors.Clear();
				weights.Clear();
				Current = Colliding = null;
			}

			/// <summary>
			/// The backward context swaps the ends, so its Start is the path's finish;
			/// BuildTheBestPath relies on this when it appends context.Start. Returns false if the
			/// first node is off the lattice or already claimed, or if the open set is full.
			/// </summary>
			public bool InitializeQueue(Point pathStart, Point pathFinish, float heuristicMultiplier)
			{
				if (queueMode == PathfinderQueueMode.FORWARD_QUEUE)
				{
					neighborQueryMode = 0;
					Start = pathStart;
					Finish = pathFinish;
				}
				else
				{
					neighborQueryMode = 1;
					Finish = pathStart;
					Start = pathFinish;
				}
				PathfinderNode firstNode = pathfinder.lattice.GetNode(Start.X, Start.Y);
				if (firstNode == null || firstNode.territory != PathfinderQueueMode.NO_OWNER)
				{
					return false;
				}
				// The node is registered before any field is changed, so CleanUp can reset it.
				pathfinder.lattice.VisitNode(firstNode);
				firstNode.gScore = 0;
				firstNode.fScore = Heuristic(firstNode.x, firstNode.y, Finish.X, Finish.Y) * heuristicMultiplier;
				firstNode.set = queueMode;
				firstNode.territory = queueMode;
				if (setSize >= openSet.Length)
				{
					return false;
				}
				openSet[setSize++] = firstNode;
				return true;
			}

			public void Done()
			{
				Array.Clear(openSet, 0, setSize);
				setSize = 0;
			}

			/// <summary>
			/// Expands the lowest-fScore node and returns true when the open set is empty, the goal
			/// tile is expanded, or a neighbor lies outside this side's territory (Colliding holds
			/// that node); otherwise it returns false, including when the open set overflows.
			/// </summary>
			public bool Iterate(Point pathFinish, float heuristicMultiplier, PathfinderContext otherContext)
			{
				Current = null;
				Colliding = null;
				if (setSize == 0)
				{
					return true;
				}

				// Ties keep the earlier entry; the chosen slot is filled with the last entry, so
				// removal does not shift the array.
				var current = openSet[0];
				var lastItemIndex = setSize - 1;
				var nodeIndex = 0;
				for (int i = 1; i <= lastItemIndex; i++)
				{
					var other = openSet[i];
					if (other.fScore < current.fScore)
					{
						current = other;
						nodeIndex = i;
					}
				}
				Current = current;
				openSet[nodeIndex] = openSet[lastItemIndex];
				openSet[lastItemIndex] = null;
				current.set = PathfinderQueueMode.NO_OWNER;
				setSize--;

				// The heuristic aims at the node the other context expanded most recently, so the
				// two fronts steer toward each other; the goal test below still uses pathFinish.
				var lastPathFinishX = pathFinish.X;
				var lastPathFinishY = pathFinish.Y;
				if (otherContext.Current != null)
				{
					var otherCur = otherContext.Current;
					lastPathFinishX = otherCur.x;
					lastPathFinishY = otherCur.y;
				}

				if (current.x == pathFinish.X && current.y == pathFinish.Y)
				{
					return true;
				}

				GatherNeighbors(current.x, current.y);
				for (int i = 0, n = neighbors.Count; i < n; i++)
				{
					var neighbor = neighbors[i];
					var weight = weights[i];
					var neighborNode = pathfinder.lattice.GetNode(neighbor.X, neighbor.Y);
					if (neighborNode == null || neighborNode.isDisabled)
					{
						continue;
					}
					// A neighbor whose territory shares no bit with this context's queue mode ends
					// the step as the meeting point.
					if ((neighborNode.territory & queueMode) == 0)
					{
						Colliding = neighborNode;
						return true;
					}
					// The neighbor is registered before the score test, so even a non-improving
					// neighbor is reset by CleanUp.
					pathfinder.lattice.VisitNode(neighborNode);
					var gScoreTmp = current.gScore + weight;
					// Reset nodes hold an infinite gScore, so the first time a node is reached
					// always counts as an improvement.
					if (gScoreTmp >= neighborNode.gScore)
					{
						continue;
					}
					neighborNode.targetX = current.x;
					neighborNode.targetY = current.y;
					var fScoreTmp = gScoreTmp + Heuristic(neighborNode.x, neighborNode.y, lastPathFinishX, lastPathFinishY) * heuristicMultiplier;
					neighborNode.gScore = gScoreTmp;
					// A node already in this open set only gets its fScore updated; the linear
					// scan needs no reordering.
					if (neighborNode.set != queueMode)
					{
						if (setSize >= openSet.Length)
						{
							return false;
						}
						openSet[setSize++] = neighborNode;
						neighborNode.set = queueMode;
						neighborNode.fScore = fScoreTmp;
						neighborNode.territory = queueMode;
					}
					else
					{
						neighborNode.fScore = fScoreTmp;
					}
				}
				return false;
			}

			/// <summary>
			/// Refills the shared lists through the stored callback; weights[i] is the step cost to
			/// neighbors[i].
			/// </summary>
			private void GatherNeighbors(int x, int y)
			{
				neighbors.Clear();
				weights.Clear();
				pathfinder.neighborsRequest(pathfinder, this, neighbors, weights, x, y);
			}
		}

		private const CollisionMask nogoMask = CollisionMask.STATIC_OBSTACLE;

		public delegate void OnNeighborsRequest(
			Pathfinder pf,
			PathfinderContext context,
			List<Point> neighbors, List<float> weights, int x, int y
		);

		/// <summary>
		/// Neighbor rule for flyers. While neighborQueryMode is 0, the search moves only to tiles
		/// whose solidDistance is lower than the current tile's. Once a tile at -2 or less is
		/// reached, mode 1 accepts any tile at -2 or less that no static obstacle covers.
		/// </summary>
		public static OnNeighborsRequest QueryFloaterNodes = (pf, context, neighbors, weights, x, y) =>
		{
			var hasTile = pf.layer.GetTileFromTilePosition(x, y, out LayerTileData tile);
			var centerDistance = -2f;
			if (hasTile)
			{
				centerDistance = tile.solidDistance;
				if (centerDistance <= -2f) context.neighborQueryMode = 1;
			}
			// Within a squared distance of 4, the only neighbor is Finish itself; for example, an
			// offset of (2,0) gives weight 2, and (1,1) gives about 1.414.
			var furtherDistance = (context.Finish.ToVector2() - new Point(x, y).ToVector2()).LengthSquared();
			if (furtherDistance <= 4)
			{
				neighbors.Add(context.Finish);
				weights.Add(MathF.Sqrt(furtherDistance));
				return;
			}
			pf.FilterFloaterNeighbor(context, x, y, x - 1, y, 1, centerDistance);
			pf.FilterFloaterNeighbor(context, x, y, x + 1, y, 1, centerDistance);
			pf.FilterFloaterNeighbor(context, x, y, x, y - 1, 1, centerDistance);
			pf.FilterFloaterNeighbor(context, x, y, x, y + 1, 1, centerDistance);
			// Diagonals cost sqrt(2) and are tried only on tiles at -3 or less, or when mode 0
			// found no orthogonal move.
			if (centerDistance <= -3 || (context.neighborQueryMode == 0 && neighbors.Count == 0))
			{
				pf.FilterFloaterNeighbor(context, x, y, x - 1, y - 1, (float) Math.Sqrt(2), centerDistance);
				pf.FilterFloaterNeighbor(context, x, y,x + 1, y + 1, (float) Math.Sqrt(2), centerDistance);
				pf.FilterFloaterNeighbor(context, x, y,x - 1, y + 1, (float) Math.Sqrt(2), centerDistance);
				pf.FilterFloaterNeighbor(context, x, y,x + 1, y - 1, (float) Math.Sqrt(2), centerDistance);
			}
		};

		private void FilterFloaterNeighbor(PathfinderContext context, int px, int py, int x, int y, float weight, float centerDistance)
		{
			if (!layer.GetTileFromTilePosition(x, y, out LayerTileData neighborTile))
			{
				return;
			}

			// && binds before ||, so this reads (mode 1 and a low solidDistance and an
			// unobstructed 16-unit box at the tile centre) or (mode 0 and a lower solidDistance);
			// an accepted tile at -2 or more costs 0.2 extra, so a mode 1 tile at exactly -2 has
			// weight 1.2.
			if ((context.neighborQueryMode == 1 && neighborTile.solidDistance <= -2)
			    && !game.Physics.IsBoxObscured(new Vector2(x + 0.5f, y + 0.5f) * 16, 16, nogoMask)
			    || (context.neighborQueryMode == 0 && neighborTile.solidDistance < centerDistance))
			{
				context.neighbors.Add(new Point(x, y));
				if (neighborTile.solidDistance >= -2)
				{
					weight += 0.2f;
				}
				context.weights.Add(weight);
			}
		}

		/// <summary>
		/// Steps from target toward source in 16-unit moves until it leaves the layer or reaches a
		/// tile with solidDistance of -2 or less; if a step reaches or passes source, source is
		/// returned.
		/// </summary>
		public Vector2 FindFlyableTarget(Vector2 source, Vector2 target)
		{
			var current = target;
			var direction = (source - target).SafeNormalize();
			while (layer.GetTileFromPosition(current, out LayerTileData tile, out _, out _)
			       && tile.solidDistance > -2)
			{
				current += 16 * direction;
				var dist = Vector2.Dot(direction, (source - current));
				if (dist <= 0)
				{
					return source;
				}
			}
			return current;
		}

		/// <summary>
		/// Neighbor rule for walkers. Any tile within one step of Finish, diagonals included, jumps
		/// straight to Finish at no cost. Ladder tiles above and below are added without the
		/// free-tile or obstacle checks.
		/// </summary>
		public static OnNeighborsRequest QueryPlatformerNodes = (pf, context, neighbors, weights, x, y) =>
		{
			if (Math.Abs(context.Finish.X - x) <= 1 && Math.Abs(context.Finish.Y - y) <= 1)
			{
				neighbors.Add(context.Finish);
				weights.Add(0);
				return;
			}
			if (pf.IsLadder(x, y + 1))
			{
				neighbors.Add(new Point(x, y + 1));
				weights.Add(1);
				context.neighborQueryMode = 1;
			}
			if (pf.IsLadder(x, y - 1))
			{
				neighbors.Add(new Point(x, y - 1));
				weights.Add(1);
				context.neighborQueryMode = 1;
			}
			// Inside a blocked tile, the only move offered is one tile up.
			if (!pf.IsPlatformerFreeTile(x, y))
			{
				pf.FilterPlatformerNeighbor(context, x, y - 1, 1, 1);
				return;
			}

			// falling
			if (pf.IsPlatformerFreeTile(x, y + 1))
			{
				// Mode 0 may fall any distance; mode 1 drops only when the tile two below is
				// blocked, so it lands after one tile. Returning here offers no sideways moves in
				// mid-air.
				if (context.neighborQueryMode == 0
				    || !pf.IsPlatformerFreeTile(x, y + 2))
				{
					pf.FilterPlatformerNeighbor(context, x, y + 1, 1, context.neighborQueryMode);
				}
				return;
			}

			// side check
			if (pf.IsPlatformerFreeTile(x + 1, y))
			{
				pf.FilterPlatformerNeighbor(context, x + 1, y, 1, 1);
			}
			else
			{
				pf.FilterPlatformerNeighbor(context, x + 1, y - 1, (float) Math.Sqrt(2), 1);
			}
			if (pf.IsPlatformerFreeTile(x - 1, y))
			{
				pf.FilterPlatformerNeighbor(context, x - 1, y, 1, 1);
			}
			else
			{
				pf.FilterPlatformerNeighbor(context, x - 1, y - 1, (float) Math.Sqrt(2), 1);
			}
		};

		/// <summary>
		/// Rejects blocked tiles and tiles whose centre point a static obstacle covers; an accepted
		/// tile sets the context's mode to neighborMode.
		/// </summary>
		private void FilterPlatformerNeighbor(PathfinderContext context, int x, int y, float weight, int neighborMode)
		{
			if (!IsPlatformerFreeTile(x, y)
			    || game.Physics.IsPointObscured(
				    new Vector2(x + 0.5f, y + 0.5f) * 16,
				    nogoMask
			    ) != null)
			{
				return;
			}
			context.neighbors.Add(new Point(x, y));
			context.weights.Add(weight);
			context.neighborQueryMode = neighborMode;
		}

		private bool IsPlatformerFreeTile(int x, int y)
		{
			var OBSTACLES = CollisionMask.LEVEL_PLATFORM;
			// A position with no tile counts as free; otherwise occlusion must be at most 200 (so
			// 201 blocks) and the platform bit must be clear.
			return !layer.GetTileFromTilePosition(x, y, out LayerTileData tile)
			       || (tile.occlusion <= 200 && (tile.mask & OBSTACLES) == 0);
		}

		private bool IsLadder(int x, int y)
		{
			// Ladders are read from the background layer, not the foreground layer used for the
			// lattice.
			return game.Level.BackgroundLayer.GetTileFromTilePosition(x, y, out LayerTileData tile)
			       && tile.canClimb;
		}
	}
}
