using System.Collections.Generic;

namespace Monster.SaveState
{
    /// <summary>
    /// Saved references to a list or array of objects, in the collection's order.
    /// </summary>
    public class RefList : List<Ref>
    {
    }
}
