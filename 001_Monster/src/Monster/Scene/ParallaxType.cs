namespace Monster.Scene
{
    public enum ParallaxType
    {
        /// <summary>
        /// INVALID is -1, so a zero value is NONE.
        /// </summary>
        INVALID = -1,
        /// <summary>
        /// No repetition     
        /// </summary>
        NONE = 0,
        /// <summary>
        /// No repetition.
        /// </summary>
        SINGLE = 0b01,
        /// <summary>
        /// Texture is repeated on X axis.
        /// </summary>
        REPEAT_X = 0b10,
        /// <summary>
        /// Texture is repeated on Y axis.
        /// </summary>
        REPEAT_Y = 0b100,
        /// <summary>
        /// Texture is repeated on both X and Y axes.
        /// </summary>
        REPEAT= 0b110,
    }
}
