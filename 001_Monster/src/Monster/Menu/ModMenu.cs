/*
 * Menu theme for a loaded mod. It draws an optional menu.png from the mod directory, centered on
 * screen, and forwards per-frame update and draw to the script functions updateMenu and drawMenu
 * when the engine exposes a script API. Script references are only resolved in Start, so until
 * then Update and Draw make no script calls.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;

namespace Monster.Menu
{
	public class ModMenu : MenuTheme
	{
		private readonly GameSystem game;
		private readonly TimeTracker animation;

		private LuaApi engineLua;
		/// <summary>
		/// -1 means no function, and both Update and Draw skip the call in that case.
		/// </summary>
		private int luaDraw = -1;
		private int luaUpdate = -1;

		private Texture2D menuTexture;

		public override bool IsAnimationCompleted => animation.IsFinished;

		public ModMenu(GameSystem game)
		{
			this.game = game;
			animation = new TimeTracker(game.Engine, 1f);

			// The texture is read only if the file exists; otherwise menuTexture stays null and
			// Draw and DisposeManaged skip it.
			string path = Path.Combine(game.Engine.currentMod.directory, "menu.png");
			if (File.Exists(path))
			{
				using var stream = File.OpenRead(path);
				menuTexture = Texture2D.FromStream(game.Engine.GraphicsDevice, stream);
			}
		}

		public override void Start()
		{
			HasStarted = true;
			animation.Set();

			engineLua = game.Engine.lua;
			if (engineLua != null)
			{
				luaDraw = engineLua.GetGlobalRef("drawMenu");
				luaUpdate = engineLua.GetGlobalRef("updateMenu");
			}
		}

		protected override void DisposeManaged()
		{
			menuTexture?.Dispose();
		}

		public override void Update()
		{
			if (engineLua != null && luaUpdate != -1)
			{
				engineLua.CallRef(luaUpdate);
			}
		}

		public override void Draw(BatchManager batches)
		{
			Vector2 center = new Vector2(game.Engine.PixelWidth * 0.5f, game.Engine.PixelHeight * 0.5f).ReturnFloor();

			batches.BeginSprite(SamplerState.PointClamp, null, null);
			if (menuTexture != null)
			{
				// Top-left corner is the center minus half the texture size, floored to whole
				// pixels.
				batches.spriteBatch.Draw(menuTexture, (center - new Vector2(menuTexture.Width * 0.5f, menuTexture.Height * 0.5f)).ReturnFloor(), Color.White);
			}
			batches.EndSprite();

			if (engineLua != null && luaDraw != -1)
			{
				// The script receives the screen center as two numbers.
				engineLua.CallRef(luaDraw, 2, LuaValue.Create((double)center.X), LuaValue.Create((double)center.Y), default, default);
			}
		}
	}
}
