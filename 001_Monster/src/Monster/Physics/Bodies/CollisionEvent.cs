namespace Monster.Physics.Bodies
{

    /// <summary>
    /// Event called in the collision framework.
    /// </summary>
    /// <seealso cref="CollisionManager.BodyCollisionEvent"/>
    public delegate void CollisionEvent(BodyCollision collision);
}
