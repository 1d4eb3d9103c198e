namespace Monster.Postprocessing
{
    /// <summary>
    /// Definition of when the finish postprocessing effect is applied.
    /// </summary>
    /// <seealso cref="Postprocessor.defaultEffect" />
    /// <seealso cref="Postprocessor.defaultLeftoverEffect" />
    public enum PostprocessingOrder : int
    {
        /// <summary>
        /// Pre UI, which is a normal state of the finish effects.
        /// </summary>
        PRE_UI,
        /// <summary>
        /// Stages that run in this order after PRE_UI.
        /// </summary>
        SKILL_FEEDBACK,
        PRE_LUT,
        LUT,
        POST_LUT
    }
}
