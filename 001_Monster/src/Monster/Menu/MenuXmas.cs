/*
 * Draws an animated winter menu backdrop in layered passes. Sky and scrolling clouds use linear
 * sampling, towers and ground use point sampling, and trees go through a hot-reloadable effect fed
 * by a wind map texture. An additively blended flickering logo, its glow and drifting snow come
 * last. The constructor looks up the sprites and loads the effect and the map, and the hot-reload
 * handlers rebind the effect parameters and the map whenever either asset changes. All motion is
 * derived from batches.time inside Draw, so Update has nothing to do. Start marks the theme
 * started, arms the intro timer and plays the background music.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.HotReload;
using Monster.SaveState;

namespace Monster.Menu
{
	public class MenuXmas : MenuTheme
	{
		private readonly GameSystem game;

		private readonly Sprite skySprite;
		private readonly Sprite cloudsSprite;
		private readonly Sprite towerSprite;
		private readonly Sprite towerPassageSprite;
		private readonly Sprite groundLSprite;
		private readonly Sprite groundRSprite;
		private readonly Sprite treesLSprite;
		private readonly Sprite treesRSprite;
		private readonly Sprite relithSprite;
		private readonly Sprite relithGlowSprite;
		private readonly Sprite snowSprite;

		/// <summary>
		/// Watched assets: when either file changes, its OnHotReload handler runs, so the cached
		/// parameters below always belong to the current effect.
		/// </summary>
		private readonly HotReloadMonoAsset<Effect> twitchingMeat;
		private readonly HotReloadMonoAsset<Texture2D> twitchMap;

		/// <summary>
		/// Cached parameter handles belong to one effect instance, so TwitchingMeat_OnHotReload
		/// fetches them again after every reload.
		/// </summary>
		private EffectParameter twitchMatrixParameter;
		private EffectParameter twitchSpriteParameter;
		private EffectParameter twitchMapParameter;
		private EffectParameter twitchTimeParameter;

		private readonly TimeTracker animation;

		/// <summary>
		/// Reports completion only after Start has called animation.Set.
		/// </summary>
		public override bool IsAnimationCompleted => animation.IsFinished;

		public MenuXmas(GameSystem game)
		{
			this.game = game;
			skySprite = game.Engine.Sprites["MenuXmas/sky"].Sprite;
			cloudsSprite = game.Engine.Sprites["MenuXmas/clouds"].Sprite;
			towerSprite = game.Engine.Sprites["MenuXmas/tower"].Sprite;
			towerPassageSprite = game.Engine.Sprites["MenuXmas/tower_passage"].Sprite;
			treesLSprite = game.Engine.Sprites["MenuXmas/trees_left"].Sprite;
			treesRSprite = game.Engine.Sprites["MenuXmas/trees_right"].Sprite;
			groundLSprite = game.Engine.Sprites["MenuXmas/ground_left"].Sprite;
			groundRSprite = game.Engine.Sprites["MenuXmas/ground_right"].Sprite;
			relithSprite = game.Engine.Sprites["MenuXmas/relith_logo"].Sprite;
			relithGlowSprite = game.Engine.Sprites["MenuXmas/relith_glow"].Sprite;
			snowSprite = game.Engine.Sprites["MenuXmas/snow"].Sprite;

			twitchingMeat = game.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Objects/TwitchingMeat");
			twitchingMeat.OnHotReload += TwitchingMeat_OnHotReload;
			TwitchingMeat_OnHotReload(twitchingMeat);

			twitchMap = game.Engine.HotReloadManager.LoadWatched<Texture2D>("Textures/MenuXmasWindMap");
			twitchMap.OnHotReload += TwitchMap_OnHotReload;
			TwitchMap_OnHotReload(twitchMap);

			animation = new TimeTracker(game.Engine, 1f);
		}

		public override void Start()
		{
			HasStarted = true;
			animation.Set();
			game.Engine.Music.Play(MusicLayerType.BACKGROUND, "music/levels/xmas_menu");
		}

		protected override void DisposeManaged()
		{
			twitchingMeat.Dispose();
			twitchMap.Dispose();
		}

		private void TwitchMap_OnHotReload(HotReloadMonoAsset<Texture2D> asset)
		{
			// Writes into the parameter of the latest effect, so the effect must already be
			// loaded, as the constructor order ensures.
			twitchMapParameter.SetValue(asset.Asset);
		}

		private void TwitchingMeat_OnHotReload(HotReloadMonoAsset<Effect> asset)
		{
			twitchMatrixParameter = asset.Asset.Parameters["WorldViewProjection"];
			twitchSpriteParameter = asset.Asset.GetTextureParameter("Texture");
			twitchMapParameter = asset.Asset.GetTextureParameter("TwitchMap");
			twitchTimeParameter = asset.Asset.Parameters["Time"];
			// A reloaded effect has a fresh, unbound TwitchMap parameter, so the current map is
			// rebound here once the map has been loaded.
			if (twitchMap != null)
			{
				twitchMapParameter.SetValue(twitchMap.Asset);
			}
		}

		public override void Update()
		{
		}

		public override void Draw(BatchManager batches)
		{
			// Effect time cycles from 0 to 2 every 4 time units, for example time 5 gives 2.5 % 2
			// = 0.5.
			twitchTimeParameter.SetValue((float)(batches.time * 0.5 % 2.0));
			Vector2 center = new Vector2(game.Engine.PixelWidth * 0.5f, game.Engine.PixelHeight * 0.5f).ReturnFloor();
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
			batches.BeginFastSprite();
			// Moves the sky half its width to the left of the screen center.
			int skyOffset = -(int)(skySprite.Width / 2f);
			double time = batches.time;
			// Each cloud layer scrolls from 0 to one full cloud width over 15, 30 or 45 time units
			// and then wraps. For example, at time 20 with a width of 400, the fast layer is at 5
			// / 15 * 400 ≈ 133.
			float cloudsOffsetFast = (float)(time % 15.0 / 15.0 * cloudsSprite.Width);
			float cloudsOffsetMid = (float)(time % 30.0 / 30.0 * cloudsSprite.Width);
			float cloudsOffsetSlow = (float)(time % 45.0 / 45.0 * cloudsSprite.Width);
			skySprite.Draw(center + new Vector2(skyOffset, 0f), Color.White);
			// Enough tiles to span 920 pixels, for example width 400 gives ceil(2.3) = 3. The
			// outer loops start at -1, so a tile sits one width to the left to fill the gap the
			// positive offset opens.
			int cloudsCount = (int)MathF.Ceiling(920f / cloudsSprite.Width);
			for (int i = -1; i < cloudsCount - 1; i++)
			{
				cloudsSprite.Draw(center + new Vector2(cloudsOffsetSlow + skyOffset + i * (float)cloudsSprite.Width, -110f), new Color(1f, 1f, 1f, 0.5f));
			}
			for (int j = 0; j < cloudsCount; j++)
			{
				cloudsSprite.Draw(center + new Vector2(cloudsOffsetMid + skyOffset + j * (float)cloudsSprite.Width, -140f), new Color(1f, 1f, 1f, 0.5f), -1f, 1f);
			}
			for (int k = -1; k < cloudsCount - 1; k++)
			{
				cloudsSprite.Draw(center + new Vector2(cloudsOffsetFast + skyOffset + k * (float)cloudsSprite.Width, -180f), new Color(1f, 1f, 1f, 0.7f));
			}
			batches.EndFastSprite();
			// Towers and ground are drawn with point sampling, unlike the sky pass.
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			batches.BeginFastSprite();
			// Three towers sit at -283, 0 and +283 from this anchor, with passage sprites at -211
			// and +72 between them.
			Vector2 towerPosition = center + new Vector2(0f, -65f);
			towerSprite.Draw(towerPosition, Color.White);
			towerPassageSprite.Draw(towerPosition + new Vector2(-211f, 0f), Color.White);
			towerSprite.Draw(towerPosition + new Vector2(-283f, 0f), Color.White);
			towerPassageSprite.Draw(towerPosition + new Vector2(72f, 0f), Color.White);
			towerSprite.Draw(towerPosition + new Vector2(283f, 0f), Color.White);
			groundLSprite.Draw(center, Color.White);
			groundRSprite.Draw(center, Color.White);
			batches.EndFastSprite();
			// Sampler slot 1 is switched to linear only for the effect pass and restored to point
			// right after it.
			game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;
			batches.BeginFastSprite(twitchingMeat.Asset, twitchMatrixParameter, twitchSpriteParameter);
			treesLSprite.Draw(center, Color.White);
			treesRSprite.Draw(center, Color.White);
			batches.EndFastSprite();
			game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
			// Phase runs from 0 to 1 fifteen times per time unit, so the cosine takes brightness
			// from 1.0 down to 0.6 and snaps back. For example, time 0.1 gives a phase of 0.5,
			// cos(π/2) = 0, and a brightness of 0.8.
			float flickerPhase = (float)(time % (double)0.06666667f) * 15f;
			float relithBrightness = 0.8f + EngineMath.QuickCos(flickerPhase * (float)Math.PI) * 0.2f;
			float glowBrightness = 0.3f;
			// Logo, glow and snow are all added on top; blend and sampler states are reset to
			// AlphaBlend and PointClamp at the end so later drawing is unaffected.
			game.Engine.GraphicsDevice.BlendState = BlendState.Additive;
			batches.BeginFastSprite();
			relithSprite.Draw(towerPosition + new Vector2(0f, -17f), new Color(relithBrightness, relithBrightness, relithBrightness));
			batches.EndFastSprite();
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
			batches.BeginFastSprite();
			relithGlowSprite.Draw(towerPosition + new Vector2(0f, -60f), new Color(glowBrightness, glowBrightness, glowBrightness), 5f);
			Vector2 snowStart = new Vector2(-300f, -300f);
			Vector2 snowEnd = new Vector2(200f, 200f);
			// Two snow layers: a slow one with a 24-unit cycle at 0.7 fade, and a faster one with
			// a 12-unit cycle at 0.8 fade, differing in their last argument.
			DrawSnowLayer(batches, center, time, snowStart, snowEnd, 24f, 0.7f, -1f);
			DrawSnowLayer(batches, center, time, snowStart, snowEnd, 12f, 0.8f, 1f);
			batches.EndFastSprite();
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
		}

		private void DrawSnowLayer(BatchManager batches, Vector2 center, double time, Vector2 snowStart, Vector2 snowEnd, float snowCycle, float fade, float scale)
		{
			// Progress through the cycle, from 0 to 1. Five waves are staggered by 1/5, each
			// moving along the diagonal from snowStart to snowEnd. Alpha follows sin(tt·π), which
			// is 0 at both ends, so a wave's wrap back to the start is invisible. For example,
			// with a cycle of 12, time 15 and i = 2, tt = 0.65 and alpha ≈ 0.89.
			float cycle = (float)(time % (double)snowCycle) / snowCycle;
			for (int i = 0; i < 5; i++)
			{
				float tt = (i / 5f + cycle) % 1f;
				float alpha = EngineMath.QuickSin(tt * (float)Math.PI);
				for (int j = -2; j <= 2; j++)
				{
					// Five flakes per wave sit 120 pixels apart, with a vertical step of (|j| - 1)
					// * 20: the middle one is 20 up and the outer two are 20 down.
					snowSprite.Draw(center + new Vector2(j * 120, (Math.Abs(j) - 1) * 20) + Vector2.Lerp(snowStart, snowEnd, tt), Color.Lerp(Color.Transparent, Color.White, alpha * fade), 1f, scale);
				}
			}
		}
	}
}
