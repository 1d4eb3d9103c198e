/*
 * Stores one tile layer of a level. It keeps per-tile data built from tile-map GIDs, a grid of
 * collision buckets holding static walls and edges (foreground layers only), and a per-chamber
 * grid of 256-pixel render targets that hold the layer's look. The constructor reads the physics
 * and detail tile arrays on the thread pool. PrepareChamber must run before any drawing or pixel
 * query: it selects the chamber's collision mask and texture cells and, on first use, fills the
 * cells through Generate. Generate shades the tiles, rebuilds the pixel mask, renders cells on
 * worker threads and uploads them on the calling thread. Sprites are queued with DrawTexture,
 * baked into the cells by DrawPendingSpritesOnLayer and shown by Draw or DrawLightMask;
 * ClearChamber detaches the chamber again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;

namespace Monster.Scene
{
	public class Layer : DisposableResource
	{
		/// <summary>
		/// Cap on queued sprite pieces between two DrawPendingSpritesOnLayer calls. Each texture
		/// cell a sprite overlaps counts as one piece.
		/// </summary>
		public const int maxSpritesDrawnInOneFrame = 1024;
		/// <summary>
		/// Length of each thread's EngineRandom array, which LookGenerator.GenerateThreadRandom
		/// fills once per texture cell.
		/// </summary>
		public const int maxRandomGeneratorsPerChamber = 64;
		/// <summary>
		/// Side in pixels of each square render-target cell that a chamber's look is split into.
		/// The vertex quad and the CPU result buffers use the same size.
		/// </summary>
		public const int textureSize = 256;

		private static readonly RasterizerState rasterizerState = BatchManager.cullNoneScissorTestRasterizerState;
		/// <summary>
		/// Number of tiles along one side of a cell. It sizes the per-row GeneratorState array, one
		/// slot per tile column in a cell.
		/// </summary>
		private static readonly int tilesPerTexture = textureSize >> Level.tileSizeBits;
		/// <summary>
		/// Shift between cell and pixel coordinates. log2(256) is 8, so cell column 2 starts at
		/// pixel 2 &lt;&lt; 8 = 512, and pixel 600 lies in cell 600 &gt;&gt; 8 = 2.
		/// </summary>
		public static int textureBits = EngineMath.IntLog2(256);

		private readonly GraphicsDevice graphicsDevice;
		private readonly TileSet tileSet;
		private readonly LowResScreen screen;
		private readonly SpriteBatch spriteBatch;
		private readonly PixelBatch pixelBatch;

		/// <summary>
		/// Pieces queued by DrawTexture, then consumed and cleared by DrawPendingSpritesOnLayer.
		/// The initial capacity equals the cap, so the list does not need to grow.
		/// </summary>
		private readonly List<SpriteToDraw> spritesToDraw = new List<SpriteToDraw>(maxSpritesDrawnInOneFrame);
		/// <summary>
		/// Scratch list for ClearTextureAtTiles; that method empties it at the start and again at
		/// the end of each call.
		/// </summary>
		private readonly List<TileTextureToRemove> tileTexturesToRemove = new List<TileTextureToRemove>(200);
		/// <summary>
		/// Set shared by the bucket edge checks. It is cleared at the start of
		/// RebuildCollisionBuckets and PreprocessEdges, so it collects entries over one whole pass.
		/// </summary>
		private readonly HashSet<Vector2> edgeTest = new HashSet<Vector2>();

		// Layer dimensions and bounds
		private Rectangle totalArea;
		/// <summary>
		/// Tile count, Width * Height. It is the length of tiles and the largest input length
		/// AsyncIterateOverData accepts.
		/// </summary>
		private readonly int count;
		/// <summary>
		/// Pixel offset of the prepared chamber within the layer. Cells, the collision mask and
		/// sprite destinations are chamber-local, so layer pixel positions are shifted by this
		/// value.
		/// </summary>
		private Point currentChamberOffset = Point.Zero;
		/// <summary>
		/// Id of the prepared chamber. Queued sprites stamped with any other id are skipped when
		/// the queue is baked.
		/// </summary>
		private uint currentChamberID;
		private readonly bool isForeground;

		// Shading
		private readonly Effect gibsEffect;
		/// <summary>
		/// layerEffect draws the cells. colorCorrectionEffect applies the chamber's hue, saturation
		/// and value while generated pixels are copied into a cell. lightMaskEffect draws the cells
		/// tinted by an ambient color.
		/// </summary>
		private Effect layerEffect;
		private Effect colorCorrectionEffect;
		private Effect lightMaskEffect;

		private VertexBuffer layerBuffer;
		private Matrix worldMatrix;

		/// <summary>
		/// Cached parameters of colorCorrectionEffect, set once per generated chamber in Generate.
		/// </summary>
		private EffectParameter hueParam;
		private EffectParameter saturationParam;
		private EffectParameter valueParam;
		/// <summary>
		/// Cached parameters of layerEffect, passed to DrawLayer by Draw.
		/// </summary>
		private EffectParameter textureParam;
		private EffectParameter matrixParam;
		private EffectParameter offsetParam;

		/// <summary>
		/// The matching parameters of lightMaskEffect plus its ambient color, used by
		/// DrawLightMask.
		/// </summary>
		private EffectParameter maskColorParam;
		private EffectParameter maskTextureParam;
		private EffectParameter maskMatrixParam;
		private EffectParameter maskOffsetParam;

		private Vector3 zeroTranslation;

		// Collision and tile data
		public readonly int bucketsW;
		/// <summary>
		/// bucketsW and bucketsH are half the tile size on each axis, rounded with Math.Round,
		/// which rounds midpoints to even. Width 7 gives 3.5 → 4, while width 5 gives 2.5 → 2.
		/// </summary>
		public readonly int bucketsH;

		/// <summary>
		/// Row-major bucket grid of bucketsW * bucketsH entries. It is allocated and filled only
		/// for foreground layers and is null for background layers.
		/// </summary>
		private CollisionBucket[] buckets;
		/// <summary>
		/// One entry per tile, row-major at index y * Width + x. Each entry is created in the
		/// constructor and afterwards only changed in place.
		/// </summary>
		private readonly LayerTileData[] tiles;
		private readonly Stopwatch generatorStopwatch = new Stopwatch();

		/// <summary>
		/// Cells of the prepared chamber, row-major with textureCols per row. While this is null,
		/// queuing and drawing return early.
		/// </summary>
		private RenderTarget2D[] textures;

		/// <summary>
		/// Per-pixel collision mask of the prepared chamber, row-major with collisionWidth bytes
		/// per row. GenerateCollisionMask writes 0 or 1 into it, and GetPixelCollision reads it.
		/// </summary>
		private byte[] collisionMask;
		/// <summary>
		/// Physics-layer GIDs from data[0]. RebuildCollisionBuckets reads them again to rebuild
		/// walls.
		/// </summary>
		private readonly uint[] physicsData;

		private int textureCols;
		private int textureRows;

		private int collisionWidth;
		private int collisionHeight;
		private readonly GameSystem game;

		/// <summary>
		/// One data/result pair per pool thread. Each queued job gets its own pair, and a pair is
		/// reused only after FlushTaskBatch has waited for every job.
		/// </summary>
		private readonly GeneratorThreadData[] generatorData;
		private readonly GeneratorThreadResult[] generatorResults;

		// For optimizations
		private readonly Layer occlusionLayer;

		#region Properties

		public bool IsForeground
		{
			get { return isForeground; }
		}

		public Rectangle TotalArea
		{
			get { return totalArea; }
		}

		#endregion Properties

		#region Initialization

		/// <summary>
		/// data[0] holds the physics GIDs, and data[1], when present, a detail layer of the same
		/// size. Order matters here: tileSet must be set before PrepareEffect reads its texture,
		/// and tiles, the bucket sizes, physicsData and isForeground must all be set before
		/// PrepareBuckets reads them from worker threads.
		/// </summary>
		public Layer(GameSystem system, SpriteBatch spriteBatch, PixelBatch pixelBatch, TileSet tileSet,
			Rectangle totalArea, uint[][] data, bool isForeground, Layer occlusionLayer = null)
		{
			this.graphicsDevice = system.Engine.GraphicsDevice;
			this.screen = system.Engine.Screen;
			this.game = system;
			this.tileSet = tileSet;
			// Location is zeroed on this copy, and totalArea is assigned nowhere else. Every
			// offset later taken from totalArea.Location is therefore (0, 0), and positions are
			// layer-local pixels.
			totalArea.Location = Point.Zero;
			this.totalArea = totalArea;
			this.spriteBatch = spriteBatch;
			this.pixelBatch = pixelBatch;
			this.occlusionLayer = occlusionLayer;
			this.worldMatrix = screen.OrthographicMatrix;
			EngineMath.GLHalfTexelOffset(ref worldMatrix);
			this.zeroTranslation = worldMatrix.Translation;

			this.PrepareEffect(system);
			this.PrepareBuffer();

			count = totalArea.Width * totalArea.Height;

			tiles = new LayerTileData[count];

			for (int i = 0; i < count; i++)
			{
				tiles[i] = new LayerTileData();
			}

			physicsData = data[0];
			// The detail layer is optional; PrepareBuckets reads a null array as detail 0 for
			// every tile.
			uint[] dataDetails = data.Length > 1 ? data[1] : null;
			bucketsW = (int)Math.Round(totalArea.Width / 2.0);
			bucketsH = (int)Math.Round(totalArea.Height / 2.0);

			this.isForeground = isForeground;

			PrepareBuckets(physicsData, dataDetails);

			graphicsDevice.SetRenderTarget(null);

			// One slot per pool thread, because Generate flushes as soon as poolSize jobs are in
			// flight.
			int threads = game.Engine.threadPool.poolSize;

			generatorData = new GeneratorThreadData[threads];
			generatorResults = new GeneratorThreadResult[threads];

			gibsEffect = system.Engine.Content.Load<Effect>("Effects/Objects/Gibs");

			for (int i = 0; i < threads; i++)
			{
				GeneratorThreadResult result = new GeneratorThreadResult();
				// Every buffer holds a full cell of textureSize * textureSize colors, but a job
				// fills only the first subRect.Width * subRect.Height entries.
				result.textureData = new Color[textureSize * textureSize];
				generatorResults[i] = result;

				var d = new GeneratorThreadData();
				for (int j = 0; j < tilesPerTexture; j++)
				{
					d.state[j] = new LookGenerator.GeneratorState();
				}

				generatorData[i] = d;
			}
		}

		#endregion Initialization

		#region Lightest

		/// <summary>
		/// Gives each tile a signed shading value in solidDistance from four sweeps: left to right
		/// and back along each row, then down and up along each column. A run is a stretch of tiles
		/// whose occlusion is all zero or all non-zero. The value restarts at 0 at each run
		/// boundary and at the layer edge. Zero-occlusion tiles fall by 1 per step; other tiles
		/// rise by occlusion / 1024 times GetDistanceWeight per step.
		/// </summary>
		private void ComputeDistances()
		{
			int i = 0;


			// Run state is never reset between rows or sweeps. A sweep's first tile restarts the
			// count only if its state differs from the last tile seen.
			bool isFirstSolid = false;

			float inv255 = 1.0f / 1024;

			for (int y = 0; y < totalArea.Height; y++)
			{
				float s = 0;
				for (int x = 0; x < totalArea.Width; x++)
				{
					var tile = tiles[i + x];

					bool isTileSolid = tile.occlusion == 0;
					if (isFirstSolid != isTileSolid)
					{
						s = 0;
						isFirstSolid = isTileSolid;
					}

					// Forward step. For a row of three zero-occlusion tiles this gives -1, -2, -3.
					if (tile.occlusion == 0)
					{
						s -= 1;
					}
					else
					{
						float onweight = tile.occlusion * inv255 * GetDistanceWeight(tile);
						s = (s + (onweight));
					}

					tile.solidDistance = s;
				}

				// The backward sweep keeps, for each tile, the value from whichever side is nearer
				// a run boundary: Max for the negative runs, Min for the positive ones. The zero
				// row above becomes -1, -2, -1. Three tiles of occlusion 255 with weight 1 step by
				// about 0.249: forward gives 0.249, 0.498, 0.747, and backward gives 0.249, 0.498,
				// 0.249.
				s = 0;
				for (int x = totalArea.Width - 1; x >= 0; x--)
				{
					var tile = tiles[i + x];


					bool isTileSolid = tile.occlusion == 0;
					if (isFirstSolid != isTileSolid)
					{
						s = 0f;
						isFirstSolid = isTileSolid;
					}

					if (tile.occlusion == 0)
					{
						s = Math.Max(tile.solidDistance, s - 1);
						tile.solidDistance = s;
					}
					else
					{
						float onweight = tile.occlusion * inv255 * GetDistanceWeight(tile);
						s = Math.Min(tile.solidDistance, s + (onweight));
						tile.solidDistance = s;
					}
				}

				i += totalArea.Width;
			}

			// Column sweeps fold into the row result with the same Max or Min. Each tile ends with
			// the value of its nearest boundary along either axis.
			for (int x = 0; x < totalArea.Width; x++)
			{
				float s = 0;


				i = x;
				for (int y = 0; y < totalArea.Height; y++)
				{
					var tile = tiles[i];


					bool isTileSolid = tile.occlusion == 0;
					if (isFirstSolid != isTileSolid)
					{
						s = 0f;
						isFirstSolid = isTileSolid;
					}

					if (tile.occlusion == 0)
					{
						s = Math.Max(tile.solidDistance, s - 1);
						tile.solidDistance = s;
					}
					else
					{
						float onweight = tile.occlusion * inv255 * GetDistanceWeight(tile);
						s = Math.Min(tile.solidDistance, s + (onweight));
						tile.solidDistance = s;
					}

					i += totalArea.Width;
				}

				s = 0;
				i = x + (totalArea.Height - 1) * totalArea.Width;
				for (int y = totalArea.Height - 1; y >= 0; y--)
				{
					var tile = tiles[i];

					bool isTileSolid = tile.occlusion == 0;
					if (isFirstSolid != isTileSolid)
					{
						s = 0f;
						isFirstSolid = isTileSolid;
					}

					if (tile.occlusion == 0)
					{
						s = Math.Max(tile.solidDistance, s - 1);
						tile.solidDistance = s;
					}
					else
					{
						float onweight = tile.occlusion * inv255 * GetDistanceWeight(tile);
						s = Math.Min(tile.solidDistance, s + (onweight));
						tile.solidDistance = s;
					}

					i -= totalArea.Width;
				}
			}
		}

		/// <summary>
		/// Used instead of ComputeDistances for non-foreground layers. It copies the other layer's
		/// occlusion, divided by 32 and capped at 1, into solidDistance: occlusion 16 gives 0.5,
		/// and anything from 32 up gives 1. Tiles are paired by index, so l must have the same
		/// width and height.
		/// </summary>
		private void OccludeByLayer(Layer l)
		{
			int i = 0;
			for (int y = 0; y < totalArea.Height; y++)
			{
				for (int x = 0; x < totalArea.Width; x++)
				{
					var tile = l.tiles[i + x];
					tiles[i + x].solidDistance = Math.Min(1, tile.occlusion / (32f));
				}

				i += totalArea.Width;
			}
		}

		/// <summary>
		/// Per-step weight used in the distance sweeps. Types at or above GROUND_FILTH_5 with no
		/// collision mask weigh 1.8; otherwise a tile with an overlay weighs 1.5 and a plain tile
		/// weighs 1.
		/// </summary>
		private static float GetDistanceWeight(LayerTileData data)
		{
			if (data.typeInt >= (int)TileType.GROUND_FILTH_5 && data.mask == 0)
			{
				return 1.8f;
			}
			else
			{
				if (data.overlayTypeInt == 0)
				{
					return 1f;
				}
				else
				{
					return 1.5f;
				}
			}
		}

		#endregion Lightest

		#region Generator

		/// <summary>
		/// Disposes only the vertex buffer. The render targets come from the ChamberTextureGraphics
		/// handed to PrepareChamber and are not disposed here.
		/// </summary>
		protected override void DisposeManaged()
		{
			layerBuffer.Dispose();
		}

		/// <summary>
		/// Fills the prepared chamber's cells. It sets the color correction, computes tile shading,
		/// rebuilds the collision mask, queues one GeneratePart job per non-empty cell with
		/// per-thread buffers, and uploads finished batches. All graphics-device work stays on the
		/// calling thread.
		/// </summary>
		private void Generate(bool computeInnerShadow, LookGenerator generator, Chamber chamber)
		{
			var offset = chamber.tileAdjustedOffset;
			var size = chamber.tileAdjustedSize;

			//Get the bounds for the texture to generate
			Rectangle totalChamberRect = new Rectangle(0, 0, size.X, size.Y);

			// Hue is given in degrees and passed on as a fraction of a turn, so 180 becomes 0.5.
			hueParam.SetValue(generator.Config.hue / 360.0f);
			saturationParam.SetValue(generator.Config.saturation);
			valueParam.SetValue(generator.Config.value);

			generatorStopwatch.Restart();

			// The caller passes isForeground here. The else branch reads occlusionLayer, so a
			// non-foreground layer needs one before its first chamber is generated.
			if (computeInnerShadow)
			{
				ComputeDistances();
			}
			else
			{
				OccludeByLayer(occlusionLayer);
			}

			// This relies on PrepareChamber having already set collisionMask, its size and
			// currentChamberOffset. The jobs below read the finished mask.
			GenerateCollisionMask();

			// Build texture array
			int threadIndex = 0;
			// Cells needed for the chamber size, capped by the grid. A chamber 600 wide gives (600
			// >> 8) + 1 = 3 columns.
			int colsToDraw = Math.Min(textureCols, (size.X >> textureBits) + 1);
			int rowsToDraw = Math.Min(textureRows, (size.Y >> textureBits) + 1);

			GraphicsDevice gd = game.Engine.GraphicsDevice;

			for (int y = 0; y < rowsToDraw; y++)
			{
				for (int x = 0; x < colsToDraw; x++)
				{
					var textureBounds = new Rectangle(x << textureBits, y << textureBits, textureSize, textureSize);

					// The part of the chamber inside this cell, moved into cell-local coordinates.
					// For width 600 and column 2 the cell spans 512..768, giving subRect x 0,
					// width 88. At width exactly 512, column 2 has width 0 and is skipped below.
					var subRect = totalChamberRect.GetIntersection(textureBounds);
					subRect.Location -= textureBounds.Location;

					if (subRect.Width == 0 || subRect.Height == 0)
						continue;

					var data = generatorData[threadIndex];

					data.collisionMask = collisionMask;
					data.textureData = generatorResults[threadIndex].textureData;
					data.generator = generator;
					data.subRect = subRect;
					data.collisionWidth = collisionWidth;
					data.collisionHeight = collisionHeight;
					data.pixelOffset = chamber.tileAdjustedOffset;

					data.textureX = x;
					data.textureY = y;

					generator.GenerateThreadRandom(x, y, data.randoms);
					int textureIndex = x + y * textureCols;

					// The cell is cleared here on the calling thread. The job writes only to its
					// CPU buffer.
					gd.SetRenderTarget(textures[textureIndex]);
					gd.Clear(Color.Transparent);
					gd.SetRenderTarget(null);

					game.Engine.threadPool.AsyncDo(GeneratePartAction, data);

					generatorResults[threadIndex].texture = textures[textureIndex];
					generatorResults[threadIndex++].textureBounds = subRect;
					// Once every thread has a job, the batch is flushed. This waits for and
					// uploads all results before slot 0 is reused.
					if (threadIndex == game.Engine.threadPool.poolSize)
					{
						FlushTaskBatch(ref threadIndex, generatorResults);
					}
				}
			}

			// Uploads the last, partial batch. When threadIndex is already 0 it only waits.
			FlushTaskBatch(ref threadIndex, generatorResults);

			Out.Log("Layer generated in:", generatorStopwatch.Elapsed.TotalSeconds, "s,",
				game.Engine.threadPool.poolSize, "threads.");


			System.GC.Collect();
		}

		/// <summary>
		/// Waits for all queued jobs, uploads the first currentTask results in slot order, unbinds
		/// the render target and resets the counter to 0 for the next batch.
		/// </summary>
		private void FlushTaskBatch(ref int currentTask, GeneratorThreadResult[] results)
		{
			game.Engine.threadPool.WaitForAll();
			for (int threadTask = 0; threadTask < currentTask; threadTask++)
			{
				FlushResult(results[threadTask]);
			}

			game.Engine.GraphicsDevice.SetRenderTarget(null);

			currentTask = 0;
		}

		/// <summary>
		/// Uploads one job's pixels into a pooled intermediate texture, then draws that texture
		/// across the whole cell through colorCorrectionEffect. This applies the hue, saturation
		/// and value set in Generate.
		/// </summary>
		private void FlushResult(GeneratorThreadResult r)
		{
			var tex = game.Engine.IntermediateTexturePool.Get();

			game.Engine.GraphicsDevice.SetRenderTarget(null);
			// Rows are packed with a stride of the bounds' width, matching GeneratePart's layout,
			// so the element count is Width * Height.
			tex.SetData(0, 0, r.textureBounds, r.textureData, 0, r.textureBounds.Width * r.textureBounds.Height);
			game.Engine.GraphicsDevice.SetRenderTarget(r.texture);
			game.Engine.GraphicsDevice.Clear(Color.Transparent);

			spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, colorCorrectionEffect);
			spriteBatch.Draw(tex, new Rectangle(0, 0, textureSize, textureSize), Color.White);
			spriteBatch.End();
		}


		/// <summary>
		/// Cached delegate, so queuing a job does not convert the method group to a new delegate
		/// each time.
		/// </summary>
		private static readonly Action<object> GeneratePartAction = GeneratePart;

		/// <summary>
		/// Runs on a pool thread and writes only its own buffers. It walks the cell's tiles one
		/// tile row at a time. For each row it first fills one GeneratorState per tile, then has
		/// PixelGenerator write that tile row's pixels, line by line, into the packed textureData.
		/// </summary>
		private static void GeneratePart(object obj)
		{
			var param = (GeneratorThreadData)obj;

			int textureStartX = param.textureX << textureBits;
			int textureStartY = param.textureY << textureBits;

			Point chamberOffset = param.pixelOffset;
			// Pixel range in chamber coordinates. Its maximum is inclusive and clamped to the mask
			// size. For textureX 1 and subRect (0, 0, 88, 256): minX = 256, maxX =
			// min(collisionWidth, 343).
			int minX = Math.Max(0, param.subRect.Left + textureStartX);
			int minY = Math.Max(0, param.subRect.Top + textureStartY);

			int maxX = Math.Min(param.collisionWidth, param.subRect.Right + textureStartX - 1);
			int maxY = Math.Min(param.collisionHeight, param.subRect.Bottom + textureStartY - 1);

			// The same range converted to chamber tile indices.
			int tMinX = Math.Max(minX, textureStartX + param.subRect.Left) >> Level.tileSizeBits;
			int tMaxX = Math.Min(maxX, textureStartX + param.subRect.Right) >> Level.tileSizeBits;
			int tMinY = Math.Max(minY, textureStartY + param.subRect.Top) >> Level.tileSizeBits;
			int tMaxY = Math.Min(maxY, textureStartY + param.subRect.Bottom) >> Level.tileSizeBits;

			// Chamber offset in tiles. TileGenerator gets layer tile coordinates, while the pixel
			// loops stay chamber-local.
			Point t = new Point(chamberOffset.X >> Level.tileSizeBits, chamberOffset.Y >> Level.tileSizeBits);

			for (int ty = tMinY; ty <= tMaxY; ty++)
			{
				for (int tx = tMinX; tx <= tMaxX; tx++)
				{
					// Slots are indexed from tMinX, so one tile row may hold at most
					// tilesPerTexture tiles.
					var state = param.state[tx - tMinX];
					state.Clear();

					param.generator.TileGenerator(tx + t.X, ty + t.Y, state, param.randoms, true);
				}

				int areaX = tMinX << Level.tileSizeBits;
				int areaY = ty << Level.tileSizeBits;

				int maxAreaX = (tMaxX + 1) << Level.tileSizeBits;

				int xx = Math.Max(minX, textureStartX);
				int yy = Math.Max(minY, textureStartY);

				int startX = Math.Max(minX, areaX);

				int endX = Math.Min(maxX, maxAreaX - 1);
				int startY = Math.Max(minY, areaY);
				int endY = Math.Min(maxY, areaY + Level.tileSizeInt - 1);

				int width = endX - startX;
				int gap = param.subRect.Width;
				// Position in the packed buffer. Column startX - xx and row startY - yy, with a
				// row stride of subRect.Width.
				int index = startX - xx + (startY - yy) * gap;
				// Position of the same pixel in the row-major collision mask. It advances by
				// collisionWidth per line, while index advances by gap.
				int maskIndex = startY * param.collisionWidth + startX;
				for (int yyy = startY; yyy <= endY; yyy++)
				{
					param.generator.PixelGenerator(param.textureData, param.collisionMask, startX, yyy, width, index,
						maskIndex, chamberOffset, param.state, true);
					maskIndex += param.collisionWidth;
					index += gap;
				}
			}
		}

		/// <summary>
		/// Rebuilds the prepared chamber's mask. Each chamber pixel is moved into layer space with
		/// the chamber offset, and its tile's own pixel mask is sampled. Pixels outside the layer,
		/// on unoccupied tiles or on tiles without a mask get 0.
		/// </summary>
		private void GenerateCollisionMask()
		{
			int k = 0;
			for (int y = 0; y < collisionHeight; y++)
			{
				for (int x = 0; x < collisionWidth; x++)
				{
					int xx = x + currentChamberOffset.X;
					int yy = y + currentChamberOffset.Y;
					int tX = xx >> Level.tileSizeBits;
					int tY = yy >> Level.tileSizeBits;
					collisionMask[k] = 0;

					if (GetTileFromTilePosition(tX, tY, out LayerTileData tileData))
					{
						if (tileData.isOccupied && tileData.pixelCollisionMask != null)
						{
							int pxx = xx - (tX << Level.tileSizeBits);
							int pyy = yy - (tY << Level.tileSizeBits);

							// Tile masks are square and row-major with one tile width per row, so
							// tile-local pixel (px, py) is at px + (py << tileSizeBits).
							collisionMask[k] = (byte)(tileData.pixelCollisionMask[pxx + (pyy << Level.tileSizeBits)] ? 1 : 0);
						}
					}

					k++;
				}
			}
		}

		/// <summary>
		/// Loads the three effects and caches their parameters by name. The parameter names must
		/// exist in the effect files; an indexer miss yields null.
		/// </summary>
		private void PrepareEffect(GameSystem system)
		{
			float inv16w = 1.0f / (tileSet.texture.Width / (float)Level.tileSizeInt);
			float inv16h = 1.0f / (tileSet.texture.Height / (float)Level.tileSizeInt);

			layerEffect = system.Engine.Content.Load<Effect>("Effects/LevelLayer");
			colorCorrectionEffect = system.Engine.Content.Load<Effect>("Effects/LevelLayerColorCorrection");

			hueParam = colorCorrectionEffect.Parameters["Hue"];
			saturationParam = colorCorrectionEffect.Parameters["Saturation"];
			valueParam = colorCorrectionEffect.Parameters["Value"];

			lightMaskEffect = system.Engine.Content.Load<Effect>("Effects/LevelLayerLightMask");

			textureParam = layerEffect.GetTextureParameter("Texture");
			matrixParam = layerEffect.Parameters["WorldViewProjection"];
			offsetParam = layerEffect.Parameters["Offset"];

			maskTextureParam = lightMaskEffect.GetTextureParameter("Texture");
			maskMatrixParam = lightMaskEffect.Parameters["WorldViewProjection"];
			maskOffsetParam = lightMaskEffect.Parameters["Offset"];
			maskColorParam = lightMaskEffect.Parameters["AmbientColor"];
		}

		/// <summary>
		/// Builds one cell-sized quad as two triangles with texture coordinates 0 to 1. DrawLayer
		/// draws this same quad for every visible cell and moves it with the Offset parameter.
		/// </summary>
		private void PrepareBuffer()
		{
			layerBuffer = new VertexBuffer(graphicsDevice, VertexPositionTexture.VertexDeclaration, 6, 0);

			Vector3 noTranslation = Vector3.Zero;
			VertexPositionTexture[] vertices = new VertexPositionTexture[6];
			vertices[0] = new VertexPositionTexture(new Vector3(0, 0, 0) + noTranslation, new Vector2(0, 0));
			vertices[1] = new VertexPositionTexture(new Vector3(textureSize, 0, 0) + noTranslation, new Vector2(1, 0));
			vertices[2] = new VertexPositionTexture(new Vector3(0, textureSize, 0) + noTranslation, new Vector2(0, 1));
			vertices[3] = new VertexPositionTexture(new Vector3(textureSize, 0, 0) + noTranslation, new Vector2(1, 0));
			vertices[4] = new VertexPositionTexture(new Vector3(textureSize, textureSize, 0) + noTranslation, new Vector2(1, 1));
			vertices[5] = new VertexPositionTexture(new Vector3(0, textureSize, 0) + noTranslation, new Vector2(0, 1));

			layerBuffer.SetData(vertices);
		}

		#endregion Generator

		#region Graphics

		/// <summary>
		/// Queues the sprite's source rectangle at scale 1. Nothing reaches the cells until
		/// DrawPendingSpritesOnLayer runs.
		/// </summary>
		public void DrawSprite(Sprite sprite, Vector2 position, Color color, SpriteLayerDrawMode mode = SpriteLayerDrawMode.NORMAL)
		{
			var spriteRect = sprite.Rect;

			DrawTexture(sprite.Texture, position,
				new Rectangle((int)spriteRect.position.X, (int)spriteRect.position.Y, (int)spriteRect.size.X, (int)spriteRect.size.Y),
				1.0f, 1.0f, color, mode);
		}

		/// <summary>
		/// Same as above with one scale for both axes.
		/// </summary>
		public void DrawSprite(Sprite sprite, Vector2 position, float scale, Color color,
			SpriteLayerDrawMode mode = SpriteLayerDrawMode.NORMAL)
		{
			var spriteRect = sprite.Rect;

			DrawTexture(sprite.Texture, position,
				new Rectangle((int)spriteRect.position.X, (int)spriteRect.position.Y, (int)spriteRect.size.X, (int)spriteRect.size.Y),
				scale, scale, color, mode);
		}

		/// <summary>
		/// Queues one piece for each cell that the position and source size overlap; nothing is
		/// drawn yet. Returns without queuing while no chamber textures are set. The piece keeps
		/// the layer position so the bake step can sample the collision mask there.
		/// </summary>
		public void DrawTexture(
			Texture2D texture,
			Vector2 position,
			Rectangle srcRect,
			float scaleX,
			float scaleY,
			Color color,
			SpriteLayerDrawMode mode,
			bool multiply = true
		)
		{
			if (textures == null)
				return;

			// Cells overlapped by the unscaled size. With zero chamber offset, a 32-wide sprite at
			// x 300 touches only column 1, while at x 240 it spans columns 0 and 1.
			GetTexturesSpan(
				new Rectangle((int)position.X, (int)position.Y, srcRect.Width, srcRect.Height),
				out int minX,
				out int minY,
				out int maxX,
				out int maxY
			);

			for (int y = minY; y <= maxY; y++)
			{
				for (int x = minX; x <= maxX; x++)
				{
					int index = x + y * textureCols;

					// Scale changes only the destination size. If w or h truncates to 0, nothing
					// is queued.
					int w = (int)(srcRect.Width * scaleX);
					int h = (int)(srcRect.Height * scaleY);

					if (w == 0 || h == 0)
						continue;

					// Once the cap is reached, the rest of this call and any later calls are
					// dropped until the queue is baked.
					if (spritesToDraw.Count >= maxSpritesDrawnInOneFrame)
						return;

					spritesToDraw.Add(new SpriteToDraw
					{
						absolutePosition = position,

						srcRectangle = srcRect,
						dstRectangle = new Rectangle(
							(int)position.X - (x << textureBits) - currentChamberOffset.X,
							(int)position.Y - (y << textureBits) - currentChamberOffset.Y,
							w, h
						),


						texture = texture,

						color = color,
						mode = mode,


						textureIndex = index,
						chamberID = currentChamberID,

						multiply = multiply
					});
				}
			}
		}

		/// <summary>
		/// Turns a layer-pixel rectangle into the inclusive range of chamber cells it touches,
		/// clamped to the grid. Shifting floors negative values, which the lower clamp then raises
		/// to 0.
		/// </summary>
		private void GetTexturesSpan(Rectangle rect, out int minX, out int minY, out int maxX, out int maxY)
		{
			int chamberX = currentChamberOffset.X;
			int chamberY = currentChamberOffset.Y;

			minX = Math.Max(0, (rect.Left - chamberX) >> textureBits);
			minY = Math.Max(0, (rect.Top - chamberY) >> textureBits);
			maxX = Math.Min(textureCols - 1, (rect.Right - chamberX) >> textureBits);
			maxY = Math.Min(textureRows - 1, (rect.Bottom - chamberY) >> textureBits);
		}

		/// <summary>
		/// Turns the tile into a fully occluded, occupied tile of type OCCLUSION after clearing its
		/// other data. Only the tile data changes; cells and the collision mask are updated by
		/// ClearTextureAtTiles and ClearCollisionMaskAtIndex.
		/// </summary>
		public void RemoveTile(int tileIndex)
		{
			var tile = tiles[tileIndex];
			tile.Clear();

			tile.typeInt = (int)TileType.OCCLUSION;

			tile.isOccupied = true;
			tile.occlusion = 255;
		}

		/// <summary>
		/// Erases tile strips from the prepared cells by drawing clearTexture with the
		/// maskDestruction blend. Strips are split per cell like queued sprites, then sorted by
		/// cell so each render target is bound once per run.
		/// </summary>
		public void ClearTextureAtTiles(Texture2D clearTexture, List<Level.TileToRemove> tilesToRemove)
		{
			tileTexturesToRemove.Clear();

			for (int k = 0, c = tilesToRemove.Count; k < c; k++)
			{
				var tile = tilesToRemove[k];

				int x = tile.x << Level.tileSizeBits;
				int y = tile.y << Level.tileSizeBits;
				int width = tile.width << Level.tileSizeBits;


				this.GetTexturesSpan(
					new Rectangle(x, y, tile.width << Level.tileSizeBits, Level.tileSizeInt),
					out int minX,
					out int minY,
					out int maxX,
					out int maxY
				);

				for (int ty = minY; ty <= minY; ty++)
				{
					for (int tx = minX; tx <= maxX; tx++)
					{
						int index = tx + ty * textureCols;

						tileTexturesToRemove.Add(new TileTextureToRemove
						{
							position = new Point(
								x - (tx << textureBits) - currentChamberOffset.X,
								y - (ty << textureBits) - currentChamberOffset.Y
							),
							width = width,
							textureIndex = index
						});
					}
				}
			}

			// Sorting groups equal cell indices together, so the loop below switches target only
			// when the index changes.
			tileTexturesToRemove.Sort(TileTextureToRemove.comparison);

			bool beganDrawing = false;
			int lastTexture = -1;

			for (int k = 0, c = tileTexturesToRemove.Count; k < c; k++)
			{
				var r = tileTexturesToRemove[k];
				if (lastTexture != r.textureIndex)
				{
					if (beganDrawing)
						spriteBatch.End();

					lastTexture = r.textureIndex;
					// One target and one batch per cell. With maskDestruction, the written alpha
					// is the smaller of the clear texture's alpha and the cell's.
					graphicsDevice.SetRenderTarget(textures[lastTexture]);
					spriteBatch.Begin(SpriteSortMode.Deferred,
						SpriteToDraw.maskDestruction,
						SamplerState.PointClamp,
						DepthStencilState.None, null, null
					);
					beganDrawing = true;
				}

				spriteBatch.Draw(clearTexture, new Rectangle(r.position.X, r.position.Y, r.width, Level.tileSizeInt), Color.White);
			}

			if (beganDrawing)
			{
				spriteBatch.End();
			}

			graphicsDevice.SetRenderTarget(null);
			tileTexturesToRemove.Clear();
		}

		/// <summary>
		/// Zeroes a 16 by 16 block of the mask whose top-left byte is startIndex, stepping one mask
		/// row per line. All 16 rows must lie inside the mask.
		/// </summary>
		public void ClearCollisionMaskAtIndex(int startIndex)
		{
			for (int i = 0; i < 16; i++)
			{
				Array.Clear(collisionMask, startIndex, 16);
				startIndex += collisionWidth;
			}
		}

		/// <summary>
		/// Draws the prepared cells with layerEffect. Background layers then add the camera
		/// chamber's decals on top.
		/// </summary>
		public void Draw(Camera camera)
		{
			var tech = layerEffect.CurrentTechnique;
			Point cameraPosition = camera.DisplayPosition;

			graphicsDevice.DepthStencilState = DepthStencilState.None;
			DrawLayer(camera, tech, cameraPosition, matrixParam, offsetParam, textureParam);

			if (!isForeground)
			{
				DrawChamberDecals(game.Engine.Batches, camera);
			}
		}

		/// <summary>
		/// Draws the same cells through lightMaskEffect after setting its ambient color.
		/// </summary>
		public void DrawLightMask(Camera camera, Color ambient)
		{
			var tech = lightMaskEffect.CurrentTechnique;
			Point cameraPosition = camera.DisplayPosition;

			maskColorParam.SetValue(ambient.ToVector3());
			graphicsDevice.DepthStencilState = DepthStencilState.None;
			DrawLayer(camera, tech, cameraPosition, maskMatrixParam, maskOffsetParam, maskTextureParam);
		}

		/// <summary>
		/// Draws each cell overlapping the camera as the shared quad: the cell texture and offset
		/// are set, then two triangles are drawn per effect pass. Returns early without chamber
		/// textures.
		/// </summary>
		private void DrawLayer(Camera camera, EffectTechnique tech, Point cameraPosition,
			EffectParameter matrixParam, EffectParameter offsetParam, EffectParameter textureParam)
		{
			if (textures == null)
				return;

			// The layer's cells are drawn only while the debugLevelLayersEnabled setting is on.
			if (!game.Engine.Settings.debugLevelLayersEnabled.Value)
				return;

			graphicsDevice.RasterizerState = rasterizerState;
			graphicsDevice.BlendState = BlendState.AlphaBlend;
			graphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			graphicsDevice.SamplerStates[1] = SamplerState.PointClamp;

			GetTexturesSpan(camera.BoundsWithinChamber, out var minX, out var minY, out var maxX, out var maxY);

			graphicsDevice.ScissorRectangle = camera.Viewport;

			graphicsDevice.SetVertexBuffer(layerBuffer);
			graphicsDevice.Indices = null;

			// Screen-pixel projection with y pointing down: (0, 0) is the top-left corner and
			// (PixelWidth, PixelHeight) the bottom-right.
			Matrix proj = Matrix.CreateOrthographicOffCenter(0, screen.PixelWidth, screen.PixelHeight, 0, -1, 1);

			matrixParam.SetValue(proj);
			for (int y = minY; y <= maxY; y++)
			{
				for (int x = minX; x <= maxX; x++)
				{
					// Per-cell offset: the camera position minus the cell's origin and the chamber
					// offset, the same chamber-local mapping used when queuing sprites.
					float baseX = cameraPosition.X - (x << textureBits) - currentChamberOffset.X;
					float baseY = cameraPosition.Y - (y << textureBits) - currentChamberOffset.Y;

					offsetParam.SetValue(new Vector2(baseX, baseY));

					textureParam.SetValue(textures[x + y * textureCols]);

					for (int p = 0; p < tech.Passes.Count; p++)
					{
						tech.Passes[p].Apply();
						graphicsDevice.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
					}
				}
			}

			graphicsDevice.SetVertexBuffer(null);
		}

		/// <summary>
		/// Draws the camera chamber's loaded decals that are visible, as quads with additive
		/// blending. Blending is set back to AlphaBlend afterwards. Nothing is drawn or changed
		/// when the chamber has no decals.
		/// </summary>
		private void DrawChamberDecals(BatchManager batches, Camera camera)
		{
			var chamber = camera.CurrentChamber;
			if (chamber == null)
				return;

			int decalCount = chamber.decals.Count;

			if (decalCount > 0)
			{
				game.Engine.GraphicsDevice.BlendState = BlendState.Additive;
				batches.BeginFastSprite();

				for (int i = 0, c = chamber.decals.Count; i < c; i++)
				{
					var decal = chamber.decals[i];
					var sprite = decal.loadedSprite;
					if (sprite == null)
						continue;

					if (!this.game.Camera.IsVisible(decal.aabb))
						continue;

					sprite.DrawQuad(decal.a, decal.b, decal.c, decal.d, decal.color);
				}

				batches.EndFastSprite();

				game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
			}
		}

		/// <summary>
		/// Debug overlay for foreground layers. It draws each static wall overlapping the camera
		/// (yellow for LEVEL_BLOCK walls, blue-violet otherwise) with a red 6-pixel normal from its
		/// midpoint. Each bucket edge inside the view gets a 12-pixel normal, cyan if convex and
		/// magenta otherwise.
		/// </summary>
		private void DrawColliders()
		{
			if (!isForeground)
				return;

			var batches = game.Engine.Batches;
			Rectangle bounds = game.Camera.BoundsWithinChamber;

			batches.BeginPixel();
			var pixels = batches.pixelBatch;
			batches.layers.BeginLayer(BatchLayer.FOREGROUND_3);

			// Tile range covering the camera bounds, inclusive on both ends. Each tile's position
			// is mapped to its bucket.
			int minX = bounds.X >> Level.tileSizeBits;
			int minY = bounds.Y >> Level.tileSizeBits;
			int maxX = minX + (bounds.Width >> Level.tileSizeBits);
			int maxY = minY + (bounds.Height >> Level.tileSizeBits);

			for (int y = minY; y <= maxY; y++)
			{
				for (int x = minX; x <= maxX; x++)
				{
					var bucket = GetBucketFromPosition(x << Level.tileSizeBits, y << Level.tileSizeBits);
					if (bucket == null)
						continue;

					for (int k = 0, c = bucket.staticWalls.Count; k < c; k++)
					{
						var wall = bucket.staticWalls[k];
						if (!wall.AABB.Overlaps(bounds))
							continue;

						Vector2 center = (wall.Start + wall.End) / 2f;
						Color wallColor = (wall.mask & CollisionMask.LEVEL_BLOCK) != 0 ? Color.Yellow : Color.BlueViolet;
						pixels.PutLine(wall.Start, wall.End, wallColor);
						pixels.PutLine(center, center + wall.Normal * 6f, Color.Red);
					}

					for (int k = 0, c = bucket.edges.Count; k < c; k++)
					{
						var edge = bucket.edges[k];
						if (bounds.Contains(edge.leftSidePosition))
						{
							pixels.PutLine(edge.leftSidePosition, edge.leftSidePosition + edge.normal * 12f,
								edge.isConvex ? Color.Cyan : Color.Magenta);
						}
					}
				}
			}

			batches.layers.EndLayer();
			batches.EndPixel();
		}

		/// <summary>
		/// Adds to the tile's filth counter while it is below 16. At 16 or more, the counter
		/// restarts at amount and the tile takes filthType as its material. A counter of 15 plus 3
		/// gives 18; the next call sets it to amount and changes the material. Positions outside
		/// the layer do nothing.
		/// </summary>
		public void AddFilth(Vector2 position, MaterialType filthType, int amount = 1)
		{
			if (GetTileFromPosition(position, out var tile, out _, out _))
			{
				if (tile.filthCounter < 16)
				{
					tile.filthCounter += amount;
				}
				else
				{
					tile.filthCounter = amount;
					tile.material = filthType;
				}
			}
		}

		/// <summary>
		/// Bakes the queued pieces into the prepared cells and empties the queue. Pieces from other
		/// chambers, or with a missing or disposed cell or source texture, are skipped. A new batch
		/// on a new render target starts whenever the cell or the draw mode changes, and the mode
		/// picks the blend state from maskModes.
		/// </summary>
		public void DrawPendingSpritesOnLayer()
		{
			if (spritesToDraw.Count == 0)
				return;

			int lastDrawnTexture = -1;
			bool beganDrawing = false;
			SpriteLayerDrawMode lastDrawMode = SpriteLayerDrawMode.NORMAL;
			int totalCount = spritesToDraw.Count;
			// List.Sort is unstable and keys only on the cell index. Pieces in one cell may be
			// drawn in a different order than queued, and alternating modes in one cell each start
			// a new batch.
			spritesToDraw.Sort(SpriteToDraw.comparison);

			for (int i = 0; i < totalCount; i++)
			{
				var s = spritesToDraw[i];

				if (s.chamberID != this.currentChamberID)
					continue;



				if (textures[s.textureIndex] == null || textures[s.textureIndex].IsDisposed ||
					s.texture == null ||
					s.texture.IsDisposed)
					continue;


				if (s.textureIndex != lastDrawnTexture || s.mode != lastDrawMode)
				{
					lastDrawnTexture = s.textureIndex;
					lastDrawMode = s.mode;
					if (beganDrawing)
					{
						spriteBatch.End();
					}

					graphicsDevice.SetRenderTarget(textures[lastDrawnTexture]);
					var blendState = SpriteToDraw.maskModes[(int)lastDrawMode];
					spriteBatch.Begin(SpriteSortMode.Deferred, blendState,
						SamplerState.PointClamp,
						null,
						null,
						gibsEffect);
					beganDrawing = true;
				}

				var color = s.color;

				// Darkens the piece by the collision byte under its layer position. The byte maps
				// to 0..1 by (weight - 128) / 127: 0 keeps full color, 192 gives about 0.5 and 255
				// gives 1. Any byte from 1 to 128, including the 1 that GenerateCollisionMask
				// writes for solid pixels, gives black. Background layers always keep full color.
				if (s.multiply)
				{
					byte weight = GetPixelCollision((int)s.absolutePosition.X, (int)s.absolutePosition.Y);

					float progress = weight == 0 || !isForeground
						? 1
						: MathHelper.Clamp((weight - 128) / 127f, 0, 1);

					color = Color.Lerp(Color.Black, s.color, progress);
				}

				color.A = 129;

				spriteBatch.Draw(
					s.texture,
					s.dstRectangle,
					s.srcRectangle,
					color);
			}

			if (beganDrawing)
			{
				spriteBatch.End();
			}

			spritesToDraw.Clear();
		}

		/// <summary>
		/// One queued piece. The destination is already relative to its cell, and absolutePosition
		/// is the layer pixel used for the collision lookup.
		/// </summary>
		struct SpriteToDraw
		{
			public uint chamberID;
			public int textureIndex;

			public SpriteLayerDrawMode mode;
			public Texture2D texture;
			public Rectangle srcRectangle;
			public Rectangle dstRectangle;
			public Vector2 absolutePosition;

			public Color color;
			public bool multiply;

			public static int CompareSprites(SpriteToDraw a, SpriteToDraw b)
			{
				return a.textureIndex.CompareTo(b.textureIndex);
			}

			/// <summary>
			/// Color replaces the destination; alpha keeps the larger of source and destination.
			/// </summary>
			public static readonly BlendState replaceAlpha = new BlendState
			{
				ColorSourceBlend = Blend.One,
				AlphaSourceBlend = Blend.One,
				ColorDestinationBlend = Blend.Zero,
				AlphaDestinationBlend = Blend.One,

				ColorBlendFunction = BlendFunction.Add,
				AlphaBlendFunction = BlendFunction.Max,

				ColorWriteChannels = ColorWriteChannels.All,
			};

			/// <summary>
			/// Writes source RGB over the destination and leaves the destination alpha untouched.
			/// </summary>
			public static readonly BlendState maskByAlpha = new BlendState
			{
				ColorSourceBlend = Blend.One,

				ColorDestinationBlend = Blend.Zero,

				ColorBlendFunction = BlendFunction.Add,

				ColorWriteChannels = ColorWriteChannels.Red | ColorWriteChannels.Green | ColorWriteChannels.Blue,
			};

			/// <summary>
			/// Color adds source times source to the destination; alpha keeps the smaller of source
			/// and destination.
			/// </summary>
			public static readonly BlendState maskDestruction = new BlendState
			{
				ColorSourceBlend = Blend.SourceColor,
				ColorDestinationBlend = Blend.One,

				AlphaSourceBlend = Blend.One,
				AlphaDestinationBlend = Blend.One,

				ColorBlendFunction = BlendFunction.Add,
				AlphaBlendFunction = BlendFunction.Min,

				ColorWriteChannels = ColorWriteChannels.All,
			};

			/// <summary>
			/// Multiplies destination RGB by the source color and leaves alpha untouched.
			/// </summary>
			public static readonly BlendState multiplication = new BlendState
			{
				ColorSourceBlend = Blend.DestinationColor,
				ColorDestinationBlend = Blend.Zero,
				ColorBlendFunction = BlendFunction.Add,
				ColorWriteChannels = ColorWriteChannels.Red | ColorWriteChannels.Green | ColorWriteChannels.Blue,
			};

			/// <summary>
			/// Indexed by (int)SpriteLayerDrawMode, so the order here must follow that enum's
			/// values.
			/// </summary>
			public static readonly BlendState[] maskModes = new[]
			{
				replaceAlpha,
				maskByAlpha,
                maskDestruction,
				multiplication,
				BlendState.Additive,
			};

			public static Comparison<SpriteToDraw> comparison = CompareSprites;
		}

		/// <summary>
		/// One cell-local strip to erase in ClearTextureAtTiles, one tile high and width pixels
		/// wide. Ordering uses only the cell index.
		/// </summary>
		struct TileTextureToRemove : IEquatable<TileTextureToRemove>, IComparable<TileTextureToRemove>
		{
			public int textureIndex;
			public Point position;
			public int width;

			private static int CompareTo(TileTextureToRemove a, TileTextureToRemove b)
			{
				return a.textureIndex.CompareTo(b.textureIndex);
			}

			public bool Equals(TileTextureToRemove other)
			{
				return textureIndex == other.textureIndex &&
					position.Equals(other.position) &&
					width == other.width;
			}

			public int CompareTo(TileTextureToRemove other)
			{
				return textureIndex.CompareTo(other.textureIndex);
			}

			public static readonly Comparison<TileTextureToRemove> comparison = CompareTo;
		}

		#endregion Graphics

		#region Collision Masks

		/// <summary>
		/// Input of one GeneratePart job. Generate refills every field before each job, except the
		/// state and random arrays, which are created once and reused.
		/// </summary>
		private class GeneratorThreadData
		{
			public LookGenerator generator;
			public Rectangle subRect;
			public Color[] textureData;
			public Point pixelOffset;
			public byte[] collisionMask;
			public int collisionWidth;
			public int collisionHeight;
			public int textureX;
			public int textureY;
			/// <summary>
			/// One slot per tile column of a cell, created in the Layer constructor and cleared per
			/// tile in GeneratePart.
			/// </summary>
			public LookGenerator.GeneratorState[] state = new LookGenerator.GeneratorState[tilesPerTexture];
			public EngineRandom[] randoms = new EngineRandom[maxRandomGeneratorsPerChamber];

			public GeneratorThreadData()
			{
				for (int i = 0; i < randoms.Length; i++)
				{
					randoms[i] = new EngineRandom();
				}
			}
		}

		/// <summary>
		/// Output of one job: packed pixels, the target cell, and the cell-local rectangle the
		/// pixels belong to.
		/// </summary>
		private class GeneratorThreadResult
		{
			public Color[] textureData;
			public RenderTarget2D texture;
			public Rectangle textureBounds;
		}

		#endregion

		#region Tiles

		/// <summary>
		/// Adds the tile's collision segments to the bucket as static walls, placed at the tile's
		/// pixel origin. Returns at once for tiles without segments.
		/// </summary>
		private void BuildCollision(CollisionBucket collider, TileData tileData, int mapX, int mapY, uint gid,
			uint leftGID, uint topGID, uint rightGID, uint bottomGID)
		{
			if (tileData.collisionSegments == null)
				return;

			var offset = new Vector2((mapX << Level.tileSizeBits), (mapY << Level.tileSizeBits));

			if (tileData.isPipe)
			{
				for (int k = 0; k < tileData.collisionSegments.Length; k++)
				{
					var s = tileData.collisionSegments[k];
					//Two walls around pipe segment for enclosure and proper collisions
					Vector2 secondSegment = s.Direction.SafeNormalize();
					// The segment's direction turned by a quarter turn via (-y, x), scaled to 8
					// pixels and added to the tile origin. The second wall runs parallel to the
					// first, 8 pixels to the side.
					secondSegment = new Vector2(-secondSegment.Y, secondSegment.X) * 8 + offset;
					collider.staticWalls.Add(new StaticWallCollider(s, offset, tileData.mask));
					collider.staticWalls.Add(new StaticWallCollider(s, secondSegment, tileData.mask));
				}
			}
			else
			{
				for (int k = 0; k < tileData.collisionSegments.Length; k++)
				{
					// Segments that tileSet.IsGlued matches for this tile and its four neighbors'
					// GIDs are left out.
					if (tileSet.IsGlued(gid, leftGID, topGID, rightGID, bottomGID, k))
						continue;

					var s = tileData.collisionSegments[k];
					collider.staticWalls.Add(new StaticWallCollider(s, offset, tileData.mask));
				}
			}
		}

		#endregion Tiles

		#region Buckets

		/// <summary>
		/// Rebuilds walls and edges for the given buckets from physicsData, for foreground layers
		/// only. Each bucket's tiles are clamped to the layer, and neighbor GIDs beyond the layer
		/// edge count as 0. Edges are checked against neighboring buckets right after each bucket's
		/// walls are rebuilt.
		/// </summary>
		public void RebuildCollisionBuckets(List<CollisionBucket> buckets)
		{
			if (!isForeground)
				return;

			edgeTest.Clear();

			for (int k = 0, c = buckets.Count; k < c; k++)
			{
				var bucket = buckets[k];

				bucket.edges.Clear();
				bucket.staticWalls.Clear();

				int tileOffsetX = bucket.x << Level.tilesPerBucketBits;
				int tileOffsetY = bucket.y << Level.tilesPerBucketBits;
				// Tiles are clamped to the area. For a 10-wide area with 4-tile
				// buckets, the bucket at x=2 covers tileOffsetX 8 and width min(2, 4) = 2.
				int width = Math.Min(totalArea.Width - tileOffsetX, Level.tilesPerBucket);
				int height = Math.Min(totalArea.Height - tileOffsetY, Level.tilesPerBucket);
				int tileMapIndex = bucket.tile00Index;
				for (int fy = 0; fy < height; fy++)
				{
					int curTileY = tileOffsetY + fy;
					for (int fx = 0; fx < width; fx++)
					{
						int curTileX = tileOffsetX + fx;
						int curTileMapIndex = tileMapIndex + fx;

						var d = (int)physicsData[curTileMapIndex];
						var dL = (uint)(curTileX > 0 ? (int)physicsData[curTileMapIndex - 1] : 0);
						var dU = (uint)(curTileY > 0 ? (int)physicsData[curTileMapIndex - totalArea.Width] : 0);
						var dR = (uint)(curTileX < totalArea.Width - 1 ? (int)physicsData[curTileMapIndex + 1] : 0);
						var dD = (uint)(curTileY < totalArea.Height - 1 ? (int)physicsData[curTileMapIndex + totalArea.Width] : 0);

						TileData tileData = tileSet.GetTileData((uint)d);
						if (tileData != null)
						{
							BuildCollision(bucket, tileData, curTileX, curTileY, (uint)d, dL, dU, dR, dD);
						}
					}

					tileMapIndex += totalArea.Width;
				}

				ProcessBucketEdges(bucket);
			}
		}

		/// <summary>
		/// Checks edges of every bucket in row-major order, with one shared edgeTest for the whole
		/// pass.
		/// </summary>
		public void PreprocessEdges()
		{
			int i = 0;
			edgeTest.Clear();
			for (int y = 0; y < bucketsH; y++)
			{
				for (int x = 0; x < bucketsW; x++)
				{
					ProcessBucketEdges(buckets[i]);
					i++;
				}
			}
		}

		/// <summary>
		/// Checks the bucket's edges against itself, then against each existing neighbor among the
		/// eight around it. Offsets are in index space: ±1 for columns and ±bucketsW for rows,
		/// dropped at the grid edges. A bucket at x 0 gets startX 0, so no left neighbors are
		/// checked.
		/// </summary>
		private void ProcessBucketEdges(CollisionBucket cA)
		{
			if (cA == null)
				return;

			cA.CheckEdgesSelf(edgeTest);

			int x = cA.x;
			int y = cA.y;
			int bI = cA.index;

			int startX = x > 0 ? -1 : 0;
			int endX = x < bucketsW - 1 ? 1 : 0;
			int startY = y > 0 ? -bucketsW : 0;
			int endY = y < bucketsH - 1 ? bucketsW : 0;
			for (int xM = startX; xM <= endX; xM++)
			{
				for (int yM = startY; yM <= endY; yM += bucketsW)
				{
					if (xM == 0 && yM == 0)
						continue;

					var cB = buckets[bI + xM + yM];
					if (cB != null)
					{
						cA.CheckEdges(edgeTest, cB);
					}
				}
			}
		}

		/// <summary>
		/// Work item for one bucket row: its first tile and bucket indices, its first tile row, and
		/// the layer size.
		/// </summary>
		private struct TileReaderLine
		{
			public int startIndex;
			public int startColliderIndex;
			public int startTileY;
			public int totalWidth;
			public int totalHeight;
		}

		/// <summary>
		/// Values passed to the per-tile callback: tile index, owning bucket, map position and the
		/// GIDs of the tile and its four neighbors.
		/// </summary>
		private struct TileReaderParams
		{
			public int index;
			public int bucketIndex;
			public int mapX;
			public int mapY;

			public uint tileGID;
			public uint leftTileGID;
			public uint topTileGID;
			public uint rightTileGID;
			public uint bottomTileGID;

			public bool isEmpty;
		}

		/// <summary>
		/// Queues one pool job per bucket row and waits for all of them. Each job creates its row's
		/// buckets when the layer is foreground, then calls action for every tile in its
		/// tilesPerBucket tile rows with neighbor GIDs, using 0 beyond the layer edge. Jobs run
		/// concurrently, so action may touch only the current tile and the buckets of its own row.
		/// </summary>
		private void AsyncIterateOverData(TileSet ts, uint[] data, Action<TileReaderParams> action)
		{
			if (data.Length > count)
				throw new Exception("Data index is larger than the last tile index.");

			Action<object> asyncFunc = (obj) =>
			{
				TileReaderParams parameters = new TileReaderParams();
				var line = (TileReaderLine)obj;
				int index = line.startIndex;
				int bucketStart = line.startColliderIndex;

				//Check the bottom tiles first
				int tileY = line.startTileY >> Level.tilesPerBucketBits;
				//Update as many buckets we need
				int bucketsWide = line.totalWidth >> Level.tilesPerBucketBits;

				if (isForeground)
				{
					for (int k = 0; k < bucketsWide; k++)
					{
						buckets[bucketStart + k] = new CollisionBucket(k, tileY, bucketStart + k,
							index + (k << Level.tilesPerBucketBits));
					}
				}

				for (int h = line.startTileY; h < line.startTileY + Level.tilesPerBucket; h++)
				{
					for (int w = 0; w < line.totalWidth; w++)
					{
						parameters.index = index;

						// Bucket column is the tile column shifted down by tilesPerBucketBits,
						// offset by this row's first bucket index.
						parameters.bucketIndex = line.startColliderIndex + (w >> Level.tilesPerBucketBits);

						parameters.mapX = w;
						parameters.mapY = h;

						parameters.tileGID = data[index];
						parameters.leftTileGID = (uint)(w > 0 ? (int)data[index - 1] : 0);
						parameters.topTileGID = (uint)(h > 0 ? (int)data[index - line.totalWidth] : 0);
						parameters.rightTileGID = (uint)(w + 1 < line.totalWidth ? (int)data[index + 1] : 0);
						parameters.bottomTileGID = (uint)(h + 1 < line.totalHeight ? (int)data[index + line.totalWidth] : 0);

						parameters.isEmpty = parameters.tileGID == 0;
						action(parameters);

						index++;
					}
				}
			};

			Stopwatch s = new Stopwatch();
			s.Start();

			int bucketIndex = 0;
			int tileIndex = 0;

			// Bucket index advances by one grid row and tile index by tilesPerBucket layer rows
			// per job.
			for (int y = 0; y < bucketsH; y++)
			{
				var line = new TileReaderLine
				{
					totalWidth = totalArea.Width,
					totalHeight = totalArea.Height,

					startColliderIndex = bucketIndex,
					startIndex = tileIndex,

					startTileY = y << Level.tilesPerBucketBits,
				};

				this.game.Engine.threadPool.AsyncDo(asyncFunc, line);

				bucketIndex += bucketsW;
				tileIndex += totalArea.Width << Level.tilesPerBucketBits;
			}

			this.game.Engine.threadPool.WaitForAll();

			Out.InitLine("Tile gen. threads", s.Elapsed.TotalSeconds, "s");
		}

		/// <summary>
		/// Fills the tile data, and for foreground layers the buckets and their walls, from the
		/// physics GIDs and the optional detail GIDs. The per-tile callback runs on pool threads.
		/// </summary>
		private void PrepareBuckets(uint[] data, uint[] details)
		{
			buckets = isForeground ? new CollisionBucket[bucketsW * bucketsH] : null;

			AsyncIterateOverData(tileSet, data, parameters =>
			{
				var bucket = isForeground ? buckets[parameters.bucketIndex] : null;

				byte occlusion = 0;
				uint detail = (details != null) ? details[parameters.index] : 0;
				TileType layerTileType = TileType.UNKNOWN;
				TileType overlayTileType = TileType.UNKNOWN;

				bool[] pixelCollisionMask = null;
				bool canClimb = false;
				// A detail tile supplies an overlay type or a layer type, depending on isOverlay,
				// plus a pixel mask, an occlusion value and climbability.
				if (detail > 0)
				{
					TileData detailTileData = tileSet.GetTileData(detail);
					if (detailTileData != null)
					{
						if (detailTileData.isOverlay)
						{
							overlayTileType = detailTileData.type;
						}
						else
						{
							layerTileType = detailTileData.type;
						}

						pixelCollisionMask = detailTileData.pixelCollisionMask;
						occlusion = detailTileData.occlusion;


						canClimb = detailTileData.canClimb;
					}
				}

				// An empty physics tile is filled only when the detail gave a type. It becomes
				// occupied, is never physics-illegal and has collision mask NONE; otherwise it
				// keeps its default data.
				if (parameters.isEmpty)
				{
					if (overlayTileType != TileType.UNKNOWN || layerTileType != TileType.UNKNOWN)
					{
						var tileData = tiles[parameters.index];

						tileData.physicsIllegal = false;

						tileData.pixelCollisionMask = pixelCollisionMask;
						tileData.occlusion = occlusion;

						tileData.canClimb = canClimb;
						tileData.bucket = bucket;
						tileData.mask = CollisionMask.NONE;

						tileData.typeInt = (int)layerTileType;

						tileData.isOccupied = true;
						tileData.overlayTypeInt = (int)overlayTileType;
					}

					return;
				}

				var tileSetData = tileSet.GetTileData(parameters.tileGID);
				if (tileSetData != null)
				{
					// OCCLUSION type forces 255, and the stored occlusion is the larger of the
					// detail and tileset values. A layer type from the detail overrides the
					// tileset type, climbability is true if either source allows it, and the
					// physics tile's pixel mask replaces the detail's.
					if (tileSetData.type == TileType.OCCLUSION)
					{
						occlusion = 255;
					}

					var tileData = tiles[parameters.index];

					tileData.pixelCollisionMask = tileSetData.pixelCollisionMask;
					tileData.physicsIllegal = tileSetData.occlusion == 255 || tileSetData.type == TileType.ILLEGAL_TO_USE;
					tileData.occlusion = Math.Max(occlusion, tileSetData.occlusion);
					tileData.canClimb = tileSetData.canClimb || canClimb;
					tileData.bucket = bucket;
					tileData.mask = tileSetData.mask;

					tileData.typeInt = (int)(layerTileType != TileType.UNKNOWN ? layerTileType : tileSetData.type);

					tileData.isOccupied = true;
					tileData.overlayTypeInt = (int)overlayTileType;


					// Walls are built only for foreground layers, into the bucket that this row's
					// job created.
					if (isForeground)
						BuildCollision(bucket, tileSetData, parameters.mapX, parameters.mapY, parameters.tileGID,
							parameters.leftTileGID, parameters.topTileGID,
							parameters.rightTileGID, parameters.bottomTileGID);
				}
			});
		}

		#endregion

		#region Collision and Positions

		/// <summary>
		/// Chamber-local mask index of a layer pixel, or -1 when no mask is set or the pixel lies
		/// outside it. stride is set to the mask row length in every case.
		/// </summary>
		public int GetPixelCollisionIndexAndStride(int pX, int pY, out int stride)
		{
			stride = collisionWidth;

			if (collisionMask == null)
				return -1;

			pX -= currentChamberOffset.X;
			pY -= currentChamberOffset.Y;

			if (pX >= 0 && pY >= 0 && pX < collisionWidth && pY < collisionHeight)
			{
				return pX + pY * collisionWidth;
			}

			return -1;
		}

		/// <summary>
		/// Mask byte under a layer pixel after shifting by the chamber offset. Returns 0 when no
		/// mask is set or the pixel lies outside it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public byte GetPixelCollision(int pX, int pY)
		{
			if (collisionMask == null)
				return 0;

			pX -= currentChamberOffset.X;
			pY -= currentChamberOffset.Y;

			if (pX >= 0 && pY >= 0 && pX < collisionWidth && pY < collisionHeight)
			{
				return collisionMask[pX + pY * collisionWidth];
			}

			return 0;
		}

		/// <summary>
		/// True when the mask byte under the truncated position is non-zero.
		/// </summary>
		public bool IsInsideCollision(Vector2 position)
		{
			var offset = totalArea.Location;
			position.X -= offset.X;
			position.Y -= offset.Y;

			int pX = (int)position.X;
			int pY = (int)position.Y;

			return GetPixelCollision(pX, pY) > 0;
		}

		/// <summary>
		/// Tile under a layer pixel. Shifting floors, so pixel -1 maps to tile -1.
		/// </summary>
		public Point GetTilePosition(Vector2 position)
		{
			var offset = totalArea.Location;

			return new Point(
				(int)(position.X - offset.X) >> Level.tileSizeBits,
				(int)(position.Y - offset.Y) >> Level.tileSizeBits);
		}

		/// <summary>
		/// Center of a tile in layer pixels: tile (2, 3) maps to 2.5 and 3.5 tile widths.
		/// </summary>
		public Vector2 GetPositionFromTile(Point position)
		{
			var offset = totalArea.Location;

			return new Vector2(
				(position.X + 0.5f) * Level.tileSizeInt + offset.X,
				(position.Y + 0.5f) * Level.tileSizeInt + offset.Y
			);
		}

		/// <summary>
		/// Returns the tile of this layer at the given position.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <param name="data">The tile found at the position.</param>
		/// <param name="tilePosX">x coordinates on the tilemap.</param>
		/// <param name="tilePosY">y coordinates on the tilemap.</param>
		public bool GetTileFromPosition(Vector2 position, out LayerTileData data, out int tilePosX, out int tilePosY)
		{
			var offset = totalArea.Location;
			position.X -= offset.X;
			position.Y -= offset.Y;

			// Shifting floors negative positions. A point left of the layer gives a negative tile
			// index and a false result, not tile 0.
			tilePosX = (int)position.X >> Level.tileSizeBits;
			tilePosY = (int)position.Y >> Level.tileSizeBits;
			return GetTileFromTilePosition(tilePosX, tilePosY, out data);
		}

		/// <summary>
		/// The material of the occupied tile at the given position; false when there is none.
		/// </summary>
		public bool GetMaterialAtPosition(Vector2 position, out MaterialType material, out int tilePosX, out int tilePosY)
		{
			material = MaterialType.NONE;
			if (!GetTileFromPosition(position, out var tile, out tilePosX, out tilePosY) || tile == null || !tile.isOccupied)
				return false;
			material = tile.material;
			return true;
		}

		/// <summary>
		/// Reports whether the tiles above, at and below a position can be climbed. A column
		/// outside the layer gives false for all three, and each row is checked on its own, so a
		/// tile on the layer's top or bottom row has no climbable neighbor past the edge.
		/// </summary>
		public void GetLadders(Vector2 position, out int tilePosX, out int tilePosY, out bool isTop, out bool isMiddle,
			out bool isBottom)
		{
			var offset = totalArea.Location;

			tilePosX = ((int)position.X - offset.X) >> Level.tileSizeBits;
			tilePosY = ((int)position.Y - offset.Y) >> Level.tileSizeBits;

			if (tilePosX < 0 || tilePosX >= totalArea.Width)
			{
				isTop = false;
				isMiddle = false;
				isBottom = false;
				return;
			}


			int index = tilePosY * totalArea.Width + tilePosX;
			int topIndex = index - totalArea.Width;
			int bottomIndex = index + totalArea.Width;

			isTop = tilePosY > 0 && tilePosY <= totalArea.Height ? tiles[topIndex].canClimb : false;
			isBottom = tilePosY >= 0 && (tilePosY < totalArea.Height - 1) ? tiles[bottomIndex].canClimb : false;
			isMiddle = tilePosY >= 0 && (tilePosY < totalArea.Height) ? tiles[index].canClimb : false;
		}


		/// <summary>
		/// Tile at a tile coordinate, or null and false outside the layer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public bool GetTileFromTilePosition(int x, int y, out LayerTileData data)
		{
			if (x >= 0 && x < totalArea.Width && y >= 0 && y < totalArea.Height)
			{
				int i = (y * totalArea.Width + x);

				data = tiles[i];
				return true;
			}

			data = null;
			return false;
		}

		/// <summary>
		/// Row-major index y * Width + x. It is not range-checked, so an index outside the array
		/// throws.
		/// </summary>
		public LayerTileData GetTileData(int index)
		{
			return tiles[index];
		}

		#endregion Collision and Positions

		#region CollisionBuckets

		public CollisionBucket GetBucketFromPosition(Vector2 position)
		{
			return GetBucketFromPosition((int)position.X, (int)position.Y);
		}

		/// <summary>
		/// Layer pixel to bucket by shifting with bucketSizeBits.
		/// </summary>
		public CollisionBucket GetBucketFromPosition(int x, int y)
		{
			return GetBucket(x >> Level.bucketSizeBits, y >> Level.bucketSizeBits);
		}

		/// <summary>
		/// Bucket at a grid coordinate, or null outside the grid.
		/// </summary>
		public CollisionBucket GetBucket(int bucketX, int bucketY)
		{
			if (bucketX < 0 || bucketX >= bucketsW || bucketY < 0 || bucketY >= bucketsH)
			{
				return null;
			}

			int index = (bucketY * bucketsW + bucketX);

			return buckets[index];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public CollisionBucket GetBucketByIndex(int index)
		{
			return buckets[index];
		}

		/// <summary>
		/// Neighbor x columns away in the same row, or null when that column is off the grid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public CollisionBucket GetAdjacentBucketX(CollisionBucket bucket, int x)
		{
			int checkX = bucket.x + x;

			if (checkX < 0 || (checkX >= bucketsW))
				return null;

			int checkI = bucket.index + x;
			return buckets[checkI];
		}

		/// <summary>
		/// y is used only for the bounds check and stride only for the index. The caller must pass
		/// a matching pair, for example y = -1 with stride -bucketsW.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public CollisionBucket GetAdjacentBucketY(CollisionBucket bucket, int y, int stride)
		{
			int checkY = bucket.y + y;

			if (checkY < 0 || (checkY >= bucketsH))
				return null;

			int checkI = bucket.index + stride;
			return buckets[checkI];
		}

		#endregion CollisionBuckets

		#region Fields

		/// <summary>
		/// Makes a chamber current: its offset and id, its collision mask and its cells. The first
		/// time a chamber's graphics are seen unallocated, they are allocated and generated.
		/// Generate runs last because it needs the mask, offset and cells set above.
		/// </summary>
		public void PrepareChamber(Camera camera, Chamber currentChamber, ChamberTextureGraphics layerGraphics, ChamberCollision collision)
		{
			currentChamberOffset = currentChamber.tileAdjustedOffset;
			currentChamberID = currentChamber.id;

			if (collision != null)
			{
				collisionMask = collision.mask;
				collisionWidth = collision.width;
				collisionHeight = collision.height;
			}

			if (layerGraphics != null)
			{
				textures = layerGraphics.textures;
				textureCols = layerGraphics.textureCols;
				textureRows = layerGraphics.textureRows;

				// Allocation marks the graphics as allocated, so each chamber is generated once
				// until its graphics are freed again.
				if (!layerGraphics.IsAllocated)
				{
					layerGraphics.Allocate();
					Generate(isForeground, layerGraphics.generator, currentChamber);
				}
			}
		}

		/// <summary>
		/// Detaches the chamber. Queuing and drawing then return early, and pixel queries return 0
		/// or -1 until the next PrepareChamber.
		/// </summary>
		public void ClearChamber()
		{
			textures = null;
			collisionMask = null;
		}

		#endregion Fields
	}
}
