using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Level;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
	public class TilemapMorph : GameObject, ISaveable
	{
		/// <summary>
		/// Skin thickness in pixels: the bounds are grown by it, edges are cut into segments about
		/// this long, and extrusions are scaled by it.
		/// </summary>
		const float skinWidth = 32.0f;

		/// <summary>
		/// Pixel bounds of the polygon grown by skinWidth; used for camera culling, the tile range
		/// and the chamber's forced update area.
		/// </summary>
		AABB aabb;
		Vector2 position;
		/// <summary>
		/// Average of the polygon vertices in tile units; every growing shape, skin vertex and
		/// tendril end is scaled out from it. Multiply by Level.tileSize for pixels.
		/// </summary>
		Vector2 polygonMiddle;
		/// <summary>
		/// Vertices in whole tile units after Initialize.
		/// </summary>
		Vector2[] polygon;
		/// <summary>
		/// Polygon scaled toward polygonMiddle by the current step, in tile units, tested against
		/// tile centres in ProcessStep.
		/// </summary>
		Vector2[] growingPoly;
		Vector2[] drawGrowingPoly;
		GameSystem game;
		Sprite camoSprite;
		SpriteCollection[] lightSprites;
		SpriteCollection[] tentacleSprites;
		/// <summary>
		/// Two skin-vertex indices per tendril in bowels order: tendril i uses entries 2i and 2i+1.
		/// </summary>
		List<int> bowelIndices;
		List<VerletObject> bowels;

		int tilesPerLine;
		int lineCount;
		int startTileX;
		int startTileY;
		int endTileX;
		int endTileY;
		/// <summary>
		/// Set once the switch turns on; it is saved, so a loaded morph starts finished.
		/// </summary>
		bool morphed;
		/// <summary>
		/// True when no more steps will run; after that only the one-off full reprocess guarded by
		/// wasProcessed touches tiles.
		/// </summary>
		bool isFinished;
		readonly bool stopped;

		const int maxSubsteps = 10;
		int substep;

		const int maxSteps = 10;
		int step;

		Switch switchNode;
		/// <summary>
		/// Runs of horizontally adjacent tiles removed by the latest ProcessStep; also drives the
		/// particles and debug rectangles.
		/// </summary>
		List<TileToRemove> tiles;
		/// <summary>
		/// Bucket indices already queued during one ProcessStep, so each bucket is rebuilt once.
		/// </summary>
		HashSet<int> bucketsUsed;
		List<CollisionBucket> buckets;
		/// <summary>
		/// Four offsets per skin segment, ordered outer at t, outer at nextT, inner at nextT, inner
		/// at t; maskSkinQuadExtrusion has the same layout.
		/// </summary>
		Vector2[] skinQuadExtrusion;
		Vector2[] maskSkinQuadExtrusion;
		/// <summary>
		/// One flag per skin segment: true when both of its ends lie inside a single mask box.
		/// </summary>
		bool[] skinClipping;
		Vector2[] computedSkinQuadVertices;
		Vector2[] computedOffsets;
		/// <summary>
		/// Two pixel-space vertices per skin segment: its end at nextT first, then its start at t.
		/// </summary>
		Vector2[] skinQuadVertices;
		int[] skinQuadSprites;
		/// <summary>
		/// For each row of the 2x2 tile block, the index in tiles of the run a removed tile may
		/// extend, or -1.
		/// </summary>
		int[] lastIndices;
		/// <summary>
		/// Tiles already removed, indexed in ProcessStep's visiting order; cleared whenever the
		/// whole removal must be applied again.
		/// </summary>
		bool[] destroyedTiled;
		Chamber chamber;

		/// <summary>
		/// Pixel boxes that hide skin segments and keep tendril anchors out.
		/// </summary>
		readonly List<AABB> mask = new List<AABB> ();

		float oldTime = -1;

		/// <summary>
		/// Bit flags for which sides of a 2x2 block had a tile removed, so neighbouring collision
		/// buckets are rebuilt too.
		/// </summary>
		enum SideTouchType : byte
		{
			TOUCHING_LEFT = 1,
			TOUCHING_TOP = 2,
			TOUCHING_RIGHT = 4,
			TOUCHING_BOTTOM = 8,
			OCCUPIED = 16,
		}

		/// <summary>
		/// True once the finished shape's tiles are removed from the current foreground; false
		/// makes Update rerun ProcessStep(1.0f) as soon as the foreground graphics are allocated.
		/// </summary>
		bool wasProcessed;

		SoundDescription tileMorphSound;

		/// <summary>
		/// Creates and prepares the system that owns objects of this type.
		/// </summary>
		public override ObjectSystem CreateParentObjectSystem (GameSystem game, uint subtype = 0)
		{
			TilemapMorphSystem objectSystem = new TilemapMorphSystem ();
			objectSystem.InitializeForLoad (game);

			return objectSystem;
		}

		public override CircuitNode CircuitNode => switchNode;

		public TilemapMorph () : base (1024u)
		{
		}

		/// <summary>
		/// Builds every derived field from polygon, morphed and the mask; shared by fresh creation
		/// and save loading, so polygon must already hold tile coordinates.
		/// </summary>
		public void InitializeForLoad (GameSystem game)
		{
			this.game = game;

			// A morph saved after switching on skips its animation and counts as done at full
			// size.
			this.isFinished = this.morphed;
			if (this.isFinished) {
				this.step = maxSteps;
			}

			this.lightSprites = new[] {
				game.Engine.Sprites ["Monsters/tile_morph_edge_light_clip"],
				game.Engine.Sprites ["Monsters/tile_morph_edge_light"],
			};
			this.tentacleSprites = new[] {
				game.Engine.Sprites ["Monsters/tile_morph_edge_tentacles_clip"],
				game.Engine.Sprites ["Monsters/tile_morph_edge_tentacles"],
			};
			this.camoSprite = game.Engine.Sprites ["Monsters/tile_morph_camo"].Sprite;

			this.tileMorphSound = game.SoundSystem.FindSoundDescription ("sounds/hive/wall_break");

			aabb = default;
			aabb.Clear ();
			this.growingPoly = new Vector2[polygon.Length];
			this.drawGrowingPoly = new Vector2[polygon.Length];

			for (int i = 0; i < polygon.Length; i++) {
				Vector2 point = polygon [i];
				growingPoly [i] = point;
				// One pass accumulates the vertex sum for the average and the pixel bounds.
				polygonMiddle += point;
				aabb.UpdateIteration (point.X * Level.tileSize, point.Y * Level.tileSize);
			}

			aabb.Extend (skinWidth);

			polygonMiddle /= polygon.Length;

			// Clearing bit 0 rounds the first tile down to an even number so ProcessStep's 2x2
			// blocks line up with it; a bound at 4.3 tiles gives ceiling 5 and start tile 4.
			const int tileMask = ~1;
			startTileX = ((int)MathF.Ceiling (aabb.minX / Level.tileSize)) & tileMask;
			startTileY = ((int)MathF.Ceiling (aabb.minY / Level.tileSize)) & tileMask;
			endTileX = (int)MathF.Floor (aabb.maxX / Level.tileSize);
			endTileY = (int)MathF.Floor (aabb.maxY / Level.tileSize);
			// Both ends are inclusive, so tiles 4 to 9 give 6 tiles.
			lineCount = endTileY - startTileY + 1;
			tilesPerLine = endTileX - startTileX + 1;

			int tileCount = lineCount * tilesPerLine;
			int bucketCount = tileCount >> Level.tilesPerBucketBits;

			this.buckets = new List<CollisionBucket> (bucketCount);
			this.bucketsUsed = new HashSet<int> (bucketCount);
			this.lastIndices = new int[2];
			this.tiles = new List<TileToRemove> (tileCount);
			this.destroyedTiled = new bool[tileCount];

			// Needs polygonMiddle, computed above.
			PrecomputePolygonSkin ();

			this.wasProcessed = false;

			this.bowels = new List<VerletObject> ();
			this.bowelIndices = new List<int> ();
			// Tendrils are built here only when loading a save; BuildBowels needs the skin
			// vertices made by PrecomputePolygonSkin.
			if (game.IsLoadingFromSave) {
				BuildBowels ();
			}
		}

		/// <summary>
		/// Sets up a new morph from a polygon given relative to position and returns itself for
		/// chaining.
		/// </summary>
		public TilemapMorph Initialize (GameSystem game, Chamber chamber, Vector2 position, List<Vector2> inputPolygon)
		{
			this.chamber = chamber;
			this.position = position;

			int length = inputPolygon.Count;
			for (int i = 0; i < length; i++) {
				Vector2 nextNextPoint = inputPolygon [(i + 2) % length];
				Vector2 nextPoint = inputPolygon [(i + 1) % length];
				Vector2 curPoint = inputPolygon [i];
				// For each vertex triple the cross product must not be negative; a concave corner,
				// or a convex polygon wound the other way, throws. Collinear points give zero and
				// pass.
				if ((nextPoint - nextNextPoint).Cross (nextPoint - curPoint) < 0) {
					throw new Exception ("Tilemap Morph: concave polygons aren't supported yet.");
				}
			}

			this.polygon = inputPolygon.ToArray ();

			// The switch starts off; Update starts the morph when it turns on.
			this.switchNode = game.Circuit.Switch (false);

			this.morphed = false;

			for (int i = 0; i < polygon.Length; i++) {
				// Moves each vertex to level space and converts it to whole tile coordinates,
				// rounding down.
				this.polygon [i] = ((polygon [i] + position) / Level.tileSize).ReturnFloor ();
			}

			InitializeForLoad (game);

			return this;
		}

		/// <summary>
		/// Builds the static skin in pixels before any growth: each polygon edge is cut into
		/// segments about skinWidth long, and each segment gets two vertices, four skin offsets and
		/// four mask offsets.
		/// </summary>
		void PrecomputePolygonSkin ()
		{
			List<Vector2> skinQuadExtrusion = new List<Vector2> (8 * polygon.Length);
			List<Vector2> maskSkinQuadExtrusion = new List<Vector2> (8 * polygon.Length);
			List<Vector2> skinQuadVertices = new List<Vector2> (4 * polygon.Length);
			List<int> skinQuadSprites = new List<int> (2 * polygon.Length);

			int pointCount = polygon.Length;

			Vector2 polygonMiddle = this.polygonMiddle * Level.tileSize;

			// Iteration curIndex handles the edge from vertex curIndex + 1 to curIndex + 2, using
			// the edges on either side for its corner offsets; over all indices each edge is
			// covered once.
			for (int curIndex = 0; curIndex < pointCount; curIndex++) {
				Vector2 curPoint = polygon [curIndex] * Level.tileSize;
				Vector2 nextPoint = polygon [(curIndex + 1) % pointCount] * Level.tileSize;
				Vector2 nextNextPoint = polygon [(curIndex + 2) % pointCount] * Level.tileSize;
				Vector2 nextNextNextPoint = polygon [(curIndex + 3) % pointCount] * Level.tileSize;

				Vector2 normalCurPoint = (nextPoint - curPoint).SafeNormalize ();
				Vector2 normalNextNextPoint = (nextPoint - nextNextPoint).SafeNormalize ();
				Vector2 normalNextNextNextPoint = (nextNextNextPoint - nextNextPoint).SafeNormalize ();

				// Half a skin width along the direction from the centre to each end vertex of the
				// edge.
				Vector2 normalCurPointMiddle = (nextPoint - polygonMiddle).SafeNormalize () * skinWidth * 0.5f;
				Vector2 normalNextNextPointMiddle = (nextNextPoint - polygonMiddle).SafeNormalize () * skinWidth * 0.5f;

				// Rotates every forward edge direction the same way, so normals of adjacent edges
				// can be summed.
				normalCurPoint = new Vector2 (-normalCurPoint.Y, normalCurPoint.X);
				normalNextNextPoint = new Vector2 (normalNextNextPoint.Y, -normalNextNextPoint.X);
				normalNextNextNextPoint = new Vector2 (-normalNextNextNextPoint.Y, normalNextNextNextPoint.X);

				// Miter offset at each end of the edge: 2(n1+n2)/|n1+n2|² times skinWidth projects
				// to exactly skinWidth on both normals. Equal normals give n·skinWidth; normals at
				// a right angle give (n1+n2)·skinWidth, about 1.41 skinWidth long.
				Vector2 offsetPos = 2.0f * (normalCurPoint + normalNextNextPoint) / (normalCurPoint + normalNextNextPoint).LengthSquared () * skinWidth;
				Vector2 offsetNeg = 2.0f * (normalNextNextPoint + normalNextNextNextPoint) / (normalNextNextPoint + normalNextNextNextPoint).LengthSquared () * skinWidth;

				// At least one segment per edge; a 100-pixel edge gives 3 segments of a third
				// each.
				int linesTotal = Math.Max (1, (int)((nextNextPoint - nextPoint).Length () / skinWidth));
				float lineRatio = 1.0f / linesTotal;
				for (int i = 0; i < linesTotal; i++) {
					float t = i * lineRatio;
					float nextT = (i + 1) * lineRatio;

					// Every segment uses palette slot 1; slot 0 is used only for clipped caps in
					// DrawPolygonSkin.
					skinQuadSprites.Add (1);

					skinQuadVertices.Add (Vector2.Lerp (nextPoint, nextNextPoint, nextT));
					skinQuadVertices.Add (Vector2.Lerp (nextPoint, nextNextPoint, t));

					// Outer corners are the miter offsets pulled back toward the centre by half a
					// skin width, blended along the edge.
					skinQuadExtrusion.Add (Vector2.Lerp (offsetPos - normalCurPointMiddle,
					                                     offsetNeg - normalNextNextPointMiddle, t));
					skinQuadExtrusion.Add (Vector2.Lerp (offsetPos - normalCurPointMiddle,
					                                     offsetNeg - normalNextNextPointMiddle, nextT));

					// Mask outer corners reach 1.5 times the miter plus a quarter skin width away
					// from the centre; mask inner corners sit a quarter skin width away from it.
					maskSkinQuadExtrusion.Add (Vector2.Lerp (offsetPos * 1.5f + normalCurPointMiddle * 0.5f,
					                                         offsetNeg * 1.5f + normalNextNextPointMiddle * 0.5f, t));
					maskSkinQuadExtrusion.Add (Vector2.Lerp (offsetPos * 1.5f + normalCurPointMiddle * 0.5f,
					                                         offsetNeg * 1.5f + normalNextNextPointMiddle * 0.5f,
					                                         nextT));

					// Inner skin corners sit half a skin width toward the centre from the edge.
					skinQuadExtrusion.Add (Vector2.Lerp (-normalCurPointMiddle, -normalNextNextPointMiddle, nextT));
					skinQuadExtrusion.Add (Vector2.Lerp (-normalCurPointMiddle, -normalNextNextPointMiddle, t));

					maskSkinQuadExtrusion.Add (Vector2.Lerp (normalCurPointMiddle * 0.5f,
					                                         normalNextNextPointMiddle * 0.5f, nextT));
					maskSkinQuadExtrusion.Add (Vector2.Lerp (normalCurPointMiddle * 0.5f,
					                                         normalNextNextPointMiddle * 0.5f, t));
				}
			}

			this.skinQuadExtrusion = skinQuadExtrusion.ToArray ();
			this.maskSkinQuadExtrusion = maskSkinQuadExtrusion.ToArray ();
			this.skinQuadVertices = skinQuadVertices.ToArray ();
			this.computedOffsets = new Vector2[skinQuadVertices.Count];
			this.computedSkinQuadVertices = new Vector2[skinQuadVertices.Count];
			// One clipping flag per vertex pair, that is per segment.
			this.skinClipping = new bool[this.skinQuadVertices.Length >> 1];
			this.skinQuadSprites = skinQuadSprites.ToArray ();
		}

		/// <summary>
		/// After a morph, if the foreground graphics are not allocated, the flags are cleared so
		/// Update removes the tiles again once the graphics exist.
		/// </summary>
		public void OnChamberActivate ()
		{
			if (this.morphed) {
				if (!chamber.foregroundGraphics.IsAllocated) {
					for (int i = 0; i < this.destroyedTiled.Length; i++) {
						this.destroyedTiled [i] = false;
					}
					this.wasProcessed = false;
				}

				int count = this.bowels.Count;
				for (int i = 0; i < count; i++) {
					bowels [i].OnChamberActivate ();
				}
			}
		}

		/// <summary>
		/// Leaving a chamber mid-morph jumps to the finished state; clearing the flags and
		/// wasProcessed makes the next Update with allocated graphics remove every tile of the full
		/// polygon at once.
		/// </summary>
		public void OnChamberDeactivate ()
		{
			if (this.morphed) {
				int count = this.bowels.Count;
				for (int i = 0; i < count; i++) {
					bowels [i].OnChamberDeactivate ();
				}

				if (!this.isFinished) {
					for (int i = 0; i < this.destroyedTiled.Length; i++) {
						this.destroyedTiled [i] = false;
					}
					this.isFinished = true;
					this.step = maxSteps;
					this.wasProcessed = false;
				}
			}
		}

		/// <summary>
		/// Called per frame. Each call advances substep, and every maxSubsteps calls one step
		/// removes tiles, so 11 steps run with t = 0, 0.1, … 1.0 over about 110 updates.
		/// </summary>
		public void Update ()
		{

			// First frame with the switch on: play the break sound at the centre and pin both
			// tendril ends there before waking them.
			if (!morphed && switchNode.IsOn) {
				game.SoundSystem.PlayOneShot (polygonMiddle * Level.tileSize, 1.0f, tileMorphSound);
				this.morphed = true;

				int count = this.bowels.Count;
				for (int i = 0; i < count; i++) {
					bowels [i].FixA (this.polygonMiddle * Level.tileSize);
					bowels [i].FixB (this.polygonMiddle * Level.tileSize);
					bowels [i].OnChamberActivate ();
				}
			}

			if (morphed) {
				float fullT = GetCurrentStepTime ();

				Vector2 mid = this.polygonMiddle * Level.tileSize;
				int count = this.bowels.Count;
				for (int i = 0; i < count; i++) {
					int ia = bowelIndices [i * 2];
					int ib = bowelIndices [i * 2 + 1];
					// Each tendril end follows its skin vertex scaled from the centre, so tendrils
					// stretch as the skin grows.
					Vector2 a = Vector2.Lerp (mid, this.skinQuadVertices [ia], fullT);
					Vector2 b = Vector2.Lerp (mid, this.skinQuadVertices [ib], fullT);
					bowels [i].FixA (a);
					bowels [i].FixB (b);
					bowels [i].Update ();
				}


				if (!this.isFinished) {
					if (!this.stopped) {
						this.substep++;
					}

					if (substep == maxSubsteps) {
						// At step 0, t is 0 and the growing polygon collapses to its centre.
						float t = (float)step / maxSteps;
						ProcessStep (t);

						// Asks the chamber to update every shadowcaster and the area in aabb,
						// since tiles changed.
						chamber.forceUpdateAllShadowcasters = true;
						chamber.forceUpdateAABB = aabb;
						game.Camera.Shake (game.Random.NextFloatRange (0.5f, 70.0f), 0.1f);

						ParticleSystemSet particles = game.AllParticles;
						// tiles holds only the tiles removed this step, because destroyedTiled
						// skips earlier ones; each tile gets one blood burst and one smoke burst
						// at its centre.
						int tilesToDestroyCount = tiles.Count;
						for (int i = 0; i < tilesToDestroyCount; i++) {
							TileToRemove tileToRemove = tiles [i];
							for (int sx = 0; sx < tileToRemove.width; sx++) {
								Vector2 spawnPosition = new Vector2 (tileToRemove.x + sx + 0.5f,
								                                     tileToRemove.y + 0.5f) * Level.tileSize;
								particles.Blood.Explode (spawnPosition, 1, velocityRandom : 5.0f);
								particles.Smoke.Explode (spawnPosition, 1, 2.0f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f));
							}
						}
						this.substep = 0;
						// Post-increment: the step that just ran at t = 1.0 ends the morph and
						// leaves step at maxSteps + 1. The flags are cleared so a later full
						// reprocess can remove every tile again.
						if (this.step++ == maxSteps) {
							this.isFinished = true;
							this.wasProcessed = true;

							for (int i = 0; i < this.destroyedTiled.Length; i++) {
								this.destroyedTiled [i] = false;
							}
						}
					}
				} else {
					// Finished but not yet applied to the current foreground, as after loading or
					// deactivation: remove the full shape once the graphics exist.
					if (!this.wasProcessed) {
						if (chamber.foregroundGraphics.IsAllocated) {
							ProcessStep (1.0f);
							this.wasProcessed = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes foreground tiles whose centres lie inside the polygon scaled by t, groups them
		/// into horizontal runs, then rebuilds the buckets of the affected 2x2 blocks and their
		/// neighbours. Tiles flagged in destroyedTiled are skipped, so each call adds only new
		/// tiles.
		/// </summary>
		void ProcessStep (float t)
		{

			Level level = game.Level;
			Layer foregroundLayer = level.ForegroundLayer;

			for (int polygonIndex = 0; polygonIndex < this.polygon.Length; polygonIndex++) {
				this.growingPoly [polygonIndex] = Vector2.Lerp (this.polygonMiddle,
				                                                this.polygon [polygonIndex], t);
			}

			// Per-call outputs; tiles and buckets stay readable by Update and DebugDraw until the
			// next call.
			this.bucketsUsed.Clear ();
			this.buckets.Clear ();
			this.tiles.Clear ();
			TileToRemove tileToRemove = new TileToRemove ();

			Rectangle totalArea = foregroundLayer.TotalArea;
			int tileStartX = Math.Max (0, startTileX);
			int tileStartY = Math.Max (0, startTileY);

			int levelWidth = totalArea.Width;
			// Level tile-index stride between rows of blocks.
			int levelOffsetX = levelWidth << Level.tilesPerBucketBits;

			int tileIndex = 0;

			// Block counts across and down the tile range.
			int tilesPerLine = this.tilesPerLine >> Level.tilesPerBucketBits;
			int lineCount = this.lineCount >> Level.tilesPerBucketBits;

			int localStartX = tileStartX >> Level.tilesPerBucketBits;
			int localStartY = tileStartY >> Level.tilesPerBucketBits;

			// Row-major bucket index of the first block in the current row; advanced by bucketsW
			// per row.
			int bucketStartTruncatedY = localStartY * foregroundLayer.bucketsW + localStartX;
			// Row-major level tile index of the first tile in the current row; advanced by
			// levelOffsetX per row.
			int armedStartTruncatedY = tileStartY * levelWidth + tileStartX;

			for (int tileY = 0; tileY < lineCount; tileY++) {
				int tileX0 = armedStartTruncatedY;
				int bucketIndex = tileY + localStartY;

				// Runs are not carried across rows of blocks.
				for (int i = 0; i < this.lastIndices.Length; i++) {
					this.lastIndices [i] = -1;
				}

				for (int tileX = 0; tileX < tilesPerLine; tileX++) {
					int armedIndex = tileX0;

					int bucketIndexX = tileX + localStartX;
					SideTouchType sides = 0;
					for (int sy = 0; sy < 2; sy++) {
						for (int sx = 0; sx < 2; sx++) {
							// Tile coordinates of this cell of the 2x2 block.
							int startX = sx + (tileX << Level.tilesPerBucketBits) + tileStartX;
							int startY = sy + (tileY << Level.tilesPerBucketBits) + tileStartY;
							Vector2 middle = new Vector2 (startX + 0.5f, startY + 0.5f);
							// armedIndex has already moved down by levelWidth for the second row,
							// so this is the cell's level tile index.
							int level1DIndex = armedIndex + sx;

							// Skip already destroyed tiles.
							if (EngineMath.IsPointInPoly (middle, this.growingPoly) && !this.destroyedTiled [tileIndex]) {
								// Reload the run this row may extend.
								if (this.lastIndices [sy] >= 0) {
									tileToRemove = tiles [this.lastIndices [sy]];
								}

								// Group all horizontal destroyed tiles into one
								if (this.lastIndices [sy] >= 0 &&
								    tileToRemove.x + tileToRemove.width == startX) {
									// Extends when the run ends right at this tile; a run from x =
									// 4 of width 2 grows to width 3 on tile 6.
									tileToRemove.width += 1;
									tiles [this.lastIndices [sy]] = tileToRemove;
								} else {
									// Add new tiled to destroyed
									tiles.Add (new TileToRemove {
										x = startX,
											width = 1,
											y = startY,
											index = level1DIndex
									});
									lastIndices [sy] = tiles.Count - 1;
								}

								// If any of the paired tiles is destroyed, then there are sides to generate
								if (sx == 0) {
									sides |= SideTouchType.TOUCHING_LEFT;
								}
								if (sy == 0) {
									sides |= SideTouchType.TOUCHING_TOP;
								}
								if (sx == 1) {
									sides |= SideTouchType.TOUCHING_RIGHT;
								}
								if (sy == 1) {
									sides |= SideTouchType.TOUCHING_BOTTOM;
								}
								sides |= SideTouchType.OCCUPIED;

								// Marks the tile so later steps and their particles skip it.
								destroyedTiled [tileIndex] = true;
							}
							// Advances for every cell, removed or not, so each cell keeps the same
							// slot on every call.
							tileIndex++;
						}
						armedIndex += levelWidth;
					}
					// Bounds checks keep neighbours inside the bucket grid; the block's own bucket
					// is added whenever any tile was removed.
					if (sides != 0) {
						if ((sides & SideTouchType.TOUCHING_LEFT) != 0 && bucketIndexX > 0) {
							AddBucket (this.buckets, foregroundLayer, bucketStartTruncatedY + tileX - 1);
						}

						if ((sides & SideTouchType.TOUCHING_TOP) != 0 && bucketIndex > 0) {
							AddBucket (this.buckets, foregroundLayer, bucketStartTruncatedY + tileX - foregroundLayer.bucketsW);
						}

						if ((sides & SideTouchType.TOUCHING_RIGHT) != 0 && bucketIndexX < foregroundLayer.bucketsW - 1) {
							AddBucket (this.buckets, foregroundLayer, bucketStartTruncatedY + tileX + 1);
						}

						if ((sides & SideTouchType.TOUCHING_BOTTOM) != 0 && bucketIndex < foregroundLayer.bucketsH - 1) {
							AddBucket (this.buckets, foregroundLayer, bucketStartTruncatedY + tileX + foregroundLayer.bucketsW);
						}

						AddBucket (this.buckets, foregroundLayer, bucketStartTruncatedY + tileX);
					}

					tileX0 += 2; // We use only half of tilesPerBucket
				}
				armedStartTruncatedY += levelOffsetX;
				bucketStartTruncatedY += foregroundLayer.bucketsW;
			}

			level.RemoveForegroundTiles (tileStartX, tileStartY, this.tiles);

			// Rebuilds only the buckets gathered above, after the tiles are gone.
			foregroundLayer.RebuildCollisionBuckets (this.buckets);
		}

		/// <summary>
		/// Mask boxes hide skin segments and tendril anchors; BuildBowels reads them, so they
		/// affect anchors only if added before it runs.
		/// </summary>
		public void SetMask (TilemapMorphMask mask)
		{
			this.mask.Add (mask.boundingBox);
		}

		/// <summary>
		/// Creates up to half as many tendrils as the polygon has vertices, each between two random
		/// skin vertices outside the mask.
		/// </summary>
		public void BuildBowels ()
		{
			int count = (polygon.Length / 2);
			VerletObjectSettings vos = VerletObjectSettings.defaultSettings;
			vos.segmentLength = 24;
			vos.massMultiplier = 0.4f;
			vos.hardness = 0.2f;

			Sprite[] sprites = {
				game.Engine.Sprites ["Monsters/monster_tendril_large_black"].Sprite,
				game.Engine.Sprites ["Monsters/monster_tendril_large_2_black"].Sprite,
			};

			// Every skin vertex is a candidate; the shuffled list is consumed from its end.
			List<int> allIndices = new List<int> (this.skinQuadVertices.Length);
			for (int i = 0; i < this.skinQuadVertices.Length; i++) {
				allIndices.Add (i);
			}
			allIndices.Shuffle (game.Random);

			for (int i = 0; i < count; i++) {
				Vector2 pointA = Vector2.Zero;
				Vector2 pointB = Vector2.Zero;

				int indexA;
				pointA = GetUnobscuredPoint (allIndices, out indexA);
				if (indexA == -1) {
					break;
				}

				int indexB;
				pointB = GetUnobscuredPoint (allIndices, out indexB);
				if (indexB == -1) {
					break;
				}

				// Pairs closer than four segment lengths are dropped, both vertices still used up:
				// points 80 pixels apart give 40, below 48, and are skipped.
				vos.customLength = (pointA - pointB).Length () * 0.5f;
				if (vos.customLength < vos.segmentLength * 2) {
					continue;
				}

				// Tendrils start collapsed at the centre and inactive; Update activates and
				// stretches them after the switch turns on.
				Vector2 mid = polygonMiddle * Level.tileSize;
				VerletObject bowelVerlet = new VerletObject ().Initialize (game, mid, mid, ref vos);
				bowelVerlet.FixA (mid);
				bowelVerlet.FixB (mid);
				// Alternates the two tendril sprites.
				bowelVerlet.Sprite = sprites [i & 1];
				bowelVerlet.CollisionFlags = CollisionMask.NONE;
				bowelVerlet.CollideWith = CollisionMask.BIOMASS;
				bowelVerlet.OnChamberDeactivate ();

				bowels.Add (bowelVerlet);
				bowelIndices.Add (indexA);
				bowelIndices.Add (indexB);
			}
		}

		/// <summary>
		/// Pops shuffled candidates until one lies in no mask box; index is -1 when the list runs
		/// out, and callers must then ignore the returned point.
		/// </summary>
		Vector2 GetUnobscuredPoint (List<int> allIndices, out int index)
		{
			Vector2 point = Vector2.Zero;
			index = -1;
			while (allIndices.Count > 0) {
				int lastIndex = allIndices.Count - 1;
				int indexA = allIndices [lastIndex];
				point = this.skinQuadVertices [indexA];
				allIndices.RemoveAt (lastIndex);
				bool isPointObstructed = false;
				for (int i = 0; i < this.mask.Count; i++) {
					if (this.mask [i].Contains (point)) {
						isPointObstructed = true;
						break;
					}
				}

				if (!isPointObstructed) {
					index = indexA;
					break;
				}
			}
			return point;
		}

		/// <summary>
		/// Queues each bucket index once per ProcessStep.
		/// </summary>
		void AddBucket (List<CollisionBucket> buckets, Layer foregroundLayer, int index)
		{
			if (!this.bucketsUsed.Contains (index)) {
				buckets.Add (foregroundLayer.GetBucketByIndex (index));
				this.bucketsUsed.Add (index);
			}
		}

		/// <summary>
		/// Camo fill behind the tiles, drawn only once the skin may be drawn.
		/// </summary>
		public void DrawBackground (BatchManager batches)
		{
			if (!game.Camera.IsVisible (this.aabb)) {
				return;
			}

			if (CanDrawSkin ()) {
				DrawCamo (batches);
			}
		}

		/// <summary>
		/// Skin quads with wobble, then the tinted mask quads without it, then tendrils once the
		/// switch is on.
		/// </summary>
		public void Draw (BatchManager batches)
		{
			if (!game.Camera.IsVisible (this.aabb)) {
				return;
			}

			if (CanDrawSkin ()) {
				// Must precede DrawPolygonSkin, which reads the vertices, offsets and clip flags
				// computed here.
				UpdatePolygonSkin (batches);
				this.DrawPolygonSkin (tentacleSprites, skinQuadExtrusion, batches, Color.White, true);
				this.DrawPolygonSkin (lightSprites, maskSkinQuadExtrusion, batches, new Color (0.03f, 0, 0),
				                      false);

				if (morphed) {
					int count = this.bowels.Count;
					for (int i = 0; i < count; i++) {
						bowels [i].Draw (batches);
					}
				}
			}
		}

		/// <summary>
		/// Fills the polygon with camo quads growing from the centre, later vertices leading
		/// earlier ones.
		/// </summary>
		public void DrawCamo (BatchManager batches)
		{
			int polygonCount = this.polygon.Length;
			int polygonHalfTotal = polygonCount / 2;
			int polygonHalf = polygonCount - polygonHalfTotal;
			const int mult = 2;
			// Each vertex uses 1.2 × min(1, time × (1 + i/(2n))): with n = 4 and time 0.5, vertex
			// 0 sits at 0.6 and vertex 3 at 0.825 of its distance; at full growth all reach 1.2.
			float lerpDelta = 1.0f / (mult * polygonCount);
			Vector2 polygonMiddle = this.polygonMiddle * Level.tileSize;
			float currentStepTime = GetCurrentStepTime ();

			for (int i = 0; i < polygonCount; i++) {
				drawGrowingPoly [i] = Vector2.Lerp (
					polygonMiddle, this.polygon [i] * Level.tileSize, 1.2f * Math.Min (1, currentStepTime * (1.0f + i * lerpDelta)));
			}

			// Pairs vertices i and i + 1 with the opposite two; with 4 vertices the quads use
			// 0,1,2,3 and 1,2,3,0. polygonHalf rounds up, so odd counts get an extra quad.
			for (int i = 0; i < polygonHalf; i++) {
				Vector2 point0 = this.drawGrowingPoly [i];
				Vector2 point1 = this.drawGrowingPoly [i + 1]; // +1 doesn't have to be len(fullLength)-1, because we're using upper half of the polygon only
				Vector2 point2 = this.drawGrowingPoly [i + polygonHalfTotal];
				Vector2 point3 = this.drawGrowingPoly [(i + polygonHalfTotal + 1) % polygonCount];

				this.camoSprite.DrawQuad (point0, point1, point2, point3, Color.White);
			}
		}

		public void DrawDebug (BatchManager batches)
		{
			if (!game.Camera.IsVisible (this.aabb)) {
				return;
			}

			this.DebugDraw (batches);
		}

		/// <summary>
		/// Draws the mask quads tinted with the chamber's final ambient colour, from the skin state
		/// computed by the latest Draw.
		/// </summary>
		public void DrawLightMask (BatchManager batches)
		{
			if (!game.Camera.IsVisible (this.aabb)) {
				return;
			}

			if (CanDrawSkin ()) {
				this.DrawPolygonSkin (lightSprites, maskSkinQuadExtrusion, batches,
				                      game.Lighting.GetFinalAmbientColor (chamber), false);
			}
		}

		/// <summary>
		/// Nothing is drawn before the first step or without a vertex pair.
		/// </summary>
		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		bool CanDrawSkin ()
		{
			return (this.step != 0 && this.skinQuadVertices.Length >= 2);
		}

		/// <summary>
		/// Scales each skin vertex from the centre by the growth fraction, flags segments hidden by
		/// the mask and computes a per-vertex wobble from the batch time.
		/// </summary>
		void UpdatePolygonSkin (BatchManager batches)
		{
			float t = GetCurrentStepTime ();
			Vector2 polygonMiddle = this.polygonMiddle * Level.tileSize;

			// Time-driven phase wrapped to 2π.
			float globalT = (float)(batches.time * 3.0 % 6.28318548f);

			int skinIndex = 0;
			while (skinIndex < this.skinQuadVertices.Length) {
				if (globalT != this.oldTime) {
					Vector2 curSkinVertex = Vector2.Lerp (polygonMiddle, this.skinQuadVertices [skinIndex], t);
					Vector2 nextSkinVertex = Vector2.Lerp (polygonMiddle, this.skinQuadVertices [skinIndex + 1], t);

					this.skinClipping [skinIndex >> 1] = ClipSkinEdge (curSkinVertex, nextSkinVertex);

					this.computedSkinQuadVertices [skinIndex] = curSkinVertex;
					this.computedSkinQuadVertices [skinIndex + 1] = nextSkinVertex;
				}

				// A segment's end vertex takes the offset of the next segment's start, which lies
				// at the same point, so adjacent quads stay joined; the last segment wraps to
				// segment 0.
				int skinCounterIndex =
					skinIndex == this.skinQuadVertices.Length - 2 ? 0 : skinIndex + 2;

				// Wobble of up to 4 pixels per axis.
				this.computedOffsets [skinIndex] =
					new Vector2 (EngineMath.QuickSin (skinCounterIndex * 7.1f + globalT),
					             EngineMath.QuickCos (skinCounterIndex * 13.0f + globalT)) * 4.0f;
				this.computedOffsets [skinIndex + 1] =
					new Vector2 (EngineMath.QuickSin (skinIndex * 7.1f + globalT),
					             EngineMath.QuickCos (skinIndex * 13.0f + globalT)) * 4.0f;

				skinIndex += 2;
			}

			this.oldTime = t;
		}

		/// <summary>
		/// Draws one quad per skin segment. A run of clipped segments is replaced by one cap from
		/// palette slot 0 at its first segment, and the first unclipped segment after a run gets a
		/// second cap.
		/// </summary>
		void DrawPolygonSkin (SpriteCollection[] spritePalette, Vector2[] skinQuadExtrusion, BatchManager batches,
		                      Color color, bool animate)
		{
			float t = GetCurrentStepTime ();

			// Starts from the last segment's flag so a run that wraps past the end counts as
			// continuous.
			bool wasClipped = this.skinClipping [this.skinClipping.Length - 1];
			// The starting palette entry grows with the morph and advances once per segment.
			ulong spritePaletteIndex = (ulong)(t * this.skinQuadVertices.Length * 0.5);

			int skinIndex = 0;
			int spriteIndex = 0;
			while (skinIndex < this.skinQuadVertices.Length) {
				Vector2 curSkinVertex = this.computedSkinQuadVertices [skinIndex];
				Vector2 nextSkinVertex = this.computedSkinQuadVertices [skinIndex + 1];

				Vector2 curOffset = Vector2.Zero;
				Vector2 nextOffset = Vector2.Zero;

				if (animate) {
					curOffset = this.computedOffsets [skinIndex];
					nextOffset = this.computedOffsets [skinIndex + 1];
				}

				if (this.skinClipping [skinIndex >> 1]) {
					// Clip edge
					if (!wasClipped) {
						curSkinVertex += curOffset;
						nextSkinVertex += nextOffset;

						wasClipped = true;
						// Keeps the far end and pushes the near end 20% further: from (10,0) and
						// (0,0) the cap spans (10,0) to (-2,0).
						Vector2 edge = curSkinVertex - nextSkinVertex;

						curSkinVertex = nextSkinVertex + edge;
						nextSkinVertex -= edge * 0.2f;

						Vector2 firstNormalOffset = skinQuadExtrusion [spriteIndex];
						Vector2 secondNormalOffset = skinQuadExtrusion [spriteIndex + 3];

						spritePalette [0][spritePaletteIndex].DrawQuad (
							curSkinVertex + firstNormalOffset, nextSkinVertex + firstNormalOffset,
							nextSkinVertex + secondNormalOffset, curSkinVertex + secondNormalOffset,
							color);
					}
				} else {
					// Draw normally
					curSkinVertex += curOffset;
					nextSkinVertex += nextOffset;
					// Corner order matches skinQuadExtrusion: start vertex with outer t, end
					// vertex with outer nextT, then the inner pair.
					spritePalette [skinQuadSprites [skinIndex >> 2]] [spritePaletteIndex].DrawQuad (
						nextSkinVertex + skinQuadExtrusion [spriteIndex + 0],
						curSkinVertex + skinQuadExtrusion [spriteIndex + 1],
						curSkinVertex + skinQuadExtrusion [spriteIndex + 2],
						nextSkinVertex + skinQuadExtrusion [spriteIndex + 3],
						color);

					if (wasClipped) {
						wasClipped = false;
						// Mirrors the segment across its start and reaches 20% back into it: from
						// (10,0) and (0,0) the cap spans (-10,0) to (2,0).
						Vector2 edge = curSkinVertex - nextSkinVertex;
						curSkinVertex = nextSkinVertex - edge;
						nextSkinVertex += edge * 0.2f;

						Vector2 firstNormalOffset = skinQuadExtrusion [spriteIndex + 0];
						Vector2 secondNormalOffset = skinQuadExtrusion [spriteIndex + 3];

						spritePalette [0][spritePaletteIndex].DrawQuad (
							curSkinVertex + firstNormalOffset, nextSkinVertex + firstNormalOffset,
							nextSkinVertex + secondNormalOffset, curSkinVertex + secondNormalOffset,
							color);
					}
				}

				spritePaletteIndex++;
				skinIndex += 2;
				spriteIndex += 4;
			}
		}

		/// <summary>
		/// Growth fraction: step 3, substep 4 gives 34 / 100 = 0.34. The factors 10 and 100 match
		/// maxSubsteps and maxSteps × maxSubsteps.
		/// </summary>
		float GetCurrentStepTime ()
		{
			return (step * 10 + substep) / 100f;
		}

		/// <summary>
		/// Only a box holding both ends hides a segment; a segment crossing a box edge is still
		/// drawn.
		/// </summary>
		bool ClipSkinEdge (Vector2 a, Vector2 b)
		{
			int count = this.mask.Count;
			for (int i = 0; i < count; i++) {
				AABB aabb = this.mask [i];
				if (aabb.Contains (a) && aabb.Contains (b)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Red polygon outline, white bounds, cyan tile range, then the blue runs and yellow
		/// buckets from the latest ProcessStep.
		/// </summary>
		void DebugDraw (BatchManager batches)
		{
			if (this.polygon.Length == 0) {
				return;
			}

			for (int i = 1; i < this.polygon.Length; i++) {
				batches.pixelBatch.PutLine (
					this.polygon [i - 1] * Level.tileSize, this.polygon [i] * Level.tileSize, Color.Red);
			}

			batches.pixelBatch.PutLine (
				this.polygon [this.polygon.Length - 1] * Level.tileSize, this.polygon [0] * Level.tileSize,
				Color.Red);

			this.aabb.DrawDebug (batches.pixelBatch, Color.White);

			batches.pixelBatch.PutRect (
				this.startTileX << Level.tileSizeBits,
				this.startTileY << Level.tileSizeBits,
				(this.endTileX - this.startTileX) << Level.tileSizeBits,
				(this.endTileY - this.startTileY) << Level.tileSizeBits,
				Color.Cyan);

			int tilesToDestroyCount = tiles.Count;
			for (int i = 0; i < tilesToDestroyCount; i++) {
				TileToRemove tileToRemove = tiles [i];

				batches.pixelBatch.PutRect (
					tileToRemove.x * Level.tileSize,
					tileToRemove.y * Level.tileSize, Level.tileSize * tileToRemove.width, Level.tileSize,
					new Color (0f, 0.2f, 0.5f, 1f));
			}

			int bucketsCount = this.buckets.Count;
			for (int i = 0; i < bucketsCount; i++) {
				CollisionBucket bucket = this.buckets [i];
				batches.pixelBatch.PutRect (
					bucket.left,
					bucket.top,
					bucket.right - bucket.left, bucket.bottom - bucket.top,
					new Color (0.5f, 0.5f, 0f, 1f));
			}
		}

		/// <summary>
		/// Saves and restores the chamber and switch references, polygon, mask, position and
		/// morphed; restoring morphed lets InitializeForLoad skip the animation.
		/// </summary>
		public class Data : DataModel<TilemapMorph>
		{
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)]
			public Ref chamber;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)]
			public Vector2[] polygon;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)]
			public List<AABB> mask;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)]
			public Vector2 position;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)]
			public Ref switchNode;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)]
			public bool morphed;

			public override void OnSave (DataInstances instances, TilemapMorph entity)
			{
				this.SaveData (instances, entity);
			}

			public override void OnLoad (DataInstances instances, GameSystem game, TilemapMorph entity)
			{
				this.LoadData (instances, game, entity);
			}
		}
	}
}
