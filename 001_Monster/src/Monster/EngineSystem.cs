/*
 * Runs the whole game on top of the MonoGame Game class. The constructor wires up logging, the
 * platform, settings and the graphics device. Initialize sets the display mode and starts a
 * loading coroutine that brings up fonts, audio, sprites and subsystems one step per frame behind
 * the loading screen. Once loading is done, each Update runs zero to two fixed 60 Hz GameUpdate
 * steps from accumulated scaled time, and each Draw renders the current GameSystem through the
 * low-resolution screen and its postprocessing. Game modes are swapped only through GameModeFlow,
 * which builds the scheduled mode at the start of the next Update. Settings events, window events
 * and user changes all end in SetResolution, which keeps the back buffer, pixel resolution and
 * pixel-sized render targets in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformAPI;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.Materials;
using Monster.Engine.UI;
using Monster.Gameplay;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.GameConsole;
using Monster.HotReload;
using Monster.Postprocessing;
using Monster.Scene;
using Monster.Scripting;
using Monster.Sounds;
using Monster.SaveState;
using Monster.Menu;
using Monster._Main;
using static Monster._Main.CLIArgument;

namespace Monster {
    /// <summary>
    /// XNA MonoGame's framework.
    /// This is the entry point for the game.
    /// It handles all the window setup.
    /// </summary>
    public class EngineSystem : Game {
        private int pixelWidth;
        private int pixelHeight;
        public int PixelWidth {
            get { return pixelWidth; }
        }
        public int PixelHeight {
            get { return pixelHeight; }
        }

        /// <summary>
        /// Characters passed to IndexOfAny so that DisplayScriptErrors can cut a backend stack
        /// trace down to its first line before drawing it.
        /// </summary>
        private static readonly char[] newlines = { '\n', '\r' };

        public bool firstHeadRippedOff;
        public bool firstHumanEaten;

        public const GameKeyCode startupEngagementButton = GameKeyCode.PadA;
        public const GameKeyCode engagementButton = GameKeyCode.PadY;

        public const BindingFlags publicBinding = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

        public const int intermediateTextureSize = 256;
    
        /// <summary>
        /// Holds at most one pending game mode factory and one reused GameModeParams object.
        /// Callers fill in the params right after scheduling. The switch itself happens only in
        /// Update, so a mode is never replaced partway through a frame's update or draw.
        /// </summary>
        public class GameModeFlow {
            private readonly EngineSystem engine;
            private GameModes.GameModeMaker nextGameModeFactory;
            /// <summary>
            /// Created once and shared by every switch. ScheduleNewGameMode clears it for each new
            /// request, and ReloadMode drops its references once the new mode has been built.
            /// </summary>
            private readonly GameModeParams modeParams;

            public GameModeFlow(EngineSystem engine) {
                this.engine = engine;
                this.modeParams = new GameModeParams(engine);
            }

            /// <summary>
            /// Returns the shared params so the caller can set fields such as levelName straight
            /// after scheduling. If a mode is already pending, the request is logged as an error
            /// and the earlier factory stays. The same params object, which already holds the
            /// pending mode's values, is returned, so the caller's writes land on the pending
            /// mode's parameters.
            /// </summary>
            public GameModeParams ScheduleNewGameMode(GameModes.GameModeMaker gameModeFactory) {
                if(nextGameModeFactory != null) {
                    Out.Error("Tried to start a new game mode while another game mode was starting.");
                } else {
                    nextGameModeFactory = gameModeFactory;
                    this.modeParams.Clear();
                }
                return this.modeParams;
            }

            public bool IsNewGameModeScheduled {
                get { return nextGameModeFactory != null; }
            }

            /// <summary>
            /// Called first in EngineSystem.Update on every frame, loading or not. The isReloading
            /// flag, set by LevelHotReload.Reload, selects ReloadMode; otherwise SetMode runs,
            /// which goes through the same steps.
            /// </summary>
            public void Update() {
                if(nextGameModeFactory != null) {
                    if(modeParams.isReloading) ReloadMode(nextGameModeFactory, modeParams);
                    else SetMode(nextGameModeFactory, modeParams);

                    // Might as well collect the garbage, gets rid of any leftover streaming asset producers.
                    engine.ForceGCCollect();
                    // Cleared only after the switch completes. While the new mode's factory runs,
                    // IsNewGameModeScheduled is still true, and any ScheduleNewGameMode call made
                    // from inside the factory is rejected with an error.
                    nextGameModeFactory = null;
                }
            }

            /// <summary>
            /// Tears down the old mode before the factory builds the new one, so two GameSystems
            /// never coexist. Engine-wide state left by the old mode (script errors, freeze effect,
            /// postprocessing, underwater audio, UI states) is reset first, so the new mode starts
            /// from defaults.
            /// </summary>
            private void ReloadMode(GameModes.GameModeMaker newMode, GameModeParams parameters) {
                // Without this, error lines from the previous mode's scripts would keep being
                // drawn by LoadedDraw under the debug info.
                engine.scriptErrorsToDisplay.Clear();
                engine.screenFreezeEffect.IsActive = false;
                engine.lowResScreen.ClearPostprocessing();
                // The old system is disposed and the field nulled before the factory runs. If the
                // factory throws, currentSystem is left null rather than pointing at a disposed
                // system.
                if(engine.currentSystem != null) {
                    engine.currentSystem.Dispose();
                    engine.currentSystem = null;
                }
                engine.soundSystem.SetUnderwater(false);
                // Records the global tick count at the moment of the switch, which gives a start
                // point for time measured within the new mode.
                engine.modeTimeTicks = engine.timeTicks;
                // FREE_FLOAT is the mode that EditLevel and LevelHotReload request; any other mode
                // clears the editor flag.
                engine.isEditor = parameters.gameMode == GameMode.FREE_FLOAT;
                engine.input.isMouseCaptured = true;
                // Sure, resetting the state stack breaks the newest UI states, but to do this properly, we'll need an overhaul of loading screens.
                engine.uiManager.States = null;
                // The factory gets the params filled in by the scheduling caller, for example
                // levelName, cameraPosition or savedGame.
                engine.currentSystem = newMode(parameters);
                // The game modes give us a LOT of parameters. We don't really want references to them hanging out in the GameSystems though.
                parameters.ClearReferences();
                // The new system is told the current pixel size directly. OnPixelResolutionChange
                // only notifies on an actual change, so a mode created at an unchanged resolution
                // would otherwise never receive it.
                engine.currentSystem.SetPixelResolution(engine.pixelWidth, engine.pixelHeight);
            }
            /// <summary>
            /// Delegates to ReloadMode, so both branches in Update go through the same teardown and
            /// construction.
            /// </summary>
            private void SetMode(GameModes.GameModeMaker newMode, GameModeParams parameters) {
                ReloadMode(newMode, parameters);
            }
        }
        private readonly GameModeFlow gameModeFlow;
        private readonly GraphicsDeviceManager graphics;
        private SpriteFont debugFont;
        private readonly PerformanceMeter meter;
        private ButtonGlyphs buttonGlyphs;
        private BatchManager batches;
        private SpriteFont consoleFont;
        private SoundSystem soundSystem;
        private UIManager uiManager;
        private GameInput input;
        /// <summary>
        /// Abstraction layer between scaling logic and game code that allows game to simply draw to the <see cref="LowResScreen.Layer"/> layer,
        /// and LowResScreen takes care of the rest.
        /// </summary>
        private LowResScreen lowResScreen;
        public LuaApi lua;
        private readonly Logger logger;
        private readonly JsonUtils jsonUtils;
        /// <summary>
        /// Starts as the base game configuration. A RUNMOD argument replaces it in the constructor;
        /// otherwise the mod chosen in the selector during LoadingProcess replaces it.
        /// </summary>
        public ModConfig currentMod = ModConfig.BaseGame;

        public readonly LoadingScreen loadingScreen;
        private ScreenFreezeEffect screenFreezeEffect;
        private LUT lutEffect;
        private FadeOut fadeOutEffect;
        private ScriptEnvironment scriptEnvironment;
        private GameSystem currentSystem;
        private MaterialSystem materialSystem;
        private GeneratorTextureFile generatorTextures;
        private KeyCombinationManager keyCombinationManager;
        private PlayerControls playerControls;
        private ContentManager contentManager;
        private HotReloadManager contentHotReload;
        private MusicSystem music;
        private BloomFog bloomFog;
        private CellsEffect cellsEffect;
        private ModSelector modSelector;
        /// <summary>
        /// Set from the DISABLEMODS argument. When true, RUNMOD is not read and LoadingProcess
        /// skips the mod selector.
        /// </summary>
        private bool modsDisabled;

        /// <summary>
        /// Handles for the Lua globals drawUI and update, looked up by InitLua and passed to
        /// CallRef by LoadedDraw and GameUpdate. They stay at -1 until a lookup succeeds.
        /// </summary>
        private int luaDrawUI = -1;
        private int luaUpdate = -1;

        /// <summary>
        /// Builds a fresh LuaApi, exposes this engine to scripts as get_Engine, and runs the
        /// script. It then resolves the update and drawUI globals used every frame. Any exception
        /// is reported through DisplayExternalScriptError and lua is set to null, which stops both
        /// per-frame calls.
        /// </summary>
        public void InitLua(string script, string name) {
            try {
                lua = new LuaApi(this);
                lua.AddObjAccessor("get_Engine", this);
                lua.Init(script, name);

                luaUpdate = lua.GetGlobalRef("update");
                luaDrawUI = lua.GetGlobalRef("drawUI");
            }
            catch (System.Exception e) {
                DisplayExternalScriptError(e.Message);
                lua = null;
            }
        }

        /// <summary>
        /// Text and colour of script error lines drawn below the debug info while isDebugInfo is
        /// on. DisplayScriptErrors and DisplayExternalScriptError add to it, and each game mode
        /// switch empties it.
        /// </summary>
        private readonly List<(string, Color)> scriptErrorsToDisplay = new List<(string, Color)>();
        private readonly ConfigurationFile settings;
        
        /// <summary>
        /// Set to true in LoadingProcess when mods were found on disk. It is also set when a mod
        /// was already loaded from the command line or mods were disabled, because both of those
        /// take the else branch there.
        /// </summary>
        public bool AreModsInstalled { get; private set; } = false;

        public ContentManager Content {
            get { return contentManager; }
        }

        public ButtonGlyphs ButtonGlyphs {
            get { return buttonGlyphs; }
        }

        public CellsEffect CellsEffect {
            get { return cellsEffect; }
        }

        public BloomFog BloomFog {
            get { return bloomFog; }
        }

        public HotReloadManager HotReloadManager {
            get { return contentHotReload; }
        }

        public Logger Logger {
            get { return logger; }
        }
        public IntermediateTexturePool IntermediateTexturePool { get; private set; }

        public UIManager UIManager {
            get { return uiManager; }
        }

        public GameInput Input {
            get { return input; }
        }

        public GameSystem CurrentSystem {
            get { return currentSystem; }
        }

        public bool IsEditor {
            get { return isEditor; }
        }

        public MaterialSystem Materials {
            get { return materialSystem; }
        }

        public ScreenFreezeEffect ScreenFreezeEffect {
            get { return screenFreezeEffect; }
        }

        public LUT LUTEffect {
            get { return lutEffect; }
        }

        public FadeOut FadeOutEffect {
            get { return fadeOutEffect; }
        }
        
        public LowResScreen Screen {
            get { return lowResScreen; }
        }

        public JsonUtils JsonUtils {
            get { return jsonUtils; }
        }

        public ConfigurationFile Settings {
            get { return settings; }
        }

        /// <summary>
        /// Path.GetFullPath resolves a relative path against the process's current working
        /// directory, not against the content root.
        /// </summary>
        public static string GetFullAssetPath(string path) {
            return Path.GetFullPath(path);
        }

        public static void EnsureThatDirectoryExists(string directory) {
            if(!Directory.Exists(directory)) {
                Directory.CreateDirectory(directory);
            }
        }

        [LuaExclude] public static void BeginBoostMode() {}

        [LuaExclude]
        public static void EndBoostMode() {}

        /// <summary>
        /// Picks a pixel height from the aspect ratio band and derives the width from it: 16:9 or
        /// wider gives 360, 16:10 up to 16:9 gives 400, and anything narrower gives 480. The small
        /// epsilon lets an exact 16:9 or 16:10 ratio fall into its own band despite floating point
        /// rounding. For example, 1920x1080 gives 640x360, 1920x1200 gives 640x400, and 1280x1024
        /// (ratio 1.25) gives 600x480.
        /// </summary>
        public static DisplayResolution FindBestPixelResolution(int w, int h) {
            double aspectRatio = (double) w / h;
            double pixelDesiredHeight = 0;
            if(aspectRatio > (16.0 / 9) - 0.00001) {
                pixelDesiredHeight = 360;
            } else if(aspectRatio > (16.0 / 10) - 0.00001) {
                pixelDesiredHeight = 400;
            } else {
                pixelDesiredHeight = 480;
            }
            // The cast truncates. For example, 2560x1080 (ratio about 2.37) gives 853.33, stored
            // as 853 wide at 360 high.
            int pixelWidth = (int) (pixelDesiredHeight * aspectRatio);
            return new DisplayResolution(pixelWidth, (int)pixelDesiredHeight);
        }

        /// <summary>
        /// Finds the largest whole multiple of the pixel resolution that is strictly smaller than
        /// the native display on both axes, so the window fits inside the screen. On a 1920x1080
        /// display the pixel size is 640x360 and the multiplier is min(1920/641, 1080/361) = 2,
        /// giving 1280x720 rather than a screen-filling 3x. Math.Max keeps the multiplier at least
        /// 1 on very small displays.
        /// </summary>
        private DisplayResolution FindBestWindowedResolution() {
            DisplayResolution pixelRes = FindBestPixelResolution(nativeWidth, nativeHeight);
            int multiplier = Math.Max(1, Math.Min(nativeWidth / (pixelRes.width + 1), nativeHeight / (pixelRes.height + 1)));
            int width = pixelRes.width * multiplier;
            int height = pixelRes.height * multiplier;
            return new DisplayResolution(width, height);
        }

        public EngineSystem() {
            // The logger is created and the platform log hook attached first, so messages from the
            // following steps can be recorded.
            this.logger = new Logger("gamelog.txt");
            Platform.OnLogMessage += Platform_OnLogMessage;
            this.contentManager = base.Content;
            Out.Log("Subscribing to UnhandledException event...");
            // The handler writes the exception straight to the log file, so a crash anywhere in
            // the process leaves its message and stack trace behind.
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            // Invariant culture on the main thread makes number formatting and parsing independent
            // of the user's locale. For example, 0.5 is never written or read as 0,5.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            this.consoleDisplay = new ConsoleDisplay(this, this.logger);
            Out.consoleDisplay = this.consoleDisplay;
            // The platform has to exist before the settings check below. Settings load here only
            // if the platform already reports a valid user; otherwise Platform_OnUserChange loads
            // them once a user appears.
            this.platform = Platform.CreatePlatform();
            this.jsonUtils = new JsonUtils();
            this.dutySlots = new DutySlots(this);
            this.settings = new ConfigurationFile(this);
            this.platform.OnUserChange += Platform_OnUserChange;
            // Platform may be in INITIALIZING state, but we need it on immediately. If not using a platform, just let it be.
            if(platform.CurrentUser.IsValid) {
                settings.Load();
            }
            // The change handlers are attached after the initial Load, so loading does not fire
            // them. They touch soundSystem, localization and the display, which do not exist yet
            // at this point.
            settings.OnKeyBindingsChanged += Controls_OnControlsChange;
            settings.language.OnChanged += Language_OnChanged;
            settings.audioMusicVolume.OnChanged += AudioMusicVolume_OnChanged;
            settings.audioSoundVolume.OnChanged += AudioSoundVolume_OnChanged;
            settings.videoResolution.OnChanged += VideoResolution_OnChanged;
            settings.videoVsync.OnChanged += VideoVsync_OnChanged;
            settings.videoIsFullscreenHw.OnChanged += VideoIsFullscreenHW_OnChanged;
            settings.videoFullscreen.OnChanged += VideoFullscreen_OnChanged;
            settings.gameplayIsHudEnabled.OnChanged += GameplayIsHudEnabled_OnChanged;
            // Starts fullscreen without vsync, using the Reach profile. Initialize then applies
            // the saved resolution through SetResolutionFromSettings.
            this.graphics = new GraphicsDeviceManager(this) {
                SynchronizeWithVerticalRetrace = false,
                IsFullScreen = true,
                GraphicsProfile = GraphicsProfile.Reach,
                HardwareModeSwitch = settings.videoIsFullscreenHw.Value,
            };
            this.gameModeFlow = new GameModeFlow(this);
            // With IsFixedTimeStep off, MonoGame calls Update and Draw once per frame as fast as
            // it can. LoadedUpdate builds its own fixed 60 Hz steps from the elapsed time.
            this.IsFixedTimeStep = false;
            this.TargetElapsedTime = TimeSpan.FromSeconds(1f / 60f);
            Out.Log("Initializing graphics device...");
            this.graphics.ApplyChanges();
            this.meter = new PerformanceMeter();
            Content.RootDirectory = "Content";

            // Launch arguments
            modsDisabled = CLIParser.ConsumeArgument(DISABLEMODS);
            string modDir = "";
            // RUNMOD is only read when mods are enabled. Its directory is loaded as the current
            // mod before loading starts, which makes LoadingProcess skip the selector.
            if(!modsDisabled && CLIParser.ConsumeArgument(RUNMOD, ref modDir)) {
                currentMod = ModConfig.LoadModData(this, new ModPath { path = modDir });
            }
            // Created last. Its resources are loaded inside LoadingProcess, after localization and
            // fonts are available.
            this.loadingScreen = new LoadingScreen(this);
        }

        /// <summary>
        /// Any non-null value marks a hosted run. LoadingProcess then loads the Touch and Reel
        /// spritesheets and creates the PurchaseScreen.
        /// </summary>
        private readonly object host;

        /// <summary>
        /// Start under a host that owns the window, such as the Android activity. It is typed as
        /// object so that this build names no host type; the services the host lists (such as its
        /// view) join the game's services, and it is kept to tell that the game runs hosted (which
        /// shows the purchase screen).
        /// </summary>
        public EngineSystem(object host) : this() {
            this.host = host;
            // The host is optional as a service source; when it also enumerates type and instance
            // pairs, each one is registered in the game's service container after the
            // parameterless constructor has finished.
            if(host is IEnumerable<KeyValuePair<Type, object>> services) {
                foreach(KeyValuePair<Type, object> service in services) {
                    Services.AddService(service.Key, service.Value);
                }
            }
        }

        /// <summary>
        /// While the host is in the background (Android's pause), music and sounds are muted;
        /// ResumeAudio sets the volumes from the settings again.
        /// </summary>
        public void SuspendAudio() {
            // soundSystem exists only after the audio step of LoadingProcess, so calls made before
            // then do nothing.
            if(soundSystem == null) return;
            soundSystem.SoundVolume = 0;
            soundSystem.MusicVolume = 0;
        }

        public void ResumeAudio() {
            if(soundSystem == null) return;
            // Volume settings hold whole numbers that are scaled by 0.01; for example, 80 becomes
            // 0.8.
            soundSystem.SoundVolume = settings.audioSoundVolume.Value * 0.01f;
            soundSystem.MusicVolume = settings.audioMusicVolume.Value * 0.01f;
        }

        /// <summary>
        /// Made while loading, only when hosted; null until then.
        /// </summary>
        public PurchaseScreen PurchaseScreen { get; private set; }

        /// <summary>
        /// Up only while the mod is being chosen during loading.
        /// </summary>
        public ModSelector ModSelector {
            get { return modSelector; }
        }

        /// <summary>
        /// After base disposal, the handler on the AppDomain event is removed; that event would
        /// otherwise keep this object reachable. Content is disposed here only if UnloadContent has
        /// not already done it, which isGameContentDisposed records.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if(disposing) {
                AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                localization.OnLocaleChange -= Localization_OnLocaleChange;
                playerControls?.RemoveListeners();
                input?.RemoveListeners();
                if(!isGameContentDisposed) {
                    Out.Log("Game was closed unexpectedly!");
                    DisposeGameContent();
                }
            }
        }
        
        /// <summary>
        /// True while Platform_OnUserChange reloads settings. Each video field that changes during
        /// the reload then does not reapply the display mode on its own, and the finally block
        /// there applies it once.
        /// </summary>
        private bool suppressDisplaySettingsEvents = false;

        /// <summary>
        /// base.Initialize runs first. Everything below relies on the GraphicsDevice created by the
        /// ApplyChanges call in the constructor.
        /// </summary>
        protected override void Initialize() {
            base.Initialize();
            // The worker pool starts before loading, which may queue work on it.
            // DisposeGameContent joins it on shutdown.
            threadPool.Start();

            Out.Log("Initializing " + ConColor.Get(ConsoleColor.Red, ConsoleColor.Black) + "Carrion" + ConColor.Get(ConsoleColor.Gray, ConsoleColor.Black));
            Out.Log("Version:", Program.version);

            // Without a reported adapter, startup stops here with UnknownGraphicsAdapter.
            if(GraphicsAdapter.DefaultAdapter != null && GraphicsAdapter.DefaultAdapter.Description != null)
                Out.Log("Graphics Adapter:", GraphicsAdapter.DefaultAdapter.Description);
            else
            {
                // User doesn't have GPU resources to run the game. We detect this when they try to run it.
                Out.Error("Unknown Graphics Adapter");
                throw new UnknownGraphicsAdapter();
            }

            // Set up the resolution and graphic settings.
            lowResScreen = new LowResScreen(this);

            // The native size is read before SetResolutionFromSettings. SetResolution substitutes
            // it for fullscreen or 0x0 requests, and FindBestWindowedResolution derives the window
            // size from it.
            DisplayMode mode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            nativeWidth = mode.Width;
            nativeHeight = mode.Height;
            
            IsMouseVisible = false;
            
            // The reloadable wrapper around the base content manager is handed to
            // HotReloadManager; LoadingProcess later redirects it to a mod content manager when a
            // mod is loaded.
            reloadableContentManager = new ReloadableContentManager(contentManager);
            contentHotReload = new HotReloadManager(this, reloadableContentManager);

            // Catches resizes by the user (LoadingProcess enables AllowUserResizing) and by the
            // system, so the pixel resolution follows the window.
            this.Window.ClientSizeChanged += ClientSizeChanged;

            // Needs lowResScreen, created above, because SetResolution calls MatchPixelResolution
            // and UpdateScale on it.
            SetResolutionFromSettings();
            lowResScreen.ScalingMode = PixelScalingMode.STRETCHED_PIXELS;
            // Draw calls EndFrame on this pool every frame, both while loading and after.
            IntermediateTexturePool = new IntermediateTexturePool(GraphicsDevice);

            Out.Log("----------------------------");
            Out.Log("Content root directory:", Content.RootDirectory);
            // Only hands the coroutine to the loading screen. Its steps run one per Update while
            // isLoaded is false, not here.
            StartLoading(LoadingProcess());
        }

        private void Platform_OnLogMessage(string message) {
            Out.Log(message);
        }

        /// <summary>
        /// Only sets a flag. The collection runs at the end of the next LoadedUpdate, so several
        /// requests in one frame cause a single collection.
        /// </summary>
        [LuaExclude]
        public void ForceGCCollect() {
            scheduledGCCollect = true;
        }

        /// <summary>
        /// Reloads the new user's settings with display events suppressed, then applies the display
        /// mode once in the finally block, even if Load throws.
        /// </summary>
        private void Platform_OnUserChange(User newUser) {
            try {
                suppressDisplaySettingsEvents = true;
                settings.Load();
            } finally {
                suppressDisplaySettingsEvents = false;
                SetResolutionFromSettings();
            }
            // While loading is still in progress, the loading screen reloads its localized
            // resources so its text follows the new user's settings.
            if(!isLoaded) {
                loadingScreen.ReloadLocalizedResources();
            }
        }

        private void Localization_OnLocaleChange() {
            uiManager.ReloadLocale();
            currentSystem?.ReloadLocale();
        }

        private void Controls_OnControlsChange() {
            currentSystem?.ReloadControls();
        }

        /// <summary>
        /// Localization_OnLocaleChange, which is subscribed to the localization's OnLocaleChange
        /// event during loading, is what refreshes the UI and the current mode's text.
        /// </summary>
        private void Language_OnChanged(ConfigurationField<string> field) {
            this.localization.SelectLocale(Content, field.Value);
        }

        /// <summary>
        /// Used in place of the window-matched pixel size for as long as isFixedAspectRatio is set.
        /// </summary>
        private DisplayResolution fixedAspectRatio;
        private bool isFixedAspectRatio = false;
        
        public bool isRecordMode = false;

        /// <summary>
        /// On focus loss in fullscreen with systemWindowedOnFocusLost enabled, drops to the best
        /// windowed size without writing to settings (changeSettings is false). The flag records
        /// this so that OnActivated can restore fullscreen.
        /// </summary>
        protected override void OnDeactivated(Object sender, EventArgs args)
        {
            base.OnDeactivated(sender, args);
            IsMouseVisible = true;

            if(graphics.IsFullScreen && settings.systemWindowedOnFocusLost.Value) {
                wasFullscreenWhenActive = true;
                DisplayResolution newResolution = FindBestWindowedResolution();
                SetResolution(newResolution.width, newResolution.height, false, settings.videoVsync.Value, settings.videoIsFullscreenHw.Value, false);
            }
            else {
                wasFullscreenWhenActive = false;
            }
        }

        private bool wasFullscreenWhenActive = false;

        /// <summary>
        /// Restores the saved display mode only when focus loss left fullscreen and the current
        /// state no longer matches the saved fullscreen setting.
        /// </summary>
        protected override void OnActivated(Object sender, EventArgs args)
        {
            base.OnActivated(sender, args);
            IsMouseVisible = false;

            if(graphics.IsFullScreen != settings.videoFullscreen.Value && wasFullscreenWhenActive) {
                SetResolutionFromSettings();
            }
        }

        /// <summary>
        /// Each of the four video handlers reapplies the whole display state from settings rather
        /// than only the changed field. SetResolution raises settings.supressEvents while it writes
        /// fields, so its own writes are not meant to come back here.
        /// </summary>
        private void VideoFullscreen_OnChanged(ConfigurationField<bool> field) {
            SetResolutionFromSettings();
        }

        private void VideoIsFullscreenHW_OnChanged(ConfigurationField<bool> field) {
            SetResolutionFromSettings();
        }

        private void VideoVsync_OnChanged(ConfigurationField<bool> field) {
            SetResolutionFromSettings();
        }

        private void VideoResolution_OnChanged(ConfigurationField<DisplayResolution> field) {
            SetResolutionFromSettings();
        }

        /// <summary>
        /// Scales the stored whole-number volume by 0.01, as in ResumeAudio and LoadingProcess.
        /// </summary>
        private void AudioSoundVolume_OnChanged(ConfigurationField<int> field) {
            soundSystem.SoundVolume = settings.audioSoundVolume.Value * 0.01f;
        }

        private void AudioMusicVolume_OnChanged(ConfigurationField<int> field) {
            soundSystem.MusicVolume = settings.audioMusicVolume.Value * 0.01f;
        }

        private void GameplayIsHudEnabled_OnChanged(ConfigurationField<bool> field) {
            isHUDEnabled = field.Value;
        }

        /// <summary>
        /// Subscribed to the save manager's OnFinishSaving; schedules a full collection for the
        /// next update.
        /// </summary>
        private void OnFinishSaving() {
            ForceGCCollect();
        }

        /// <summary>
        /// Does nothing while a user change is reloading settings. It passes changeSettings false,
        /// because the values it applies already come from settings.
        /// </summary>
        public void SetResolutionFromSettings() {
            if(suppressDisplaySettingsEvents) return;

            DisplayResolution resolution = settings.videoResolution.Value;
            SetResolution(resolution.width, resolution.height, settings.videoFullscreen.Value, settings.videoVsync.Value, settings.videoIsFullscreenHw.Value, false);
        }

        /// <summary>
        /// Fullscreen at the display's native size, keeping the current hardware switch mode.
        /// changeSettings keeps its default of true, so the native size is also saved.
        /// </summary>
        public void SetNativeResolution(bool vSync) {
            SetResolution(nativeWidth, nativeHeight, true, vSync, graphics.HardwareModeSwitch);
        }

        /// <summary>
        /// Locks the pixel resolution to the best pixel size for the given ratio; for example,
        /// SetFixedAspectRatio(16, 9) gives 640x360 whatever the window size. It applies at once,
        /// and SetResolution and ClientSizeChanged keep it until SetUnfixedAspectRatio.
        /// </summary>
        public void SetFixedAspectRatio(int w, int h) {
            isFixedAspectRatio = true;
            fixedAspectRatio = FindBestPixelResolution(w, h);
            OnPixelResolutionChange(fixedAspectRatio.width, fixedAspectRatio.height);
        }

        /// <summary>
        /// Only clears the flag. The pixel resolution stays at the fixed value until the next
        /// SetResolution or window resize recalculates it.
        /// </summary>
        public void SetUnfixedAspectRatio() {
            isFixedAspectRatio = false;
        }

        /// <summary>
        /// Central display change used by settings handlers, focus handling, the fullscreen toggle
        /// and commands. It optionally saves the request, substitutes the native size where needed,
        /// updates the pixel resolution and its buffers, and applies the graphics mode.
        /// </summary>
        public void SetResolution(int w, int h, bool fullscreen, bool vSync, bool hardware, bool changeSettings = true) {
            try {
                // While this flag is set, the settings writes below are meant not to raise
                // OnChanged handlers, which would call back into SetResolutionFromSettings. The
                // finally block clears it even if ApplyChanges throws.
                settings.supressEvents = true;

                // Callers that start from settings, or that make a temporary change such as focus
                // loss, pass false so that saved preferences stay untouched.
                if(changeSettings) {
                    settings.videoResolution.Value = new DisplayResolution(w, h);
                    settings.videoFullscreen.Value = fullscreen;
                    settings.videoIsFullscreenHw.Value = hardware;
                    settings.videoVsync.Value = vSync;
                    settings.Apply();
                }

                // A 0x0 request or any fullscreen request uses the native size. For example,
                // 1280x720 fullscreen on a 1920x1080 display sets a 1920x1080 back buffer, while
                // settings still record 1280x720 because they were written before this
                // substitution.
                if((w == 0 && h == 0) | fullscreen) {
                    w = nativeWidth;
                    h = nativeHeight;
                }
                graphics.PreferredBackBufferWidth = w;
                graphics.PreferredBackBufferHeight = h;
                graphics.IsFullScreen = fullscreen;
                graphics.SynchronizeWithVerticalRetrace = vSync;
                graphics.HardwareModeSwitch = hardware;

                // Initialize the postprocessing buffers;
                if(!isFixedAspectRatio) {
                    if(lowResScreen.MatchPixelResolution(w, h, out int pixelWidth, out int pixelHeight)) {
                        OnPixelResolutionChange(pixelWidth, pixelHeight);
                    }
                } else {
                    OnPixelResolutionChange(fixedAspectRatio.width, fixedAspectRatio.height);
                }
                Out.InitStart("Changing display mode...");
                Out.InitLine("Display resolution", graphics.PreferredBackBufferWidth + "x" + graphics.PreferredBackBufferHeight);
                Out.InitLine("Full screen", graphics.IsFullScreen);
                Out.InitLine("V-sync", graphics.SynchronizeWithVerticalRetrace);
                Out.InitLine("In-game resolution", this.pixelWidth + "x" + this.pixelHeight);

                graphics.ApplyChanges();
                
                Out.InitDone();

                // In windowed mode the window is centred on the current display mode, using
                // integer division of the leftover space.
                DisplayMode displayMode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
                if(!fullscreen) {
                    this.Window.Position = new Point((displayMode.Width - this.Window.ClientBounds.Width) / 2, (displayMode.Height - this.Window.ClientBounds.Height) / 2);
                }
                // Runs after ApplyChanges so that the scale is computed against the back buffer
                // actually in use.
                lowResScreen.UpdateScale();
            }
            finally {
                settings.supressEvents = false;
            }
        }
        
        /// <summary>
        /// Recomputes the pixel resolution from the new client size unless an aspect ratio is
        /// fixed, and always updates the scale.
        /// </summary>
        private void ClientSizeChanged(Object sender, EventArgs e)
        {
            if(!isFixedAspectRatio && lowResScreen.MatchPixelResolution(Window.ClientBounds.Width, Window.ClientBounds.Height, out int pixelWidth, out int pixelHeight)) {
                OnPixelResolutionChange(pixelWidth, pixelHeight);
            }
            lowResScreen.UpdateScale();
        }

        /// <summary>
        /// Does nothing when the size is unchanged. Otherwise it disposes and recreates both
        /// pixel-sized render targets: the fog buffer holds two half floats per pixel, and the
        /// light map holds four half floats with a 16-bit depth buffer. PreserveContents keeps
        /// their contents when they are bound again. Effects and the current mode are then
        /// notified.
        /// </summary>
        private void OnPixelResolutionChange(int pixelWidth, int pixelHeight) {
            if(this.pixelWidth != pixelWidth || this.pixelHeight != pixelHeight) {
                this.pixelWidth = pixelWidth;
                this.pixelHeight = pixelHeight;

                fullScreenFogBuffer?.Dispose();
                lightMap?.Dispose();
                fullScreenFogBuffer = new RenderTarget2D(GraphicsDevice, pixelWidth, pixelHeight, false, SurfaceFormat.HalfVector2, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
                lightMap = new RenderTarget2D(GraphicsDevice, pixelWidth, pixelHeight, false, SurfaceFormat.HalfVector4, DepthFormat.Depth16, 0, RenderTargetUsage.PreserveContents);
                // These effects are created during loading, so on calls made earlier, for example
                // from Initialize, they are null and skipped.
                screenFreezeEffect?.UpdateRenderTargetResolutions();
                lutEffect?.SetPixelResolution(pixelWidth, pixelHeight);

                // The console can take a pixel width only after InitializeVideo in LoadingProcess,
                // which then calls UpdatePixelResolution itself.
                if(consoleDisplay.IsVideoInitialized) {
                    consoleDisplay.UpdatePixelResolution(pixelWidth);
                }

                currentSystem?.SetPixelResolution(pixelWidth, pixelHeight);
            }
        }

        /// <summary>
        /// The graph is created on the first request to show it and kept afterwards; hiding it only
        /// stops updates and plotting.
        /// </summary>
        public void SetGraphVisible(bool isVisible) {
            isGraphVisible = isVisible;
            if(isGraphVisible && graph == null) {
                graph = new PerformanceGraph(this);
            }
        }

        public void SetDebugInfo(bool isOn) {
            isDebugInfo = isOn;
        }

        public void SetMusicDebugInfo(bool isOn) {
            isMusicDebugInfo = isOn;
        }

        //////////////////////
        //// GAME PROGRESS ///
        //////////////////////
        
        public void LoadMenu() {
            // LEVEL is consumed on first use, so only the first call jumps to the command-line
            // level; later calls open the menu.
            string level = "";
            if(CLIParser.ConsumeArgument(LEVEL, ref level)) {
                LoadLevel(level);
            } else {
                gameModeFlow.ScheduleNewGameMode(GameModes.createMenu);
            }
        }

        public void LoadSandbox() {
            gameModeFlow.ScheduleNewGameMode(GameModes.createSandbox);
        }

        public void Load3DAnimationsConverter() {
            gameModeFlow.ScheduleNewGameMode(GameModes.create3DAnimationsConverter);
        }

        /// <summary>
        /// Loads a checkpoint synchronously if one exists, and falls back to the menu when the call
        /// returns false.
        /// </summary>
        public void LoadStateOrMenu() {
            if(!Save.LoadCheckpointIfExistsSync()) {
                gameModeFlow.ScheduleNewGameMode(GameModes.createMenu);
            }
        }

        public void LoadStateOrLevel(string name) {
            if(!Save.LoadCheckpointIfExistsSync()) {
                LoadLevel(name);
            }
        }

        /// <summary>
        /// Hides the console and schedules a regular game mode. The optional overworld state
        /// travels in the params.
        /// </summary>
        public void LoadLevel(string name, OverworldState overworld = null) {
            consoleDisplay.Hide();
            var gameParams = gameModeFlow.ScheduleNewGameMode(GameModes.createGame);
            gameParams.levelName = name;
            gameParams.overworld = overworld;
        }

        /// <summary>
        /// Reopens the level in editor mode. If a current mode has a camera inside a chamber, its
        /// centre, clipped to that chamber's bounds, becomes the editor's start position; otherwise
        /// the position stays null.
        /// </summary>
        public void EditLevel(string name) {
            Vector2? lastCenter = null;
            if(this.currentSystem != null && this.currentSystem.Camera != null && this.currentSystem.Camera.CurrentChamber != null) {
                var lastCenterNative = this.currentSystem.Camera.CenterPosition;
                lastCenter = this.currentSystem.Camera.CurrentChamber.AABB.ClipVector(lastCenterNative);
            }
            var gameParams = gameModeFlow.ScheduleNewGameMode(GameModes.createGame);
            gameParams.gameMode = GameMode.FREE_FLOAT; //switches the game to editor mode
            gameParams.levelName = name;
            gameParams.cameraPosition = lastCenter;
        }

        /// <summary>
        /// Subscribed to the save manager's OnFinishLoading. A null save is ignored. The hiccup
        /// call keeps the long frame around the switch from advancing game time.
        /// </summary>
        public void StartSavedGame(Gameplay.GameWorld.Data savedGame) {
            consoleDisplay.Hide();
            if(savedGame != null) {
                var gameParams = gameModeFlow.ScheduleNewGameMode(GameModes.createGame);
                gameParams.cameraPosition = Vector2.Zero;
                gameParams.savedGame = savedGame;
                ExpectFPSHiccup();
            }
        }

        /// <summary>
        /// Subscribed to the save manager's OnException. It shows an error popup, writes the
        /// message and stack trace to the log, and returns to the menu.
        /// </summary>
        public void OnSaveException(Exception exception) {
            Out.Error("Save error:", exception.Message);
            uiManager.ShowModalPopup(Monster.Engine.UI.Popups.PopupType.ERROR, "Game state is corrupted: " + exception.Message, Monster.Engine.UI.Popups.ButtonsType.OK_CANCEL);
            Logger.Log("Game state corrupted or incompatible: ");
            Logger.Log(exception.Message);
            Logger.Log(exception.StackTrace);
            LoadMenu();
        }

        /// <summary>
        /// The next two LoadedUpdate calls use a zero scaled delta. A long frame caused by loading
        /// or saving then neither advances timeTicks nor queues catch-up GameUpdate steps.
        /// </summary>
        public void ExpectFPSHiccup() {
            lowFPSFrames = 2;
        }

        public void PrintRenderTargetDiagnostics() {
            renderTargetPool.PrintDiagnostics();
        }

        /// <summary>
        /// Writes to the log file through the logger, adding a crash marker when the runtime is
        /// terminating. A thrown object that is not an Exception is logged through ToString.
        /// </summary>
        private void OnUnhandledException(Object sender, UnhandledExceptionEventArgs e) {
            if(e.IsTerminating) logger.LogLine("*** CRASH ***");
            if(e.ExceptionObject is Exception exception) {
                logger.LogLine(exception.Message + Environment.NewLine + exception.StackTrace);
            } else {
                logger.LogLine(e.ExceptionObject.ToString());
            }
        }

        /// <summary>
        /// Subscribed to OnStartSaving; it zeroes the next two deltas the same way as
        /// ExpectFPSHiccup.
        /// </summary>
        private void OnStartSaving() {
            lowFPSFrames = 2;
        }

        /// <summary>
        /// Returns the script whether or not it loaded, so callers must check IsLoaded. Errors are
        /// shown only when loading failed.
        /// </summary>
        public GameScriptFile LoadLevelScript(GameSystem game, string levelName, GraphSymbols symbols) {
            GameScriptFile script = scriptEnvironment.LoadLevelScript(game, levelName, symbols);
            if(!script.IsLoaded) {
                DisplayScriptErrors(script);
            }
            return script;
        }

        /// <summary>
        /// Acts only when debug info is on and there are errors. In that case each error becomes an
        /// on-screen line in its own colour, plus a dimmed first line of the backend trace. The
        /// console message is written and the full backend trace is logged for each error.
        /// </summary>
        private void DisplayScriptErrors(GameScriptFile file) {
            var errors = file.GetErrors();
            // Glyphs of the console font. CleanUpText replaces any character not in this table, so
            // every character drawn on screen exists in the font.
            var glyphs = consoleFont.GetGlyphs();
            if(isDebugInfo && errors.Count > 0) {
                foreach(ScriptError error in errors) {
                    CleanUpText(glyphs, error.scriptErrorMessage);
                    // tmpString is read straight away because the next CleanUpText call overwrites
                    // it.
                    scriptErrorsToDisplay.Add((tmpString.ToString(), error.color));
                    if(error.backendStackTrace != null && error.backendStackTrace.Length > 0) {
                        // Keeps only the first line of the trace; for example, "at A\nat B"
                        // becomes "at A". It is drawn at 70 percent of the error colour.
                        int newlineID = error.backendStackTrace.IndexOfAny(newlines);
                        CleanUpText(glyphs, newlineID >= 0 ? error.backendStackTrace.Substring(0, newlineID) : error.backendStackTrace);
                        scriptErrorsToDisplay.Add((tmpString.ToString(), Color.Multiply(error.color, 0.7f)));
                    }
                    consoleDisplay.WriteLine(error.consoleScriptErrorMessage);
                    logger.LogLine(error.backendStackTrace);
                }
                scriptErrorsToDisplay.Add(("Full stack trace has been logged.", Color.White));
                consoleDisplay.WriteLine("Full stack trace has been logged.");
            }
        }

        /// <summary>
        /// Always writes a red console line. The on-screen overlay line is added only while debug
        /// info is on.
        /// </summary>
        public void DisplayExternalScriptError(string message) {
            if(isDebugInfo){
                scriptErrorsToDisplay.Add((message, Color.Multiply(Color.Red, 0.7f)));
            }
            consoleDisplay.WriteLine(ConColor.Get(ConsoleColor.Red, ConsoleColor.Black) + message);
        }

        /// <summary>
        /// Rebuilds the message in the shared tmpString. Each character missing from the glyph
        /// table becomes three question marks, so "a→b" with no arrow glyph becomes "a???b".
        /// </summary>
        private void CleanUpText(Dictionary<char, SpriteFont.Glyph> glyphs, string message) {
            tmpString.Clear();
            for(int k = 0; k < message.Length; k++) {
                if(glyphs.ContainsKey(message[k])) {
                    tmpString.Append(message[k]);
                } else {
                    tmpString.Append("???");
                }
            }
        }

        /// <summary>
        /// Loads the texture at "Textures/" plus the name through the hot reload manager, registers
        /// it with the fast sprite batch, and stores the sheet under the alias, or under the name
        /// when the alias is empty. For example, "Buttons" is stored as "Buttons". It needs
        /// batches, which LoadingProcess creates before the first call.
        /// </summary>
        public Spritesheet LoadSpritesheet(SpritesheetContainer spritesheetContainer, string name, BatchSpriteUse spriteUse, string alias = "") {
            string path = "Textures/" + name;
            Spritesheet spritesheet = Spritesheet.Create(contentHotReload, path);
            spritesheet.SetSpriteSheet(batches.fastSpriteBatch.GetSpriteSheet(contentHotReload.LoadWatched<Texture2D>(path), spriteUse));
            spritesheetContainer.AddSpritesheet(alias.Length == 0 ? name : alias, spritesheet);
            return spritesheet;
        }

        /// <summary>
        /// Loads the suite at "Animations/" plus the name through Content rather than the hot
        /// reload manager. It uses the suite's own texture and spritesheet data and stores the
        /// sheet under the name alone.
        /// </summary>
        public Spritesheet LoadAnimationSuite(SpritesheetContainer spritesheetContainer, string name) {
            string path = "Animations/" + name;
            AnimationSuite suite = Content.Load<AnimationSuite>(path);
            Spritesheet spritesheet = Spritesheet.Create(contentHotReload, suite.spritesheet);
            spritesheet.SetSpriteSheet(batches.fastSpriteBatch.GetSpriteSheet(suite.texture, BatchSpriteUse.DISPLAYED));
            spritesheetContainer.AddSpritesheetWithoutAlias(name, spritesheet);
            return spritesheet;
        }

        /// <summary>
        /// Loading coroutine. Each yield hands one progress message to the loading screen and ends
        /// the step, so the screen can draw between steps. The order matters: localization comes
        /// first for every message, batches before spritesheets, input before key combinations, and
        /// audio before its volume settings.
        /// </summary>
        private IEnumerator<LoadingProgress> LoadingProcess() {
            BeginBoostMode();
            
            // Loaded first, because every later progress message is translated through it.
            localization = Content.Load<Localization>("General/Localization");
            localization.SelectLocale(Content, settings.language.Value);
            localization.OnLocaleChange += Localization_OnLocaleChange;

            consoleFont = Content.Load<SpriteFont>("Fonts/DefaultFont");
            debugFont = Content.Load<SpriteFont>("Fonts/Small");
            lutEffect = new LUT(this);
            lutEffect.SetTexture(contentHotReload.LoadWatched<Texture2D>("Textures/Postprocessing/LUT"));
            lutEffect.SetDitherTexture(contentHotReload.LoadWatched<Texture2D>("Textures/Postprocessing/Dither"));
            fadeOutEffect = new FadeOut(this) { Level = 1.0f };
            
            loadingScreen.LoadResources();
            
            // Must exist before LoadSpritesheet, which registers textures with
            // batches.fastSpriteBatch.
            batches = new BatchManager(this);

            sprites = new SpritesheetContainer();
            LoadSpritesheet(sprites, "Buttons", BatchSpriteUse.DISPLAYED);
            buttonGlyphs = new ButtonGlyphs(this);

            input = new GameInput(this);
            keyCombinationManager = new KeyCombinationManager(input);
            
            // Everything above runs within the first loading step, before any progress is shown.
            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_LOADING));

            scriptEnvironment = new ScriptEnvironment(this);
            
            this.Window.AllowUserResizing = true;
            this.graphics.PreferredDepthStencilFormat = DepthFormat.None;

            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_LOADING_AUDIO));
            
            soundSystem = new SoundSystem(this);
            music = new MusicSystem(this);
            // Opens the selector only when no mod is loaded yet and mods are enabled. It yields an
            // empty progress each frame while Update and Draw drive the selector, until the user
            // picks an entry.
            if(!currentMod.isLoaded && !modsDisabled) {
                List<ModPath> mods = new List<ModPath>();
                ModSelector.GetModPaths(platform, mods);
                if(mods.Count > 0) {
                    AreModsInstalled = true;
                    modSelector = new ModSelector(this, mods);
                    while(!modSelector.Selected.HasValue) {
                        yield return default(LoadingProgress);
                    }
                    currentMod = modSelector.Selected.Value;
                    // Disposing and nulling the selector stops Update and Draw from calling it
                    // again.
                    modSelector.Dispose();
                    modSelector = null;
                }
            } else {
                AreModsInstalled = true;
            }

            // With a mod loaded, later Content loads go through a mod content manager over the mod
            // directory, and hot reload is redirected to it. Assets loaded earlier in this method
            // came from the base manager. A non-empty save prefix switches storage into mod mode.
            if(currentMod.isLoaded) {
                contentManager = new ModContentManager(contentManager, currentMod.directory);
                contentHotReload.Content.OverrideContentManager(contentManager);
                if(!string.IsNullOrEmpty(currentMod.savePrefix)) {
                    platform.Storage.SetModMode(currentMod.savePrefix);
                }
            }

            // The decompress-on-load setting applies only to the Sounds bank below; the master and
            // strings banks always pass false.
            var decompress = settings.audioDecompressOnLoad.Value;
            var audioPath = "Audio";
            // Reports 0 percent before any bank is loaded.
            localization.TranslateFormat(tmpString, UILocalization.SPLASH_LOADING_AUDIO_PROGRESS, "0");
            var loadString = tmpString.ToString();
            tmpString.Clear();
            yield return new LoadingProgress(loadString);

            // Load audio in several steps since assets rarely load in a single frame...
            // Master bank load
            soundSystem.LoadBank(audioPath + "/MasterBank", false);
            tmpString.Clear();
            // The percentage is the sound system's sample loading fraction times 100, rounded; for
            // example, 0.374 shows 37.
            localization.TranslateFormat(tmpString, UILocalization.SPLASH_LOADING_AUDIO_PROGRESS, ((int)Math.Round(soundSystem.GetSampleLoadingProgress() * 100)).ToString());
            yield return new LoadingProgress(tmpString.ToString());

            // Strings bank load
            soundSystem.LoadBank(audioPath + "/MasterBank.strings", false);
            tmpString.Clear();
            localization.TranslateFormat(tmpString, UILocalization.SPLASH_LOADING_AUDIO_PROGRESS, ((int)Math.Round(soundSystem.GetSampleLoadingProgress() * 100)).ToString());
            yield return new LoadingProgress(tmpString.ToString());

            // Sounds bank load
            soundSystem.LoadBank(audioPath + "/Sounds", decompress);
            soundSystem.InitializeUnderwaterEffect();
            soundSystem.InitializeSoundBuses("sounds");
            soundSystem.InitializeGameSoundBuses("sounds/game_sounds");
            soundSystem.InitializeMusicBuses("music");
            // Volumes are set only after the buses they act on have been initialized.
            soundSystem.SoundVolume = settings.audioSoundVolume.Value * 0.01f;
            soundSystem.MusicVolume = settings.audioMusicVolume.Value * 0.01f;
            tmpString.Clear();
            localization.TranslateFormat(tmpString, UILocalization.SPLASH_LOADING_AUDIO_PROGRESS, ((int)Math.Round(soundSystem.GetSampleLoadingProgress() * 100)).ToString());
            yield return new LoadingProgress(tmpString.ToString());

            // Read once here; GameplayIsHudEnabled_OnChanged keeps the flag in step afterwards.
            isHUDEnabled = settings.gameplayIsHudEnabled.Value;

            // Music assets are load manually when the song is played
            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_INITIALIZING_SYSTEMS));

            // Initialize systems which don't need any assets
            this.uiManager = new UIManager(this);
            // PlayerControls is built on the input created earlier in this method.
            this.playerControls = new PlayerControls(this, this.input);

            renderTargetPool = new RenderTargetPool(this);

            // Textures
            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_LOADING_SPRITE_TEX));

            // The tile container is created empty here; none of the loads below add to it.
            tileSprites = new SpritesheetContainer();

            LoadSpritesheet(sprites, "Objects", BatchSpriteUse.DISPLAYED);
            LoadSpritesheet(sprites, "Monsters", BatchSpriteUse.DISPLAYED);
            LoadSpritesheet(sprites, "Particles", BatchSpriteUse.DISPLAYED);
            LoadSpritesheet(sprites, "Sequences", BatchSpriteUse.DISPLAYED);
            LoadSpritesheet(sprites, "Menu", BatchSpriteUse.DISPLAYED);
            // A loaded mod with the XMAS menu theme gets the MenuXmas sheet; any other case gets
            // MenuJaw.
            if(currentMod.isLoaded && currentMod.menuTheme == ModMenuMode.XMAS) {
                LoadSpritesheet(sprites, "MenuXmas", BatchSpriteUse.DISPLAYED);
            } else {
                LoadSpritesheet(sprites, "MenuJaw", BatchSpriteUse.DISPLAYED);
            }
            // Only a hosted run loads the Touch and Reel sheets and creates PurchaseScreen;
            // otherwise PurchaseScreen stays null.
            if(host != null) {
                LoadSpritesheet(sprites, "Touch", BatchSpriteUse.DISPLAYED);
                LoadSpritesheet(sprites, "Reel", BatchSpriteUse.DISPLAYED);
                PurchaseScreen = new PurchaseScreen(this);
            }

            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_LOADING_CHARACTER_ANIMS));

            LoadAnimationSuite(sprites, "RegularMale");
            LoadAnimationSuite(sprites, "RegularFemale");
            LoadAnimationSuite(sprites, "SWATHuman");
            LoadAnimationSuite(sprites, "ParkaHuman");
            
            // Tile Textures and metadata
            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_LOADING_LEVEL_TEX));
            // Level texture metadata is loaded before the material system that follows.
            generatorTextures = this.Content.Load<GeneratorTextureFile>("Textures/LevelTextures");
            this.materialSystem = new MaterialSystem(this);

            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_FINALIZING));

            // The handlers wire saving and loading into the engine: a loaded game starts a mode,
            // and saving zeroes time deltas and schedules a collection.
            saveManager = new SaveManager(this);
            this.saveManager.OnFinishLoading += StartSavedGame;
            this.saveManager.OnFinishSaving += OnFinishSaving;
            this.saveManager.OnStartSaving += OnStartSaving;
            this.saveManager.OnException += OnSaveException;
            this.uiManager.Stylesheet = new GameUIStyle(uiManager);

            // Console video starts here. OnPixelResolutionChange skipped the console earlier, so
            // its pixel width is set explicitly.
            this.consoleDisplay.InitializeVideo(GraphicsDevice, consoleFont);
            this.consoleDisplay.UpdatePixelResolution(pixelWidth);

            this.gameCommands = new GameCommands(this, this.consoleDisplay);

            // Allocate the RenderTargets
            this.allConfigFieldValues = new AllConfigFieldValues(this);

            // These effects are created after the pixel resolution is known. From here on,
            // OnPixelResolutionChange also updates screenFreezeEffect.
            this.bloomFog = new BloomFog(this);
            this.cellsEffect = new CellsEffect(this);
            this.screenFreezeEffect = new ScreenFreezeEffect(this);

            Out.Log("");
            Out.Log("");
            Out.Log(ConColor.Get(ConsoleColor.DarkRed, ConsoleColor.Black) + "    W E L C O M E    T O");
            Out.Log(ConColor.Get(ConsoleColor.Red, ConsoleColor.Black) + " __    __  ______  __   __  ______  ______  ______  ______    ");
            Out.Log(ConColor.Get(ConsoleColor.Red, ConsoleColor.Black) + @"/\ ""-./  \/\  __ \/\ ""-.\ \/\  ___\/\__  _\/\  ___\/\  == \   ");
            Out.Log(ConColor.Get(ConsoleColor.DarkRed, ConsoleColor.Black) + @"\ \ \-./\ \ \ \/\ \ \ \-.  \ \___  \/_/\ \/\ \  __\\ \  __<   ");
            Out.Log(ConColor.Get(ConsoleColor.DarkRed, ConsoleColor.Black) + @" \ \_\ \ \_\ \_____\ \_\\""\_\/\_____\ \ \_\ \ \_____\ \_\ \_\ ");
            Out.Log(ConColor.Get(ConsoleColor.DarkGray, ConsoleColor.Black) + @"  \/_/  \/_/\/_____/\/_/ \/_/\/_____/  \/_/  \/_____/\/_/ /_/ ");
            Out.Log("");
            Out.Log("Type", ConColor.Get(ConsoleColor.White, ConsoleColor.Black) + "help" + ConColor.Get(ConsoleColor.Gray, ConsoleColor.Black) + " to list commands, press Page Up/Page Down to scroll.");

            // Waits on the platform, yielding every frame, until it reports authenticated or guest
            // mode, or until isAuthenticationSuccessful becomes true. The second progress argument
            // is 1 plus a counter that starts at -1 and then cycles 0 to 7 every 500 ms, giving 0
            // at first and then 1 to 8.
            bool isAuthenticationSuccessful = false;
            if(!platform.IsAuthenticatedOrGuestMode(ref isAuthenticationSuccessful)) {
                tmpString.Clear();
                localization.TranslateFormat(tmpString, UILocalization.SPLASH_PLATFORM_AUTH, platform.Name);
                loadString = tmpString.ToString();
                var loadStringStopwatch = new Stopwatch();
                loadStringStopwatch.Start();
                int loadStringDotCount = -1;
                do {
                    if(loadStringStopwatch.ElapsedMilliseconds > 500) {
                        loadStringDotCount = (loadStringDotCount + 1) & 7;
                        loadStringStopwatch.Restart();
                    }
                    yield return new LoadingProgress(loadString, 1 + loadStringDotCount);
                } while(!platform.IsAuthenticatedOrGuestMode(ref isAuthenticationSuccessful) && !isAuthenticationSuccessful);
                loadString = null;
                loadStringStopwatch = null;
            }

            if(isAuthenticationSuccessful) {
                tmpString.Clear();
                localization.TranslateFormat(tmpString, UILocalization.SPLASH_PLATFORM_AUTH_FAILED, platform.Name);
                loadString = tmpString.ToString();
                var loadStringStopwatch = new Stopwatch();
                loadStringStopwatch.Start();
                // Keeps showing the message for 1.5 seconds, yielding every frame.
                while(loadStringStopwatch.ElapsedMilliseconds < 1500) {
                    yield return new LoadingProgress(loadString);
                }
                loadString = null;
                loadStringStopwatch = null;
            }

            yield return new LoadingProgress(localization.Translate(UILocalization.SPLASH_FINALIZING));

            // The engine autoexec script runs before loading ends; its errors are shown only with
            // debug info.
            string autoExecFile = "General/autoexec.cgs";
            GameScriptFile autoExecScript = scriptEnvironment.LoadEngineScript(autoExecFile);
            // Creates the graph now if isGraphVisible was already set when this line runs.
            SetGraphVisible(isGraphVisible);

            if(!autoExecScript.IsLoaded) {
                DisplayScriptErrors(autoExecScript);
            }

            this.input.InitMouse();
            EndBoostMode();
            yield break;
        }

        protected override void LoadContent() {}
        /// <summary>
        /// MonoGame calls this on shutdown. Disposing here sets isGameContentDisposed, so Dispose
        /// does not repeat the work.
        /// </summary>
        protected override void UnloadContent() {
            Content.Unload();
            DisposeGameContent();
        }

        /// <summary>
        /// Releases graphics, audio, console and loading screen resources. It then waits for the
        /// worker threads before shutting the platform down and marks the content as disposed.
        /// </summary>
        private void DisposeGameContent() {
            Out.Log("Unloading game content...");

            lowResScreen.Dispose();
            IntermediateTexturePool.Dispose();
            currentSystem?.Dispose();
            lutEffect?.Dispose();
            cellsEffect?.Dispose();
            bloomFog?.Dispose();
            fadeOutEffect?.Dispose();
            renderTargetPool?.Dispose();
            screenFreezeEffect?.Dispose();
            lightMap?.Dispose();
            fullScreenFogBuffer?.Dispose();
            soundSystem?.Dispose();
            batches?.Dispose();
            consoleDisplay.Dispose();
            loadingScreen.Dispose();
            threadPool.JoinAll();
            platform.Shutdown();
            isGameContentDisposed = true;

            // Fix for Mono on Linux where the window won't close correctly.
            // This probably has to do with the presentation interval's internal usage of a separate thread.
            if(GraphicsDevice != null && !GraphicsDevice.IsDisposed) {
                GraphicsDevice.Present();
                GraphicsDevice.Present();
            }
        }

        /// <summary>
        /// Can restart loading with any coroutine. Clearing isLoaded sends Update and Draw to the
        /// loading screen until it reports IsFinished.
        /// </summary>
        public void StartLoading(IEnumerator<LoadingProgress> loadingProcess) {
            isLoaded = false;
            loadingScreen.Start(loadingProcess);
        }
        
        #region fps counter
        /// <summary>
        /// At most two GameUpdate steps run per LoadedUpdate, however much time has built up.
        /// </summary>
        private const int maxFrameSkip = 2;
        private ulong currentFrame;
        private ulong currentPhysicsFrame;
        public ulong CurrentFrame {
            get { return currentFrame; }
        }

        public ulong CurrentPhysicsFrame {
            get { return currentPhysicsFrame; }
        }

        /// <summary>
        /// Number of upcoming LoadedUpdate calls whose scaled delta is forced to zero.
        /// </summary>
        private int lowFPSFrames = 0;
        #endregion
        
        public BatchManager Batches { get { return batches; } }
        /// <summary>
        /// Multiplies elapsed ticks before they reach the game clock. At 0.5 the game runs at half
        /// speed; at 0, timeTicks and the fixed steps stop.
        /// </summary>
        public double timeScale = 1.0;

        private bool isLoaded;

        private SaveManager saveManager;
        private RenderTarget2D lightMap;
        private RenderTarget2D fullScreenFogBuffer;
        private RenderTargetPool renderTargetPool;
        private AllConfigFieldValues allConfigFieldValues;
        private Localization localization;

        private SpritesheetContainer sprites;
        private SpritesheetContainer tileSprites;

        private ConsoleDisplay consoleDisplay;
        private GameCommands gameCommands;
        /// <summary>
        /// Shared scratch buffer with 1024 capacity for building text without allocating. Loading
        /// messages, CleanUpText and debug lines all overwrite it, so a result must be read before
        /// its next use.
        /// </summary>
        public GarbageFreeString tmpString = new GarbageFreeString(1024);
        public readonly EngineThreadPool threadPool = new EngineThreadPool();
        public bool IsConsoleDisplayed {
            get { return consoleDisplay.IsEnabled; }
        }
        public SpritesheetContainer Sprites {
            get { return sprites; }
        }
        public SpritesheetContainer TileSprites {
            get { return tileSprites; }
        }
        
        public AllConfigFieldValues AllConfigFieldValues {
            get { return allConfigFieldValues; }
        }
        public SoundSystem SoundSystem {
            get { return soundSystem; }
        }
        public MusicSystem Music {
            get { return music; }
        }
        public ScriptEnvironment ScriptEnvironment {
            get { return scriptEnvironment; }
        }
        public KeyCombinationManager KeyCombinationManager {
            get { return keyCombinationManager; }
        }
        public PlayerControls PlayerControls {
            get { return playerControls; }
        }
        public GeneratorTextureFile GeneratorTextures {
            get { return generatorTextures; }
        }
        /// <summary>
        /// The light accumulation map used as a persistent intermediate texture
        /// to perform the postprocessing light effect.
        /// </summary>
        public RenderTarget2D LightMap {
            get { return lightMap; }
        }
        /// <summary>
        /// The fog buffer that is rendered at a fixed fullscreen resolution.
        /// This is used by the bloom fog which may be confined to a chamber.
        /// </summary>
        public RenderTarget2D FullScreenFogBuffer {
            get { return fullScreenFogBuffer; }
        }
        public RenderTargetPool RenderTargetPool {
            get { return renderTargetPool; }
        }
        public SaveManager Save {
            get { return saveManager; }
        }
        public Localization Localization {
            get { return localization; }
        }

        /// <summary>
        /// Scaled ticks for the current frame; zero during a hiccup.
        /// </summary>
        public long scaledDeltaTimeTicks;
        /// <summary>
        /// timeTicks converted to seconds.
        /// </summary>
        public double time;
        public long modeTimeTicks;
        /// <summary>
        /// Scaled game time in 100 ns ticks, summed over loaded frames.
        /// </summary>
        public long timeTicks;
        public bool IsNewGameModeScheduled { get { return gameModeFlow.IsNewGameModeScheduled; } }
        public PerformanceMeter Meter {
            get { return meter; }
        }
        public bool IsLoading {
            get { return !isLoaded; }
        }

        private readonly double maxDeltaTime;

        // The game loop will send an update message as fast as possible until the program closes.
        protected override void Update(GameTime gameTime) {
            // The mode switch runs first, so the rest of the frame, loading or loaded, sees the
            // new mode.
            gameModeFlow.Update();

            if(isLoaded) {
                LoadedUpdate(gameTime);
            } else {
                loadingScreen.Update(gameTime);
                platform?.Update();
                modSelector?.Update();
                // When loading ends, the current mode, if one is already scheduled and built, is
                // told once.
                if(loadingScreen.IsFinished) {
                    isLoaded = true;
                    currentSystem?.OnFinishLoading();
                }
            }

            base.Update(gameTime);
        }

        public bool isDrawing;

        protected override void Draw(GameTime gameTime) {
            if(isLoaded) {
                LoadedDraw(gameTime);
            } else {
                loadingScreen.Draw(gameTime);
                modSelector?.Draw(gameTime);
            }
            base.Draw(gameTime);
            // Called every frame after drawing, whether loading or loaded.
            IntermediateTexturePool.EndFrame();
        }

        private long frameTime;
        private PerformanceGraph graph;
        private int debugInfoLastLine;

        /// <summary>
        /// Converts real elapsed time into scaled ticks, advances the clock, and runs the fixed 60
        /// Hz steps that this time allows, capped at maxFrameSkip. A scheduled collection then
        /// runs, and graph timings are updated.
        /// </summary>
        private void LoadedUpdate(GameTime gameTime) {
            TimeSpan timeStep = gameTime.ElapsedGameTime;
            long ticksStep = timeStep.Ticks;
            scaledDeltaTimeTicks = (long)(ticksStep * timeScale);
            // A pending hiccup replaces this frame's delta with zero and counts down.
            if(lowFPSFrames > 0) {
                scaledDeltaTimeTicks = 0;
                lowFPSFrames--;
            }
            // Input is treated as inactive when the window is unfocused or the UI manager is
            // active.
            bool inactiveInput = !IsActive || uiManager.IsActive;
            this.input.UpdateInFrame(inactiveInput);
            this.playerControls.UpdateInFrame();

            timeTicks += scaledDeltaTimeTicks;
            // A negative timeScale can make the clock go backwards, so it is clamped 10000 ticks
            // above Int64.MinValue to keep it from wrapping around.
            if(timeTicks < Int64.MinValue + 10000) {
                timeTicks = Int64.MinValue + 10000;
            }
            // A tick is 100 ns, so 1e-7 converts ticks to seconds; for example, 25,000,000 ticks
            // is 2.5 s.
            this.time = timeTicks * 1e-7;

            frameTime += scaledDeltaTimeTicks;

            // Whole 1/60 s steps contained in frameTime; for example, 400,000 ticks (40 ms) gives
            // 2.
            long deltaFixedFrameCount = frameTime * 60 / TimeSpan.TicksPerSecond;
            if(deltaFixedFrameCount > 0) {
                meter.StartMeasuring();
                long deltaCount = Math.Min(maxFrameSkip, deltaFixedFrameCount);
                for(int loopCount = 0; loopCount < deltaCount; loopCount++) {
                    GameUpdate();
                }
                // 166666 ticks is 1/60 s rounded down. All counted steps are removed even when
                // only two ran, so after a 100 ms frame (6 counted) two steps run and the other
                // four are not carried over. The remainder below one step stays for interpolation.
                frameTime -= deltaFixedFrameCount * 166666;
                meter.MeasureUpdate();
            }

            if(scheduledGCCollect) {
                scheduledGCCollect = false;
                // CompactOnce makes this generation 2 collection also compact the large object
                // heap; the runtime then resets the mode.
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect(2);
            }

            if(isGraphVisible) {
                graph.SetUpdateTime(meter.UpdateTime);
                graph.SetTotalTime(timeStep.TotalSeconds);
            }
        }

        /// <summary>
        /// One fixed step: it polls platform, music, input and controls, handles the fullscreen
        /// toggle and Lua, and then updates the game, saving, sound and physics in that order.
        /// Steps taken while saving prevents game processing update only the save manager and UI.
        /// </summary>
        private void GameUpdate() {
            // Update the platform's events and timed callbacks
            platform.Update();

            // Update music
            music.Update();

            // Poll for current keyboard, mouse, and gamepad state.
            this.input.UpdateInPhysicsFrame(uiManager.IsActive ? GamePadDeadZone.IndependentAxes : GamePadDeadZone.Circular);
            
            // Key combinations and controls are evaluated after input has been polled for this
            // step.
            this.keyCombinationManager.Update();
            this.playerControls.Poll();

            // The toggle goes from fullscreen to the best windowed size, or from windowed to the
            // desktop size. changeSettings keeps its default of true, so the new mode is saved.
            if(settings.systemAltEnterFullscreenToggle.Value && uiManager.layout.fullScreenToggle.IsTriggered){
                DisplayResolution newResolution = graphics.IsFullScreen ? FindBestWindowedResolution() : DisplayResolution.desktop;
                SetResolution(newResolution.width, newResolution.height, !graphics.IsFullScreen, settings.videoVsync.Value, settings.videoIsFullscreenHw.Value);
            }
            
            // The Lua collector runs each step before the script's update global is called.
            if(lua != null){
                lua.GC();
                lua.CallRef(luaUpdate);
            }
            fadeOutEffect.Update();
            
            // When saving prevents game processing, the game, sound, physics and console updates
            // are skipped for this step and only the save manager runs.
            if(saveManager.CanProcessGame) {
                dutySlots.Reset();
                if(currentSystem != null) {
                    currentSystem.Update();
                }
                saveManager.Update();
                meter.SubStartMeasuring();
                soundSystem.Update();
                meter.SubMeasureSound();
                if(currentSystem != null) {
                    currentSystem.PhysicsUpdate();
                }
                consoleDisplay.Update();
                ControlLED();
            } else {
                saveManager.Update();
            }
            // UI updates in both branches, so menus and popups respond during saves.
            uiManager.Update();

            currentPhysicsFrame++;

            // Used for debugging the memory usage.
            if(isDebugInfo) {
                // Tracks allocations made on this thread per step. allocationsChange keeps the
                // largest recent delta and is replaced when a bigger one occurs or after 0.2 s of
                // game time. Total memory is re-read only when something was allocated.
                long allocations = GC.GetAllocatedBytesForCurrentThread();
                long dDelta = allocations - totalAllocations;
                if(allocationsChangeUpdateTime + allocationsChangeTimeout < timeTicks || dDelta > allocationsChange) {
                    allocationsChange = dDelta;
                    allocationsChangeUpdateTime = timeTicks;
                }
                if(dDelta != 0) {
                    totalMemory = GC.GetTotalMemory(false);
                }
                totalAllocations = allocations;
            }
        }
        
        /// <summary>
        /// Asks the platform to restart before exiting this instance.
        /// </summary>
        public void Restart() {
            platform.Restart();
            Exit();
        }

        private void ControlLED() {
            
        }

        /// <summary>
        /// Text is drawn at x = 2. Each line moves the cursor down 12 pixels, and LoadedDraw resets
        /// the cursor to 2 every frame.
        /// </summary>
        public void DrawDebugInfoLine(BatchManager batches, GarbageFreeString str) {
            batches.DrawText(debugFont, str, new Vector2(2, debugInfoLastLine), Color.White);
            debugInfoLastLine += 12;
        }

        public void DrawDebugInfoLine(BatchManager batches, string str, Color color) {
            batches.DrawText(debugFont, str, new Vector2(2, debugInfoLastLine), color);
            debugInfoLastLine += 12;
        }

        /// <summary>
        /// Draws the game into the low-res screen and schedules the LUT and fade effects. It then
        /// draws UI, debug text, Lua UI and script errors, runs postprocessing, and finishes with
        /// the save overlay and console.
        /// </summary>
        private void LoadedDraw(GameTime gameTime) {
            this.meter.StartMeasuring();
            this.isDrawing = true;
            currentFrame++;

            TimeSpan timeStep = gameTime.ElapsedGameTime;

            // Fraction of a fixed step left in frameTime, clamped to 0 through 1; for example,
            // 83,333 ticks gives about 0.5.
            float frameTimeInterpolation = MathHelper.Clamp((float) (frameTime / 166666d), 0, 1);

            // The game is drawn only when a mode exists and saving allows processing; otherwise
            // the screen is cleared to black.
            bool drawGameSystem = currentSystem != null && saveManager.CanProcessGame;
            this.consoleDisplay.RepaintDirty();

            batches.CleanUp();
            
            if(drawGameSystem) {
                currentSystem.PrepareDraw(timeStep, frameTimeInterpolation);
                lowResScreen.Begin();
                currentSystem.Draw(timeStep, frameTimeInterpolation);
                lowResScreen.RenderPreUIPostprocessing();
                currentSystem.PrepareDrawUI(timeStep, frameTimeInterpolation);
            } else {
                lowResScreen.Begin();
                GraphicsDevice.Clear(Color.Black);
                lowResScreen.RenderPreUIPostprocessing();
            }
            
            // The LUT is scheduled every frame. The fade effect is scheduled only while the UI
            // manager is inactive.
            lowResScreen.SchedulePostprocessingEffect(lutEffect);
            if(!uiManager.IsActive) {
                lowResScreen.SchedulePostprocessingEffect(fadeOutEffect);
            }

            // Draw the basic user interface with a preset Camera.
            batches.UpdateRenderData(new Point(), frameTimeInterpolation, time, timeStep);
            // The UI batches draw in pixel-resolution coordinates, starting at the origin.
            batches.SetViewport(new Rectangle(0, 0, lowResScreen.PixelWidth, lowResScreen.PixelHeight));
            batches.UpdateRenderTargetMatrix();
            batches.layers.BeginLayer(BatchLayer.UI_0);

            GraphicsDevice.BlendState = BlendState.AlphaBlend;
            // Restarts the debug text cursor at the top for this frame.
            debugInfoLastLine = 2;

            // Draw any user interface
            uiManager.Draw(batches);
            
            if(isDebugInfo) {
                GraphicsMetrics metrics = GraphicsDevice.Metrics;
                batches.BeginText();
                // Each line rebuilds tmpString and draws it at once. Graph plots, when visible,
                // push the cursor down by their height.
                DrawDebugInfoLine(batches, tmpString.Clear().Append("render time [ms] = ").Append(meter.RenderTime * 1000, 14).Append(" / ").Append(maxDeltaTime * 1000, 14));
                if(isGraphVisible) debugInfoLastLine += graph.PlotDrawTime(batches, 2, debugInfoLastLine);
                
                DrawDebugInfoLine(batches, tmpString.Clear().Append("logic time [ms] = ").Append(meter.UpdateTime * 1000, 14));
                if(isGraphVisible) debugInfoLastLine += graph.PlotUpdateTime(batches, 2, debugInfoLastLine);
                
                DrawDebugInfoLine(batches, tmpString.Clear().Append("fps = ").Append(meter.Framerate, 14));
                DrawDebugInfoLine(batches, tmpString.Clear().Append("sound update [ms] = ").Append(meter.SoundTime, 14));
                if(isGraphVisible) debugInfoLastLine += graph.PlotTotalTime(batches, 2, debugInfoLastLine);
                DrawDebugInfoLine(batches, tmpString.Clear().Append("mem = ").AppendBytes(totalMemory).Append(allocationsChange > 0 ? "(+" : allocationsChange == 0 ? "(" : "(-").AppendBytes(allocationsChange).Append(")"));
                
                DrawDebugInfoLine(batches, tmpString.Clear().Append("(DRW,PRI,VS,PS)  = (").Append(metrics.DrawCount, 10).Append(",").Append(metrics.PrimitiveCount, 10).Append(",").Append(metrics.VertexShaderCount, 10).Append(",").Append(metrics.PixelShaderCount, 10).Append(")"));
                batches.EndText();
            }
            if(drawGameSystem) {
                currentSystem.DrawUI(timeStep, frameTimeInterpolation);
            }
            // The script's drawUI global runs after the game's own UI.
            if(lua != null){
                lua.CallRef(luaDrawUI);
            }

            // Script error lines continue below the debug info, with 4 extra pixels of space; null
            // texts are skipped.
            if(isDebugInfo && scriptErrorsToDisplay.Count > 0) {
                batches.BeginText();
                debugInfoLastLine += 4;
                for(int k = 0, m = scriptErrorsToDisplay.Count; k < m; k++) {
                    var scriptError = scriptErrorsToDisplay[k];
                    if(scriptError.Item1 != null) {
                        DrawDebugInfoLine(batches, scriptError.Item1, scriptError.Item2);
                    }
                }
                batches.EndText();
            }
            
            // Postprocessing runs after the UI and error text are drawn and before the save
            // overlay.
            lowResScreen.RenderPostprocessing();

            saveManager.Draw(batches);
            
            batches.layers.EndLayer();
            consoleDisplay.Draw();
            lowResScreen.End();

            // Cleared only after all drawing work for the frame has been issued.
            this.isDrawing = false;

            meter.MeasureRender();
            if(isGraphVisible) graph.SetRenderTime(meter.RenderTime);
            this.meter.CountFramerate();
        }

        private int nativeWidth;
        private int nativeHeight;

        /// <summary>
        /// 2,000,000 ticks is 0.2 s of game time, the longest an allocation peak stays on the debug
        /// display.
        /// </summary>
        private const long allocationsChangeTimeout = 2000000;

        private long totalMemory;
        private long totalAllocations;
        private long allocationsChangeUpdateTime;
        private long allocationsChange;
        /// <summary>
        /// Set by ForceGCCollect and consumed by LoadedUpdate.
        /// </summary>
        private bool scheduledGCCollect = false;

        public bool isUILayerVisible = false;

        private bool isEditor;
        private bool isGameContentDisposed;
        
        // What to display.
        public bool isDebugInfo;
        public bool isGraphVisible;
        public bool isMusicDebugInfo;
        public bool isHUDEnabled = true;
        public bool virtualJoystickVisible = true;

        ReloadableContentManager reloadableContentManager;
        LevelHotReload levelHotReload;

        public readonly PlatformAPI.Platform platform;
        public readonly DutySlots dutySlots;

        /// <summary>
        /// Conditional("DEBUG") removes every call, including argument evaluation, from builds
        /// without DEBUG. Any previous watcher is disposed before a new one is created for the
        /// level.
        /// </summary>
        [Conditional("DEBUG")]
        private void InitLevelHotReload(string name) {
            if(levelHotReload != null) {
                levelHotReload.Dispose();
            }
            levelHotReload = new LevelHotReload(this, contentHotReload, name);
        }

        [Conditional("DEBUG")]
        private void DisposeLevelHotReload() {
            if(levelHotReload != null) {
                levelHotReload.Dispose();
                levelHotReload = null;
            }
        }

        /// <summary>
        /// Hot reload entry for one level asset. When the asset changes, it schedules the same
        /// level again in editor mode with isReloading set, keeping the camera position.
        /// </summary>
        public class LevelHotReload : DisposableResource, IHotReloadable {
            private readonly HotReloadManager reloadManager;
            private readonly EngineSystem parent;
            private readonly string levelName;
            private readonly string assetName;

            public LevelHotReload(EngineSystem parent, HotReloadManager reloadManager, string levelName) {
                this.assetName = Level.GetLevelAssetName(levelName);
                Out.Log(assetName);
                this.levelName = levelName;
                this.reloadManager = reloadManager;
                this.parent = parent;
            }

            protected override void DisposeManaged() {}

            public string GetAssetFileName() {
                return assetName;
            }

            public void Reload() {
                Reload(parent, levelName);
            }

            /// <summary>
            /// Reads currentSystem.Camera, so a current mode with a camera must exist. The world
            /// position is clipped to the current chamber's bounds when there is one.
            /// </summary>
            public static void Reload(EngineSystem parent, string levelName) {
                Vector2 pos = parent.currentSystem.Camera.WorldPosition;
                if(parent.currentSystem.Camera.CurrentChamber != null)
                    pos = parent.currentSystem.Camera.CurrentChamber.AABB.ClipVector(pos);
                var parameters = parent.gameModeFlow.ScheduleNewGameMode(GameModes.createGame);
                parameters.gameMode = GameMode.FREE_FLOAT;
                parameters.levelName = levelName;
                parameters.cameraPosition = pos;
                // isReloading makes GameModeFlow.Update take the ReloadMode branch.
                parameters.isReloading = true;
            }
        }
    }
}
