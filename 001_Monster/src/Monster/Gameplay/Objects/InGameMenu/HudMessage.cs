/*
 * Shows one line of text centred near the top of the screen. DisplayMessage stores the text,
 * measures it once with the default font and restarts the timer. Draw reads that timer to decide
 * whether to draw and how much to fade.
 */
using System;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects.InGameMenu
{
	public class HudMessage
	{
		readonly GameSystem system;
		readonly TimeTracker messageTracker;
		string message;
		Vector2 measurement;
        
		public HudMessage(GameSystem system)
		{
			this.system = system;
			messageTracker = new TimeTracker(system.Engine, 5);
		}
		
		public void Draw(BatchManager batches)
		{
			if (messageTracker.IsFinished)
				return;
			// Opacity stays 1 until the timer's progress reaches 0.5, then falls linearly; at
			// progress 0.75 the factor is (1-0.75)*2 = 0.5.
			batches.DrawText(system.Engine.Localization.DefaultFont, message, new Vector2(system.Engine.Screen.PixelWidth/2 - measurement.X*0.5f, 40),
				Color.Multiply(Color.White, Math.Min(1, (1-messageTracker.Progress)*2)));
		}
		
		public void DisplayMessage(string message)
		{
			this.message = message;
			this.measurement = system.Engine.Localization.DefaultFont.MeasureString(message);
			messageTracker.Set();
		}
	}
}
