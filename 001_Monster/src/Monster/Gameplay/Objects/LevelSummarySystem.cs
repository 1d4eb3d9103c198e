/*
 * Holds level summary objects and forwards post-load, per-frame update and custom level background
 * drawing to each of them in list order. It registers only on the update and custom level
 * background layers. It keeps the GameSystem from InitializeForLoad so drawing can reach the
 * graphics device.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
	public partial class LevelSummarySystem : ObjectSystem<LevelSummary>, ISaveable
	{
		private GameSystem game;
		protected readonly List<LevelSummary> entities = new List<LevelSummary>();
		protected override int EntitiesCount => entities.Count;

		public override void Add(LevelSummary obj) => entities.Add(obj);

		public LevelSummarySystem() : base(ObjectTypeOrder.NONE)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.NONE);
			SetLayer(ObjectLayers.CUSTOM_LEVEL_BG, ObjectTypeOrder.NONE);
		}

		public override void InitializeForLoad(GameSystem game)
		{
			this.game = game;
		}

		public override void PostLevelLoad()
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].PostLevelLoad();
		}

		public override void Update()
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].Update();
		}

		/// <summary>
		/// Three passes run over all entities: sprites first, then text with additive blending,
		/// then overlays. Each pass therefore lands on top of every entity's output from the passes
		/// before it.
		/// </summary>
		public override void DrawCustomEffectLevelBackground(BatchManager batches)
		{
			batches.BeginFastSprite();
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].Draw(batches);
			batches.EndFastSprite();

			batches.BeginFastSprite();
			batches.BeginText(BlendState.Additive);
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].DrawText(batches);
			batches.EndText();
			batches.EndFastSprite();

			// Puts the device back on alpha blending after the additive text pass, so overlays are
			// not drawn additively.
			game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;

			batches.BeginFastSprite();
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].DrawOverlay(batches);
			batches.EndFastSprite();
		}
	}
}
