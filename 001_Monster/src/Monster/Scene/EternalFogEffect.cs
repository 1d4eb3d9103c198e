/*
 * Post-processing pass that adds the current chamber's eternal fog quads on top of the finished
 * frame. The nested EternalFogRenderer collects fog rectangles as static sprites and must be built
 * into vertex buffers before drawing. The effect draws through whichever renderer is assigned to
 * eternalFogsRenderer. Render first copies the source image to the destination, then additively
 * draws every fog buffer with a radial gradient and a dither texture that follow the camera
 * offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Postprocessing;

namespace Monster.Scene
{
	public class EternalFogEffect : PostprocessingEffect
	{
		readonly Texture2D radialGradient;
		readonly Texture2D dither;
		readonly Vector2 invDitherDimensions;
		readonly GameSystem game;

		const int totalQuads = 32;
		const int totalPoints = totalQuads * 4;
		const int totalIndices = totalQuads * 6;

		/// <summary>
		/// The value is computed each time: a renderer must be assigned and hold at least one fog,
		/// and the debug fog setting must be on. Assignments through the setter are ignored.
		/// </summary>
		public override bool IsActive
		{
			get
			{
				return eternalFogsRenderer != null && eternalFogsRenderer.IsOccupied && game.Engine.Settings.debugEternalFogEnabled.Value;
			}
			set
			{ }
		}

		public EternalFogRenderer eternalFogsRenderer;

		public EternalFogEffect(GameSystem game)
		{
			// Runs after the LUT stage in the post-processing order.
			order = PostprocessingOrder.POST_LUT;

			this.game = game;

			effect = game.Engine.Content.Load<Effect>("Effects/Objects/EternalFog");
			matrixParam = effect.Parameters["MatrixTransform"];
			dither = game.Engine.Content.Load<Texture2D>("Textures/Postprocessing/Dither");
			// Reciprocal dither size, used to turn screen pixels into dither texture repeats.
			invDitherDimensions = new Vector2(1f / dither.Width, 1f / dither.Height);
			radialGradient = game.Engine.Content.Load<Texture2D>("Textures/Gradients/Radial");
			ditherScalerParam = effect.Parameters["DitherScaler"];
			ditherOffsetParam = effect.Parameters["DitherOffset"];

			IsActive = true;
		}

		protected override void DisposeManaged()
		{
			eternalFogsRenderer?.Dispose();
		}

		Point cameraOffset;
		public void SetCameraOffset(Point cameraOffset)
		{
			this.cameraOffset = cameraOffset;
		}

		readonly Effect effect;
		readonly EffectParameter matrixParam;
		readonly EffectParameter ditherScalerParam;
		readonly EffectParameter ditherOffsetParam;

		public static readonly RasterizerState eternalFogRasterizerState = BatchManager.cullNoneRasterizerState;

		public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
		{
			// The source is copied first so the additive fog lands on the finished image. Even
			// with no fog, destination still receives the copy before the early return.
			device.SetRenderTarget(destination);
			device.Clear(Color.Transparent);

			screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null);
			screenBatch.Draw(source, bounds, Color.White);
			screenBatch.End();

			if (eternalFogsRenderer == null || !eternalFogsRenderer.IsOccupied)
				return;

			Vector2 screenSize = new Vector2(bounds.Width, bounds.Height);

			// Cycles through 0 to 3 on each axis as the camera moves. X is shifted by one. For
			// example, camera (6,9) gives (3,1).
			var ditherOffset = new Vector2(((cameraOffset.X + 1) & 3), (cameraOffset.Y & 3));
			ditherOffsetParam.SetValue(ditherOffset);
			// Half the number of dither tiles that fit across the screen. For example, a
			// 1920-pixel-wide screen with a 64-pixel-wide dither texture gives 15.
			ditherScalerParam.SetValue(new Vector2(
				screenSize.X * invDitherDimensions.X * 0.5f,
				screenSize.Y * invDitherDimensions.Y * 0.5f
			));


			var prevRasterizerState = device.RasterizerState;
			device.BlendState = BlendState.Additive;
			device.SamplerStates[0] = SamplerState.LinearClamp;
			device.SamplerStates[1] = SamplerState.PointWrap;
			device.RasterizerState = eternalFogRasterizerState;

			// Fog rectangles are in world space, so they are shifted by the negated camera offset
			// before the batch matrix is applied.
			Matrix applyOffset = Matrix.CreateTranslation(-cameraOffset.X, -cameraOffset.Y, 0);
			BatchManager batches = this.game.Engine.Batches;
			Matrix mat = applyOffset * batches.Matrix;
			matrixParam.SetValue(mat);

			var technique = this.effect.CurrentTechnique;
			for (int i = 0, c = technique.Passes.Count; i < c; i++)
			{
				// Textures are bound after each Apply, with slot 0 as the gradient and slot 1 as
				// the dither.
				technique.Passes[i].Apply();
				device.Textures[0] = radialGradient;
				device.Textures[1] = dither;
				eternalFogsRenderer.Draw(device);
			}

			// Restores the point sampler, unbinds both textures, returns blending to AlphaBlend
			// and restores the rasterizer state saved earlier.
			device.SamplerStates[0] = SamplerState.PointClamp;
			device.Textures[0] = null;
			device.Textures[1] = null;

			device.BlendState = BlendState.AlphaBlend;
			device.RasterizerState = prevRasterizerState;
		}

		void PrepareEternalFog(GraphicsDevice gd, FloatRect camRect, Vector2 invScreenSize, EternalFog fog)
		{
		}

		/// <summary>
		/// Accumulates fogs into static sprite vertex buffers. Add marks the renderer as occupied,
		/// Build uploads the buffers, and Draw renders them.
		/// </summary>
		public class EternalFogRenderer : DisposableResource
		{
			readonly VBBatchVertexPositionColorTexture vertexBuffers = new VBBatchVertexPositionColorTexture();
			bool isOccupied = false;
			public bool IsOccupied => isOccupied;

			public void Add(EternalFog fog)
			{
				isOccupied = true;
				vertexBuffers.AddStaticSprite(fog.rectangle, Vector2.Zero, fog.rotation, fog.color);
			}

			public void Build(GraphicsDevice gd)
			{
				vertexBuffers.BatchDone(gd);
			}

			public void Draw(GraphicsDevice gd)
			{
				var buffers = vertexBuffers.Buffers;
				// The buffers are drawn without indices, as plain triangle lists, so each buffer
				// draws VertexCount / 3 triangles.
				gd.Indices = null;
				for (int i = 0, c = buffers.Count; i < c; ++i)
				{
					var buffer = buffers[i];
					gd.SetVertexBuffer(buffer);
					gd.DrawPrimitives(PrimitiveType.TriangleList, 0, buffer.VertexCount / 3);
				}
				gd.SetVertexBuffer(null);
			}

			protected override void DisposeManaged()
			{
				vertexBuffers.Dispose();
			}
		}
	}
}
