/*
 * An ordered set of sprites, such as animation frames, with an apparent length kept apart from the
 * list's count. ClearApparentLength lets later Add calls overwrite list slots, and
 * AddOrModifySprite reuses the existing Sprite objects in place instead of allocating new ones.
 * Indexers wrap modulo the length, Mirror shares another collection's list and makes this one
 * read-only, and enumeration walks only the first length entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster;
using Monster.Engine;
using Monster.Engine.Materials;

namespace Monster.Graphics
{
    public class SpriteCollection : IEnumerable<Sprite>
    {
        /// <summary>
        /// May be longer than length; entries past length are leftovers kept for reuse.
        /// </summary>
        List<Sprite> sprites = new List<Sprite>();

        int length;
        /// <summary>
        /// Sprite most recently created or reset by AddSprite(rect, ...), returned by Sprite and
        /// repeated by CloneLastFrame; AddSprite(Sprite) does not change it.
        /// </summary>
        Sprite last;
        bool isReadOnly;
        public float duration = 1f;
        /// <summary>
        /// Indexes wrap modulo length, e.g. length 4 and index 6 give 2; a negative index is cast
        /// to unsigned first, so -1 gives 3. Integer modulo throws when length is 0.
        /// </summary>
        public Sprite this[long i] { get => sprites[(int)(((ulong)i) % (ulong)length)]; }
        public Sprite this[ulong i] { get => sprites[(int)(i % (ulong)length)]; }
        public Sprite this[int i] { get => sprites[(int)(((uint)i) % length)]; }
        public Sprite this[uint i] { get => sprites[(int)(((ulong)i) % (ulong)length)]; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite GetUnchecked(long i) { return sprites[(int)i]; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite GetUnchecked(ulong i) { return sprites[(int)i]; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite GetUnchecked(int i) { return sprites[i]; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite GetUnchecked(uint i) { return sprites[(int)i]; }
        /// <summary>
        /// Picks only from the first length entries; GetRange copies them into a new list on every
        /// call.
        /// </summary>
        public Sprite GetRandomSprite(EngineRandom r) { return sprites.GetRange(0, length).GetRandom(r); }
        public Sprite Sprite { get => last; }
        public int Count { get => length; }
        public bool IsReadOnly { get => isReadOnly; }

        public SpriteCollection() {}

        public void ClearApparentLength()
        {
            // List contents are kept, so following adds overwrite those slots and modify existing
            // Sprite objects that others may still reference.
            length = 0;
        }

        public void SetSpriteSheet(FastSpriteBatch.SpriteSheet spriteSheet)
        {
            // Applies to every list entry, including stale ones past length.
            foreach (Sprite sprite in sprites) sprite.SetSpriteSheet(spriteSheet);
        }

        public SpriteCollection Mirror(SpriteCollection otherCollection)
        {
            // Shares the same list instance, so the other collection's later writes show here,
            // while length is a snapshot taken now.
            this.sprites = otherCollection.sprites;
            this.duration = otherCollection.duration;
            this.isReadOnly = true;
            this.length = otherCollection.length;
            return this;
        }
        public SpriteCollection AddSpriteCollection(SpriteCollection otherCollection)
        {
            if (isReadOnly)
                return this;
            // Drops stale entries past length so the appended range lands directly after the live
            // sprites.
            if (this.length < this.sprites.Count)
                this.sprites.RemoveRange(this.length, this.sprites.Count - this.length);
            this.sprites.AddRange(otherCollection.sprites.GetRange(0, otherCollection.length));
            this.length += otherCollection.length;
            return this;
        }
        public SpriteCollection AddSprite(Sprite s)
        {
            if (isReadOnly)
                return this;
            if (this.length < this.sprites.Count)
                this.sprites[this.length] = s;
            else
                this.sprites.Add(s);
            this.length++;
            return this;
        }
        public SpriteCollection AddSprite(FloatRect rect, MaterialType material, SpriteAttachment attachment, Vector2? pivotPixels = null, Vector2? pivot = null)
        {
            if (isReadOnly)
                return this;
            // Rects with zero width or height are skipped silently and length is unchanged.
            if (rect.size.X == 0 || rect.size.Y == 0)
                return this;
            if (!pivotPixels.HasValue && !pivot.HasValue)
                pivot = new Vector2(0.5f, 0.5f);
            // pivotPixels takes precedence and is converted to a fraction, e.g. (8, 16) on a 16x32
            // rect gives (0.5, 0.5); with neither given the pivot is the center.
            if (pivotPixels.HasValue)
                pivot = new Vector2(pivotPixels.Value.X / rect.size.X, pivotPixels.Value.Y / rect.size.Y);
            last = AddOrModifySprite(new Vector2(pivot.Value.X, pivot.Value.Y), attachment, rect, material);
            return this;
        }
        public SpriteCollection CloneLastFrame()
        {
            // Stores the same Sprite object again rather than a copy; last is null until
            // AddSprite(rect, ...) has run.
            if (length < sprites.Count)
                sprites[length] = last;
            else
                sprites.Add(last);
            length++;
            return this;
        }
        private Sprite AddOrModifySprite(Vector2 pivotValue, SpriteAttachment attachment, FloatRect spriteRect, MaterialType material)
        {
            Sprite sprite = new Sprite();
            // If length exceeds the list, then a new sprite is added to the list.
            // Otherwise the existing sprite is accessed and modified.
            if (length >= sprites.Count)
                sprites.Add(sprite);
            else
                sprite = sprites[length];
            // This re-initializes the sprite from the previous frame.
            sprite.Setup(pivotValue, attachment, spriteRect, material);
            length++;
            return sprite;
        }

        /// <summary>
        /// Walks the first length sprites of the parent; returned through the interface, so it is
        /// boxed.
        /// </summary>
        public struct SpriteCollectionEnumerator : IEnumerator<Sprite>, IEnumerator, IDisposable
        {
            int index;
            Sprite current;
            SpriteCollection parent;

            public SpriteCollectionEnumerator(SpriteCollection sc)
            {
                parent = sc;
                index = -1;
                current = null;
            }

            public Sprite Current { get => current; }
            object IEnumerator.Current { get => current; }

            public void Dispose()
            {
                parent = null;
                current = null;
            }

            public bool MoveNext()
            {
                index++;
                // The parent's length is read on every step, so changing it during enumeration
                // changes where iteration stops.
                if (index < parent.length)
                {
                    current = parent.sprites[index];
                    return true;
                }
                else
                {
                    current = null;
                    return false;
                }
            }

            public void Reset()
            {
                index = -1;
                current = null;
            }
        }

        public IEnumerator<Sprite> GetEnumerator() { return new SpriteCollectionEnumerator(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new SpriteCollectionEnumerator(this); }
    }
}
