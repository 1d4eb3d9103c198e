/*
 * Holds sequence entrances in a flat list, then updates and draws each one in the order it was
 * added, in the update and level-background layers. The nested Data model saves and loads the
 * system through SaveData and LoadData, with its entities field bound in PRE_INIT mode.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class SequenceEntranceSystem : ObjectSystem<SequenceEntrance>, ISaveable
	{
		//------------------------------------------------------------

		protected readonly List<SequenceEntrance> entities = new List<SequenceEntrance>();

		//------------------------------------------------------------
		// CONSTRUCT
		//------------------------------------------------------------

		public SequenceEntranceSystem() : base(ObjectTypeOrder.SEQUENCE_ENTRANCE, 0)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SEQUENCE_ENTRANCE);
			SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.SEQUENCE_ENTRANCE);
		}

		public override void InitializeForLoad(GameSystem game)
		{
		}

		//------------------------------------------------------------
		// UPDATE
		//------------------------------------------------------------

		public override void Update()
		{
			// Count is read once before the loop, so an entrance added during an update is not
			// updated until the next frame.
			for (int i = 0, s = entities.Count; i < s; i++)
			{
				entities[i].Update();
			}
		}

		//------------------------------------------------------------
		// DRAWING
		//------------------------------------------------------------
		public override void DrawLevelBackground(BatchManager batches)
		{
			for (int i = 0, s = entities.Count; i < s; i++)
			{
				entities[i].Draw(batches);
			}
		}

		//------------------------------------------------------------
		// SAVING, LOADING
		//------------------------------------------------------------

		protected override int EntitiesCount
		{
			// Gives the base class the size of the same list that Update and DrawLevelBackground
			// walk.
			get { return entities.Count; }
		}

		//------------------------------------------------------------

		public override void Add(SequenceEntrance obj)
		{
			// Nothing checks for duplicates, so adding the same entrance twice updates and draws
			// it twice each frame.
			entities.Add(obj);
		}

		//------------------------------------------------------------

		public class Data : DataModel<SequenceEntranceSystem>
		{
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;

			//------------------------------------------------------------

			public override void OnSave(DataInstances instances, SequenceEntranceSystem system)
			{
				SaveData(instances, system);
			}

			//------------------------------------------------------------

			public override void OnLoad(DataInstances instances, GameSystem game, SequenceEntranceSystem system)
			{
				LoadData(instances, game, system);
			}
		}
	}
}
