/*
 * Generates pixel colors and a collision mask for one layer's tiles from a main texture setup and
 * from sub-chamber setups that cover parts of the level. TileGenerator runs once per tile and
 * stores its choices in a GeneratorState: the sprite sheet or preselected sprite, overlay sheets,
 * texture offsets and a smoothed 3x3 grid of solid distances. PixelGenerator then reads one state
 * per 16 pixels of a row and picks each pixel's color from those choices, layered simplex noise
 * and the context's fill textures. GenerateThreadRandom seeds the per-context randoms from a
 * position, so random sprite picks depend only on seed and position.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Scene
{

    public class LookGenerator
    {
        /// <summary>
        /// Per-tile choices written by TileGenerator and read by PixelGenerator for every pixel of
        /// that tile. The fields named sub apply instead of the main ones when a pixel falls inside
        /// subContext's area and passes its fade test.
        /// </summary>
        public class GeneratorState
        {
            public Context subContext;
            /// <summary>
            /// NO_TILE draws nothing from a sprite, PRESELECT samples preSelectedSprite, and
            /// SIMPLEX_NOISE lets noise pick a sprite from spriteSheet per pixel.
            /// </summary>
            public GeneratorTileSelectMethod tileSelectMethod;
            public GeneratorTileSelectMethod tileSelectSubMethod;
            /// <summary>
            /// Pixel offset applied on both axes when a transparent but solid pixel samples the
            /// context's fill textures. It is zero when the context's config has stirTextures off.
            /// </summary>
            public int textureVariation;
            public int subTextureVariation;
            public GenSprite preSelectedSprite;
            public GenSpriteSheet spriteSheet;
            public GenSprite preSelectedSubSprite;
            public GenSpriteSheet subSpriteSheet;
            /// <summary>
            /// Added to the pixel coordinates before they are wrapped into the sprite.
            /// TileGenerator sets offsetX to 16 on alternate two-row bands of super blocks and
            /// otherwise to 0.
            /// </summary>
            public int offsetX;
            public int offsetY;
            /// <summary>
            /// Pixel position of the tile's top-left corner. The inner shadow uses it to find where
            /// a pixel lies inside its tile.
            /// </summary>
            public int tilePosX;
            public int tilePosY;
            /// <summary>
            /// Pipe tiles are still drawn, but PixelGenerator writes 0 to their collision mask.
            /// </summary>
            public bool isPipe;
            public bool isOverlay;
            public bool isSubOverlay;
            public GenSpriteSheet overlaySpritesheet;
            public GenSpriteSheet overlaySubSpriteSheet;
            /// <summary>
            /// Rows of a 3x3 grid of smoothed solid distances around the tile (top, middle,
            /// bottom), with X, Y and Z holding left, centre and right. PixelGenerator interpolates
            /// them bilinearly to shade pixels near edges.
            /// </summary>
            public Vector3 edgeLightUp;
            public Vector3 edgeLightMiddle;
            public Vector3 edgeLightDown;

            public void Clear()
            {
                subContext = null;
                spriteSheet = null;
                subSpriteSheet = null;
                overlaySpritesheet = null;
                overlaySubSpriteSheet = null;
                tileSelectMethod = GeneratorTileSelectMethod.NO_TILE;
                tileSelectSubMethod = GeneratorTileSelectMethod.NO_TILE;
                textureVariation = 0;
                subTextureVariation = 0;
                preSelectedSprite = new GenSprite();
                preSelectedSubSprite = new GenSprite();
                offsetX = 0;
                offsetY = 0;
                tilePosX = 0;
                tilePosY = 0;
                isPipe = false;
                isOverlay = false;
                isSubOverlay = false;
                edgeLightDown = Vector3.Zero;
                edgeLightMiddle = Vector3.Zero;
                edgeLightUp = Vector3.Zero;
            }
        }

        /// <summary>
        /// One texture setup: its area, config, noise generator and cached textures. The main
        /// context is always at index 0 with no fade. Sub-chamber contexts follow in list order.
        /// </summary>
        public class Context
        {
            /// <summary>
            /// Position in the contexts list. TileGenerator uses it, masked to 0..63, to pick a
            /// random generator.
            /// </summary>
            public int index;
            public AABB aabb;
            public GeneratorConfig config;
            /// <summary>
            /// Built from config.seed, so two contexts with the same seed produce the same noise
            /// pattern.
            /// </summary>
            public OpenSimplexNoise noise;
            public LookGeneratorCacheEntry cacheEntry;
            public float fadeDistance;
            public float invFadeDistance;

            /// <summary>
            /// Returns 1 when fading is off. Otherwise it takes the distance from the point to the
            /// nearest AABB edge, clamps it to 0..fadeDistance and scales it to 0..1. Example: an
            /// AABB from 0 to 100 on both axes with fadeDistance 20, at point (10, 50): the edge
            /// distances are 10 and 50, the nearest is 10, and 10 / 20 gives 0.5. Points outside
            /// the box have negative distances and clamp to 0.
            /// </summary>
            public float GetFade(Vector2 point)
            {
                // This check comes first because with fadeDistance 0 the inverse is infinity, and
                // scaling by it would not give a usable fade.
                if (fadeDistance == 0.0f)
                    return 1.0f;
                float fade = MathF.Min(aabb.maxX - point.X, point.X - aabb.minX);
                fade = MathHelper.Clamp(MathF.Min(MathF.Min(aabb.maxY - point.Y, point.Y - aabb.minY), fade), 0f, fadeDistance) * invFadeDistance;
                return fade;
            }

            public Context(int index, AABB aabb, GameSystem system, GeneratorConfig config, string fillKeyword, float fadeDistance = 0)
            {
                this.index = index;
                this.config = config;
                this.aabb = aabb;
                this.fadeDistance = fadeDistance;
                // A fadeDistance of 0 gives positive infinity here, which GetFade never uses
                // because of its early return.
                this.invFadeDistance = 1f / fadeDistance;
                // Textures are looked up by the config's texture name plus the "fg" or "bg"
                // keyword, so foreground and background layers get separate cached sprite sets.
                this.cacheEntry = system.Engine.GeneratorTextures.Get(config.texture, fillKeyword);
                this.noise = new OpenSimplexNoise(config.seed);
            }
        }



        private Context mainContext;
        /// <summary>
        /// Index 0 is mainContext; each later entry's index field equals its position.
        /// </summary>
        private readonly List<Context> contexts = new List<Context>();
        private readonly GameSystem system;
        private readonly Layer layer;

        public GeneratorConfig Config
        {
            // Returns the main context's config only. Sub-chamber configs are not exposed.
            get { return mainContext.config; }
        }

        /// <summary>
        /// Builds the main context with a default AABB and no fade. It then adds one context per
        /// sub-chamber that has a config for this layer's side (foreground or background).
        /// </summary>
        public LookGenerator(GameSystem system, Layer layer, GeneratorConfig config, List<LevelGeneratorConfig> subChambers)
        {
            this.system = system;
            string fillKeyword = layer.IsForeground ? "fg" : "bg";
            mainContext = new Context(0, new AABB(), system, config, fillKeyword);
            contexts.Add(mainContext);
            for (int i = 0; i < subChambers.Count; i++)
            {
                var subChamber = subChambers[i];
                // Each sub-chamber may define a config for only one side. A chamber without one
                // for this layer gets no context.
                GeneratorConfig? configTyped = layer.IsForeground ? subChamber.foregroundConfig : subChamber.backgroundConfig;
                if (configTyped.HasValue)
                {
                    // Index is taken from the list count before adding, so indices stay contiguous
                    // even when sub-chambers are skipped.
                    var ctx = new Context(contexts.Count, subChamber.aabb, system, configTyped.Value, fillKeyword, subChamber.fadeDistance);
                    contexts.Add(ctx);
                }
            }
            this.layer = layer;
        }

        /// <summary>
        /// Reads the textures named pattern followed by 0, 1, 2 and so on, stopping at the first
        /// missing number, and turns each frame into a GenSprite with its pixel data and material.
        /// Every kept sprite goes into the full list, and 16- or 32-pixel sizes also go into the
        /// matching size bucket used for super blocks.
        /// </summary>
        static void IterateCollection(GenSpriteSheet sprites, Spritesheet tileSprites, string pattern)
        {
            for (int i = 0; tileSprites.ContainsTexture(pattern + i); i++)
            {
                var spritesCollection = tileSprites[pattern + i];
                var sprite = spritesCollection.Sprite;
                int spriteWidth = (int)sprite.Width;
                int spriteHeight = (int)sprite.Height;
                int spriteWidthBits = EngineMath.IntLog2(spriteWidth);
                int spriteHeightBits = EngineMath.IntLog2(spriteHeight);
                // The pixel lookups wrap coordinates with a mask (size - 1) and index rows with a
                // shift by widthBits. Both only work for power-of-two sizes, so textures whose
                // size does not survive 1 << IntLog2(size) are skipped.
                if ((1 << spriteWidthBits) != spriteWidth || (1 << spriteHeightBits) != spriteHeight)
                {
                    continue;
                }
                for (int j = 0; j < spritesCollection.Count; j++)
                {
                    var genSprite = new GenSprite
                    {
                        data = spritesCollection[j].GetData(),
                        material = spritesCollection[j].Material,
                        width = spriteWidth,
                        height = spriteHeight,
                        widthBits = spriteWidthBits,
                        heightBits = spriteHeightBits
                    };
                    sprites.Add(genSprite);
                    // Only exact 16 and 32 sizes land in the 1x1, 1x2, 2x1 and 2x2 buckets; other
                    // power-of-two sizes stay in the main list only.
                    if (spriteWidth == 16 && spriteHeight == 16)
                        sprites.sprites1x1.Add(genSprite);
                    if (spriteWidth == 16 && spriteHeight == 32)
                        sprites.sprites1x2.Add(genSprite);
                    if (spriteWidth == 32 && spriteHeight == 16)
                        sprites.sprites2x1.Add(genSprite);
                    if (spriteWidth == 32 && spriteHeight == 32)
                        sprites.sprites2x2.Add(genSprite);
                }
            }
        }


        /// <summary>
        /// Seeds randoms[i] for each context i from that context's seed and the given position, so
        /// picks repeat for the same position. Only the first min(context count, array length)
        /// generators are seeded; the rest keep their state.
        /// </summary>
        public void GenerateThreadRandom(int x, int y, EngineRandom[] randoms)
        {
            for (int i = 0, max = Math.Min(contexts.Count, randoms.Length); i < max; i++)
            {
                // A uint seed plus int products is computed as a long and then truncated to int.
                // Example: seed 0 at x = 1, y = 0 gives 12307027.
                randoms[i].SetSeed((int)(contexts[i].config.seed + x * 12307027 + y * 32307211));
            }
        }

        /// <summary>
        /// Writes lineWidth + 1 pixels of one row into colors at dataIndex and into collisionMask
        /// at collisionMaskIndex. For each pixel it chooses the main or sub context, samples the
        /// chosen sprite, then falls back to fill textures for solid but transparent pixels, blends
        /// overlays and optionally applies the inner shadow. The incoming collision mask value
        /// marks solid pixels, and the outgoing value is the final collision or shadow value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void PixelGenerator(Color[] colors, byte[] collisionMask, int minPX, int py, int lineWidth, int dataIndex, int collisionMaskIndex, Point offset, GeneratorState[] states, bool computeInnerShadow)
        {
            int offsetedPy = py + offset.Y;
            // The bound is inclusive, so lineWidth is the index of the last pixel, not the count.
            for (int i = 0; i <= lineWidth; i++)
            {
                int px = i + offset.X + minPX;
                byte collisionMaskValue;

                Color newColor = Color.Transparent;
                float shadowThroughness = 1.0f;
                var directContext = mainContext;
                // States are indexed by position in the line, not by world position: pixels 0..15
                // use states[0], 16..31 use states[1] and so on.
                var state = states[i >> 4];
                int directTextureVariation = state.textureVariation;
                var localContext = state.subContext;

                float simplex = float.NaN;
                var localPos = new Vector2(px, offsetedPy);
                var tileSelectMethod = state.tileSelectMethod;
                var directSprite = state.preSelectedSprite;
                GenSpriteSheet overlaySpritesheet = state.overlaySpritesheet;
                var directSpriteSheet = state.spriteSheet;
                bool isOverlay = state.isOverlay;
                // Always the main context, so a simplex value computed for the fade test can be
                // reused below without mixing noise from two contexts.
                var cachedSimplexContext = mainContext;
                // Fully inside the fade border the sub context applies. Within the border it
                // applies only where fade exceeds the main context's noise, which gives an
                // irregular edge. Example: fade 0.3 with noise 0.5 keeps the main context, while
                // fade 0.8 with the same noise switches to the sub context.
                if (localContext != null && localContext.aabb.Contains(localPos))
                {
                    bool inContext = false;
                    var fade = localContext.GetFade(localPos);
                    if (fade == 1.0f)
                    {
                        inContext = true;
                    }
                    else if (fade < 1.0f)
                    {
                        simplex = ComputeSimplex(ref mainContext, px, offsetedPy);
                        if (fade - simplex > 0)
                            inContext = true;
                    }
                    if (inContext)
                    {
                        directContext = localContext;
                        directTextureVariation = state.subTextureVariation;

                        tileSelectMethod = state.tileSelectSubMethod;
                        directSprite = state.preSelectedSubSprite;
                        overlaySpritesheet = state.overlaySubSpriteSheet;
                        directSpriteSheet = state.subSpriteSheet;
                        isOverlay = state.isSubOverlay;
                    }
                }
                if (computeInnerShadow)
                {
                    // Doubling the pixel offset and multiplying by 1/16 maps a 16-pixel tile onto
                    // 0..2 on each axis. The first half interpolates between the left/top grid
                    // entries and the centre, the second between the centre and the right/bottom.
                    int spriteX = (px - state.tilePosX) << 1;
                    int spriteY = (offsetedPy - state.tilePosY) << 1;

                    const float scale = 0.0625f;
                    float blockUv_y = spriteY * scale;
                    Vector3 lineA, lineB;
                    if (blockUv_y < 1f)
                    {
                        lineA = state.edgeLightUp;
                        lineB = state.edgeLightMiddle;
                    }
                    else
                    {
                        blockUv_y -= 1f;
                        lineA = state.edgeLightMiddle;
                        lineB = state.edgeLightDown;
                    }

                    float ax;
                    float bx;
                    float cx;
                    float dx;
                    // Example: a pixel 4 pixels right of the tile origin gives spriteX 8 and
                    // blockUv_x 0.5, so it sits halfway between the left and centre columns.
                    // shadowThroughness below is 1 minus the interpolated distance.
                    float blockUv_x = spriteX * scale;
                    if (blockUv_x < 1f)
                    {
                        ax = lineA.X;
                        bx = lineA.Y;
                        cx = lineB.X;
                        dx = lineB.Y;
                    }
                    else
                    {
                        blockUv_x -= 1f;
                        ax = lineA.Y;
                        bx = lineA.Z;
                        cx = lineB.Y;
                        dx = lineB.Z;
                    }

                    // Bilinear interpolation
                    shadowThroughness = 1.0f - (((ax + blockUv_x * (bx - ax)) * (1f - blockUv_y)) + ((cx + blockUv_x * (dx - cx)) * blockUv_y));
                }

                // On entry, a non-zero mask value marks a solid pixel that must get a fill texture
                // if the tile sprite leaves it transparent.
                collisionMaskValue = collisionMask[i + collisionMaskIndex];
                bool simplexComputed = false;
                switch (tileSelectMethod)
                {
                    case GeneratorTileSelectMethod.PRESELECT:
                        {
                            GenSprite sprite = directSprite;
                            // Masking by width - 1 wraps absolute pixel coordinates into the
                            // sprite. A 32-pixel sprite therefore shows its left or right half
                            // depending on which tile of the pair is drawn, which matches the 2x2
                            // and 2x1 block alignment chosen in CanGenerate.
                            int localX = (px + state.offsetX) & (sprite.width - 1);
                            int localY = (offsetedPy + state.offsetY) & (sprite.height - 1);
                            newColor = sprite.data[localX + (localY << sprite.widthBits)];
                            break;
                        }
                    case GeneratorTileSelectMethod.SIMPLEX_NOISE:
                        // Reuses the noise value from the fade test if there was one, since both
                        // come from the main context.
                        simplex = float.IsNaN(simplex) ? ComputeSimplex(ref cachedSimplexContext, px, offsetedPy) : simplex;
                        simplexComputed = true;
                        // Noise picks the sprite. Example: noise 0.75 with 4 sprites gives index
                        // 3. The clamp keeps values outside 0..1 on the first or last sprite.
                        GenSprite noiseSprite = directSpriteSheet[EngineMath.Clamp((int)(simplex * directSpriteSheet.Count), 0, directSpriteSheet.Count - 1)];
                        int localX2 = (px + state.offsetX) & (noiseSprite.width - 1);
                        int localY2 = (offsetedPy + state.offsetY) & (noiseSprite.height - 1);
                        newColor = noiseSprite.data[localX2 + (localY2 << noiseSprite.widthBits)];
                        break;
                }
                // Any visible sprite pixel counts as solid.
                if (newColor.A > 0)
                {
                    collisionMaskValue = 1;
                }
                else if (collisionMaskValue > 0)
                {
                    if (!simplexComputed)
                    {
                        simplex = float.IsNaN(simplex) ? ComputeSimplex(ref cachedSimplexContext, px, offsetedPy) : simplex;
                        simplexComputed = true;
                    }
                    GenSprite noiseSprite = directContext.cacheEntry.textureSprites[EngineMath.Clamp((int)(simplex * directContext.cacheEntry.textureSprites.Count), 0, directContext.cacheEntry.textureSprites.Count - 1)];
                    int localX2 = (px + directTextureVariation) & (noiseSprite.width - 1);
                    int localY2 = (offsetedPy + directTextureVariation) & (noiseSprite.height - 1);
                    newColor = noiseSprite.data[localX2 + (localY2 << noiseSprite.widthBits)];
                }
                // The overlay sheet is chosen by the same noise value as the base sprite, so both
                // change together across the tile.
                if (isOverlay && overlaySpritesheet != null)
                {
                    if (!simplexComputed)
                    {
                        simplex = float.IsNaN(simplex) ? ComputeSimplex(ref cachedSimplexContext, px, offsetedPy) : simplex;
                    }
                    GenSprite noiseSprite = overlaySpritesheet[EngineMath.Clamp((int)(simplex * overlaySpritesheet.Count), 0, overlaySpritesheet.Count - 1)];
                    int localX2 = (px + state.offsetX) & (noiseSprite.width - 1);
                    int localY2 = (offsetedPy + state.offsetY) & (noiseSprite.height - 1);
                    var overlayColor = noiseSprite.data[localX2 + (localY2 << noiseSprite.widthBits)];
                    // A fully opaque overlay pixel replaces the color and becomes solid. A partly
                    // transparent one only tints pixels that are already visible, weighted by its
                    // alpha, and the result is forced opaque.
                    if (overlayColor.A == 255)
                    {
                        newColor = overlayColor;
                        collisionMaskValue = 1;
                    }
                    else if (newColor.A > 0 && overlayColor.A > 0)
                    {
                        newColor = Color.Lerp(newColor, overlayColor, overlayColor.A / 255f);
                        newColor.A = 255;
                    }
                }
                if (computeInnerShadow)
                {
                    // Shading applies only to visible pixels. The variation adds 0.02 on every
                    // other pixel in a checkerboard, which dithers the quantization steps below.
                    if (newColor.A > 0)
                    {
                        const int ColorDimmingVariation = 12;
                        const int ILightVariation = 8;
                        var variation = 0.02f * ((px + offsetedPy) & 1);

                        var color = newColor.ToVector3();
                        // Brighter colors get a larger greyScale, so iLight moves them toward full
                        // light and dark colors follow shadowThroughness more closely.
                        float greyScale = (color.X + color.Y + color.Z) * 0.28333336f;
                        greyScale *= greyScale;
                        float iLight = greyScale + shadowThroughness * (1f - greyScale);

                        // Both values are snapped down to 12 and 8 steps. Example:
                        // shadowThroughness 0.5 with no variation gives floor(6) / 12 = 0.5.
                        shadowThroughness = (float)Math.Floor((shadowThroughness + variation) * ColorDimmingVariation) / ColorDimmingVariation;
                        iLight = (float)Math.Floor((iLight + variation) * ILightVariation) / ILightVariation;

                        // With the shadow on, the mask holds the shaded alpha clamped to 128..255
                        // instead of 0 or 1, and alpha stores its inverse. A mask of 255 gives
                        // alpha 128, and a mask of 128 gives alpha 255.
                        collisionMaskValue = (byte)MathHelper.Clamp(newColor.A * shadowThroughness, 128f, 255f);

                        newColor.A = (byte)(255 - collisionMaskValue + 128);
                        newColor.R = (byte)(newColor.R * iLight);
                        newColor.G = (byte)(newColor.G * iLight);
                        newColor.B = (byte)(newColor.B * iLight);
                    }
                }
                // Pipe pixels are drawn but never written as solid, whatever the steps above
                // decided.
                if (state.isPipe)
                {
                    collisionMaskValue = 0;
                }
                collisionMask[i + collisionMaskIndex] = collisionMaskValue;
                colors[i + dataIndex] = newColor;
            }
        }

        /// <summary>
        /// Fills state for one tile. It finds the sub context covering the tile, computes texture
        /// variation and the shadow grid, and tries the tile's own sprite sheet in both contexts.
        /// If neither gives a sprite, it falls back to stairs, fence or pipe sheets chosen from
        /// neighbouring tile types. It also writes to the layer's tile data: it resets
        /// filthCounter, sets material and may change typeInt to GENERATED.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TileGenerator(int tileX, int tileY, GeneratorState state, EngineRandom[] randoms, bool computeInnerShadow)
        {
            var localContext = mainContext;

            layer.GetTileFromTilePosition(tileX, tileY, out var data);
            if (data != null)
            {
                // The material is cleared so that tiles ending with no sprite keep the default.
                data.filthCounter = 0;
                data.material = default;
            }
            GetTileTypeAndDistance(data, tileX, tileY, out var type, out var overlayType, out float distance);

            bool isOverlay = false;
            bool isSubOverlay = false;
            GenSpriteSheet overlaySpritesheet = null;
            GenSpriteSheet overlaySubSpriteSheet = null;
            int offsetX = 0;
            int offsetY = 0;

            // Tile coordinates are shifted into pixels, matching the pixel positions
            // PixelGenerator uses.
            int tilePosX = tileX << Level.tileSizeBits;
            int tilePosY = tileY << Level.tileSizeBits;

            // Every sub context is tested, so when several overlap the tile, the last one in the
            // list wins. With no overlap localContext stays the main context.
            for (int i = 1, max = contexts.Count; i < max; i++)
            {
                if (contexts[i].aabb.Overlaps(new Rectangle(tilePosX, tilePosY, 16, 16)))
                {
                    localContext = contexts[i];
                }
            }

            bool sameContext = (mainContext == localContext) || localContext == null;

            // Indices are masked to 0..63. Sub sprite picks use their own generator, so main and
            // sub choices are independent.
            var random = randoms[mainContext.index & 63];
            var subRandom = randoms[localContext.index & 63];

            Vector3 lineUp = Vector3.Zero;
            Vector3 lineMid = Vector3.Zero;
            Vector3 lineDown = Vector3.Zero;

            // Noise is sampled once per 4x4 tile block, so whole blocks share one offset. The
            // value is made positive, scaled by 128 and rounded down to a multiple of 1 <<
            // Level.tileSizeBits. It comes from the local context's noise and is used for both
            // main and sub states.
            var textureVariation = (int)Math.Abs(localContext.noise.Evaluate(tileX >> 2, tileY >> 2) * 128);
            textureVariation = (textureVariation >> Level.tileSizeBits) << Level.tileSizeBits;
            if (computeInnerShadow)
            {
                // Missing neighbours count as distance 0. Each corner then becomes the mean of
                // itself, its two adjacent edge neighbours and the centre, and each edge the mean
                // of itself and the centre. The centre keeps its own clamped distance, so the grid
                // varies smoothly across tile borders.
                lineUp.X = GetTileSolidDistance(tileX - 1, tileY - 1);
                lineUp.Y = GetTileSolidDistance(tileX, tileY - 1);
                lineUp.Z = GetTileSolidDistance(tileX + 1, tileY - 1);
                lineMid.X = GetTileSolidDistance(tileX - 1, tileY);
                lineMid.Y = distance;
                lineMid.Z = GetTileSolidDistance(tileX + 1, tileY);
                lineDown.X = GetTileSolidDistance(tileX - 1, tileY + 1);
                lineDown.Y = GetTileSolidDistance(tileX, tileY + 1);
                lineDown.Z = GetTileSolidDistance(tileX + 1, tileY + 1);
                // Corners are computed before the edges are overwritten, so they still average the
                // raw edge values.
                lineUp.X = (lineUp.X + lineUp.Y + lineMid.X + distance) * 0.25f;
                lineUp.Z = (lineUp.Z + lineUp.Y + lineMid.Z + distance) * 0.25f;
                lineDown.X = (lineDown.X + lineDown.Y + lineMid.X + distance) * 0.25f;
                lineDown.Z = (lineDown.Z + lineDown.Y + lineMid.Z + distance) * 0.25f;
                lineUp.Y = (lineUp.Y + distance) * 0.5f;
                lineDown.Y = (lineDown.Y + distance) * 0.5f;
                lineMid.X = (lineMid.X + distance) * 0.5f;
                lineMid.Z = (lineMid.Z + distance) * 0.5f;
            }

            // Overlay sheets are set only where the cache has a non-empty sheet for the overlay
            // type. The sub overlay is looked up only when a different sub context applies.
            if (overlayType != (int)TileType.UNKNOWN)
            {
                GetOverlaySprite(overlayType, mainContext, ref isOverlay, ref overlaySpritesheet);
                if (!sameContext)
                {
                    GetOverlaySprite(overlayType, localContext, ref isSubOverlay, ref overlaySubSpriteSheet);
                }
            }

            GenSpriteSheet sprites = null;
            GenSpriteSheet sprites2 = null;
            GenSprite sprite = default;
            GenSprite sprite2 = default;
            GeneratorTileSelectMethod method = GeneratorTileSelectMethod.NO_TILE;
            GeneratorTileSelectMethod subMethod = GeneratorTileSelectMethod.NO_TILE;
            // Only the main context's result decides whether the tile is generated. The sub call
            // just fills sprites2, sprite2 and subMethod, and its offsetX write matches the main
            // one because it depends only on tileY.
            var generated = CanGenerate(tileX, tileY, type, ref offsetX, random, out sprites, out sprite, out method, mainContext);
            if (!sameContext)
                CanGenerate(tileX, tileY, type, ref offsetX, subRandom, out sprites2, out sprite2, out subMethod, localContext);

            if (generated)
            {
                if (data != null)
                {
                    // When the sub context produced a sheet, its first sprite's material wins over
                    // the main one.
                    data.material = sprites2 != null ? sprites2[0].material : sprites[0].material;
                }

                // The main and sub flags are checked separately, so one context can have texture
                // offsets while the other has none.
                state.textureVariation = mainContext.config.stirTextures ? textureVariation : 0;
                state.subTextureVariation = localContext != null && localContext.config.stirTextures ? textureVariation : 0;
                state.tileSelectMethod = method;
                state.tileSelectSubMethod = subMethod;
                state.spriteSheet = sprites;
                state.subSpriteSheet = sprites2;
                state.preSelectedSprite = sprite;
                state.preSelectedSubSprite = sprite2;
                state.offsetX = offsetX;
                state.offsetY = offsetY;
                state.edgeLightUp = lineUp;
                state.edgeLightMiddle = lineMid;
                state.edgeLightDown = lineDown;
                state.tilePosX = tilePosX;
                state.tilePosY = tilePosY;
                state.isOverlay = isOverlay;
                state.isSubOverlay = isSubOverlay;
                state.overlaySpritesheet = overlaySpritesheet;
                state.overlaySubSpriteSheet = overlaySubSpriteSheet;
                state.subContext = localContext;
                state.isPipe = data != null ? (data.mask & Monster.Physics.Bodies.CollisionMask.PIPE_BLOCK) != 0 : false;
            }
            else
            {
                // No sprite sheet for this tile type. The tile below selects a fence sheet and the
                // tile above a stairs sheet. Because the below switch runs second, a fence
                // overrides stairs, and pipe blocks can override both.
                int typeUp = GetTileType(tileX, tileY - 1);
                int typeDown = GetTileType(tileX, tileY + 1);
                int typeLeft = GetTileType(tileX - 1, tileY);
                int typeRight = GetTileType(tileX + 1, tileY);
                GenSpriteSheet overlay = null;
                GenSpriteSheet subOverlay = null;
                switch ((TileType)typeUp)
                {
                    case TileType.PLATFORM_SLOPE_27_L_A:
                        // Writing GENERATED changes the tile's type in the layer. Later
                        // GetTileType calls on this tile, including from neighbouring tiles, see
                        // the new value.
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.stairsSub27lSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.stairsSub27lSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_27_R_A:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.stairsSub27rSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.stairsSub27rSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_45_L:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.stairsSub45lSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.stairsSub45lSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_45_R:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.stairsSub45rSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.stairsSub45rSprites;
                        break;
                }
                switch ((TileType)typeDown)
                {
                    case TileType.PLATFORM_MID:
                    case TileType.PLATFORM_LEFT:
                    case TileType.PLATFORM_RIGHT:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fenceSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fenceSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_27_L_A:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence27laSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence27laSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_27_L_B:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence27lbSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence27lbSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_27_R_A:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence27raSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence27raSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_27_R_B:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence27rbSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence27rbSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_45_L:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence45lSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence45lSprites;
                        break;
                    case TileType.PLATFORM_SLOPE_45_R:
                        if (data != null) data.typeInt = (int)TileType.GENERATED;
                        overlay = mainContext.cacheEntry.fence45rSprites;
                        subOverlay = sameContext ? null : localContext.cacheEntry.fence45rSprites;
                        break;
                }

                // For pipe tiles this replaces overlay and subOverlay with the pipe sheet for the
                // tile's shape.
                GeneratePipeBlocks(type, typeUp, typeDown, typeLeft, typeRight, !sameContext, localContext, ref overlay, ref subOverlay);



                // Empty sheets are treated as none, so GetRandom and the material lookup are never
                // run on an empty sheet.
                if (overlay != null && overlay.Count == 0)
                    overlay = null;
                if (subOverlay != null && subOverlay.Count == 0)
                    subOverlay = null;
                if (overlay != null)
                {
                    if (data != null)
                    {
                        data.material = subOverlay != null ? subOverlay[0].material : overlay[0].material;
                    }

                    state.textureVariation = mainContext.config.stirTextures ? textureVariation : 0;
                    state.subTextureVariation = localContext != null && localContext.config.stirTextures ? textureVariation : 0;
                    // Both methods are PRESELECT even without a sub sheet. PixelGenerator only
                    // switches to the sub fields when the pixel is inside the sub context's area.
                    state.tileSelectMethod = GeneratorTileSelectMethod.PRESELECT;
                    state.tileSelectSubMethod = GeneratorTileSelectMethod.PRESELECT;
                    state.spriteSheet = overlay;
                    state.subSpriteSheet = subOverlay;
                    state.preSelectedSprite = overlay.GetRandom(random);
                    // The sub sprite is drawn from the main generator, not subRandom.
                    state.preSelectedSubSprite = subOverlay == null ? (new GenSprite()) : subOverlay.GetRandom(random);
                    state.offsetX = 0;
                    state.offsetY = 0;
                    state.edgeLightUp = lineUp;
                    state.edgeLightMiddle = lineMid;
                    state.edgeLightDown = lineDown;
                    state.tilePosX = tilePosX;
                    state.tilePosY = tilePosY;
                    state.isOverlay = isOverlay;
                    state.isSubOverlay = isSubOverlay;
                    state.overlaySpritesheet = overlaySpritesheet;
                    state.overlaySubSpriteSheet = overlaySubSpriteSheet;
                    state.subContext = localContext;
                    state.isPipe = data != null ? (data.mask & Monster.Physics.Bodies.CollisionMask.PIPE_BLOCK) != 0 : false;
                }
                else
                {
                    // Nothing to draw from a sprite, but overlay materials, shadow grid and
                    // context are still stored. Solid pixels can still get fill textures and
                    // overlays in PixelGenerator.
                    if (data != null)
                    {
                        if (overlaySubSpriteSheet != null)
                            data.material = overlaySubSpriteSheet[0].material;
                        else if (overlaySpritesheet != null)
                            data.material = overlaySpritesheet[0].material;
                    }

                    state.textureVariation = mainContext.config.stirTextures ? textureVariation : 0;
                    state.subTextureVariation = localContext != null && localContext.config.stirTextures ? textureVariation : 0;
                    state.tileSelectMethod = GeneratorTileSelectMethod.NO_TILE;
                    state.tileSelectSubMethod = GeneratorTileSelectMethod.NO_TILE;
                    state.edgeLightUp = lineUp;
                    state.edgeLightMiddle = lineMid;
                    state.edgeLightDown = lineDown;
                    state.tilePosX = tilePosX;
                    state.tilePosY = tilePosY;
                    state.isOverlay = isOverlay;
                    state.isSubOverlay = isSubOverlay;
                    state.overlaySpritesheet = overlaySpritesheet;
                    state.overlaySubSpriteSheet = overlaySubSpriteSheet;
                    state.subContext = localContext;
                    state.isPipe = data != null ? (data.mask & Monster.Physics.Bodies.CollisionMask.PIPE_BLOCK) != 0 : false;
                }
            }
        }

        /// <summary>
        /// Chooses one of nine sprite sheets per pipe direction. The index starts at 4, moves 3 for
        /// each row step and 1 for each column step, so 0..8 reads as a 3x3 grid. Example for
        /// PIPE_BLOCK_L: a different type above gives 4 - 3 = 1, and an empty tile to the left then
        /// gives 0. For L and R, above and below choose the row; for U and D, left and right do.
        /// Empty neighbours (type 0) on the cross axis choose the column, with R and D mirrored.
        /// </summary>
        private void GeneratePipeBlocks(int type, int above, int below, int left, int right, bool hasSubContext, Context subContext, ref GenSpriteSheet platformOverlay, ref GenSpriteSheet subPlatformOverlay)
        {
            int pipeBlockTypeIndex = -1;
            int pipeBlockSpriteIndex = -1;
            switch ((TileType)type)
            {
                case TileType.PIPE_BLOCK_L:
                    pipeBlockTypeIndex = 0;
                    pipeBlockSpriteIndex = 4;
                    if (above != type)
                        pipeBlockSpriteIndex -= 3;
                    if (below != type)
                        pipeBlockSpriteIndex += 3;

                    if (left == 0)
                        pipeBlockSpriteIndex--;
                    if (right == 0)
                        pipeBlockSpriteIndex++;
                    break;
                case TileType.PIPE_BLOCK_R:
                    // Type indices are 0 for L, 1 for U, 2 for R and 3 for D.
                    pipeBlockTypeIndex = 2;
                    pipeBlockSpriteIndex = 4;
                    if (above != type)
                        pipeBlockSpriteIndex -= 3;
                    if (below != type)
                        pipeBlockSpriteIndex += 3;

                    if (left == 0)
                        pipeBlockSpriteIndex++;
                    if (right == 0)
                        pipeBlockSpriteIndex--;
                    break;
                case TileType.PIPE_BLOCK_U:
                    pipeBlockTypeIndex = 1;
                    pipeBlockSpriteIndex = 4;
                    if (left != type)
                        pipeBlockSpriteIndex -= 3;
                    if (right != type)
                        pipeBlockSpriteIndex += 3;

                    if (above == 0)
                        pipeBlockSpriteIndex--;
                    if (below == 0)
                        pipeBlockSpriteIndex++;
                    break;
                case TileType.PIPE_BLOCK_D:
                    pipeBlockTypeIndex = 3;
                    pipeBlockSpriteIndex = 4;
                    if (left != type)
                        pipeBlockSpriteIndex -= 3;
                    if (right != type)
                        pipeBlockSpriteIndex += 3;

                    if (above == 0)
                        pipeBlockSpriteIndex++;
                    if (below == 0)
                        pipeBlockSpriteIndex--;
                    break;
            }
            if (pipeBlockTypeIndex != -1)
            {
                // The sub sheet is set only when a different sub context applies. Otherwise
                // subPlatformOverlay keeps its earlier value.
                platformOverlay = mainContext.cacheEntry.pipeBlockSprites[pipeBlockTypeIndex][pipeBlockSpriteIndex];
                if (hasSubContext)
                    subPlatformOverlay = subContext.cacheEntry.pipeBlockSprites[pipeBlockTypeIndex][pipeBlockSpriteIndex];
            }
        }

        private bool IsPipeBlock(int type)
        {
            switch (type)
            {
                case (int)TileType.PIPE_BLOCK_L:
                case (int)TileType.PIPE_BLOCK_R:
                case (int)TileType.PIPE_BLOCK_U:
                case (int)TileType.PIPE_BLOCK_D:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Assigns the overlay sheet only when the context has sprites for that type. Otherwise
        /// both ref arguments stay unchanged.
        /// </summary>
        private void GetOverlaySprite(int overlayType, Context ctx, ref bool isOverlay, ref GenSpriteSheet overlaySpriteSheet)
        {
            if (ctx.cacheEntry.platformTypes[overlayType].Count > 0)
            {
                overlaySpriteSheet = ctx.cacheEntry.platformTypes[overlayType];
                isOverlay = true;
            }
        }


        /// <summary>
        /// Finds the sprite sheet for a tile type in ctx. It returns true and fills sheet, method
        /// and maybe a preselected sprite when the sheet exists and is not empty. It returns false
        /// for unknown types and empty sheets.
        /// </summary>
        private bool CanGenerate(int tileX, int tileY, int type, ref int offsetX,
            EngineRandom random, out GenSpriteSheet spriteSheet, out GenSprite sprite,
            out GeneratorTileSelectMethod method, Context ctx)
        {
            sprite = default;
            spriteSheet = null;
            method = GeneratorTileSelectMethod.NO_TILE;
            int typeUp; int typeDown; int typeLeft; int typeRight;
            // Empty tiles take a decal type from a neighbouring wall, ceiling or floor. Later
            // checks overwrite earlier ones, so a floor below wins over a ceiling above, which
            // wins over the walls.
            if (type == 0)
            {
                typeRight = GetTileType(tileX + 1, tileY);
                typeLeft = GetTileType(tileX - 1, tileY);
                typeUp = GetTileType(tileX, tileY - 1);
                typeDown = GetTileType(tileX, tileY + 1);
                if (typeRight == (int)TileType.WALL_RIGHT)
                    type = (int)TileType.WALL_RIGHT_DECALS;
                if (typeLeft == (int)TileType.WALL_LEFT)
                    type = (int)TileType.WALL_LEFT_DECALS;
                if (typeUp == (int)TileType.CEILING)
                    type = (int)TileType.CEILING_DECALS;
                if (typeDown == (int)TileType.FLOOR)
                    type = (int)TileType.FLOOR_DECALS;
            }
            if (type != (int)TileType.UNKNOWN && ctx.cacheEntry.platformTypes[type].Count > 0)
            {
                spriteSheet = ctx.cacheEntry.platformTypes[type];
                method = GeneratorTileSelectMethod.SIMPLEX_NOISE;
                // These types get one random sprite for the whole tile. Other types with a sheet
                // keep SIMPLEX_NOISE and pick sprites per pixel.
                if (
                    (type >= (int)TileType.GROUND && type <= (int)TileType.VERTICAL_PLATFORM_UP) ||
                    (type == (int)TileType.DASHABLE))
                {
                    method = GeneratorTileSelectMethod.PRESELECT;
                    sprite = spriteSheet.GetRandom(random);
                }
                else if (type == (int)TileType.SUPER_BLOCK)
                {
                    method = GeneratorTileSelectMethod.PRESELECT;

                    // Multiplying by an odd number keeps parity, so the shift is bit 1 of tileY.
                    // Example: tileY 2 or 3 gives 1 and offsetX 16, while tileY 0 or 1 gives 0.
                    // This staggers the 2x2 and 2x1 blocks on alternate two-row bands.
                    int superBlockShift = (tileY >> 1) * 1337 & 1;
                    offsetX = superBlockShift << 4;

                    // The largest block shape whose partner tiles share this type and that has
                    // sprites is tried first: 2x2, then 2x1, then 1x2, else 1x1.
                    if (Is2x2Square(tileX, tileY, superBlockShift, type) && spriteSheet.sprites2x2.Count > 0)
                    {
                        sprite = spriteSheet.sprites2x2.GetRandom(random);
                    }
                    else if (Is2x1Square(tileX, tileY, superBlockShift, type) && spriteSheet.sprites2x1.Count > 0)
                    {
                        sprite = spriteSheet.sprites2x1.GetRandom(random);
                    }
                    else if (Is1x2Square(tileX, tileY, type) && spriteSheet.sprites1x2.Count > 0)
                    {
                        sprite = spriteSheet.sprites1x2.GetRandom(random);
                    }
                    else
                    {
                        sprite = spriteSheet.sprites1x1.GetRandom(random);
                    }
                }
                else if (type == (int)TileType.CASTLE)
                {
                    method = GeneratorTileSelectMethod.PRESELECT;
                    sprite = spriteSheet.GetRandom(random);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks whether this tile and its three partners in an aligned 2x2 block all have the
        /// given type. Alignment is on even rows and on even columns after adding offsetX. Example:
        /// tileX 3, offset 0, tileY 5 is a bottom-right tile, so the left, upper and upper-left
        /// tiles are checked.
        /// </summary>
        private bool Is2x2Square(int tileX, int tileY, int offsetX, int type)
        {
            int isOnRight = (tileX + offsetX) & 1;
            int isOnBot = tileY & 1;
            if (isOnRight == 1 && isOnBot == 1 && GetTileType(tileX - 1, tileY - 1) == type && GetTileType(tileX, tileY - 1) == type && GetTileType(tileX - 1, tileY) == type)
            {
                return true;
            }
            if (isOnRight == 0 && isOnBot == 1 && GetTileType(tileX + 1, tileY - 1) == type && GetTileType(tileX, tileY - 1) == type && GetTileType(tileX + 1, tileY) == type)
            {
                return true;
            }
            if (isOnRight == 1 && isOnBot == 0 && GetTileType(tileX - 1, tileY + 1) == type && GetTileType(tileX, tileY + 1) == type && GetTileType(tileX - 1, tileY) == type)
            {
                return true;
            }
            if (isOnRight == 0 && isOnBot == 0 && GetTileType(tileX + 1, tileY + 1) == type && GetTileType(tileX, tileY + 1) == type && GetTileType(tileX + 1, tileY) == type)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Vertical pairs are aligned on even rows. An odd row checks the tile above and an even
        /// row the tile below.
        /// </summary>
        private bool Is1x2Square(int tileX, int tileY, int type)
        {
            int isOnBot = tileY & 1;
            if (isOnBot == 1 && GetTileType(tileX, tileY - 1) == type)
            {
                return true;
            }
            if (isOnBot == 0 && GetTileType(tileX, tileY + 1) == type)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Horizontal pairs are aligned on columns shifted by offsetX. The right tile of a pair
        /// checks its left neighbour and the left tile its right neighbour.
        /// </summary>
        private bool Is2x1Square(int tileX, int tileY, int offsetX, int type)
        {
            int isOnRight = (tileX + offsetX) & 1;
            if (isOnRight == 1 && GetTileType(tileX - 1, tileY) == type)
            {
                return true;
            }
            if (isOnRight == 0 && GetTileType(tileX + 1, tileY) == type)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Positions with no tile data read as UNKNOWN, so lookups past the layer's edge never
        /// match a real type.
        /// </summary>
        private int GetTileType(int tileX, int tileY)
        {
            layer.GetTileFromTilePosition(tileX, tileY, out var data);
            if (data == null)
                return (int)TileType.UNKNOWN;
            return data.typeInt;
        }

        /// <summary>
        /// Reads the type, overlay type and solid distance clamped to 0..1 in one go. A missing
        /// tile gives UNKNOWN types and distance 0.
        /// </summary>
        private void GetTileTypeAndDistance(LayerTileData data, int tileX, int tileY, out int type, out int overlayType, out float distance)
        {
            if (data != null)
            {
                type = data.typeInt;
                overlayType = data.overlayTypeInt;
                distance = EngineMath.Clamp(data.solidDistance, 0f, 1f);
            }
            else
            {
                type = (int)TileType.UNKNOWN;
                overlayType = (int)TileType.UNKNOWN;
                distance = 0;
            }
        }

        /// <summary>
        /// Solid distance is clamped to 0..1, with 0 for a missing tile, to match the centre value
        /// used in the shadow grid.
        /// </summary>
        private float GetTileSolidDistance(int tileX, int tileY)
        {
            layer.GetTileFromTilePosition(tileX, tileY, out var data);
            if (data != null)
                return EngineMath.Clamp(data.solidDistance, 0f, 1f);
            return 0f;
        }


        /// <summary>
        /// Adds three noise samples at the config's scales, weighted by noiseBias, and maps the sum
        /// with * 0.5 + 0.5. Example with the default weights 1.2, 0.6 and 0.2: if every sample
        /// were 1, the sum 2.0 would map to 1.5, which the callers' clamps bring back to the last
        /// sprite.
        /// </summary>
        private float ComputeSimplex(ref Context context, float x, float y)
        {
            float scale;
            float result;
            scale = context.config.noiseScale.X;
            result = context.noise.Evaluate(x * scale, y * scale) * context.config.noiseBias.X;
            scale = context.config.noiseScale.Y;
            result += context.noise.Evaluate(x * scale, y * scale) * context.config.noiseBias.Y;
            scale = context.config.noiseScale.Z;
            result += context.noise.Evaluate(x * scale, y * scale) * context.config.noiseBias.Z;
            return result * 0.5f + 0.5f;
        }
    }
}
