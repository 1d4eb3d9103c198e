/*
 * Tests that the game's content readers load real assets. The static constructor posts one action
 * to GameThread that makes a Game, its graphics device and a ContentManager rooted at Content,
 * keeping any exception. OnDevice posts each test to that same thread and blocks the caller until
 * the test has run, carrying its outcome back. ArrangedSprites_LeaveOutTrimmedCells needs no
 * device and runs directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// Loads the content that 001_Monster ships (copied as Content beside the tests, as beside the
    /// game) through a ContentManager over a real GraphicsDevice, all on one thread that owns the
    /// device. Needs a display: run under xvfb-run.
    /// </summary>
    [Collection("Game thread")]
    public class ContentReaderTests
    {
        /// <summary>
        /// Both fields are written and read only on the game thread. GameThread runs posted actions
        /// in order on one thread, so setup finishes before any test's action reads them.
        /// </summary>
        static ContentManager content;
        static Exception failure;

        static ContentReaderTests()
        {
            GameThread.Post(() =>
            {
                try
                {
                    var game = new Game();
                    ((IGraphicsDeviceManager)new GraphicsDeviceManager(game)).CreateDevice();
                    content = new ContentManager(game.Services, "Content");
                }
                catch (Exception e) { failure = e; }
            });
        }

        static void OnDevice(Action<ContentManager> test)
        {
            // The test's result or exception travels back through this task.
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            var done = new TaskCompletionSource();
            GameThread.Post(() =>
            {
                // A failed setup is rethrown inside every test, so each one fails with its cause
                // instead of on a null content.
                try { if (failure != null) throw failure; test(content); done.SetResult(); }
                catch (Exception e) { done.SetException(e); }
            });
            done.Task.GetAwaiter().GetResult();
        }

        [Fact]
        public void Localization_GivesStrings_AndLocaleSwitchChangesThem() => OnDevice(c =>
        {
            var loc = c.Load<Localization>("General/Localization");
            Assert.True(loc.SelectLocale(c, "EN"));
            var str = new GarbageFreeString(64);
            // The token's EN text takes "50" as its argument, giving the expected line.
            loc.TranslateFormat(str, LocToken.Create("splash_loading_audio_progress"), "50");
            Assert.Equal("Splash loading audio progress 50", str.ToString());
            Assert.Same(c.Load<SpriteFont>("Fonts/Small"), loc.GetFont(LocToken.Create("font_small")));
            // The handler is added after EN is chosen, so only the switch to PL and the fallback
            // from XX are counted, which makes 2.
            int changes = 0;
            loc.OnLocaleChange += () => changes++;
            var newGame = LocToken.Create("menu_new_game");
            Assert.True(loc.SelectLocale(c, "PL"));
            Assert.Equal("[PL] Menu new game", loc.Translate(newGame));
            // An unknown locale falls back to EN.
            Assert.False(loc.SelectLocale(c, "XX"));
            Assert.Equal("Menu new game", loc.Translate(newGame));
            Assert.Equal(2, changes);
        });

        [Theory]
        [InlineData("MenuJaw", "menu_tongue")]
        public void Spritesheet_HoldsTheNamedSprite(string sheet, string name) => OnDevice(c =>
        {
            var file = c.Load<SpritesheetFile>("Textures/" + sheet + "Sheet");
            // FileName keeps the asset name as it was loaded, without the Content root.
            Assert.Equal("Textures/" + sheet + "Sheet", file.FileName);
            // Single fails if the name is absent or appears twice; First takes that sprite's first
            // frame.
            var frame = file.sprites.Single(s => s.name == name).First();
            Assert.Equal((0f, 0f, 16f, 16f), (frame.rect.x, frame.rect.y, frame.rect.w, frame.rect.h));
        });

        [Fact]
        public void ArrangedSprites_LeaveOutTrimmedCells()
        {
            // 64 pixels split over 4 columns gives cells 16 wide at x = 0, 16, 32 and 48.
            // trimStart 1 drops the first one, leaving 16, 32, 48.
            var arranged = new ArrangedSpritesFile { rect = new SpriteRect { w = 64, h = 16 }, colsRows = new SpritePointInt { x = 4, y = 1 }, trimStart = 1 };
            Assert.Equal(new[] { 16f, 32f, 48f }, arranged.Select(s => s.rect.x).ToArray());
        }

        [Fact]
        public void AnimationSuite_GivesTextureFramesAndEntries() => OnDevice(c =>
        {
            var suite = c.Load<AnimationSuite>("Animations/RegularMale");
            Assert.Equal((16, 16), (suite.texture.Width, suite.texture.Height));
            // The severed_head entry of the irregular sprites must hold exactly one sprite.
            Assert.Single(suite.spritesheet.irregularSprites.Single(s => s.name == "severed_head").sprites);
            Assert.Equal(30, suite.entries.Single(e => e.name == "idle_torso").framerate);
        });

        [Fact]
        public void GeneratorTextureFile_GivesLevelTexture_AndRefusesUnknownOne() => OnDevice(c =>
        {
            var file = c.Load<GeneratorTextureFile>("Textures/LevelTextures");
            var sprite = file.Get("Whitebox", "fg").textureSprites[0];
            Assert.True(sprite.IsValid());
            // Expects 256 elements in the sprite data, 16 by 16.
            Assert.Equal(16 * 16, sprite.data.Length);
            // An unknown texture name throws KeyNotFoundException rather than giving null.
            Assert.Throws<KeyNotFoundException>(() => file.Get("Missing", "fg"));
        });
    }
}
