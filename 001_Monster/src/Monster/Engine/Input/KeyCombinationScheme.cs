using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
    /// <summary>
    /// The entries of one layout, polled together once per physics frame after
    /// KeyCombinationManager.Update. Within a scheme a held combination covers the shorter ones
    /// made of its keys, so Alt+Enter does not also trigger an entry bound to Enter alone.
    /// </summary>
    public class KeyCombinationScheme
    {
        public readonly KeyCombinationManager manager;
        private readonly List<KeyCombinationEntry> entries = new List<KeyCombinationEntry>();

        public KeyCombinationScheme(KeyCombinationManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Replaces the entries with those of variants and registers their keys with the manager.
        /// </summary>
        public void Build(params KeyCombinationEntryVariants[] variants)
        {
            entries.Clear();
            foreach (var variant in variants)
            {
                foreach (var entry in variant.entries)
                {
                    entries.Add(entry);
                    for (int k = 0; k < entry.combination.count; k++)
                        manager.GetInputStateForCode(entry.combination[k]);
                }
            }
        }

        public void Poll()
        {
            GameInput input = manager.input;

            for (int i = 0; i < entries.Count; i++)
            {
                var entry = entries[i];
                bool held = entry.combination.count > 0;
                Vector2 axis = Vector2.Zero;
                for (int k = 0; k < entry.combination.count; k++)
                {
                    var state = manager.GetInputStateForCode(entry.combination[k]);
                    held &= state.state;
                    axis = state.axis;
                }

                entry.held = held;
                entry.Axis2D = (held || entry.combination.count == 1) && input.IsInputType(entry.inputType) ? axis : Vector2.Zero;
            }

            for (int i = 0; i < entries.Count; i++)
            {
                var entry = entries[i];
                bool held = entry.held && !IsCovered(entry);
                if (entry.held && !held)
                    entry.Axis2D = Vector2.Zero;

                switch (entry.pollMode)
                {
                    case KeyPollMode.IS_PRESSED: entry.IsTriggered = held; break;
                    case KeyPollMode.IS_DOWN: entry.IsTriggered = held && !entry.wasHeld; break;
                    default: entry.IsTriggered = !held && entry.wasHeld; break;
                }

                entry.wasHeld = held;
            }
        }

        /// <summary>
        /// Clears what the last poll triggered; keys still held do not trigger IS_DOWN again.
        /// </summary>
        public void Reset()
        {
            foreach (var entry in entries)
            {
                entry.IsTriggered = false;
                entry.Axis2D = Vector2.Zero;
            }
        }

        private bool IsCovered(KeyCombinationEntry entry)
        {
            var combination = entry.combination;
            foreach (var other in entries)
            {
                if (!other.held || other.combination.count <= combination.count)
                    continue;

                bool covers = true;
                for (int k = 0; k < combination.count; k++)
                    covers &= other.combination.Contains(combination[k]);
                if (covers)
                    return true;
            }
            return false;
        }
    }
}
