/*
 * Holds dot-matrix displays, forwards locale reloads to them, and draws them during the
 * custom-effect level background pass. PostLevelLoad re-translates every message once level
 * loading is done.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class DotMatrixDisplaySystem : ObjectSystem<DotMatrixDisplay>, ISaveable
	{
		protected readonly List<DotMatrixDisplay> entities = new List<DotMatrixDisplay>();

		private GameSystem game;

		public DotMatrixDisplaySystem() : base(ObjectTypeOrder.DOT_MATRIX_DISPLAY, 0)
		{
			// The only pass the system joins is the custom level background. It has no update
			// pass, so each display advances its scroll from inside Draw.
			SetLayer(ObjectLayers.CUSTOM_LEVEL_BG, ObjectTypeOrder.DOT_MATRIX_DISPLAY);
		}
		public override void InitializeForLoad(GameSystem game) {
			this.game = game;
		}

		protected override int EntitiesCount {
			get { return entities.Count; }
		}

		public override void Add(DotMatrixDisplay obj) {
			entities.Add(obj);
		}

		public override void ReloadLocale() {
			for (int i = 0, len = entities.Count; i < len; i++)
				entities[i].ReloadLocale();
		}
		/// <summary>
		/// The displays switch layer and batch states themselves, so this loop only calls them.
		/// </summary>
		public override void DrawCustomEffectLevelBackground(BatchManager batches) {
			for (int i = 0, len = entities.Count; i < len; i++)
				entities[i].Draw(batches);
		}

		public override void PostLevelLoad() {
			// After loading, each display picks up the current font and text.
			ReloadLocale();
		}

		public class Data : ObjectSystemData<DotMatrixDisplaySystem> {
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;
			
			public override void OnSave(DataInstances instances, DotMatrixDisplaySystem system) {
				SaveData(instances, system);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, DotMatrixDisplaySystem system) {
				LoadData(instances, game, system);
			}
		}
	}
}
