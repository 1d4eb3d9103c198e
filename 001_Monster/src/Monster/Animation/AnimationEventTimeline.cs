using System.Collections.Generic;
using Monster.Engine;

namespace Monster.Animation
{
    public class AnimationEventTimeline
    {
        private readonly List<AnimationEventEntry> entries = new List<AnimationEventEntry>();

        /// <summary>
        /// Cached copy of entries.Count, refreshed on every add.
        /// </summary>
        private int entriesCount;

        public void AddEventAt(double progress, AnimationEvent eventHandler)
        {
            entries.Add(new AnimationEventEntry
            {
                progress = progress,
                eventHandler = eventHandler
            });

            entriesCount = entries.Count;
        }

        /// <summary>
        /// Progress values are in [0, 1]. Forward play fires events in [previousProgress,
        /// progress); a wrap (previous &gt; current) instead fires those at or after
        /// previousProgress and those before progress. Backward play mirrors this with (progress, previousProgress].
        /// </summary>
        public void Update(AnimationState state, double previousProgress, double progress, double timeScale)
        {
            if (timeScale > 0)
            {
                for (var i = 0; i < entriesCount; i++)
                {
                    var entry = entries[i];

                    // Example: with a loop from 0.9 to 0.05, an event at 0.95 fires here and one
                    // at 0.02 fires on this frame as well.
                    if (previousProgress > progress && (entry.progress >= previousProgress || entry.progress < progress) ||
                        entry.progress >= previousProgress && entry.progress < progress)
                    {
                        entry.eventHandler(state);
                    }
                }
            }
            else
            {
                for (var i = 0; i < entriesCount; i++)
                {
                    var entry = entries[i];

                    if (previousProgress < progress && (entry.progress <= previousProgress || entry.progress > progress) ||
                        entry.progress <= previousProgress && entry.progress > progress)
                    {
                        entry.eventHandler(state);
                    }
                }
            }
        }
    }
}
