using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AndroidHost;
using Monster._Main;
using Monster.Menu;
using Plugin.InAppBilling;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// MonoGame runs every game of a process on the thread that made the first one, so every test
    /// that makes a game makes it here; games are exited, never disposed (a game made after one is
    /// disposed crashes the process). Classes using it share the collection "Game thread".
    /// The game keeps graphics states in static fields, and MonoGame binds a state to the first
    /// device that uses it, so before each turn they are unbound from the last game's device.
    /// The last game's window, which stays, is made windowed first: while it is full screen, SDL
    /// leaves the next game's window at its size when that one goes full screen.
    /// </summary>
    public static class GameThread
    {
        static readonly BlockingCollection<Action> work = new();
        static readonly Type[] stateTypes = { typeof(BlendState), typeof(RasterizerState), typeof(DepthStencilState), typeof(SamplerState) };
        static readonly FieldInfo[] states = typeof(EngineSystem).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => stateTypes.Contains(f.FieldType)).ToArray();
        static readonly FieldInfo device = typeof(GraphicsResource).GetField("graphicsDevice", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly PropertyInfo lastGame = typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

        static GameThread() => new Thread(() =>
        {
            foreach (var action in work.GetConsumingEnumerable())
            {
                if ((lastGame.GetValue(null) as Game)?.Services.GetService(typeof(IGraphicsDeviceManager)) is GraphicsDeviceManager { IsFullScreen: true } graphics)
                {
                    graphics.IsFullScreen = false;
                    graphics.ApplyChanges();
                }
                foreach (var state in states)
                    if (state.GetValue(null) is { } value)
                        device.SetValue(value, null);
                action();
            }
        }) { IsBackground = true }.Start();

        public static void Post(Action action) => work.Add(action);
    }

    /// <summary>
    /// The activity as stubs/AndroidHost runs it: OnCreate (which returns when the game exits) on the
    /// game thread, the lifecycle from the test's thread, once loading (purchase screen included) ends;
    /// settings go under EngineFixture.DataHome.
    /// </summary>
    public sealed class HostedGame : IDisposable
    {
        public readonly HostedActivity activity = new();
        public EngineSystem Game { get; private set; }
        public Exception failure;
        readonly ManualResetEventSlim ended = new();

        public HostedGame() : this(BuildVersionCodes.R) { }

        internal HostedGame(BuildVersionCodes sdk)
        {
            Build.VERSION.SdkInt = sdk;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", EngineFixture.DataHome);
            PlatformAPI.Platform.InitializeInternals();
            GameThread.Post(() => { try { activity.Create(); } catch (Exception e) { failure = e; } ended.Set(); });
            var field = typeof(MonsterActivity).GetField("_game", BindingFlags.NonPublic | BindingFlags.Instance);
            bool loaded = SpinWait.SpinUntil(() => ended.IsSet || (Game = (EngineSystem)field.GetValue(activity))?.PurchaseScreen != null && !Game.IsLoading, 120000) && !ended.IsSet;
            if (!loaded) Dispose();
            Assert.Null(failure);
            Assert.True(loaded, "loading did not finish");
        }

        public bool Ends(int milliseconds) => ended.Wait(milliseconds);

        public void Dispose()
        {
            if (!ended.IsSet) Game?.Exit();
            Assert.True(Ends(30000));
        }
    }

    [Collection("Game thread")]
    public class CarrionActivityStartTests
    {
        [Theory, InlineData(29), InlineData(30)]
        public void OnCreate_TakesTheEnginesView_HidesTheBars_RunsTheGame(int sdk)
        {
            using var hosted = new HostedGame((BuildVersionCodes)sdk);
            Window window = hosted.activity.Window;
            Assert.Same(hosted.Game.Services.GetService(typeof(View)), hosted.activity.ContentView);
            Assert.NotNull(hosted.activity.ContentView);
            if (sdk < 30)
                Assert.Equal(SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen | SystemUiFlags.Immersive | SystemUiFlags.ImmersiveSticky, window.DecorView.SystemUiFlags);
            else
                Assert.Equal((WindowManagerFlags.LayoutInScreen | WindowManagerFlags.Fullscreen, WindowInsets.Type.SystemBars()), (window.Flags, window.InsetsController.Hidden));
            Assert.False(hosted.Ends(0));
        }

        [Fact]
        public void OnResume_UnlockedButUnpaid_RechecksTheStoreAndRestarts()
        {
            using var hosted = new HostedGame();
            hosted.Game.Settings.IsGameUnlocked = true;
            hosted.activity.Resume();
            Assert.True(hosted.Ends(10000));
            Assert.False(hosted.Game.Settings.gamePurchased.Value);
        }
    }

    [Collection("Game thread")]
    public class CarrionActivityTests : IClassFixture<HostedGame>
    {
        readonly HostedGame hosted;
        EngineSystem Game => hosted.Game;

        public CarrionActivityTests(HostedGame hosted) => this.hosted = hosted;

        Task Call(string path) => (Task)typeof(PurchaseScreen).GetMethod(path, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game.PurchaseScreen, null);

        [Fact]
        public void OnPause_SuspendsTheAudio_OnResume_ResumesIt()
        {
            hosted.activity.Pause();
            Assert.Equal((0f, 0f), (Game.SoundSystem.SoundVolume, Game.SoundSystem.MusicVolume));
            hosted.activity.Resume();
            Assert.Equal((Game.Settings.audioSoundVolume.Value * 0.01f, Game.Settings.audioMusicVolume.Value * 0.01f), (Game.SoundSystem.SoundVolume, Game.SoundSystem.MusicVolume));
        }

        [Fact]
        public void OnResume_UnlockedButUnpaid_WithAModSelectorUp_DoesNotRestart()
        {
            var selector = typeof(EngineSystem).GetField("modSelector", BindingFlags.NonPublic | BindingFlags.Instance);
            Game.Settings.IsGameUnlocked = true;
            selector.SetValue(Game, RuntimeHelpers.GetUninitializedObject(typeof(ModSelector)));
            hosted.activity.Resume();
            selector.SetValue(Game, null);
            Game.Settings.IsGameUnlocked = false;
            Assert.False(hosted.Ends(2000));
        }

        [Theory, InlineData("ProcessPurchase"), InlineData("RestorePurchase")]
        public async Task PurchaseScreen_BuyOrRestore_Unpaid_StaysLocked(string path)
        {
            await Call(path);
            Assert.False(Game.Settings.gamePurchased.Value);
        }

        [Fact]
        public async Task PurchaseScreen_PurchasePaidByTheTest_UnlocksTheGame()
        {
            var billing = (InAppBillingImplementation)CrossInAppBilling.Current;
            billing.PaidForTest = true;
            try
            {
                await Call("ProcessPurchase");
                Assert.True(Game.Settings.gamePurchased.Value);
            }
            finally
            {
                billing.PaidForTest = false;
                Game.Settings.gamePurchased.Value = false;
                Game.Settings.Apply();
            }
        }
    }
}
