/*
 * Keeps the level's mechs in a list and forwards per-frame update, drawing and disposal to each of
 * them. The constructor registers the system on the update, custom background-1 and additive
 * layers, all under the mech ordering key. InitializeForLoad must run before any drawing, because
 * the background pass reads shader settings from the stored enemy variant. The nested Data class
 * saves and restores the mech list through the shared object-system helpers.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
	public class MechSystem : ObjectSystem<Mech>, ISaveable
    {
		protected readonly List<Mech> entities = new List<Mech>();
		GameSystem game;
		VariantEnemy variant;

		protected override int EntitiesCount => entities.Count;

		public override void Add(Mech obj) => entities.Add(obj);

		public MechSystem() : base(ObjectTypeOrder.MECH, 0)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.MECH);
			SetLayer(ObjectLayers.CUSTOM_BG1, ObjectTypeOrder.MECH);
			SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.MECH);
		}

        public override void InitializeForLoad(GameSystem game)
        {
			this.game = game;
			this.variant = game.VariantEnemy;
		}

        public override void Update()
        {
			// The count is read once, so mechs added during this loop are not updated until the
			// next frame.
			for (int i = 0, length = entities.Count; i < length; i++)
			{
				entities[i].Update();
			}
        }

		/// <summary>
		/// Passengers are drawn first in a pixel batch using the variant's multichannel effect. The
		/// mech bodies follow in a separate plain sprite batch, so they come later in draw order.
		/// </summary>
		public override void DrawCustomEffectBackground1(BatchManager batches)
		{
			batches.BeginFastSpritePixel(variant.MultichannelEffect, variant.MultichannelMatrixParameter, variant.MultichannelTextureParameter);
			for (var i = 0; i < entities.Count; i++)
			{
				entities[i].DrawPassenger(batches);
			}
			batches.EndFastSpritePixel();

			batches.BeginFastSprite();
			for (var i = 0; i < entities.Count; i++)
			{
				entities[i].Draw(batches);
			}
			batches.EndFastSprite();
		}

		public override void DrawAdditive(BatchManager batches)
		{
			for (var i = 0; i < entities.Count; i++)
			{
				entities[i].DrawAdditive(batches);
			}
		}

		protected override void DisposeManaged()
		{
			for (int i = 0, length = entities.Count; i < length; i++)
			{
				entities[i].Dispose();
			}
		}

        public class Data : ObjectSystemData<MechSystem>
        {
            /// <summary>
            /// Bound before initialization so the saved mech references are available when the
            /// system is set up.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, MechSystem system) => SaveData(instances, system);

            public override void OnLoad(DataInstances instances, GameSystem game, MechSystem system) => LoadData(instances, game, system);
        }
    }
}
