/*
 * Shows a scrolling red text message on a background panel, with an animated dot-matrix overlay
 * drawn on top. The circuit state's value picks which of the semicolon-split localized messages is
 * shown. Draw checks that value on each call and resets the scroll when the translated text
 * changes. The text is clipped to the panel with a scissor viewport. A linear sweep moves it from
 * just off the right edge to just off the left edge and then starts it again. Saving stores the
 * raw tokens, and loading rebuilds them before the bound fields are restored.
 */
using System;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.Common;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Gameplay.Logic;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class DotMatrixDisplay : GameObject, ISaveable
	{
		private GameSystem game;

		private Vector2 position;
		private Vector2 measurement;
		private Sprite background;
		private SpriteFont font;
		private SpriteCollection dotMatrix;

		private AABB aabb;
		private AABB innerAABB;

		private int index;
		private string message;
		private LocToken[] messages;
		private Logic.Nodes.State state;

		private SweepFloat positionSweep;

		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
			DotMatrixDisplaySystem objectSystem = new DotMatrixDisplaySystem();
			objectSystem.InitializeForLoad(game);
			return objectSystem;
		}
		public override CircuitNode CircuitNode {
			get { return state; }
		}

		private void SetDisplayedMessage() {
			// Indices past the end fall back to the last message. For example, with 2 messages and
			// a state value of 5, Math.Min(1, 5) shows message 1.
			string message = game.Engine.Localization.Translate(messages[Math.Min(messages.Length - 1, index)]);
			// Only a different translated string resets the scroll, so re-setting the same text
			// does not jump it back to the start.
			if (this.message == null || !this.message.Equals(message)) {
				this.message = message;
				measurement = font.MeasureString(this.message);
				// The text starts fully off the right edge and ends fully off the left. For
				// example, a 64-wide panel and 40-wide text give a start of 52 and a target of
				// -52.
				positionSweep.current = background.Width * 0.5f + measurement.X * 0.5f;
				positionSweep.target = -background.Width * 0.5f - measurement.X * 0.5f;
			}
		}

		public DotMatrixDisplay() : base(Interface.CIRCUIT_OBJECT) {
		}
		public void InitializeForLoad(GameSystem system) {
			InitializeCore(system);
			ReloadLocale();
		}

		public void ReloadLocale() {
			font = game.Engine.Localization.DefaultFont;

			SetDisplayedMessage();
		}

		public DotMatrixDisplay Initialize(GameSystem game, Vector2 position, string msg) {
			this.position = position;
			// Each ';'-separated part becomes one token. "A;B" gives two messages.
			this.messages = new LocToken[msg.Split(';').Length];

			for (int i = 0; i < messages.Length; i++)
				messages[i] = LocToken.Create(msg.Split(';')[i]);

			// The state comes from the circuit at 0. It must be set before InitializeCore, which
			// reads its value as the starting index.
			state = game.Circuit.State(0);

			InitializeCore(game);
			ReloadLocale();
			return this;
		}
		private void InitializeCore(GameSystem game) {
			this.game = game;
			// On load, state must already be bound here, because this line reads it.
			this.index = (int)state.Value;
			
			this.background = game.Engine.Sprites["Objects/dot_display_background"].Sprite;
			this.dotMatrix = game.Engine.Sprites["Objects/dot_display"];
			
			this.positionSweep = new SweepFloat(game.Engine, 0, 60);
			
			this.aabb = new AABB();
			aabb.Update(position, dotMatrix.Sprite.Width, dotMatrix.Sprite.Height);
			this.innerAABB = new AABB();
			innerAABB.Update(position, background.Width, background.Height);
		}
		public void Draw(BatchManager batches) {
			// Leaving early when off camera also skips the scroll step below, so the text pauses
			// while the display is not seen.
			if (!game.Camera.IsVisible(aabb)) return;
			
			// set text
			if (index != (int)state.Value) {
				index = (int)state.Value;
				SetDisplayedMessage();
			}

			// draw
			batches.layers.BeginLayer(BatchLayer.BACKGROUND_1);
			
			batches.BeginFastSprite();
			background.Draw(position, Color.White);
			batches.EndFastSprite();
			
			// The scissor rectangle is the panel bounds shifted into screen space by the batch
			// camera position. The previous rectangle is saved so it can be put back after the
			// text is drawn.
			if (game.Camera.IsVisible(innerAABB)) {
				Vector2 cameraPos = batches.BatchCameraPosition.ToVector2();
				Rectangle oldRect = game.Engine.GraphicsDevice.ScissorRectangle;
				batches.SetViewport(new Rectangle(
					(int)(position.X - cameraPos.X - background.Width * 0.5f),
					(int)(position.Y - cameraPos.Y - background.Height * 0.5f),
					(int)background.Width,
					(int)background.Height
				));
				
				batches.BeginText();
				
				// Centers the text on the position, floored to whole pixels, and then shifts it by
				// the floored scroll value.
				batches.DrawText(font, message, position - (measurement * 0.5f).ReturnFloor() + new Vector2(MathF.Floor(positionSweep.current), 0), Color.Red);
				
				batches.EndText();
				batches.SetViewport(oldRect);
			}
			
			batches.BeginFastSprite();
			// The shift binds before the &, so the frame index is (frame >> 2) & 1 and switches
			// between sprites 0 and 1 every 4 physics frames. For example, frame 5 gives 1 and
			// frame 9 gives 0.
			dotMatrix[(int)(game.Engine.CurrentPhysicsFrame >> 2 & 1)].Draw(position, Color.White);
			batches.EndFastSprite();
			
			batches.layers.EndLayer();

			positionSweep.ProcessLinear();
			// When the text reaches the target, current becomes the negated target, which is the
			// start value, so the scroll loops.
			if (positionSweep.current == positionSweep.target)
				positionSweep.current = -positionSweep.target;
		}

		public class Data : DataModel<DotMatrixDisplay> {
			[BindData(DataBindMode.PRE_INIT)]
			public Ref state;
			[BindData(DataBindMode.PRE_INIT)]
			public int index;
			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 position;
			public string[] msg;
			
			public override void OnSave(DataInstances instances, DotMatrixDisplay dotMatrix) {
				// Only token strings are saved. Translation is done again at load time through
				// ReloadLocale.
				msg = new string[dotMatrix.messages.Length];
				for (int i = 0; i < msg.Length; i++)
					msg[i] = dotMatrix.messages[i].token;
					
				SaveData(instances, dotMatrix);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, DotMatrixDisplay dotMatrix) {
				// Tokens are rebuilt before LoadData runs, so messages exist by the time the
				// display translates them.
				dotMatrix.messages = new LocToken[msg.Length];
				for (int i = 0; i < dotMatrix.messages.Length; i++)
					dotMatrix.messages[i] = LocToken.Create(msg[i]);
					
				LoadData(instances, game, dotMatrix);
			}
		}
	}
}
