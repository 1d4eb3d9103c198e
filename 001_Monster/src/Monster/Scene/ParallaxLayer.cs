/*
 * Draws a background image that scrolls against the camera in proportion to its depth. Initialize
 * stores the settings and then calls InitializeForLoad. InitializeForLoad derives the rotation
 * direction, loads one watched texture per newline-separated sprite name and caches the inverse
 * size of the first. Draw picks a frame from batch time and shifts the source rectangle by camera
 * offset, mirroring and scroll animation. SetTransition blends color and position toward their
 * transition targets, and the nested Data class saves and restores the bound fields.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.HotReload;
using Monster.SaveState;

namespace Monster.Scene
{
	public class ParallaxLayer : DisposableResource, ISaveable
	{
		// Fields
		private HotReloadMonoAsset<Texture2D>[] parallaxSprite;
		private GameSystem game;
		/// <summary>
		/// Breaks ties in ParallaxComparer when two layers have the same depth.
		/// </summary>
		public int n;
		// Properties
		public ParallaxType ParallaxType => type;

		// Extended properties
		private String sprite;
		private float depth;
		private float rotation;

		// SaveState properties
		private string textureName;
		private Rectangle rect;
		private ParallaxType type;
		private SpriteEffects spriteEffects;
		private bool fitSize;
		private bool hasTransition;
		private Color color;
		private Color transColor;
		private Vector2 transMovement;


		// Runtime used properties
		private Color displayColor;
		private Point displayPosition;
		private float duration;
		private Point offset;
		private Vector2 invDimensions;
		private Vector2 direction;
		private Vector2 origin;
		private Vector2 animation;

		public ParallaxLayer()
		{
			//required for deserialization
			//have to do this weird initilization since SaveState fields require default constructor
		}

		public ParallaxLayer Initialize(GameSystem game, String sprite, float depth, Rectangle rect, Point offset, float rotation, float duration,
			bool fitSize, ParallaxType type, SpriteEffects spriteEffects, Color color, Color transColor, Vector2 transMovement, bool hasTransition, Vector2 animation)
		{
			this.rect = rect;
			this.type = type;
			this.depth = depth;
			this.fitSize = fitSize;
			this.duration = duration;
			this.offset = offset;
			this.color = color;
			this.rotation = MathHelper.ToRadians(rotation);
			this.spriteEffects = spriteEffects;
			this.sprite = sprite;
			this.hasTransition = hasTransition;
			this.transColor = transColor;
			this.transMovement = transMovement;
			// Stretches the scroll period by 1/(1-|depth|): depth 0.5 and animation (10,0) give a
			// 20-second period on X; depth ±1 turns animation off and so avoids a division by
			// zero.
			this.animation = MathF.Abs(depth) == 1f ? Vector2.Zero : animation / (1f - MathF.Abs(depth));

			displayColor = this.color;
			displayPosition = this.offset;

			InitializeForLoad(game);

			return this;
		}

		public void InitializeForLoad(GameSystem game)
		{
			this.game = game;
			this.origin = rect.Location.ToVector2();
			this.direction = new Vector2(
				MathF.Cos(rotation),
				MathF.Sin(rotation));

			//load the sprite assets
			String[] sprites = sprite.Split('\n');
			parallaxSprite = new HotReloadMonoAsset<Texture2D>[sprites.Length];

			for (int i = 0; i < sprites.Length; i++)
			{
				textureName = "Textures/Parallaxes/" + sprites[i].Trim();
				parallaxSprite[i] = game.Engine.HotReloadManager.LoadWatched<Texture2D>(textureName);
			}

			if (sprites.Length > 0)
			{
				// Only the first frame's size is taken; PrepareEffect uses it as the size of one
				// texel.
				invDimensions = new Vector2(1f / parallaxSprite[0].Asset.Width, 1f / parallaxSprite[0].Asset.Height);
			}
		}

		protected override void DisposeManaged()
		{
			for (int i = 0; i < parallaxSprite.Length; i++)
			{
				parallaxSprite[i]?.Dispose();
			}
		}

		public void SetTransition(float transition)
		{
			if (hasTransition)
			{
				// Transition 0 gives the base color and offset and 1 gives the transition color
				// plus the full transMovement; 0.5 with transMovement (40,0) shifts the offset 20
				// pixels.
				displayColor = Color.Lerp(color, transColor, transition);
				displayPosition = offset + (transMovement * transition).ToPoint();
			}
		}

		public void OnChamberActivate()
		{
			
		}

		public void OnChamberDeactivate()
		{
			
		}

		public void PrepareEffect(EffectParameter clamps)
		{
			// Repeating axes get an open range; other axes clamp texture coordinates to 0..1.
			var clampsX = type.HasFlag(ParallaxType.REPEAT_X) ? new Vector2(Single.NegativeInfinity, Single.PositiveInfinity) : new Vector2(0f, 1f);
			var clampsY = type.HasFlag(ParallaxType.REPEAT_Y) ? new Vector2(Single.NegativeInfinity, Single.PositiveInfinity) : new Vector2(0f, 1f);

			// Insets the range by 0.6 texel on each side: a 500-pixel-wide texture gives 0.0012,
			// leaving 0.0012..0.9988 on X, while the open ranges stay infinite.
			var offsetX = 0.6f * invDimensions.X;
			var offsetY = 0.6f * invDimensions.Y;

			clamps.SetValue(new Vector4(
				clampsX.X + offsetX, clampsX.Y - offsetX,
				clampsY.X + offsetY, clampsY.Y - offsetY
			));
		}

		public void Draw(Chamber chamber, BatchManager batches, float z = 0.999f)
		{
			if (parallaxSprite.Length == 0)
			{
				return;
			}

			//parallax animation
			int spriteIndex = MathHelper.Clamp((int)(((batches.time % duration) / duration) * parallaxSprite.Length), 0, parallaxSprite.Length - 1);
			Texture2D image = parallaxSprite[spriteIndex].Asset;

			// parallax offset calculated using the camera
			Point pos = batches.BatchCameraPosition;
			// Camera position relative to the rect's top-left corner, so the scroll offset is zero
			// when the camera sits exactly there.
			Vector2 p = pos.ToVector2() - origin;
			if (rotation != 0f) //Rotate is expensive, so don't apply it if not necessary
			{
				//rotated the parallax (should be applied before mirroring and the parallax not be visible)
				p = p.ComplexMul(new Vector2(direction.X, -direction.Y));
			}
			// Depth scales camera movement: depth 0.5 with the camera 100 pixels right of the
			// origin gives px = -50, so the source rectangle starts 50 pixels further right.
			float px = -p.X * depth;
			float py = -p.Y * depth;

			//mirror if necessary
			if (spriteEffects.HasFlag(SpriteEffects.FlipHorizontally)) px = -px;
			if (spriteEffects.HasFlag(SpriteEffects.FlipVertically)) py = -py;

			//resize
			int width = rect.Width;
			int height = rect.Height;

			if (fitSize)
			{
				width = image.Width;
				height = image.Height;
			}

			// The destination is the rect moved by the camera position; only the source rectangle
			// carries the parallax scroll.
			Rectangle destination = new Rectangle(rect.X - pos.X, rect.Y - pos.Y, width, height);

			// animate
			Point animatedDisplayPos = displayPosition;
			if (animation.X != 0f)
			{
				// Adds a wrapping scroll of one full image width per animation.X seconds:
				// animation.X 20 at 5 seconds adds a quarter of the width.
				animatedDisplayPos.X += (int)((game.SecondsSinceStart % animation.X) / animation.X * image.Width);
			}

			if (animation.Y != 0f)
			{
				animatedDisplayPos.Y += (int)((game.SecondsSinceStart % animation.Y) / animation.Y * image.Height);
			}

			batches.spriteBatch.Draw(
				image,
				destination,
				new Rectangle((int)(animatedDisplayPos.X - px), (int)(animatedDisplayPos.Y - py), width, height),
				displayColor,
				rotation,
				Vector2.Zero,
				spriteEffects,
				z);
		}

		// Structs
		public struct ParallaxComparer : IComparer<ParallaxLayer>
		{

			public int Compare(ParallaxLayer x, ParallaxLayer y)
			{
				if (x.depth != y.depth)
				{
					// Ascending depth, and layers with equal depth are ordered by n.
					return x.depth.CompareTo(y.depth);
				}

				return x.n.CompareTo(y.n);
			}
		}

		// Save data
		public class Data : DataModel<ParallaxLayer>
		{
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)] public string sprite;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
			public float depth;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 11)]
			public float rotation;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 12)]
			public string textureName;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 13)] public Rectangle rect;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 14)] public ParallaxType type;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 15)] public SpriteEffects spriteEffects;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 16)] public bool fitSize;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 17)] public Color color;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 18)] public Color transColor;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 19)] public Vector2 transMovement;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 20)] public bool hasTransition;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 21)] public Vector2 animation;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)] public float duration;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)] public Point offset;

			public override void OnSave(DataInstances instances, ParallaxLayer parallax)
			{
				SaveData(instances, parallax);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, ParallaxLayer parallax)
			{
				LoadData(instances, game, parallax);
				// LoadData fills the saved fields; the display values are runtime only and are
				// reset here to the loaded base values, as Initialize does.
				parallax.displayPosition = parallax.offset;
				parallax.displayColor = parallax.color;
			}
		}
	}
}
