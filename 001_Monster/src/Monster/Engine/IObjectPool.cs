using System.Collections;
using System.Collections.Generic;

namespace Monster.Engine;

/// <summary>Base interface for <see cref="ObjectPool{T}"/></summary>
/// <typeparam name="T">The type of the items in the pool</typeparam>
public interface IObjectPool
{
    int Count { get; }
    
    /// <summary>
    /// Hands back pool contents for saving; SetStateFromSavegame takes that same list to restore
    /// them.
    /// </summary>
    IList GetStateForSavegame();
    void SetStateFromSavegame(IList obj);
}
