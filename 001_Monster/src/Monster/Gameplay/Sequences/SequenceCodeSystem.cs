/*
 * Holds SequenceCode objects in a list in the order they were added. It registers the system on
 * the update, foreground-2 and UI layers and forwards each per-frame pass, post-load and dispose
 * to every entity in that order. Each loop caches the count, so entities added during a pass are
 * first visited on the next one. The nested Data model saves and loads the entity list, which is
 * bound before initialisation, through the base data helpers.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Sequences
{
	public class SequenceCodeSystem : ObjectSystem<SequenceCode>
	{
		public override void Add(SequenceCode obj)
		{
			entities.Add(obj);
		}

		protected readonly List<SequenceCode> entities = new List<SequenceCode>();

		protected override int EntitiesCount => entities.Count;

		public SequenceCodeSystem() : base(ObjectTypeOrder.SEQUENCE_CODE, 0)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SEQUENCE_CODE);
			SetLayer(ObjectLayers.FG2, ObjectTypeOrder.SEQUENCE_CODE);
			SetLayer(ObjectLayers.UI, ObjectTypeOrder.SEQUENCE_CODE);
		}

		public override void InitializeForLoad(GameSystem game)
		{
		}

		public override void Update()
		{
			for (int i = 0, count = entities.Count; i < count; i++)
			{
				entities[i].Update();
			}
		}

		public override void DrawForeground2(BatchManager batches)
		{
			for (int i = 0, count = entities.Count; i < count; i++)
			{
				entities[i].Draw(batches);
			}
		}

		public override void DrawUI(BatchManager batches)
		{
			for (int i = 0, count = entities.Count; i < count; i++)
			{
				entities[i].DrawUI(batches);
			}
		}

		public override void PostLevelLoad()
		{
			for (int i = 0, count = entities.Count; i < count; i++)
			{
				entities[i].PostLevelLoad();
			}
		}

		protected override void DisposeManaged()
		{
			for (int i = 0, count = entities.Count; i < count; i++)
			{
				entities[i].Dispose();
			}
		}

		public class Data : DataModel<SequenceCodeSystem>
		{
			/// <summary>
			/// PRE_INIT binding restores the entity references before the system's other loaded
			/// data.
			/// </summary>
			[BindData(DataBindMode.PRE_INIT)] public RefList entities;

			public override void OnSave(DataInstances instances, SequenceCodeSystem system)
			{
				SaveData(instances, system);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, SequenceCodeSystem system)
			{
				LoadData(instances, game, system);
			}
		}
	}
}
