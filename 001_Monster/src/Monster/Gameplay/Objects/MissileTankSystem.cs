using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
	/// <summary>
	/// Keeps the level's missile tanks in a list and forwards update, chamber activation and
	/// drawing to each of them. It is registered on the update, background-1 and custom
	/// foreground-2 layers under the missile-tank ordering key. The tank bodies are drawn in the
	/// background pass, while their radar is drawn later in foreground 2 with its own blend and
	/// sampling settings. InitializeForLoad stores the game, which that radar pass needs for the
	/// graphics device. The nested Data class saves and restores the tank list.
	/// </summary>
	public class MissileTankSystem : ObjectSystem<MissileTank>, ISaveable
    {
		protected readonly List<MissileTank> entities = new List<MissileTank>();
		GameSystem game;

		protected override int EntitiesCount => entities.Count;

		public override void Add(MissileTank obj) => entities.Add(obj);

		public MissileTankSystem() : base(ObjectTypeOrder.MISSILE_TANK, 0)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.MISSILE_TANK);
			SetLayer(ObjectLayers.BG1, ObjectTypeOrder.MISSILE_TANK);
			SetLayer(ObjectLayers.CUSTOM_FG2, ObjectTypeOrder.MISSILE_TANK);
		}

		public override void InitializeForLoad(GameSystem game)
        {
			this.game = game;
		}

        public override void Update()
        {
			// The count is read once, so tanks added during this loop wait until the next frame.
			for (int i = 0, length = entities.Count; i < length; i++)
			{
				entities[i].Update();
			}
        }

		public override void OnChamberActivate()
		{
			for (int i = 0, length = entities.Count; i < length; i++)
			{
				entities[i].OnChamberActivate();
			}
		}

		public override void DrawBackground1(BatchManager batches)
		{
			for (var i = 0; i < entities.Count; i++)
			{
				entities[i].Draw(batches);
			}
		}

		public override void DrawCustomEffectForeground2(BatchManager batches)
		{
			// The radar is drawn with linear filtering, no depth testing and additive blending, so
			// overlapping radar sprites brighten rather than cover each other.
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
			batches.pixelBatch.depthStencilState = batches.fastSpriteBatch.depthStencilState = DepthStencilState.None;
			game.Engine.GraphicsDevice.BlendState = BlendState.Additive;

			batches.BeginFastSpritePixel();
			for (var i = 0; i < entities.Count; i++)
			{
				entities[i].DrawRadar(batches);
			}
			batches.EndFastSpritePixel();

			// Afterwards the code switches back to alpha blending, default depth testing and point
			// sampling, so later passes don't inherit the radar settings.
			game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
			batches.pixelBatch.depthStencilState = batches.fastSpriteBatch.depthStencilState = DepthStencilState.Default;
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
		}

        public class Data : DataModel<MissileTankSystem>
        {
            /// <summary>
            /// Bound before initialization so the saved tank references exist when the system is
            /// set up.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, MissileTankSystem system) => SaveData(instances, system);

            public override void OnLoad(DataInstances instances, GameSystem game, MissileTankSystem system) => LoadData(instances, game, system);
        }
    }
}
