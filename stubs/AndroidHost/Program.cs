// Stand-in for Android starting the app: it creates MonsterActivity and calls OnCreate, OnPause and OnResume as Android would, then ends it.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Android.OS;
using Android.Views;
using Monster;
using Monster._Main;

// Run: xvfb-run -a dotnet run --project stubs/AndroidHost -- SDK_LEVEL [SECONDS]
namespace AndroidHost
{
    /// <summary>
    /// Android calls the activity's lifecycle methods, which are protected; the host reaches them here.
    /// </summary>
    public class HostedActivity : MonsterActivity
    {
        public void Create() => OnCreate(null);
        public void Pause() => OnPause();
        public void Resume() => OnResume();

        /// <summary>
        /// Android pauses, stops and destroys an activity it ends (MonsterActivity overrides only OnPause);
        /// MonoGame's activity then ends the game it hosts, which on the desktop framework is the game's Exit:
        /// its Run in OnCreate returns once the engine has unloaded and joined its worker threads.
        /// </summary>
        public void Finish()
        {
            OnPause();
            ((EngineSystem)typeof(MonsterActivity).GetField("_game", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this)).Exit();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // The game's restart starts this program again without arguments: that run has nothing to do.
            if (args.Length == 0 || !int.TryParse(args[0], out int sdkLevel))
            {
                Console.WriteLine("usage: AndroidHost SDK_LEVEL [SECONDS] (no arguments: started by a restart of the game)");
                return 0;
            }
            int seconds = args.Length > 1 ? int.Parse(args[1]) : 15;
            Build.VERSION.SdkInt = (BuildVersionCodes)sdkLevel;
            // An installed app finds its files in its package and has a data folder of its own.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            PlatformAPI.Platform.InitializeInternals();

            HostedActivity activity = new HostedActivity();
            // OnCreate runs the game, which on the desktop framework returns only when the game exits;
            // on Android the game runs on a thread beside the one that calls the lifecycle.
            Thread game = new Thread(activity.Create) { IsBackground = true };
            game.Start();
            Thread.Sleep(seconds * 1000);
            Window window = activity.Window;
            Console.WriteLine($"OnCreate: content view {(activity.ContentView != null ? "set" : "missing")}, SDK {(int)Build.VERSION.SdkInt}, decor view {window.DecorView.SystemUiFlags}, window {window.Flags}, hidden insets {window.InsetsController.Hidden}, game running {game.IsAlive}");

            activity.Pause();
            Console.WriteLine("OnPause: done");
            activity.Resume();
            Console.WriteLine(game.Join(seconds * 1000) ? "OnResume: the game restarted" : "OnResume: the game runs on");
            activity.Finish();
            Console.WriteLine(game.Join(30000) ? "Finish: the game exited" : "Finish: the game did not exit");
            return 0;
        }
    }
}
