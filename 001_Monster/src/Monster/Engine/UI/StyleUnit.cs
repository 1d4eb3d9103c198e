namespace Monster.Engine.UI
{
     /// <summary>
     /// UNDEFINED is -1 so the default value 0 means PIXELS.
     /// </summary>
     public enum StyleUnit
    {
        
        /// <summary>
        /// Marks a value whose unit has not been set.
        /// </summary>
        UNDEFINED = -1,
        /// <summary>
        /// Size or position is expressed in pixels.
        /// </summary>
        PIXELS,
        /// <summary>
        /// Size or position is expressed by ratio of 1:1 - 100%
        /// </summary>
        RATIO
    }
}
