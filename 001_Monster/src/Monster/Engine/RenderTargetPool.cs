/*
 * Hands out render targets from one inner pool per (width, height, preserveContent) key, creating
 * a pool the first time a key is asked for. A slot is created once and then circulates: GetFree
 * pops a released slot or builds a new one, and Release pushes it back on the pool's free stack
 * without disposing it. Only Dispose on the outer pool destroys textures, and it destroys every
 * slot, including those still handed out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Monster.Engine
{
    /// <summary>
    /// Reuses render targets: one inner pool per size and content mode hands out slots, and a
    /// released slot goes back to its pool instead of being disposed.
    /// </summary>
    public class RenderTargetPool : DisposableResource
    {
        /// <summary>
        /// Dictionary key for the inner pools. Two requests of the same size get separate pools
        /// when preserveContent differs, because the usage flag is fixed when the texture is
        /// created.
        /// </summary>
        public struct RenderResolution : IEquatable<RenderResolution>
        {
            public int width;
            public int height;
            public bool preserveContent;

            public RenderResolution(int width, int height, bool preserveContent = false)
            {
                this.width = width;
                this.height = height;
                this.preserveContent = preserveContent;
            }

            public bool Equals(RenderResolution other) => width == other.width && height == other.height && preserveContent == other.preserveContent;
            public override bool Equals(object obj) => obj is RenderResolution other && Equals(other);
            public override int GetHashCode() => HashCode.Combine(width, height, preserveContent);
        }

        public class RenderTargetSlot
        {
            /// <summary>
            /// Index of the slot in its pool.
            /// </summary>
            public int poolID;
            private readonly InnerPool pool;

            public RenderTarget2D RenderTarget { get; }

            public RenderTargetSlot(EngineSystem engine, InnerPool pool, int width, int height)
            {
                this.pool = pool;
                // The usage comes from the pool's key, so every slot in one pool shares it.
                RenderTarget = new RenderTarget2D(engine.GraphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0,
                    pool.Resolution.preserveContent ? RenderTargetUsage.PreserveContents : RenderTargetUsage.DiscardContents);
            }

            public void Release()
            {
                // The texture stays alive and may be handed to the next GetRenderTexture caller
                // with the same key, so the caller must stop using it after this call.
                pool.ReleaseTarget(this);
            }

            public void Destroy()
            {
                RenderTarget.Dispose();
            }
        }

        public class InnerPool
        {
            private readonly EngineSystem engine;
            private readonly List<RenderTargetSlot> slots = new List<RenderTargetSlot>();
            /// <summary>
            /// Released slots are also kept in slots, so Destroy reaches them through slots alone.
            /// Count is the difference between the two collections.
            /// </summary>
            private readonly Stack<RenderTargetSlot> free = new Stack<RenderTargetSlot>();

            public RenderResolution Resolution { get; }
            /// <summary>
            /// Slots handed out and not released.
            /// </summary>
            public int Count => slots.Count - free.Count;
            public int TotalCount => slots.Count;

            public InnerPool(EngineSystem engine, int width, int height, bool preserveContent)
            {
                this.engine = engine;
                Resolution = new RenderResolution(width, height, preserveContent);
            }

            public RenderTargetSlot GetFree()
            {
                // The most recently released slot is reused first. For example, request two
                // 320x180 targets (slots 0 and 1) and release slot 0: the next request returns
                // slot 0, and Count goes from 1 back to 2.
                if (free.Count > 0)
                    return free.Pop();
                // poolID is set only here, as the slot's position in slots, and it never changes
                // afterwards.
                var slot = new RenderTargetSlot(engine, this, Resolution.width, Resolution.height) { poolID = slots.Count };
                slots.Add(slot);
                return slot;
            }

            public void ReleaseTarget(RenderTargetSlot slot)
            {
                free.Push(slot);
            }

            public void Destroy()
            {
                // Disposes every slot, including slots that callers still hold.
                foreach (var slot in slots)
                    slot.Destroy();
                slots.Clear();
                free.Clear();
            }
        }

        private readonly EngineSystem engine;
        private readonly Dictionary<RenderResolution, InnerPool> pools = new Dictionary<RenderResolution, InnerPool>();

        public RenderTargetPool(EngineSystem engine)
        {
            this.engine = engine;
        }

        public RenderTargetSlot GetRenderTexture(int width, int height, bool preserveContent)
        {
            var resolution = new RenderResolution(width, height, preserveContent);
            // The key includes preserveContent, so (320, 180, true) and (320, 180, false) create
            // two separate pools.
            if (!pools.TryGetValue(resolution, out InnerPool pool))
            {
                pool = new InnerPool(engine, width, height, preserveContent);
                pools.Add(resolution, pool);
            }
            return pool.GetFree();
        }

        public void PrintDiagnostics()
        {
            foreach (var pool in pools.Values)
            {
                var r = pool.Resolution;
                // Logs one line per pool, for example "Render targets 320x180 preserved:" with "1
                // used of 2".
                Out.Log("Render targets " + r.width + "x" + r.height + (r.preserveContent ? " preserved:" : ":"), pool.Count + " used of " + pool.TotalCount);
            }
        }

        protected override void DisposeManaged()
        {
            // Clearing the dictionary after destroying the pools means a later request builds
            // fresh pools and textures.
            foreach (var pool in pools.Values)
                pool.Destroy();
            pools.Clear();
        }
    }
}
