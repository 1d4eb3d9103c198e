/*
 * Keeps every destructible prop in one list for updates and chamber events, and also buckets the
 * props into four draw lists by each prop's Layer value. The buckets are rebuilt by
 * AssignToLayers, which runs after stack links are found in PostLevelLoad and after a save is
 * loaded, so no draw call should come before one of those. Background pass 1 draws two buckets
 * with humans that use props drawn between them. The game reference comes from InitializeForLoad
 * and is read only while drawing that pass.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class DestructiblePropSystem : ObjectSystem<DestructibleProp>, ISaveable
	{
		protected readonly List<DestructibleProp> entities = new List<DestructibleProp>();
		/// <summary>
		/// Indexed by (int)prop.Layer: 0 for the level background, 1 and 2 for background pass 1
		/// (before and after prop users), and 3 for the foreground. The slots stay null until
		/// AssignToLayers fills them.
		/// </summary>
		protected readonly List<DestructibleProp>[] layers = new List<DestructibleProp>[4];

		private GameSystem game;

		public DestructiblePropSystem() : base(ObjectTypeOrder.DESTRUCTIBLE, 0)
		{
			// Registers the system for update and for each of the three draw passes it overrides
			// below.
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.DESTRUCTIBLE);
			SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.DESTRUCTIBLE);
			SetLayer(ObjectLayers.BG1, ObjectTypeOrder.DESTRUCTIBLE);
			SetLayer(ObjectLayers.FG1, ObjectTypeOrder.DESTRUCTIBLE);
		}
		public override void InitializeForLoad(GameSystem game) {
			this.game = game;
		}

		protected override int EntitiesCount {
			get { return entities.Count; }
		}

		public override void Add(DestructibleProp obj) {
			obj.SetParent(this);
			entities.Add(obj);
		}

		public override void Update() {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].Update();
		}
		public override void DrawLevelBackground(BatchManager batches) {
			DrawEntities(batches, layers[0]);
		}
		public override void DrawBackground1(BatchManager batches) {
			DrawEntities(batches, layers[1]);

			// Humans that use props are drawn between buckets 1 and 2, so they end up in front of
			// one set of props and behind the other.
			HumanManager humans = game.Level.Humans;
			if (humans != null && humans.PropUsersCount > 0) {
				// The fast sprite batch is ended before the humans draw and is begun again
				// afterwards, so bucket 2 still draws inside an open batch.
				batches.EndFastSpritePixel();
				humans.DrawPropsUsers(batches);
				batches.BeginFastSpritePixel();
			}

			DrawEntities(batches, layers[2]);
		}
		public override void DrawForeground1(BatchManager batches) {
			DrawEntities(batches, layers[3]);
		}
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void DrawEntities(BatchManager batches, List<DestructibleProp> entities) {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].Draw(batches);
		}

		public override void OnChamberActivate() {
			// Each prop gets its position in the list, so activation depends on the order in which
			// props were added.
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].OnChamberActivate(i);
		}
		public override void OnChamberDeactivate() {
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].OnChamberDeactivate();
		}

		public override void PostLevelLoad() {
			// Stacks are found for every prop before bucketing, so each prop has its links before
			// it is drawn.
			for(int i = 0, len = entities.Count; i < len; i++)
				entities[i].FindStacks();

			AssignToLayers();
		}
		private void AssignToLayers() {
			// Fresh lists replace the old ones, so running this again after a load does not put a
			// prop in a bucket twice.
			for (int i = 0; i < layers.Length; i++)
				layers[i] = new List<DestructibleProp>();
			for (int i = 0, len = entities.Count; i < len; i++) {
				DestructibleProp prop = entities[i];
				layers[(int)prop.Layer].Add(prop);
			}
		}

		public int Count {
			get { return entities.Count; }
		}
		public DestructibleProp this[int i] {
			get { return entities[i]; }
		}

		public class Data : ObjectSystemData<DestructiblePropSystem> {
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;
			
			public override void OnSave(DataInstances instances, DestructiblePropSystem system) {
				SaveData(instances, system);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, DestructiblePropSystem system) {
				LoadData(instances, game, system);
				// Loaded props get new buckets here because PostLevelLoad's bucketing is not part
				// of the saved data.
				system.AssignToLayers();
			}
		}
	}
}
