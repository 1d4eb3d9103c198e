namespace Monster.Physics.Bodies
{
    /// <summary>
    /// A special collision callback that awaits wall contacts.
    /// </summary>
    /// <param name="body">Body that initiated the event.</param>
    /// <param name="wallCollision">Collision object with collision info.</param>
    public delegate void WallCollisionEvent(Body body, WallCollision wallCollision);

}
