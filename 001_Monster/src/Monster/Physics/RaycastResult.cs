/*
 * A single ray hit, ordered by squared distance. A list of hits can be sorted with comparison or
 * CompareTo, or scanned with ChooseClosest for the nearest one.
 */
using System;
using System.Collections.Generic;
using Monster.Physics.Bodies;
using Microsoft.Xna.Framework;

namespace Monster.Physics
{
    public struct RaycastResult : IComparable<RaycastResult>, IEquatable<RaycastResult>
    {
        public Vector2 point;
        public Vector2 normal;
        public float sqrDistance;
        public Body body;

        /// <summary>
        /// A single shared delegate instance, so sorts that pass it do not each create one.
        /// </summary>
        public static readonly Comparison<RaycastResult> comparison = CompareTo;
        
        private static int CompareTo(RaycastResult a, RaycastResult b)
        {
            return a.sqrDistance.CompareTo(b.sqrDistance);
        }

        public int CompareTo(RaycastResult other)
        {
            return sqrDistance.CompareTo(other.sqrDistance);
        }

        public static RaycastResult ChooseClosest(List<RaycastResult> raycasts)
        {
            if (raycasts.Count == 0)
            {
                // An empty list gives a default result, with zero vectors and distance and a null
                // body.
                return default;
            }

            var closest = raycasts[0];
            
            for (int i = 1, length = raycasts.Count; i < length; i++)
            {
                // The strict comparison keeps the earliest entry among equal distances.
                if (raycasts[i].sqrDistance < closest.sqrDistance)
                {
                    closest = raycasts[i];
                }
            }
            
            return closest;
        }

        public bool Equals(RaycastResult other)
        {
            // Compares body through object.Equals, so a null body, as in a default result, is
            // handled.
            return point.Equals(other.point) && normal.Equals(other.normal) && sqrDistance.Equals(other.sqrDistance) && object.Equals(body, other.body);
        }
    }
}
