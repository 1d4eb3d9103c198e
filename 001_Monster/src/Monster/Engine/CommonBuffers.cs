using System.Collections.Generic;
using Monster.Physics;
using Monster.Physics.Bodies;

namespace Monster.Engine
{

    /// <summary>
    /// Shared scratch lists for physics work; whoever uses them must clear them first, and two
    /// users cannot hold the same list at once.
    /// </summary>
    public class CommonBuffers {
        public readonly List<RaycastResult> raycastResults = new List<RaycastResult>(1024);

        /// <summary>
        ///  For common collision bodies processing
        /// </summary>
        public readonly List<Body> bodies = new List<Body>(maxTmpEdges);

        /// <summary>
        /// For common world collision processing
        /// </summary>
        public readonly List<StaticWallCollider> wallColliders = new List<StaticWallCollider>(maxTmpEdges);
        public readonly List<CollisionBucket.Edge> tmpEdges = new List<CollisionBucket.Edge>(maxTmpEdges);
        /// <summary>
        /// For overlapping edges (double duty)
        /// </summary>
        public readonly List<CollisionBucket.Edge> tmpEdges2 = new List<CollisionBucket.Edge>(maxTmpEdges);
        /// <summary>
        /// Starting capacity for the edge and body lists, set so they seldom need to grow.
        /// </summary>
        private const int maxTmpEdges = 8192;
    }
}
