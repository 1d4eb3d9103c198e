using System.Collections;
using System.Collections.Generic;

namespace Monster.Engine;

/// <summary>
/// Keeps live and dead objects in one list: the first Count are live, the rest are dead ones
/// kept for reuse. Removing a live object swaps the last live one into its slot, so owners track
/// their slot index and hand it over on removal.
/// </summary>
public class ObjectPool<T> : IObjectPool where T : class
{
    private readonly List<T> items;
    private int count;

    public ObjectPool(int capacity)
    {
        items = new List<T>(capacity);
    }

    /// <summary>Live objects.</summary>
    public int Count => count;

    /// <summary>Live and dead objects together.</summary>
    public int TotalCount => items.Count;

    public T this[int index] => items[index];

    /// <summary>
    /// Revives the first dead object. Without one, returns false with index set to the slot that
    /// Add will fill.
    /// </summary>
    public bool GetFree(out T obj, out int index)
    {
        index = count;
        if (count < items.Count)
        {
            obj = items[count++];
            return true;
        }
        obj = null;
        return false;
    }

    /// <summary>Adds a new live object at slot Count.</summary>
    public void Add(T obj)
    {
        if (count == items.Count)
        {
            items.Add(obj);
        }
        else
        {
            items.Add(items[count]);
            items[count] = obj;
        }
        count++;
    }

    /// <summary>Adds an object that waits, dead, for GetFree.</summary>
    public void AddDead(T obj)
    {
        items.Add(obj);
    }

    /// <summary>
    /// Kills the live object at index: the last live object takes its slot and is returned in
    /// takingPlace (the object itself when it was the last). False for an index that is not live.
    /// </summary>
    public bool ReturnToPool(int index, out T takingPlace)
    {
        if (index < 0 || index >= count)
        {
            takingPlace = null;
            return false;
        }
        int last = --count;
        T killed = items[index];
        takingPlace = items[last];
        items[index] = takingPlace;
        items[last] = killed;
        return true;
    }

    /// <summary>Sorts the live objects only.</summary>
    public void Sort(IComparer<T> comparer)
    {
        items.Sort(0, count, comparer);
    }

    public IList GetStateForSavegame()
    {
        return items.GetRange(0, count);
    }

    /// <summary>The saved objects become the live ones; dead ones are dropped.</summary>
    public void SetStateFromSavegame(IList obj)
    {
        items.Clear();
        foreach (T item in obj)
            items.Add(item);
        count = items.Count;
    }
}
