/*
 * Holds lamps and passes update, each draw pass and chamber activation on to every lamp. When
 * chambers change, any lamp that overlaps the new chamber is moved into it.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class LampSystem : ObjectSystem<Lamp>, ISaveable
	{
		protected readonly List<Lamp> entities = new List<Lamp>();
		
		public LampSystem() : base(ObjectTypeOrder.LAMP, 0) {
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.LAMP);
			SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.LAMP);
			SetLayer(ObjectLayers.BG1, ObjectTypeOrder.LAMP);
			SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.LAMP);
		}
		/// <summary>
		/// Lamps need no system-level resources, so there is nothing to set up here.
		/// </summary>
		public override void InitializeForLoad(GameSystem game) {
		}

		protected override int EntitiesCount {
			get { return entities.Count; }
		}

		public override void Add(Lamp obj) {
			entities.Add(obj);
		}
		
		public override void Update() {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].Update();
		}
		public override void DrawLevelBackground(BatchManager batches) {
			for (int i = 0, len = entities.Count; i < len; i++)
				entities[i].DrawLevelBackground(batches);
		}
		public override void DrawBackground1(BatchManager batches) {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].Draw(batches);
		}
		public override void DrawAdditive(BatchManager batches) {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].DrawAdditive(batches);
		}

		public override void OnChamberActivate() {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].OnChamberActivate();
		}
		public override void OnChamberDeactivate() {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].OnChamberDeactivate();
		}
		
		public override void TakeOverIntersectingObjects(Chamber oldChamber, Chamber newChamber) {
			// The index only advances when a lamp stays. After RemoveAt, the next lamp moves into
			// slot i and is checked on the next loop.
			for (int i = 0; i < entities.Count;) {
				Lamp lamp = entities[i];
				if (lamp.AABB.Overlaps(newChamber.AABB)) {
					// The lamp is taken out of this system first, so it does not belong to two
					// chambers at the same time.
					entities.RemoveAt(i);
					// SORT_IMMEDIATELY hands the lamp to the new chamber's matching system right
					// away.
					newChamber.AddObject(lamp, ObjectSystemAssignMode.SORT_IMMEDIATELY);
				} else {
					i++;
				}
			}
		}

		public class Data : ObjectSystemData<LampSystem> {
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;
			
			public override void OnSave(DataInstances instances, LampSystem system) {
				SaveData(instances, system);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, LampSystem system) {
				LoadData(instances, game, system);
			}
		}
	}
}
