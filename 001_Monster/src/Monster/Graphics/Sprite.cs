/*
 * A rectangle of a sprite-sheet texture plus a fractional pivot, an attachment and a material
 * type. Setup fills the geometry, SetSpriteSheet binds the sheet, and each Draw variant forwards
 * the sheet, source rectangle and pivot to a static FastSpriteBatch method, adding position,
 * color, rotation or size as needed. Other members read the sprite's pixels, pick a multichannel
 * color from the material type and tile the sprite along a direction as a chain.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Monster;
using Monster.Engine;
using Monster.Engine.Materials;

namespace Monster.Graphics
{
    public class Sprite
    {
        /// <summary>
        /// pivot is a fraction of the sprite's size; invSize holds the reciprocal of the size,
        /// computed in Setup.
        /// </summary>
        private Vector2 pivot, invSize;
        private FloatRect floatRect;
        private MaterialType materialType;
        private SpriteAttachment attachment;
        private FastSpriteBatch.SpriteSheet spriteSheet;

        static readonly uint[] multichannelColors = new uint[]
        { 
            0x00FF0000u,
            0x0000FF00u,
            0x000000FFu,
            0xFFFFFFFFu
        };
        public void GetMultichannelColor(ref Color color)
        {
            // The material byte minus 253 wraps as a byte and is clamped to 3, so 253, 254 and 255
            // select entries 0, 1 and 2 and every other value selects entry 3.
            byte mc = Math.Min((byte)3, (byte)((byte)materialType - 253));
            // Keeps only the top byte of the packed value, which is the alpha channel, before
            // ORing in the table entry.
            color.PackedValue &= (255u << 24);
            color.PackedValue |= multichannelColors[mc];
        }
        public Color GetMultichannelColor()
        {
            // Same index as the ref overload, but returns the table entry as a whole color without
            // keeping any caller alpha.
            byte mc = Math.Min((byte)3, (byte)((byte)materialType - 253));
            return new Color(multichannelColors[mc]);
        }

        public MaterialType Material { get => materialType; }

        public float Width { get => floatRect.size.X; }
        public float Height { get => floatRect.size.Y; }
        public float InvWidth { get => invSize.X; }
        public float InvHeight { get => invSize.Y; }
        public Texture2D Texture { get => spriteSheet.texture; }
        public FloatRect Rect { get => floatRect; }
        public Vector2 FractionPivot { get => pivot; }
        public SpriteAttachment Attachment { get => attachment; }

        public Sprite() { }

        public Color[] GetData()
        {
            // The float rectangle is truncated to integers, and pixels are read from mip level 0
            // of the sheet texture into a w * h array.
            var r = new Rectangle((int)floatRect.position.X, (int)floatRect.position.Y, (int)floatRect.size.X, (int)floatRect.size.Y);
            int w = r.Width;
            int h = r.Height;
            var data = new Color[w * h];
            Texture.GetData(0, r, data, 0, data.Length);
            return data;
        }

        public FloatRect GetNormalizedRect()
        {
            // Same size as the sprite, moved to the origin.
            FloatRect result = floatRect;
            result.position.X = 0;
            result.position.Y = 0;
            return result;
        }

        public void Setup(Vector2 pivot, SpriteAttachment attachment, FloatRect floatRect, MaterialType materialType)
        {
            this.pivot = pivot;
            this.attachment = attachment;
            this.floatRect = floatRect;
            this.materialType = materialType;
            // SpriteCollection.AddSprite skips zero-size rects before calling this; a zero size
            // here would make the reciprocal infinite.
            this.invSize = new Vector2(1 / floatRect.size.X, 1 / floatRect.size.Y);
        }

        /// <summary>
        /// Copies geometry and material but not the sprite sheet, so SetSpriteSheet still has to be
        /// called on this sprite.
        /// </summary>
        public void Setup(Sprite other)
        {
            this.pivot = other.pivot;
            this.attachment = other.attachment;
            this.floatRect = other.floatRect;
            this.invSize = other.invSize;
            this.materialType = other.materialType;
        }

        public void SetSpriteSheet(FastSpriteBatch.SpriteSheet spriteSheet)
        {
            this.spriteSheet = spriteSheet;
        }

        public void DrawClipped(Vector2 position, Color color, FloatRect clipRect, bool isFlipped = false)
        {
            FastSpriteBatch.DrawSpriteClipped(spriteSheet, floatRect, position, pivot, clipRect, color, isFlipped);
        }
        public void Draw(Vector2 position)
        {
            Draw(position, Color.White);
        }
        public void Draw(Vector2 position, Color color)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, color);
        }
        public void Draw(Vector2 position, Color color, Vector2 size)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, color, size);
        }
        public void Draw(Vector2 position, Color color, float scale)
        {
            // Uniform scale applied to the source rectangle size, e.g. a 16x8 sprite at scale 2
            // draws 32x16.
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, color, floatRect.size * scale);
        }
        public void Draw(Vector2 position, Color color, float scaleX, float scaleY)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, color, floatRect.size * new Vector2(scaleX, scaleY));
        }
        public void DrawRotated(Vector2 position, Vector2 direction)
        {
            DrawRotated(position, direction, Color.White);
        }
        public void DrawRotated(Vector2 position, Vector2 direction, Color color)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, direction, color);
        }
        public void DrawDoubleUV(Vector2 position, Vector2 direction, Vector2 colorData)
        {
            FastSpriteBatch.DrawSpriteDoubleUV(spriteSheet, floatRect, position, pivot, direction, colorData);
        }

        public void DrawRotated(Vector2 position, Vector2 direction, Color color, Vector2 size)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, direction, color, size);
        }
        public void DrawRotated(Vector2 position, Vector2 direction, Color color, float extrudeDirection)
        {
            // extrudeDirection multiplies both dimensions of the size.
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, direction, color, floatRect.size * extrudeDirection);
        }
        public void DrawRotated(Vector2 position, Vector2 direction, Color color, float scaleX, float scaleY)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, direction, color, floatRect.size * new Vector2(scaleX, scaleY));
        }
        public void DrawRotated(Vector2 position, float angle, Color color)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, angle, color);
        } 
        public void DrawRotated(Vector2 position, float angle, Color color, Vector2 size)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, angle, color, size);
        }
        public void DrawRotated(Vector2 position, float angle, Color color, float scaleX, float scaleY)
        {
            FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, angle, color, floatRect.size * new Vector2(scaleX, scaleY));
        }
        public void DrawQuad(Vector2 a, Vector2 b, Vector2 c, Vector2 d, Color color)
        {
            FastSpriteBatch.DrawSpriteCore(spriteSheet, floatRect, a, b, c, d, color);
        }
        public void DrawPart(Vector2 position, Color color, float scaleX, float scaleY, FloatRect part)
        {
            // part.position is relative to the sprite's own rectangle, so it is offset by the
            // sprite's origin on the sheet; the sprite's pivot is still passed.
            var rect = new FloatRect(floatRect.position+part.position, part.size);
            FastSpriteBatch.DrawSprite(spriteSheet, rect, position, pivot, color, part.size * new Vector2(scaleX, scaleY));
        }
        public void DrawPart(Vector2 position, Vector2 direction, Color color, float scaleX, float scaleY, FloatRect part)
        {
            var rect = new FloatRect(floatRect.position + part.position, part.size);
            FastSpriteBatch.DrawSprite(spriteSheet, rect, position, pivot, direction, color, part.size * new Vector2(scaleX, scaleY));
        }

        /// <summary>
        /// Tiles the sprite along direction, starting tileOffsetX of a tile into the texture and
        /// covering tileX tiles, using its own pivot of 0 horizontally and 0.5 vertically. Returns
        /// how far into a tile the chain ended. For example tileOffsetX 0.25 and tileX 2.5 draw
        /// 0.75 of a tile, one whole tile and 0.75 of a tile, and return 0.75; tileOffsetX 0.5 and
        /// tileX 0.2 draw 0.2 of a tile and return 0.7.
        /// </summary>
        public float DrawChain(Vector2 position, Vector2 direction, Color color, float tileOffsetX, float tileX)
        {
            Vector2 pivot = new Vector2(0f, 0.5f);
            FloatRect rect = floatRect;
            if (tileOffsetX > 0f)
            {
                rect.position.X += rect.size.X * tileOffsetX;
                // The first piece runs from the offset to the end of the tile unless the chain
                // ends sooner.
                float x = MathF.Min(tileX, 1f - tileOffsetX);
                rect.size.X *= x;
                FastSpriteBatch.DrawSprite(spriteSheet, rect, position, pivot, direction, color, rect.size);
                position += direction * rect.size.X;
                tileX -= 1f - tileOffsetX;
                // A negative remainder means the chain ended inside this first tile; 1 + tileX is
                // that end point within the tile.
                if (tileX < 0f) return 1f + tileX;
            }
            // Draws whole tiles while at least one full tile remains, advancing by one tile width
            // each time.
            while ((int)tileX > 0)
            {
                FastSpriteBatch.DrawSprite(spriteSheet, floatRect, position, pivot, direction, color, floatRect.size);
                position += direction * floatRect.size.X;
                tileX--;
            }
            // The leftover fraction is drawn from the start of the texture and also becomes the
            // return value.
            if (tileX > 0f)
            {
                rect = floatRect;
                rect.size.X *= tileX;
                FastSpriteBatch.DrawSprite(spriteSheet, rect, position, pivot, direction, color, rect.size);
            }
            return tileX;
        }
    }
}
