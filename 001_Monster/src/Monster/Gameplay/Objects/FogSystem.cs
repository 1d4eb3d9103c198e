/*
 * Draws all fog regions with a custom effect as static vertex buffers, one buffer for each run of
 * regions that share a texture. PostLevelLoad sorts the regions by type, builds a sprite for each
 * with its own scroll multiplier, and closes a batch whenever the texture changes, pairing each
 * closed batch with its texture. DrawTranslucent then binds each buffer with its texture and draws
 * it using additive blending. Buffers are released in DisposeManaged.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class FogSystem : ObjectSystem<Fog>, ISaveable
	{
		protected readonly List<Fog> entities = new List<Fog>();
		
		/// <summary>
		/// Kept in step with vertexBuffers.Buffers, so textures[i] is the texture for buffer i.
		/// </summary>
		private readonly List<Texture2D> textures = new List<Texture2D>();
		private readonly VBBatchVertexPositionColorMultiTexture vertexBuffers = new VBBatchVertexPositionColorMultiTexture();
		
		private GameSystem game;
		
		private Effect fogEffect;
		private EffectParameter fogMatrixParam;
		private EffectParameter fogTextureParam;
		private EffectParameter fogTimeParam;
		
		public FogSystem() : base(ObjectTypeOrder.FOG, 0) {
			SetLayer(ObjectLayers.TRANSLUCENT, ObjectTypeOrder.FOG);
		}
		public override void InitializeForLoad(GameSystem game) {
			this.game = game;
			fogEffect = game.Engine.Content.Load<Effect>("Effects/Objects/Fog");
			fogMatrixParam = fogEffect.Parameters["MatrixTransform"];
			fogTextureParam = fogEffect.GetTextureParameter("SpriteTexture");
			fogTimeParam = fogEffect.Parameters["Time"];
		}

		protected override int EntitiesCount {
			get { return entities.Count; }
		}

		public override void Add(Fog obj) {
			entities.Add(obj);
		}

		public override void DrawTranslucent(BatchManager batches) {
			// A debug setting can turn fog drawing off completely.
			if (!game.Engine.Settings.debugFogEnabled.Value) return;
			
			EffectTechnique fogEffectTechnique = fogEffect.CurrentTechnique;
			GraphicsDevice device = game.Engine.GraphicsDevice;
			// Linear wrapping lets the shader tile and scroll the texture. Point wrap is restored
			// at the end for later drawing.
			device.SamplerStates[0] = SamplerState.LinearWrap;
			device.BlendState = BlendState.Additive;
			device.RasterizerState = RasterizerState.CullNone;
			
			// Taking the time modulo 64 keeps the value passed to the shader small. Scroll speeds
			// are powers of two, so the wrap lines up with the texture repeating.
			fogTimeParam.SetValue((float)(batches.time % 64));
			fogMatrixParam.SetValue(batches.Matrix);
			
			List<VertexBuffer> batch = vertexBuffers.Buffers;
			// The buffers are drawn without indices, as plain triangle lists.
			device.Indices = null;
			for (int i = 0, len = batch.Count; i < len; i++) {
				VertexBuffer buffer = batch[i];
				// Three vertices make one triangle, so a buffer of 12 vertices draws 4.
				int primitiveCount = buffer.VertexCount / 3;
				device.SetVertexBuffer(buffer);
				fogTextureParam.SetValue(textures[i]);
				for (int p = 0, pLen = fogEffectTechnique.Passes.Count; p < pLen; p++) {
					fogEffectTechnique.Passes[p].Apply();
					device.DrawPrimitives(PrimitiveType.TriangleList, 0, primitiveCount);
				}
			}
			
			device.SetVertexBuffer(null);
			device.Textures[0] = null;

			device.SamplerStates[0] = SamplerState.PointWrap;
		}
		
		public override void PostLevelLoad() {
			List<VertexPositionColorMultiTexture> fogVertexes = new List<VertexPositionColorMultiTexture>(8);
			// Sorting puts regions of the same type next to each other, so each texture gets one
			// batch rather than several.
			entities.Sort(Fog.typeComparison);
			Texture2D prevFog = null;
			int fogIndex = 0;

			for (int i = 0, len = entities.Count; i < len; i++) {
				Fog fog = entities[i];

				// Speed is clamped to 0–6 and turned into a halving factor, and direction is
				// clamped to -1..1. For example, speed 2 with direction 1 gives 0.25, speed 10
				// gives 1/64, and direction -3 gives -1.
				Vector2 fogSpeedMultiplier = new Vector2(
					MathF.Pow(2, -EngineMath.Clamp(fog.Speed.X, 0, 6)) * EngineMath.Clamp(fog.SpeedDirection.X, -1, 1),
					MathF.Pow(2, -EngineMath.Clamp(fog.Speed.Y, 0, 6)) * EngineMath.Clamp(fog.SpeedDirection.Y, -1, 1)
				);
				
				if (fog.Texture != prevFog) {
					// A change of texture closes the batch being built. Its texture is recorded
					// only when BatchDone reports a finished batch, which keeps the list paired
					// with the buffers.
					if (vertexBuffers.BatchDone(game.Engine.GraphicsDevice))
						textures.Add(prevFog);
					prevFog = fog.Texture;
					fogVertexes.Clear();
				}

				vertexBuffers.AddStaticSprite(fog.Rect, Vector2.Zero, fog.Direction, fog.Color, fogSpeedMultiplier, fog.Offset);

				fogIndex++;
			}

			// Closes the final batch, which no later texture change would close.
			if (vertexBuffers.BatchDone(game.Engine.GraphicsDevice))
				textures.Add(prevFog);
		}
		protected override void DisposeManaged() {
			vertexBuffers.Dispose();
		}

		public class Data : ObjectSystemData<FogSystem> {
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;
			
			public override void OnSave(DataInstances instances, FogSystem system) {
				SaveData(instances, system);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, FogSystem system) {
				LoadData(instances, game, system);
			}
		}
	}
}
