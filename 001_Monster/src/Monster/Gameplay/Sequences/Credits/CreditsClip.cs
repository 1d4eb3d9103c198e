/*
 * Base class for timed credits effects. Start arms a TimeTracker with the given duration, and the
 * public Update and Draw pass its progress to the subclass hooks until the tracker reports
 * finished.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Gameplay.Sequences.Credits
{
	abstract class CreditsClip
	{
		private readonly TimeTracker progress;

		public CreditsClip(GameSystem game, float duration)
		{
			progress = new TimeTracker(game.Engine, duration);
		}

		protected abstract void Update(float t);

		protected abstract void Draw(BatchManager batches, float t);

		public void Start()
		{
			progress.Set();
		}

		public void Update()
		{
			if (!progress.IsFinished)
			{
				Update(progress.Progress);
			}
		}

		public void Draw(BatchManager batches)
		{
			if (!progress.IsFinished)
			{
				Draw(batches, progress.Progress);
			}
		}
	}
}
