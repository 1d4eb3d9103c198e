/*
 * Adds a typed layer to object systems: the untyped Add(object) passes on only objects whose
 * runtime type is exactly T to the abstract typed Add, and the debug line prints the subclass's
 * entity count.
 */
using System;
using Monster.GameConsole;

namespace Monster.Scene
{
    public abstract class ObjectSystem<T> : ObjectSystem
	{
		protected ObjectSystem(ObjectTypeOrder mainType, uint subtype = 0) : base(mainType, typeof(T), subtype)
		{
		}

		public abstract void Add(T obj);

		public override void Add(object obj)
		{
			// This is an exact type match, so an instance of a class derived from T is ignored
			// rather than added.
			if (typeof(T) == obj.GetType())
			{
				Add((T)obj);
			}
		}

		public override void DebugPrint(int layerIndex)
		{
			Out.Log(
				$"    @{(int)layerOrders[layerIndex]} " +
				$"{ConColor.Get(ConsoleColor.Yellow)} {GetType().Name} " +
				$"{ConColor.Get(ConsoleColor.Cyan)}{GetHashCode():X8}",
				$"{ConColor.Get(ConsoleColor.Gray)}, objects: " +
				$"{ConColor.Get(ConsoleColor.Red)}{EntitiesCount}");
		}

		protected abstract int EntitiesCount { get; }
	}
}
