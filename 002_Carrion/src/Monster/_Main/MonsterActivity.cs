/*
 * Hosts the game as the Android launcher activity, fixed to landscape and declaring orientation,
 * keyboard and screen-size changes as handled, so those changes are not meant to recreate it.
 * OnCreate sets up math lookup tables and the platform layer, then builds EngineSystem, takes the
 * View the engine exposes as a service and shows it. It then hides the system bars and starts the
 * game loop. OnPause and OnResume suspend and resume audio. OnResume also rechecks the purchase
 * when settings say the game is unlocked but not yet purchased, restarting the engine if that
 * check fails.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Carrion;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System;

namespace Monster._Main
{
    [Activity(
        Label = "Carrion",
        MainLauncher = true,
        Icon = "@drawable/icon",
        AlwaysRetainTaskState = true,
        LaunchMode = LaunchMode.SingleInstance,
        ScreenOrientation = ScreenOrientation.Landscape,
        ConfigurationChanges =
            ConfigChanges.Orientation
            | ConfigChanges.Keyboard
            | ConfigChanges.KeyboardHidden
            | ConfigChanges.ScreenSize
    )]
    public class MonsterActivity : global::Microsoft.Xna.Framework.AndroidGameActivity
    {
        private EngineSystem _game;
        private View _view;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            EngineMath.InitLookupTables();
            Platform.Init(this, bundle);
            _game = new EngineSystem(this);
            // The as cast gives null when no View service is registered, and that null would then
            // reach SetContentView.
            _view = _game.Services.GetService(typeof(View)) as View;
            SetContentView(_view);
            // Hide both the navigation bar and the status bar.
            // SystemUiFlags are little cryptic, so checkout the documentation
            if (Build.VERSION.SdkInt < BuildVersionCodes.R)
            {
                // This work only for android 4.4+
                Window.DecorView.SystemUiFlags = SystemUiFlags.HideNavigation
                                                    | SystemUiFlags.Fullscreen
                                                    | SystemUiFlags.Immersive
                                                    | SystemUiFlags.ImmersiveSticky;
            }
            else
            {
                // This work only for android 11+
                Window?.AddFlags(WindowManagerFlags.LayoutInScreen | WindowManagerFlags.Fullscreen);
                Window?.ClearFlags(WindowManagerFlags.ForceNotFullscreen);

                Window?.InsetsController?.Hide(global::Android.Views.WindowInsets.Type.SystemBars());
            }

            // Run comes last, after the content view and the full-screen window state are in
            // place.
            _game.Run();
        }

        protected override void OnPause()
        {
            base.OnPause();
            _game.SuspendAudio();
        }

        /// <summary>
        /// The method is async void, so everything after the await runs once the check finishes,
        /// after OnResume has already returned.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            _game.ResumeAudio();

            // Resuming does only the audio step unless settings report the game unlocked while the
            // stored purchased flag is still false.
            if(_game.Settings.IsGameUnlocked && !_game.Settings.gamePurchased.Value)
            {
                bool purchased;
                try
                {
                    // WaitAsync caps the check at 500 ms; a slower answer throws TimeoutException,
                    // which the catch below treats as not purchased.
                    purchased = await _game.PurchaseScreen.CheckIfGameUnlocked().WaitAsync(TimeSpan.FromMilliseconds(500));
                }
                catch (TimeoutException)
                {
                    purchased = false;
                }
                if (!purchased) // Probably no Google Play connection, run again in the hopes it'll have connected
                {
                    // Restart is skipped while a mod selector exists.
                    if(_game.ModSelector == null)
                    {
                        _game.Restart();
                    }
                }
                    
            }
        }

    }
}
