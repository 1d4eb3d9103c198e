/*
 * A value record of one circle-wall contact that orders by its distance field, so sorting with the
 * shared comparison delegate puts the nearest contacts first. Equals compares every vector field
 * and distance but not body.
 */
using System;
using Microsoft.Xna.Framework;

namespace Monster.Physics.Bodies;

public struct WallCollision : IComparable<WallCollision>, IEquatable<WallCollision>
{
    public Body body;
    public Vector2 offset;
    public Vector2 point;
    public Vector2 normal;
    public Vector2 reflection;
    public Vector2 velocity;
    public float distance;

    public static int DoComparison(WallCollision x, WallCollision y) {
        return x.CompareTo(y);
    }
    /// <summary>
    /// One static delegate that every List.Sort call can share.
    /// </summary>
    public static readonly Comparison<WallCollision> comparison = DoComparison;


    public WallCollision(Body body, Vector2 offset, Vector2 point, Vector2 normal, Vector2 reflection, float distance)
    {
        this.body = body;
        this.offset = offset;
        this.point = point;
        this.normal = normal;
        this.reflection = reflection;
        this.distance = distance;

        // Velocity starts at zero; ComputeWallCollision sets it on the contacts it reports.
        this.velocity = Vector2.Zero;
    }
    
    public int CompareTo(WallCollision other)
    {
        return distance.CompareTo(other.distance);
    }

    public bool Equals(WallCollision other)
    {
        return offset.Equals(other.offset) && normal.Equals(other.normal) && point.Equals(other.point) && reflection.Equals(other.reflection) && distance.Equals(other.distance) && velocity.Equals(other.velocity);
    }
}
