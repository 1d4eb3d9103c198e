namespace Monster.SaveState
{
    /// <summary>
    /// A saved reference to an object: the index of its data model in the
    /// <see cref="DataInstances"/> it was saved to, or -1 for null.
    /// </summary>
    public class Ref
    {
        public int i;

        /// <summary>
        /// For the serializer; the reference reads as null.
        /// </summary>
        public Ref()
        {
            i = -1;
        }

        public Ref(int i)
        {
            this.i = i;
        }

        public bool IsNull => i < 0;
    }
}
