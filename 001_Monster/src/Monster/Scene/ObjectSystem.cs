/*
 * Defines the base class for object systems, each holding the objects of one type and subtype, and
 * the descriptor key used to find them. A static table holds one layer definition per ObjectLayers
 * value. A subclass calls SetLayer for each layer it takes part in, choosing its order there. A
 * container then reads usedLayers and layerOrders to place the system in its per-layer lists. The
 * container drives the empty virtual hooks for update, drawing, chamber changes and loading.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.GameConsole;

namespace Monster.Scene
{
	[LuaExclude]
	public struct ObjectTypeDescriptor : IEquatable<ObjectTypeDescriptor>
	{
		public Type type;
		public uint subtype;

		public ObjectTypeDescriptor(Type type, uint subtype)
		{
			this.type = type;
			this.subtype = subtype;
		}

		public bool Equals(ObjectTypeDescriptor other)
		{
			// Two descriptors match only when both the type and the subtype match, so one object
			// type can have several systems, one per subtype.
			return type.Equals(other.type) && subtype == other.subtype;
		}

		public override int GetHashCode()
		{
			// FNV-1a Hash Mix
			unchecked {
			  return ((int)subtype * 16777619) ^ type.GetHashCode();
			}
		}
	}

	public abstract class ObjectSystem : DisposableResource, ISaveable
	{
		public static readonly ObjectLayerDefinition[] layerDefinitions;
		public readonly ObjectTypeOrder mainOrder;
		public readonly ObjectTypeDescriptor objectType;
		/// <summary>
		/// Order of this system within each layer, indexed by ObjectLayers value; a slot never set
		/// stays at default(ObjectTypeOrder).
		/// </summary>
		public readonly ObjectTypeOrder[] layerOrders;
		/// <summary>
		/// Layer indices recorded by SetLayer in call order; SetLayers changes only layerOrders and
		/// leaves this list as it is.
		/// </summary>
		public readonly List<int> usedLayers = new List<int>(4);
		
		static ObjectSystem()
		{
			layerDefinitions = new ObjectLayerDefinition[(int)ObjectLayers.COUNT];

			var values = (ObjectLayers[])Enum.GetValues(typeof(ObjectLayers));
			// Stops one short of the end because the last enum value is COUNT itself, which
			// has no definition.
			for (int i = 0; i < values.Length - 1; i++)
			{
				layerDefinitions[i] = new ObjectLayerDefinition(values[i]);
			}
		}

		public abstract void DebugPrint(int layerIndex);

		public abstract void Add(object obj);

		public abstract void InitializeForLoad(GameSystem game);

		protected ObjectSystem(ObjectTypeOrder mainOrder, Type objectType = null, uint subtype = 0)
		{
			this.objectType = new ObjectTypeDescriptor(objectType, subtype);
			this.mainOrder = mainOrder;

			layerOrders = new ObjectTypeOrder[(int)ObjectLayers.COUNT];
		}

		protected void SetLayer(ObjectLayers layer, ObjectTypeOrder order = ObjectTypeOrder.NONE)
		{
			var index = (int)layer;
			// Passing NONE, the default, makes the system use its main order on this layer.
			layerOrders[index] = order == ObjectTypeOrder.NONE ? mainOrder : order;

			// Each call appends, so setting one layer twice lists the index twice and the
			// container adds the system to that layer twice.
			usedLayers.Add(index);
		}

		public void SetLayers(ObjectTypeOrder[] layerOrders)
		{
			// Copies from index 0 on; a source longer than the COUNT-sized array makes Array.Copy
			// throw, and a shorter one leaves the rest unchanged.
			Array.Copy(layerOrders, this.layerOrders, layerOrders.Length);
		}

		public virtual void OnChamberActivate()
		{
		}

		public virtual void OnChamberDeactivate()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void DrawCustomEffectLevelBackground(BatchManager batches)
		{
		}

		public virtual void DrawLevelBackground(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffect(BatchManager batches)
		{
		}

		public virtual void DrawBackground1(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffectBackground1(BatchManager batches)
		{
		}

		public virtual void DrawBackground2(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffectBackground2(BatchManager batches)
		{
		}

		public virtual void DrawForeground1(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffectForeground1(BatchManager batches)
		{
		}

		public virtual void DrawForeground2(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffectForeground2(BatchManager batches)
		{
		}

		public virtual void DrawEnemies(BatchManager batches)
		{
		}

		public virtual void DrawCustomEffectEnemies(BatchManager batches)
		{
		}

		public virtual void DrawLightMask(BatchManager batches)
		{
		}

		public virtual void DrawAdditive(BatchManager batches)
		{
		}

		public virtual void DrawTranslucent(BatchManager batches)
		{
		}

		public virtual void DrawUI(BatchManager batches)
		{
		}

		public virtual void TakeOverIntersectingObjects(Chamber oldChamber, Chamber newChamber)
		{
		}

		public virtual void PostLevelLoad()
		{
		}

		public virtual void ReloadLocale()
		{
		}
	}
}
