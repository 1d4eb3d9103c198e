/*
 * Groups object systems by layer so each layer can be updated and drawn in order. AddObject keys
 * systems by the object's runtime type and a subtype. The first object with a new key makes the
 * object create its system, which is registered and placed in the list of every layer it uses.
 * Each per-layer list is a named field and is also reached by index through allLayers, so both
 * paths share the same lists. AssignAllSystems rebuilds the lists and the map from allSystems, and
 * SortSystems orders each list with its layer's comparison.
 */
using System;
using System.Collections.Generic;
using Monster.Engine;
using Monster.GameConsole;
using Monster.Graphics;

namespace Monster.Scene
{
	public abstract class ObjectSystemContainer : DisposableResource
	{
		protected GameSystem game;

		/// <summary>
		/// Indexed by ObjectLayers value; each slot is the same list object as one of the named
		/// fields below, wired up by the constructor.
		/// </summary>
		protected List<ObjectSystem>[] allLayers;

		/// <summary>
		/// Maps a type and subtype to its single system, kept in step with allSystems.
		/// </summary>
		public Dictionary<ObjectTypeDescriptor, ObjectSystem> systemsMap = new Dictionary<ObjectTypeDescriptor, ObjectSystem>();
		/// <summary>
		/// Holds every system in creation order; disposal and the broadcast hooks walk this list,
		/// and AssignAllSystems rebuilds everything else from it.
		/// </summary>
		protected List<ObjectSystem> allSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> updatedSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectLevelBackgroundSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> levelBackgroundSystems = new List<ObjectSystem>();
		
		protected List<ObjectSystem> customEffectSystems = new List<ObjectSystem>();
		
		protected List<ObjectSystem> background1Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectBackground1Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> background2Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectBackground2Systems = new List<ObjectSystem>();

		protected List<ObjectSystem> foreground1Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectForeground1Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> foreground2Systems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectForeground2Systems = new List<ObjectSystem>();

		protected List<ObjectSystem> enemiesSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> customEffectEnemiesSystems = new List<ObjectSystem>();
		
		protected List<ObjectSystem> lightMaskSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> additiveSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> translucentSystems = new List<ObjectSystem>();
		protected List<ObjectSystem> uiSystems = new List<ObjectSystem>();

		public ObjectSystemContainer()
		{
			// Every slot needs a list here, because the loops over allLayers call Clear, Sort and
			// Count on each one.
			allLayers = new List<ObjectSystem>[(int)ObjectLayers.COUNT];
			allLayers[(int)ObjectLayers.UPDATE] = updatedSystems;
			allLayers[(int)ObjectLayers.CUSTOM_LEVEL_BG] = customEffectLevelBackgroundSystems;
			allLayers[(int)ObjectLayers.LEVEL_BG] = levelBackgroundSystems;
			
			allLayers[(int)ObjectLayers.CUSTOM] = customEffectSystems;
			
			allLayers[(int)ObjectLayers.BG1] = background1Systems;
			allLayers[(int)ObjectLayers.CUSTOM_BG1] = customEffectBackground1Systems;
			allLayers[(int)ObjectLayers.BG2] = background2Systems;
			allLayers[(int)ObjectLayers.CUSTOM_BG2] = customEffectBackground2Systems;

			allLayers[(int)ObjectLayers.FG1] = foreground1Systems;
			allLayers[(int)ObjectLayers.CUSTOM_FG1] = customEffectForeground1Systems;
			allLayers[(int)ObjectLayers.FG2] = foreground2Systems;
			allLayers[(int)ObjectLayers.CUSTOM_FG2] = customEffectForeground2Systems;

			allLayers[(int)ObjectLayers.ENEMIES] = enemiesSystems;
			allLayers[(int)ObjectLayers.CUSTOM_ENEMIES] = customEffectEnemiesSystems;

			allLayers[(int)ObjectLayers.LIGHT_MASK] = lightMaskSystems;
			allLayers[(int)ObjectLayers.ADDITIVE] = additiveSystems;
			allLayers[(int)ObjectLayers.TRANSLUCENT] = translucentSystems;
			allLayers[(int)ObjectLayers.UI] = uiSystems;
		}

		protected override void DisposeManaged()
		{
			for (int i = 0, l = allSystems.Count; i < l; i++)
			{
				allSystems[i].Dispose();
			}
		}

		public virtual ObjectSystem AddObject(GameObject obj, ObjectSystemAssignMode assignMode, uint subtype = 0)
		{
			ObjectTypeDescriptor descriptor = new ObjectTypeDescriptor(obj.GetType(), subtype);

			ObjectSystem objectSystem;
			// Only the first object with a given type and subtype creates and registers a system;
			// later objects go straight to the existing one.
			if (!systemsMap.TryGetValue(descriptor, out objectSystem))
			{
				// The object chooses which system holds it; a null result means no system fits its
				// type, and an exception is thrown.
				objectSystem = obj.CreateParentObjectSystem(game, subtype);
				if (objectSystem == null)
				{
					throw new Exception(string.Format("No suitable object system for type {0}.", descriptor));
				}

				systemsMap.Add(descriptor, objectSystem);
				allSystems.Add(objectSystem);

				AssignSystem(objectSystem, assignMode);
			}

			objectSystem.Add(obj);

			return objectSystem;
		}

		protected void AssignAllSystems()
		{
			for (int i = 0; i < allLayers.Length; i++)
			{
				// Empties the layer lists and the map but keeps allSystems, which the loop below
				// rebuilds them from.
				allLayers[i].Clear();
			}
			systemsMap.Clear();

			for (int i = 0, l = allSystems.Count; i < l; i++)
			{
				var system = allSystems[i];

				systemsMap.Add(system.objectType, system);
				// Appends without sorting; the one SortSystems call afterwards orders all layers
				// at once instead of one sorted insert per system.
				AssignSystem(system);
			}

			SortSystems();
		}

		protected void AssignSystem(ObjectSystem system, ObjectSystemAssignMode assignMode = ObjectSystemAssignMode.DONT_SORT)
		{
			for (int i = 0, l = system.usedLayers.Count; i < l; i++)
			{
				int index = system.usedLayers[i];

				var layerDefinition = ObjectSystem.layerDefinitions[index];
				AddToContainer(allLayers[index], system, layerDefinition.sortComparison, assignMode);
			}
		}

		private void AddToContainer(List<ObjectSystem> container, ObjectSystem system, Comparison<ObjectSystem> comparison, ObjectSystemAssignMode assignMode)
		{
			if (assignMode == ObjectSystemAssignMode.SORT_IMMEDIATELY)
			{
				// Looks up the position that keeps the list ordered by the layer's comparison, so
				// the result holds only if the list is already sorted.
				int idx = container.BinarySearchInsertIndex(system, comparison);
				container.Insert(idx, system);
			}
			else
			{
				container.Add(system);
			}
		}

		public virtual void PostLevelLoad()
		{
			for (int i = 0, l = allSystems.Count; i < l; i++)
			{
				allSystems[i].PostLevelLoad();
			}
		}

		public virtual void ReloadLocale()
		{
			for (int i = 0, l = allSystems.Count; i < l; i++)
			{
				allSystems[i].ReloadLocale();
			}
		}

		public void SortSystems()
		{
			for (int i = 0; i < allLayers.Length; i++)
			{
				// Each layer sorts with the comparison stored at the same index in the static
				// definition table.
				allLayers[i].Sort(ObjectSystem.layerDefinitions[i].sortComparison);
			}
		}

		public void DebugPrint()
		{
			Out.Log(ConColor.Get(ConsoleColor.Green) + this.GetType().Name + ":");

			for (int i = 0; i < allLayers.Length; i++)
			{
				var container = allLayers[i];

				// show only used layers
				if (container.Count > 0)
				{
					Out.Log($"  {ConColor.Get(ConsoleColor.Magenta)}{ObjectSystem.layerDefinitions[i].debugName}:");

					for (int j = 0; j < container.Count; j++)
					{
						// The layer index lets the system print its own order for that layer.
						container[j].DebugPrint(i);
					}
				}
			}

			Out.Log("");
		}
	}
}
