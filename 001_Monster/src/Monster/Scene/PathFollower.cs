/*
 * Follows a path toward a moving target while holding a bounded copy of the latest search result.
 * Update is called with the current position and target. It moves the current node forward as
 * edges are passed and decides whether the path is stale. It returns the position of a crawler
 * that sweeps toward a point just past the current node. When a new search is needed, Update
 * stores the start and target and passes itself to the parent Pathfinder through
 * ScheduleProcessing. CalculatePathIteration then runs one search call with those stored values.
 * Dynamic obstacles are collected between BeginAddingObstacles and DoneAddingObstacles, and any
 * change to them flags a new search.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using System;
using System.Collections.Generic;

namespace Monster.Scene
{
	public class PathFollower
	{
		/// <summary>
		/// Update tests at most this many edges ahead of currentIndex per call and stops at the
		/// first one passed, so the current node can move forward by one or two nodes in a single
		/// call.
		/// </summary>
		private const int maxAdvancement = 2;

		public readonly Pathfinder.OnNeighborsRequest neighborsRequest;

		private Vector2 previousPosition = Vector2.Zero;
		private Vector2 currentPosition = Vector2.Zero;
		private Vector2 previousTarget = Vector2.Zero;

		private Vector2 currentDirection = Vector2.Zero;

		private readonly GameSystem game;
		private readonly Pathfinder parentPathfinder;

		private readonly Vector2[] path;
		/// <summary>
		/// Scratch buffer the pathfinder writes into; it is copied into path only when a search
		/// returns a non-negative length, so a failed or unfinished search leaves the old path in
		/// use.
		/// </summary>
		private readonly Vector2[] newPath;

		private readonly float heuristicMultiplier;

		/// <summary>
		/// Update returns this crawler's position rather than a raw path node; its target is set
		/// past the current node whenever the current node changes.
		/// </summary>
		private readonly SweepVector2 pathCrawler;

		public bool IsScheduled { get; private set; }

		private Vector2 scheduledPosition;
		private Vector2 scheduledTarget;

		public bool isComplete;

		private int currentIndex = 0;
		private int previousIndex = 0;

		/// <summary>
		/// Count of valid entries in path; both arrays are sized to maxPathNodes in the constructor
		/// and never resized.
		/// </summary>
		private int pathLength = 0;
		private int newPathLength = 0;

		/// <summary>
		/// Do we need to recalculate the path on our next update.
		/// </summary>
		private bool needsRecalculation = true;

		/// <summary>
		/// Holds the obstacles of the last accepted list and is used to detect changes;
		/// dynamicObstacles is the list being built now and the one passed to the pathfinder.
		/// </summary>
		private readonly HashSet<Point> dynamicObstaclesSet = new HashSet<Point>();
		private readonly List<Point> dynamicObstacles = new List<Point>(16);

		public int maxIterations = 2048;
		/// <summary>
		/// The crawler is created with this speed, and sweepSpeed is copied from it again on every
		/// target change, so a new value takes effect at the next node change.
		/// </summary>
		public float pathCrawlerSpeed = 240;

		/// <summary>
		/// Amount of nodes left in path
		/// </summary>
		public int NodeCount => pathLength - currentIndex - 1;

		private bool crawlerInitialized = false;

		private float maxDistance;

		/// <summary>
		/// Set whenever drift or a target change triggers a search; until it finishes, Update
		/// starts neither kind of search again.
		/// </summary>
		private readonly TimeTracker pathChangeCooldown;

		/// <summary>
		/// Returns length of <see cref="path"/> that we still have to go through.
		/// </summary>
		public float GetTotalLength()
		{
			float totalLength = 0;

			// Starting at 1 keeps i - 1 in range. The loop runs up to the last node, so the final
			// edge is included in the sum.
			for (int i = Math.Max(1, currentIndex); i < pathLength; i++)
			{
				totalLength += (path[i] - path[i - 1]).Length();
			}

			return totalLength;
		}

		public PathFollower(GameSystem game, Pathfinder pathfinder, Pathfinder.OnNeighborsRequest neighborsRequest, int maxPathNodes, float heuristicMultiplier = 1.0f)
		{
			this.game = game;
			this.neighborsRequest = neighborsRequest;
			this.heuristicMultiplier = heuristicMultiplier;

			pathCrawler = new SweepVector2(game.Engine, Vector2.Zero, pathCrawlerSpeed);
			pathChangeCooldown = new TimeTracker(game.Engine, 0.1f);

			path = new Vector2[maxPathNodes];
			newPath = new Vector2[maxPathNodes];
			parentPathfinder = pathfinder;
		}

		public bool CalculatePathIteration()
		{
			// The pathfinder gets the start and target stored when the search was scheduled, not
			// the latest ones passed to Update; a negative result means nothing usable came back
			// from this call.
			newPathLength = parentPathfinder.CalculateIteration(
				neighborsRequest,
				scheduledPosition, scheduledTarget,
				newPath, dynamicObstacles,
				heuristicMultiplier, maxIterations);

			if (newPathLength >= 0)
			{
				Array.Copy(newPath, 0, path, 0, newPathLength);
				pathLength = newPathLength;
				isComplete = parentPathfinder.isComplete;

				currentIndex = 0;

				float minDistance = float.PositiveInfinity;
				Segment minDistanceSegment = new Segment();

				// Picks the segment nearest to the last position seen by Update and makes its end
				// node current; e.g. with nodes A, B, C and the follower nearest to B–C,
				// previousIndex becomes 1 and currentIndex 2. With fewer than two nodes the loop
				// does not run and currentIndex stays 0.
				for (int i = 0; i < pathLength - 1; i++)
				{
					System.Diagnostics.Debug.Assert(float.IsFinite(path[i].X) && float.IsFinite(path[i].Y));

					Vector2 _;
					var segment = new Segment(path[i], path[i + 1]);
					float distance = EngineMath.DistanceToSegment(currentPosition, segment, out _);

					if (distance < minDistance)
					{
						minDistance = distance;
						minDistanceSegment = segment;

						previousIndex = i;
						currentIndex = i + 1;
					}
				}

				// Go to the next point if we are going in the opposite direction
				if (currentIndex < pathLength - 1)
				{
					if (Vector2.Dot(minDistanceSegment.Direction, currentPosition - path[currentIndex]) > 0)
					{
						previousIndex = currentIndex;
						currentIndex = currentIndex + 1;
					}
				}

				if (pathLength > 0)
				{
					pathCrawler.sweepSpeed = pathCrawlerSpeed;

					// Math.Min keeps the index in range when the path has a single node. The aim
					// point is the node plus the edge vector passed through Clamp, using the
					// smaller of maxDistance and the node's distance to the scheduled target.
					var currentTarget = path[Math.Min(pathLength - 1, currentIndex)];
					var distance = Math.Min(maxDistance, (currentTarget - scheduledTarget).Length());
					currentDirection = (currentTarget - path[previousIndex]).Clamp(distance);
					pathCrawler.target = currentTarget + currentDirection;
				}
				else
				{
					// An empty result parks the crawler at the scheduled start.
					pathCrawler.target = scheduledPosition;
					currentDirection = Vector2.Zero;
				}

				IsScheduled = false;
				needsRecalculation = false;

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The next Update schedules a new search unless one is already scheduled.
		/// </summary>
		public void ClearPath(Vector2 position)
		{
			pathLength = 0;
			pathCrawler.Set(position);
			needsRecalculation = true;
		}

		public void BeginAddingObstacles()
		{
			dynamicObstacles.Clear();
		}

		/// <summary>
		/// Only a point missing from the last accepted set flags a search here; repeated points are
		/// still appended to the list.
		/// </summary>
		public void AddDynamicObstacle(Point obstacle)
		{
			if (!dynamicObstaclesSet.Contains(obstacle))
				needsRecalculation = true;

			dynamicObstacles.Add(obstacle);
		}

		public void DoneAddingObstacles()
		{
			// The count check catches removed obstacles, which the per-point check cannot see.
			// Repeated points keep the list longer than the set, so they force a search each time.
			needsRecalculation |= dynamicObstacles.Count != dynamicObstaclesSet.Count;

			if (needsRecalculation)
			{
				dynamicObstaclesSet.Clear();
				// The set is rebuilt only on a change, so it stays the reference for the next
				// comparison.
				for (int i = 0, count = dynamicObstacles.Count; i < count; i++)
				{
					dynamicObstaclesSet.Add(dynamicObstacles[i]);
				}
			}
		}

		public void ClearObstacles()
		{
			// This ORs and does not assign, so an earlier pending recalculation is kept when
			// there were no obstacles.
			needsRecalculation |= dynamicObstacles.Count != 0;

			dynamicObstacles.Clear();
			dynamicObstaclesSet.Clear();
		}

		/// <summary>
		/// A maxDistance of zero falls back to distance. Both values feed TestEdge, and maxDistance
		/// also sets the stale-path check and the crawler overshoot.
		/// </summary>
		public Vector2 Update(Vector2 currentPosition, Vector2 target, float distance, float maxDistance = 0)
		{
			if (maxDistance == 0)
				maxDistance = distance;

			this.maxDistance = maxDistance;

			// Read before this call can schedule anything, so a search scheduled later in this
			// call does not block the checks below.
			bool canChangePath = pathChangeCooldown.IsFinished && !IsScheduled;

			// On the first call the crawler snaps to the follower so it does not sweep in from the
			// origin.
			if (!crawlerInitialized)
			{
				pathCrawler.Set(currentPosition);
				crawlerInitialized = true;
			}

			pathCrawler.ProcessLinearInUpdate();

			if (currentIndex < pathLength - 1)
			{
				bool crawlerTargetChanged = false;

				// For each tested edge, TestEdge checks whether the follower has crossed the line
				// through the edge's start node. The first hit makes that edge's end node current
				// and moves the crawler's target.
				for (int i = currentIndex, maxIndex = Math.Min(pathLength - 1, currentIndex + maxAdvancement); i < maxIndex; i++)
				{
					if (!TestEdge(currentPosition, distance, maxDistance, i))
					{
						continue;
					}

					previousIndex = currentIndex;
					currentIndex = i + 1;

					pathCrawler.sweepSpeed = pathCrawlerSpeed;

					var currentTarget = path[currentIndex];
					var newDistance = Math.Min(maxDistance, (currentTarget - target).Length());
					currentDirection = (currentTarget - path[previousIndex]).Clamp(newDistance);
					pathCrawler.target = currentTarget + currentDirection;
					crawlerTargetChanged = true;
					break;
				}

				// When no edge was passed and the current edge fails CircleSegmentTest with radius
				// maxDistance, the path is treated as stale and a search is flagged.
				if (canChangePath && !crawlerTargetChanged && previousIndex < pathLength - 1)
				{
					var edge = new Segment(path[previousIndex], path[previousIndex + 1]);
					if (!EngineMath.CircleSegmentTest(currentPosition, maxDistance, edge))
					{
						needsRecalculation = true;
						pathChangeCooldown.Set();
					}
				}
			}

			this.previousPosition = currentPosition;
			this.currentPosition = currentPosition;

			// Targets are compared after ReturnFloor, so only a change in the floored values
			// counts as a new target.
			if (canChangePath && (target.ReturnFloor() - previousTarget.ReturnFloor()).LengthSquared() != 0)
			{
				pathChangeCooldown.Set();
				previousTarget = target;
				needsRecalculation = true;
			}

			// A search is never scheduled twice; IsScheduled stays true until
			// CalculatePathIteration accepts a result.
			if (needsRecalculation && !IsScheduled)
			{
				scheduledPosition = currentPosition;
				scheduledTarget = target;
				parentPathfinder.ScheduleProcessing(this);
				IsScheduled = true;
			}

			return pathCrawler.current;
		}

		/// <summary>
		/// Builds a segment through node i, perpendicular to edge i→i+1 and reaching distance on
		/// each side. The edge counts as reached when BeamSegmentDistTest's result lies strictly
		/// between -distance and maxDistance.
		/// </summary>
		private bool TestEdge(Vector2 currentPosition, float distance, float maxDistance, int i)
		{
			var nodeA = path[i];
			var edgeVerticalDir = (path[i + 1] - nodeA).SafeNormalize();
			var shift = new Vector2(edgeVerticalDir.Y, -edgeVerticalDir.X) * distance;

			var segment = new Segment(nodeA - shift, nodeA + shift);

			var beamDistance = EngineMath.BeamSegmentDistTest(currentPosition, distance, segment);

			return beamDistance > -distance && beamDistance < maxDistance;
		}

		/// <summary>
		/// The current node is drawn as a green line perpendicular to its edge, reaching
		/// maxDistance on each side; other nodes are crosses. Obstacle tile points are converted to
		/// positions through the foreground layer.
		/// </summary>
		public void DrawDebug(BatchManager batches)
		{
			if (pathLength > 0)
			{
				var lastPos = Vector2.Zero;

				for (int i = 0, count = pathLength; i < count; i++)
				{
					var current = path[i];
					if (currentIndex == i && i < pathLength - 1)
					{
						var edgeVerticalDir = (path[i + 1] - current).SafeNormalize();
						var shift = new Vector2(edgeVerticalDir.Y, -edgeVerticalDir.X) * maxDistance;

						var segment = new Segment(current - shift, current + shift);

						batches.pixelBatch.PutLine(segment.start, segment.end, Color.Green);
					}
					else
					{
						batches.pixelBatch.PutCross(current, currentIndex == i ? Color.Green : Color.Yellow, 4.0f);
					}

					if (i > 0)
						batches.pixelBatch.PutLine(lastPos, current, Color.Yellow);

					lastPos = current;
				}
			}

			for (int i = 0, count = dynamicObstacles.Count; i < count; i++)
				batches.pixelBatch.PutCross(game.Level.ForegroundLayer.GetPositionFromTile(dynamicObstacles[i]), Color.Coral, 8);

			batches.pixelBatch.PutCross(previousPosition, Color.Blue, 10.0f);
			batches.pixelBatch.PutCross(previousTarget, Color.Blue, 10.0f);

			batches.pixelBatch.PutCross(pathCrawler.current, Color.Lime, 4.0f);
			batches.pixelBatch.PutLine(pathCrawler.current, pathCrawler.current - currentDirection, Color.Beige);
		}
	}
}
