using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Scene;

namespace Monster.Physics
{
    /// <summary>
    /// One cell of the foreground layer's collision grid, Level.bucketSize pixels square: the
    /// static walls of its tiles, the wall corners (edges) found in it, the bodies overlapping it
    /// and the chambers that cover it.
    /// </summary>
    public class CollisionBucket
    {
        /// <summary>
        /// A corner where two walls meet. The positions and sort key are filled in by lighting,
        /// relative to a light; the bucket only sets the corner point, its outward normal and
        /// whether it is convex.
        /// </summary>
        public struct Edge : IComparable<Edge>
        {
            public Vector2 leftSidePosition;
            public Vector2 rightSidePosition;
            public Vector2 normalizedPosition;
            public Vector2 normal;
            public float sortKey;
            public bool isConvex;

            public static readonly Comparison<Edge> comparison = (a, b) => a.sortKey.CompareTo(b.sortKey);

            public int CompareTo(Edge other) => comparison(this, other);
        }

        public readonly int x, y;
        public readonly int index;
        /// <summary>
        /// Index in the layer's tile map of this bucket's top-left tile.
        /// </summary>
        public readonly int tile00Index;
        public readonly int left, top, right, bottom;

        public readonly List<StaticWallCollider> staticWalls = new List<StaticWallCollider>();
        public readonly List<Edge> edges = new List<Edge>();
        public readonly List<Body> objects = new List<Body>();
        public readonly List<Chamber> chambers = new List<Chamber>();

        public CollisionBucket(int x, int y, int index, int tile00Index)
        {
            this.x = x;
            this.y = y;
            this.index = index;
            this.tile00Index = tile00Index;
            left = x << Level.bucketSizeBits;
            top = y << Level.bucketSizeBits;
            right = left + Level.bucketSize;
            bottom = top + Level.bucketSize;
        }

        /// <summary>
        /// Reserves room for this many bodies, so a burst of new objects does not grow the list.
        /// </summary>
        public void EnsureCapacity(int capacity) => objects.EnsureCapacity(capacity);

        public void CheckEdgesSelf(HashSet<Vector2> edgeTest)
        {
            CheckEdges(edgeTest, this);
        }

        /// <summary>
        /// Adds a corner for each wall of this bucket whose end meets the start of a wall in other
        /// at an angle. Corners lying in this bucket are kept here; edgeTest holds every corner
        /// already taken, so one found from two buckets is added once.
        /// </summary>
        public void CheckEdges(HashSet<Vector2> edgeTest, CollisionBucket other)
        {
            for (int i = 0, n = staticWalls.Count; i < n; i++)
            {
                var a = staticWalls[i];
                for (int j = 0, m = other.staticWalls.Count; j < m; j++)
                {
                    var b = other.staticWalls[j];
                    if (a.End == b.Start)
                        TryAddEdge(edgeTest, a, b);
                    if (b.End == a.Start)
                        TryAddEdge(edgeTest, b, a);
                }
            }
        }

        private void TryAddEdge(HashSet<Vector2> edgeTest, StaticWallCollider incoming, StaticWallCollider outgoing)
        {
            var p = incoming.End;
            if (p.X < left || p.X > right || p.Y < top || p.Y > bottom)
                return;

            // Walls running on in the same direction make no corner.
            float cross = incoming.Segment.Direction.Cross(outgoing.Segment.Direction);
            if (Math.Abs(cross) <= EngineMath.safeEpsilon || !edgeTest.Add(p))
                return;

            edges.Add(new Edge
            {
                leftSidePosition = p,
                rightSidePosition = p,
                normal = (incoming.Normal + outgoing.Normal).SafeNormalize(),
                isConvex = cross > 0
            });
        }

        public void DrawDebug(PixelBatch batch)
        {
            batch.PutRect(left, top, right - left, bottom - top, objects.Count > 0 ? Color.Orange : Color.DimGray);
        }
    }
}
