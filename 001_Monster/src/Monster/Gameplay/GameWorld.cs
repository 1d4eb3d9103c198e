/*
 * Runs one gameplay session: the constructor builds the physics, camera, lighting, sound, music
 * and level subsystems, then fills the level from a saved game, from the overworld's saved copy of
 * that level, or from a fresh level file. Update drives game logic, the in-game menu, the
 * game-over countdown and level transitions. PhysicsUpdate steps physics and handles debug
 * hotkeys. PrepareDraw, Draw and DrawUI render the frame. A shared flag, canDrawAndSimulate, is
 * cleared while the menu is pending or open or the camera is transitioning; that halts physics and
 * world drawing and shows a frozen screenshot instead. The nested Data and LevelWorldData classes
 * snapshot this state and restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CarrionJson;
using KeraLua;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.InGameMenu;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Postprocessing;
using Monster.SaveState;
using Monster.Scene;
using Monster.Scripting;
using Monster.Sounds;

namespace Monster.Gameplay
{
    public class GameWorld : GameSystem
    {
        /// <summary>
        /// Snapshot of one level's world: sky and ambient colours, the circuit, the camera sweep
        /// and the level. All object references go through one shared DataInstances table, so
        /// objects that point at each other are written and restored as shared references.
        /// </summary>
        public class LevelWorldData
        {
            /// <summary>
            /// Reference table shared by the circuit, the camera sweep and the level; the circuit
            /// field below is an entry in it, not the circuit itself.
            /// </summary>
            public DataInstances instances;
            public Color skyColor;
            public Color ambientColor;
            public Level.Data level;
            public Ref circuit;
            public CameraSweep.Data cameraSweep;

            /// <summary>
            /// Leaves every field at its default; LoadTo dereferences instances, level and
            /// cameraSweep, so they must be filled before it is called.
            /// </summary>
            public LevelWorldData()
            {
            }

            /// <summary>
            /// saveMode is set on the table before anything is saved, so each OnSave call below
            /// sees it. The circuit, then the camera sweep, then the level are written into the
            /// same table.
            /// </summary>
            public LevelWorldData(GameWorld game, LevelObjectSaveMode saveMode = LevelObjectSaveMode.SAVE_ALL)
            {
                this.instances = new DataInstances() { saveMode = saveMode };
                this.skyColor = game.Lighting.skyColor;
                this.ambientColor = game.Lighting.ambientColor;
                this.circuit = instances.Save(game.circuit);
                cameraSweep = new();
                cameraSweep.OnSave(instances, game.camera.sweep);
                level = new();
                level.OnSave(instances, game.Level);
            }

            /// <summary>
            /// Restores the colours directly, then reads objects back in a fixed order:
            /// InitializeRead prepares the table before any Load, then the circuit, the level and
            /// the camera sweep. The saveMode passed here replaces whatever mode the table had when
            /// it was saved.
            /// </summary>
            public void LoadTo(GameWorld game, LevelObjectSaveMode saveMode = LevelObjectSaveMode.SAVE_ALL)
            {
                var lighting = game.lighting;
                lighting.skyColor = skyColor;
                lighting.ambientColor = ambientColor;
                instances.saveMode = saveMode;
                // Only SAVE_ALL replaces the game's level with a new Level; other modes load into
                // the Level already on the game. Data.LoadTo uses the default, so a game loaded
                // from Data gets a new Level here.
                if (saveMode == LevelObjectSaveMode.SAVE_ALL)
                    game.level = new Level();
                instances.InitializeRead(game);
                game.circuit = instances.Load<Circuit>(circuit);
                level.OnLoad(instances, game, game.level);
                cameraSweep.OnLoad(instances, game, game.camera.sweep);
            }
        }

        /// <summary>
        /// Whole-game save: the music string lists, the overworld state and the current level,
        /// saved with SAVE_DYNAMIC. An instance can be loaded once only.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Marked JsonIgnore so the one-shot flag is neither written to nor read from JSON; a
            /// freshly deserialized instance always starts unloaded.
            /// </summary>
            [JsonIgnore]
            bool isLoaded;

            public OverworldState.Data overworld;
            public LevelWorldData currentLevelData;
            public string[] bgMusic;
            public string[] actionMusic;

            public Data()
            {
            }

            /// <summary>
            /// The overworld is saved without an instances table (null); the level data builds its
            /// own table.
            /// </summary>
            public Data(GameWorld game)
            {
                this.bgMusic = game.musicState.backgroundMusicStrings;
                this.actionMusic = game.musicState.actionMusicStrings;
                
                overworld = new();
                overworld.OnSave(null, game.overworld);
                currentLevelData = new LevelWorldData(game, LevelObjectSaveMode.SAVE_DYNAMIC);
            }

            /// <summary>
            /// The GameWorld constructor calls this when loading from a save, after musicState
            /// exists but before any overworld has been assigned. That is why this method creates
            /// the OverworldState and must set the music strings and overworld before the level
            /// data, which loads into game.level and game.camera.
            /// </summary>
            public void LoadTo(GameWorld game)
            {
                if (isLoaded)
                    throw new Exception("Can't use the same GameData instance twice.");
                isLoaded = true;

                game.musicState.backgroundMusicStrings = bgMusic;
                game.musicState.actionMusicStrings = actionMusic;
                game.overworld = new();
                overworld.OnLoad(null, game, game.overworld);
                currentLevelData.LoadTo(game);
            }
        }

        /// <summary>
        /// Subsystems are created in the constructor or, for overworld and level, by Data.LoadTo;
        /// the overrides below expose them to the rest of the game.
        /// </summary>
        Camera camera;
        PhysicsSystem physics;
        Level level;
        ParticleSystemSet allParticles;
        AISoundSystem aiSoundSystem;
        Lighting lighting;
        EngineRandom random;
        VariantEnemy variantEnemy;
        Weather weather;
        FreeFloater freeFloater;
        /// <summary>
        /// The constructor creates a circuit only for a fresh level. On the save path
        /// LevelWorldData.LoadTo assigns it. Update calls circuit.Update every non-menu frame, so
        /// every loading path must leave it set.
        /// </summary>
        Circuit circuit;
        InGameMenuManager inGameMenu;
        MusicState musicState;

        /// <summary>
        /// The watchers are created only in FREE_FLOAT mode and stay null otherwise; DisposeManaged
        /// checks for that.
        /// </summary>
        readonly System.IO.FileSystemWatcher freeFloatWatcher1;
        readonly System.IO.FileSystemWatcher freeFloatWatcher2;
        readonly FileSystemEventHandler freeFloatEventHandler;
        /// <summary>
        /// Restarted on every watched file change, so Update reloads only after the timer's period
        /// of 1 has passed since the last change in a burst of writes.
        /// </summary>
        readonly TimeTracker freeFloatReloadTimer;
        /// <summary>
        /// Set from FileSystemWatcher callbacks, which run on a thread-pool thread, and read by
        /// Update on the game thread.
        /// </summary>
        bool needsToReload;
        /// <summary>
        /// Cleared when a debug load or save key is already held as the world is built, so the held
        /// key does not fire again. PhysicsUpdate sets it back once F2, F4, F5 and F9 are all up.
        /// </summary>
        bool canReload = true;

        OverworldState overworld;

        public override PhysicsSystem Physics => physics;
        public override Lighting Lighting => lighting;
        public override EngineRandom Random => random;
        public override Level Level => level;
        public override ParticleSystemSet AllParticles => allParticles;
        public override AISoundSystem AISoundSystem => aiSoundSystem;
        public override VariantEnemy VariantEnemy => variantEnemy;
        public override Camera Camera => camera;
        public override Circuit Circuit => circuit;
        public override InGameMenuManager InGameMenu => inGameMenu;
        public override MusicState MusicState => musicState;
        public override Weather Weather => weather;
        public override OverworldState Overworld => overworld;
        /// <summary>
        /// Measured from startTime, which is set once near the end of the constructor.
        /// </summary>
        public override double SecondsSinceStart => startTime.TimeDifference;

        readonly EternalFogEffect eternalFogEffect;
        readonly GameScriptFile levelScript;
        readonly HealthFeedback healthFeedback;
        readonly GameMode gameMode;

        /// <summary>
        /// Set when the exit input is seen. It is consumed on the next Update, so one frame passes
        /// with simulation frozen (and the screenshot captured) before the menu is enabled.
        /// </summary>
        bool inGameMenuPendingActivate;
        /// <summary>
        /// SpeedHurt declares a local constant with the same name and value, which shadows this one
        /// inside that method.
        /// </summary>
        public const float minDamagingSpeed = 4;
        /// <summary>
        /// Game-over timer progress saved each frame; while the menu is open Update writes it back,
        /// so the countdown does not advance during the pause.
        /// </summary>
        float gameOverProgress;
        bool isGameOver;
        /// <summary>
        /// Timer periods: game over 3, level start fade 4, menu tint 0.5, and a 0.1 guard after
        /// camera transitions during which exit input is ignored.
        /// </summary>
        readonly TimeTracker gameOverTime;
        readonly TimeTracker startTime;
        readonly TimeTracker pauseTime;
        readonly TimeTracker transitionPauseTime;
        /// <summary>
        /// True only when no menu is open or pending and the camera is not transitioning.
        /// PhysicsUpdate, PrepareDraw, Draw, PrepareDrawUI and DrawUI all branch on it.
        /// </summary>
        bool canDrawAndSimulate;
        /// <summary>
        /// Holds inGameMenu.IsActive from the previous Update. An exit press that closes the menu
        /// therefore cannot reopen it in the same frame.
        /// </summary>
        bool quittingFromMenu;

        /// <summary>
        /// Used by Draw for the world's drop shadow. Colour is alpha-blended by the source alpha.
        /// Alpha uses the Max function, for which graphics APIs ignore the blend factors, so target
        /// alpha becomes the larger of source and destination alpha.
        /// </summary>
        public static readonly BlendState shadowBlendState = new BlendState
        {
            ColorSourceBlend = Blend.SourceAlpha,
            ColorDestinationBlend = Blend.InverseSourceAlpha,
            AlphaSourceBlend = Blend.Zero,
            AlphaDestinationBlend = Blend.Zero,
            ColorBlendFunction = BlendFunction.Add,
            AlphaBlendFunction = BlendFunction.Max,
            ColorWriteChannels = ColorWriteChannels.All,
        };
        readonly TimeTracker titleFadeTimer;
        Vector2 titlePosition;
        Vector2 qrPosition;
        /// <summary>
        /// Drawn in red under the debug info lines when debug info is on.
        /// </summary>
        List<string> scriptErrors = new List<string>();
        readonly GameLogo gameLogo;
        /// <summary>
        /// True from construction, only when a title_position marker exists and the level is not
        /// loaded from a save; cleared on the first non-aiming player input.
        /// </summary>
        bool isTitleDisplayed = true;

        /// <summary>
        /// The whole build runs in engine boost mode, and the finally block always ends it. On any
        /// exception the partly built world is disposed and the exception is rethrown, so
        /// DisposeManaged must cope with fields that were never set.
        /// </summary>
        public GameWorld(EngineSystem system, GameModeParams parameters) : base(system)
        {
            try
            {
                EngineSystem.BeginBoostMode();
                // The field copy is true only while the constructor runs; it is set to false again
                // near the end.
                bool isLoadingFromSave = parameters.savedGame != null;
                bool isLoadingFromOverworld = false;
                Vector2 cameraPosition = parameters.cameraPosition.HasValue ? parameters.cameraPosition.Value : Vector2.Zero;
                this.isLoadingFromSave = isLoadingFromSave;
                engineSystem.CellsEffect.Level = 0;
                if (isLoadingFromSave)
                {
                    gameMode = GameMode.NORMAL;
                }
                int sw = engineSystem.Screen.PixelWidth;
                int sh = engineSystem.Screen.PixelHeight;
                gameMode = parameters.gameMode;
                gameLogo = new GameLogo(engineSystem);

                // A new game or a level reached from the overworld uses the passed overworld, or a
                // fresh initialized one; on the save path Data.LoadTo creates it instead.
                if (!isLoadingFromSave)
                    overworld = parameters.overworld ?? new OverworldState().Initialize(this);

                weather = new Weather(engineSystem);
                camera = new Camera(system);
                lighting = new Lighting(this, sw, sh);
                random = new EngineRandom();
                physics = new PhysicsSystem(this);
                physics.explosionCallback = OnExplosion;

                // Lets the sound system ask which sounds to muffle; DisposeManaged removes this
                // hook.
                engineSystem.SoundSystem.muffleTest = MuffleTest;

                aiSoundSystem = new AISoundSystem(this);
                musicState = new MusicState(this, engineSystem.Music);
                variantEnemy = new VariantEnemy(this);

                // Must come after lighting, camera and musicState exist, because LoadTo writes
                // colours, the camera sweep and music strings into them.
                if (isLoadingFromSave)
                {
                    parameters.savedGame.LoadTo(this);
                }
                else
                {
                    // A non-null result means the overworld holds a saved state for this level.
                    // The level then initializes in overworld-loading mode, no circuit is created
                    // here, and the rest of the constructor treats it as loaded from a save: no
                    // level script, no title, no mouse reset.
                    var currentLevelData = overworld.GetSavedLevel(engineSystem.Save, parameters.levelName);
                    isLoadingFromOverworld = currentLevelData != null;
                    level = new Level().Initialize(this, gameMode == GameMode.NORMAL ? engineSystem.PlayerControls : null, isLoadingFromOverworld);
                    isLoadingFromSave |= isLoadingFromOverworld;
                    if (!isLoadingFromOverworld)
                        circuit = new Circuit().Initialize(this);
                    // A failed load throws, which sends control through the catch block: dispose,
                    // then rethrow.
                    bool loadedLevel = level.Load(parameters.levelName, currentLevelData);
                    if (!loadedLevel)
                        throw new Exception("Unable to load level.");
                    // Free float with no explicit camera position starts at the editor_start
                    // marker or, without one, at a random chamber position.
                    if (gameMode == GameMode.FREE_FLOAT && !parameters.cameraPosition.HasValue)
                    {
                        if (level.FindMarker("editor_start", out var v))
                        {
                            cameraPosition = v;
                        }
                        else
                        {
                            cameraPosition = level.RandomizeChamberPosition();
                        }
                    }
                }
                camera.SetLevel(level);
                // Free float frees the mouse and has the camera follow a FreeFloater. It also
                // watches both data directories, including subdirectories, for files named after
                // the level with any extension, e.g. "Intro.*" for level "Intro".
                if (gameMode == GameMode.FREE_FLOAT)
                {
                    engineSystem.Input.isMouseCaptured = false;
                    freeFloater = new FreeFloater();
                    camera.Followed = freeFloater;
                    freeFloater.SetPosition(cameraPosition);
                    camera.WorldPosition = cameraPosition;

                    // Uses the loaded mod's directory when a mod is loaded, otherwise "Content".
                    string dataRootDir = engineSystem.currentMod.isLoaded ? engineSystem.currentMod.directory : "Content";
                    string levelsDir = Path.GetFullPath(Path.Combine(dataRootDir, "Levels"));
                    string scriptsDir = Path.GetFullPath(Path.Combine(dataRootDir, "Scripts"));
                    string levelFilePatternName = $"{parameters.levelName}.*";

                    freeFloatReloadTimer = new TimeTracker(engineSystem, 1);
                    freeFloatEventHandler = new FileSystemEventHandler(FreeFloatLevelChanged);
                    freeFloatWatcher1 = CreateWatcher(levelsDir, levelFilePatternName, freeFloatEventHandler);
                    freeFloatWatcher2 = CreateWatcher(scriptsDir, levelFilePatternName, freeFloatEventHandler);
                }
                else
                {
                    // Normal play captures the mouse, places the players at cameraPosition
                    // (Vector2.Zero when none was given) and centres the camera on them.
                    engineSystem.Input.isMouseCaptured = true;
                    level.Players.SetInitialPosition(cameraPosition);
                    camera.Followed = level.Players;
                    camera.CenterPosition = level.Players._Followable_Position(1f);
                }

                allParticles = new ParticleSystemSet(this);
                eternalFogEffect = new EternalFogEffect(this);
                healthFeedback = new HealthFeedback(engineSystem);
                healthFeedback.Level = 0;
                // The keyboard's state at construction time: if a debug hotkey is held now, for
                // example F2 still down from the reload that built this world, hotkey actions stay
                // blocked until release.
                var keyboardState = Keyboard.GetState();
                if (keyboardState.IsKeyDown(Keys.F2) || keyboardState.IsKeyDown(Keys.F4) || keyboardState.IsKeyDown(Keys.F5) || keyboardState.IsKeyDown(Keys.F9))
                {
                    canReload = false;
                }

                inGameMenu = new InGameMenuManager(engineSystem.AllConfigFieldValues, this);
                // The level script is loaded only for a fresh start; after a save or an
                // overworld-saved level, levelScript stays null.
                if (!isLoadingFromSave)
                {

                    var symbols = new GraphSymbols { "RELEASE", "LIGHT_WORLD" };
                    overworld.GenerateScriptSymbols(symbols);
                    levelScript = engineSystem.LoadLevelScript(this, parameters.levelName, symbols);
                }
                // When continuing from a previous level with a recorded monster size, the last
                // checkpoint continues; otherwise a level flagged for an automatic first
                // checkpoint starts from it. A missing checkpoint is skipped.
                if (overworld.IsContinuingFromPreviousLevel && overworld.LastMonsterSize != -1)
                {
                    level.lastActivatedCheckpoint?.ContinueFromMe();
                }
                else if (level.isAutoFirstTimeCheckpoint)
                {
                    level.lastActivatedCheckpoint?.StartFromMe();
                }
                gameOverTime = new TimeTracker(engineSystem, 3);
                startTime = new TimeTracker(engineSystem, 4);
                pauseTime = new TimeTracker(engineSystem, 0.5f);
                transitionPauseTime = new TimeTracker(engineSystem, 0.1f);
                startTime.Set();
                // The screen starts fully faded except in free float; Draw then lowers the fade as
                // startTime runs.
                engineSystem.FadeOutEffect.Level = gameMode == GameMode.FREE_FLOAT ? 0 : 1;
                titleFadeTimer = new TimeTracker(engineSystem, 3);
                // FindMarker runs first, so titlePosition is filled whenever the marker exists,
                // even when the title is not shown.
                isTitleDisplayed = level.FindMarker("title_position", out titlePosition) && !isLoadingFromSave;
                level.FindMarker("qr_position", out qrPosition);
                if (!isLoadingFromSave)
                {
                    engineSystem.Input.ResetMousePosition();
                }
                this.isLoadingFromSave = false;
                // Started last, once the level and its bodies are fully built.
                physics.LaunchCollisionThread();
                // Game sound starts muted; Update raises it as the camera fade clears.
                SoundSystem.GameSoundVolume = 0;
                engineSystem.UIManager.context = StylesheetContext.PAUSE_MENU;
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
            finally
            {
                EngineSystem.EndBoostMode();

            }
        }

        /// <summary>
        /// Raises only Changed events for last-write changes. Watching starts as soon as this
        /// returns, and the pattern is logged.
        /// </summary>
        FileSystemWatcher CreateWatcher(string dir, string name, FileSystemEventHandler freeFloatEventHandler)
        {
            var wmap = new FileSystemWatcher(dir, name)
            {
                IncludeSubdirectories = true,
            };
            wmap.NotifyFilter = NotifyFilters.LastWrite;
            wmap.Changed += freeFloatEventHandler;
            wmap.EnableRaisingEvents = true;
            Out.Log("Watched file pattern:", Path.Combine(dir, name));
            return wmap;
        }
        /// <summary>
        /// Runs on the watcher's thread. It only sets the flag and restarts the timer; the reload
        /// itself happens in Update.
        /// </summary>
        private void FreeFloatLevelChanged(object sender, FileSystemEventArgs e)
        {
            Out.Log(e.Name, e.ChangeType);
            needsToReload = true;
            freeFloatReloadTimer.Set();
        }

        /// <summary>
        /// Can run from the constructor's catch block, hence the null-conditional calls. Watchers
        /// are unsubscribed before disposal, and the muffle hook is cleared so the sound system no
        /// longer calls into this world's level.
        /// </summary>
        protected override void DisposeManaged()
        {
            physics?.Dispose();
            level?.Dispose();
            camera?.Dispose();
            healthFeedback?.Dispose();
            variantEnemy?.Dispose();
            musicState?.Dispose();
            eternalFogEffect?.Dispose();
            
            if (freeFloatWatcher1 is not null)
            {
                freeFloatWatcher1.Changed -= freeFloatEventHandler;
                freeFloatWatcher1.Dispose();
            }
            if (freeFloatWatcher2 is not null)
            {
                freeFloatWatcher2.Changed -= freeFloatEventHandler;
                freeFloatWatcher2.Dispose();
            }
            engineSystem.SoundSystem.ReleaseAllSounds();
            engineSystem.SoundSystem.muffleTest = null;
            lighting?.Dispose();
        }
        public override void ReloadLocale()
        {
            level.ReloadLocale();
        }
        public override void ReloadControls()
        {
            level.ReloadControls();
        }

        /// <summary>
        /// In free float the fade is cleared here, after loading finishes.
        /// </summary>
        public override void OnFinishLoading()
        {
            if (gameMode == GameMode.FREE_FLOAT)
            {
                engineSystem.FadeOutEffect.Level = 0;
            }
        }

        public override void OnChamberActivate()
        {
            level.Players.OnChamberActivate();
        }

        /// <summary>
        /// The camera frustum covers the whole new pixel area; the level's lighting is resized to
        /// match.
        /// </summary>
        public override void SetPixelResolution(int pixelWidth, int pixelHeight)
        {
            camera.SetFrustum(new Rectangle(0, 0, pixelWidth, pixelHeight));
            level.Lighting.SetPixelResolution(pixelWidth, pixelHeight);
        }

        /// <summary>
        /// Returns 1 (muffled) when the sound lies in a different chamber from the camera's current
        /// chamber, otherwise 0.
        /// </summary>
        float MuffleTest(Vector2 muffledListenerPosition, Vector2 gameWorldSoundPosition)
        {
            // Both listener positions are ignored; only the chamber of the sound position is
            // compared with the camera's chamber.
            return level.GetNewOrCurrentChamber(gameWorldSoundPosition) != camera.CurrentChamber ? 1 : 0;
        }

        /// <summary>
        /// Physics calls this for each body hit by an explosion. Vibration strength is min(1, 100 /
        /// (distance + 10)): 1 up to distance 90, 0.5 at distance 190. Each userData check below
        /// runs independently, and true is always returned.
        /// </summary>
        bool OnExplosion(Body body, bool canBeHurt, float distance, Vector2 normal, Vector2 force)
        {
            engineSystem.Input.PlayVibration(VibrationCurves.explosion, 0.1f, 0, System.Math.Min(1, 100 / (distance + 10)));
            if (body.userData is Obstacle obstacle)
            {
                obstacle.Unattach(force, body);
            }
            if (body.userData is UpgradeContainer container)
            {
                container.Explode(force);
            }
            // Armoured monster nodes lose 10000 armour charge instead of taking damage. Any other
            // hurtable body takes 10 × the force length, e.g. force length 3 gives 30.
            if (canBeHurt)
            {
                if (body.userData is MonsterNode node && node.parent.IsArmored)
                {
                    node.parent.DamageArmorCharge(10000, false);
                }
                else
                {
                    if (body.userData != null && (body.userData.interfaces & Interface.HURTABLE) != 0)
                    {
                        body.userData._Hurtable_Hurt(HurtType.EXPLOSION, null, 10 * force.Length(), force, body.center.Position);
                    }
                }
            }
            // Props are destroyed whether or not canBeHurt is set.
            if (body.userData is DestructibleProp prop)
            {
                prop.Destroy(force, body.center.Position);
            }
            return true;
        }

        /// <summary>
        /// Collision damage: returns false at once for bodies without the HURTABLE interface. It
        /// returns true only when damage was applied.
        /// </summary>
        public static bool SpeedHurt(bool canHurt, Vector2 positionDifference, Vector2 velocityChange, GameObject aggressor, Body targetedBody, float momentumModifier = 1)
        {
            if (targetedBody.userData == null || (targetedBody.userData.interfaces & Interface.HURTABLE) == 0)
                return false;
            var gobj = targetedBody.userData;
            float speed = velocityChange.Length();

            if (canHurt)
            {
                const float minDamagingSpeed = 4;
                // Damage needs speed above 4 and a velocity change pointing against
                // positionDifference (negative dot product). The target must not be a MonsterNode
                // and must report that it absorbs collision damage.
                if (speed > minDamagingSpeed && Vector2.Dot(positionDifference, velocityChange) < 0 && (targetedBody.userData is MonsterNode) == false && gobj._Hurtable_AbsorbsDamage(HurtType.COLLISION, targetedBody))
                {
                    // Damage is 1 + (speed − 4) × momentumModifier; speed 10 with modifier 1 gives
                    // 7. Speed is above 4, so dividing by it is safe. The hit point is the
                    // target's centre minus positionDifference.
                    gobj._Hurtable_Hurt(HurtType.COLLISION, aggressor, 1 + (speed - minDamagingSpeed) * momentumModifier, -velocityChange / speed, targetedBody.center.Position - positionDifference);
                    return true;
                }
            }
            return false;
        }
        #region logic

        /// <summary>
        /// Per-frame game logic. Physics results are synchronized first so every object update
        /// below sees them. Sound, menu, game-over and level-change decisions all follow from the
        /// same menu and transition state.
        /// </summary>
        public override void Update()
        {
            engineSystem.Meter.SubStartMeasuring();
            // After the settle time of freeFloatReloadTimer, the level is hot-reloaded through the
            // engine.
            physics.SynchronizeWithMainThread();
            camera.Update();

            if (gameMode == GameMode.FREE_FLOAT)
            {
                if (needsToReload && freeFloatReloadTimer.IsFinished)
                {
                    EngineSystem.LevelHotReload.Reload(engineSystem, level.Name);
                }
            }
            bool isActiveMenu = engineSystem.UIManager.IsActive;
            if (!isActiveMenu)
            {
                // Volume is min(1, (1 − fade) × 2): full up to fade 0.5, half at fade 0.75, silent
                // at fade 1.
                engineSystem.SoundSystem.GameSoundVolume = System.Math.Min(1, (1 - camera.FadeLevel) * 2);
                level.PostPhysicsUpdateObjects();
                circuit.Update();
                var currentChamber = camera.CurrentChamber;
                // Post-physics updates and the circuit run even during a camera transition;
                // objects, particles and AI sounds run only outside one.
                if (camera.IsTransition == false)
                {
                    level.UpdateObjects();
                    currentChamber?.UpdateObjects();

                    allParticles.Update();
                    aiSoundSystem.Update();
                }
            }
            else if (inGameMenu.IsActive)
            {
                // While the menu is open game sound is muted, and the saved progress is written
                // back so the game-over countdown stays where it was.
                engineSystem.SoundSystem.GameSoundVolume = 0;
                inGameMenu.Update();
                if (isGameOver)
                {
                    gameOverTime.SetProgress(gameOverTime.Period, gameOverProgress);
                }
            }
            // Restarted every transition frame, so exit input is accepted only once 0.1 has passed
            // after the transition ends.
            if (camera.IsTransition)
            {
                transitionPauseTime.Set();
            }
            // The freeze effect is switched only on the edges, when canDrawAndSimulate actually
            // changes.
            if (inGameMenuPendingActivate || inGameMenu.IsActive || camera.IsTransition)
            {
                if (canDrawAndSimulate)
                {
                    engineSystem.ScreenFreezeEffect.IsActive = true;
                }
                canDrawAndSimulate = false;
            }
            else
            {
                if (!canDrawAndSimulate)
                {
                    engineSystem.ScreenFreezeEffect.IsActive = false;
                }
                canDrawAndSimulate = true;
            }

            // The pending request is honoured one frame after it was set, once simulation is
            // already frozen.
            if (inGameMenuPendingActivate)
            {
                pauseTime.Set();
                engineSystem.SoundSystem.SetUnderwater(false);
                inGameMenu.SetEnabled(true);
                inGameMenuPendingActivate = false;
            }
            else if (transitionPauseTime.IsFinished)
            {
                // A menu is requested only if it is disabled and was not open last frame, and
                // never while isCredits is set.
                if (engineSystem.UIManager.layout.uiExit.IsTriggered)
                {
                    if (inGameMenu.IsEnabled == false && quittingFromMenu == false)
                    {
                        inGameMenuPendingActivate = !isCredits;
                    }
                }
            }
            // Read by the check above on the next frame.
            quittingFromMenu = inGameMenu.IsActive;
            engineSystem.PlayerControls.blockNonMenuKeys = quittingFromMenu || camera.sweep.IsFlagSetAndSweeping(CameraSweepFlag.CONTROLS_DISABLED) || engineSystem.IsConsoleDisplayed || isGameOver;
            healthFeedback.Update();

            if (freeFloater != null)
            {
                freeFloater.Update();
            }
            else
            {
                // Only outside free float: zero living players or a completed level starts the
                // game-over timer once; otherwise the state resets.
                if (level.AliveCount == 0 || level.IsCompleted)
                {
                    if (isGameOver == false)
                    {
                        isGameOver = true;
                        gameOverTime.Set();
                    }
                }
                else
                {
                    isGameOver = false;
                }
            }


            // The listener follows the camera centre, while muffling is judged from the followed
            // object's position.
            engineSystem.SoundSystem.ListenerPosition = camera.CenterPosition;
            engineSystem.SoundSystem.mufflingPosition = camera.Followed._Followable_Position(1f);
            musicState.Update();
            lighting.UpdateMeshes();
            camera.PostUpdate();

            // The first non-aiming input while the title shows hides it and starts its fade-out.
            level.Players.isInitialPosition = isTitleDisplayed;
            if (engineSystem.PlayerControls.isActiveWithoutAiming && isTitleDisplayed)
            {
                isTitleDisplayed = false;
                titleFadeTimer.Set();
            }
            // After the 3-unit game-over timer finishes, action is taken only if the game can
            // load, no mode change is already scheduled and no menu is up. A completed level
            // advances; otherwise the last checkpoint is loaded if one exists.
            if (isGameOver)
            {
                gameOverProgress = gameOverTime.Progress;
                if (gameOverTime.IsFinished)
                {
                    if (engineSystem.Save.CanLoadGame && engineSystem.IsNewGameModeScheduled == false && isActiveMenu == false)
                    {
                        if (level.IsCompleted)
                        {
                            // An empty NextLevel returns to the menu.
                            if (level.NextLevel.Length == 0)
                            {
                                engineSystem.LoadMenu();
                            }
                            else
                            {
                                // The finished level is stored in the overworld before the next
                                // level loads, and that same overworld is passed on.
                                if (level.isSavedInOverworld)
                                    overworld.SaveLevel(engineSystem.Save.serializer, this);
                                engineSystem.LoadLevel(level.NextLevel, overworld);
                            }
                        }
                        else if (engineSystem.Save.CanLoadGame)
                        {
                            engineSystem.Save.LoadCheckpointIfExists();
                        }
                    }
                }
            }
            engineSystem.Meter.SubMeasureGameplay();
        }

        /// <summary>
        /// Does nothing while simulation is frozen. Debug hotkeys act only on frames where the
        /// keyboard state differs from the last recorded one, so a held key fires once.
        /// </summary>
        public override void PhysicsUpdate()
        {
            if (canDrawAndSimulate)
            {
                #region Super debug features

                if (engineSystem.Settings.debugHotkeysEnabled.Value)
                {
                    var current = Keyboard.GetState();
                    // oldKeyboardState starts with no keys down.
                    if (oldKeyboardState != current)
                    {
                        if (engineSystem.isRecordMode)
                        {
                            if (current.IsKeyDown(Keys.P))
                            {
                                camera.isLocked = !camera.isLocked;
                            }
                        }
                        if (current.IsKeyDown(Keys.PageDown))
                        {
                            // PageDown deals 100 machine-gun damage to a random node, but only
                            // while more than one node remains.
                            if (level.Players.Player.allNodes.Count > 1)
                            {
                                level.Players.Player.allNodes.GetRandom(random)?._Hurtable_Hurt(HurtType.MACHINE_GUN, null, 100, Vector2.Zero, level.Players.Player.Position(1f));
                            }
                        }
                        if (current.IsKeyDown(Keys.PageUp))
                        {
                            // PageUp regrows a node while the player has fewer than 20.
                            if (level.Players.Player.allNodes.Count < 20)
                            {
                                level.Players.Player.RegrowNode(PlayerManager.NodeResource.HIVE);
                            }
                        }
                        if (current.IsKeyDown(Keys.F2))
                        {
                            // F2 and F4 also need startTime.GetCustomProgress(1) to reach 1. After
                            // the engine call, the method returns without stepping physics.
                            if (canReload && startTime.GetCustomProgress(1) >= 1)
                            {
                                Engine.LoadLevel(level.Name);
                                return;
                            }
                        }
                        else if (current.IsKeyDown(Keys.F4) && !current.IsKeyDown(Keys.LeftAlt) && !current.IsKeyDown(Keys.RightAlt) && canReload && startTime.GetCustomProgress(1) >= 1)
                        {
                            Engine.EditLevel(level.Name);
                            return;
                        }


                        if (current.IsKeyDown(Keys.F5))
                        {
                            if (canReload)
                            {
                                engineSystem.Save.DebugQuickSave(this);
                            }
                        }
                        else if (current.IsKeyDown(Keys.F9) && canReload)
                        {
                            engineSystem.Save.DebugQuickLoad();
                            return;
                        }


                        oldKeyboardState = current;
                    }

                    // Checked every frame, not only on changes; releasing all four keys re-enables
                    // them.
                    if (current.IsKeyUp(Keys.F2) && current.IsKeyUp(Keys.F4) && current.IsKeyUp(Keys.F5) && current.IsKeyUp(Keys.F9))
                    {
                        canReload = true;
                    }

                    // F6, F7 and F8 pick a scaling mode; each is assigned only when different from
                    // the current one.
                    if (current.IsKeyDown(Keys.F6))
                    {
                        if (engineSystem.Screen.ScalingMode != PixelScalingMode.CRISPY_PIXELS)
                        {
                            engineSystem.Screen.ScalingMode = PixelScalingMode.CRISPY_PIXELS;
                        }
                    }
                    if (current.IsKeyDown(Keys.F7))
                    {
                        if (engineSystem.Screen.ScalingMode != PixelScalingMode.STRETCHED_PIXELS)
                        {
                            engineSystem.Screen.ScalingMode = PixelScalingMode.STRETCHED_PIXELS;
                        }
                    }
                    if (current.IsKeyDown(Keys.F8))
                    {
                        if (engineSystem.Screen.ScalingMode != PixelScalingMode.CRT_EFFECT)
                        {
                            engineSystem.Screen.ScalingMode = PixelScalingMode.CRT_EFFECT;
                        }
                    }
                }
                #endregion
                engineSystem.Meter.SubStartMeasuring();
                physics.Update();
                engineSystem.Meter.SubMeasurePhysics();
            }
        }

        /// <summary>
        /// Last keyboard state acted on by the debug hotkeys.
        /// </summary>
        KeyboardState oldKeyboardState;

        #endregion

        #region rendering

        /// <summary>
        /// When simulating, it schedules the chamber's fog effect, interpolates the camera and
        /// prepares the chamber and batches. When frozen, it captures the screenshot, and outside
        /// the menu shows it and keeps the camera fade moving.
        /// </summary>
        public override void PrepareDraw(TimeSpan deltaTime, float updateLerp)
        {
            if (canDrawAndSimulate)
            {
                var batches = engineSystem.Batches;
                var currentChamber = camera.CurrentChamber;
                double time = engineSystem.time;

                if (currentChamber != null)
                {
                    eternalFogEffect.eternalFogsRenderer = currentChamber.eternalFogsRenderer;
                    engineSystem.Screen.SchedulePostprocessingEffect(eternalFogEffect);
                }

                camera.UpdateInDraw(updateLerp, deltaTime);
                level.PrepareChamber(camera);
                batches.UpdateRenderData(camera, updateLerp, time, deltaTime);
                batches.SetViewport(camera.Viewport);

                // The fog layer and smoke are drawn additively into the full-screen fog buffer,
                // which is cleared to black first. The default render target is restored
                // afterwards.
                engineSystem.GraphicsDevice.SetRenderTarget(engineSystem.FullScreenFogBuffer);
                engineSystem.GraphicsDevice.Clear(Color.Black);

                batches.UpdateRenderTargetMatrix();
                engineSystem.GraphicsDevice.BlendState = BlendState.Additive;
                level.DrawFogLayer(batches);
                allParticles.DrawSmoke(batches);
                engineSystem.GraphicsDevice.BlendState = BlendState.AlphaBlend;
                level.DrawPendingSprites();


                engineSystem.GraphicsDevice.SetRenderTarget(null);
            }
            else
            {
                engineSystem.ScreenFreezeEffect.CaptureScreenshotIfNeeded();
                if (!inGameMenu.IsActive)
                {
                    engineSystem.Screen.SchedulePostprocessingEffect(engineSystem.ScreenFreezeEffect);
                    camera.UpdateFade();
                }
            }
        }

        /// <summary>
        /// Renders the world. A fade from level start and game over is computed first, then either
        /// the frozen menu screenshot or the world layers, shadow, lighting and post-processing.
        /// </summary>
        public override void Draw(TimeSpan deltaTime, float updateLerp)
        {
            var batches = engineSystem.Batches;
            // While startTime (period 4) runs, the fade is 1 − max(0, p / 0.7 − 0.3). It stays 1
            // until p = 0.21, is about 0.59 at p = 0.5 and reaches 0 near p = 0.91.
            float fadeLevel = startTime.IsFinished ? 0 : 1 - System.Math.Max(0, startTime.Progress / 0.7f - 0.3f);
            if (isGameOver)
            {
                // The game-over fade is min(1, 2.2222223 × (p − 0.1) − 1). It is not positive
                // until p = 0.55 and reaches 1 at p = 1, so it only raises the start fade in the
                // second half of the timer.
                fadeLevel = System.Math.Max(fadeLevel, System.Math.Min(1, 2.2222223f * (gameOverTime.Progress - 0.1f) - 1));
            }

            if (gameMode == GameMode.FREE_FLOAT)
                fadeLevel = 0;
            // The fade effect is written only when a fade is wanted or still showing, and never in
            // the editor.
            if (fadeLevel > 0 || engineSystem.FadeOutEffect.Level > 0)
            {
                if (!engineSystem.IsEditor)
                    engineSystem.FadeOutEffect.Level = fadeLevel;
            }

            // When frozen, only the menu draws: the screenshot is tinted from white toward dark
            // red over pauseTime.
            if (!canDrawAndSimulate)
            {
                if (inGameMenu.IsActive)
                {
                    var screenColor = Color.Lerp(Color.White, new Color(0.2f, 0, 0), pauseTime.Progress);
                    engineSystem.ScreenFreezeEffect.ManualRender(batches, screenColor);
                }
                return;
            }
            var screen = engineSystem.Screen;
            double time = engineSystem.time;
            var currentChamber = camera.CurrentChamber;
            // Object, monster, enemy, particle, water and foreground layers go into the current
            // screen buffer first.
            batches.UpdateRenderTargetMatrix();
            engineSystem.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            level.DrawBackgroundObjectLayer(batches, currentChamber);
            level.DrawMonsterLayer(batches);
            level.DrawEnemiesLayer(batches);

            allParticles.Draw(batches);
            level.DrawWater(camera);
            level.DrawForeground(camera);
            level.DrawForegroundObjectLayer(batches, currentChamber);

            // The world image is kept, and the background is drawn into the other buffer.
            var worldTexture = screen.CurrentBuffer;
            screen.SwitchBuffer();
            currentChamber?.DrawPendingHivesCorruption();
            level.DrawBackground(camera);
            level.DrawLevelBackgroundObjectLayer(batches, currentChamber);
            currentChamber?.DrawLights();


            // The world image is drawn twice over the background: first offset by (3, 3) in
            // translucent black with the shadow blend as a drop shadow, then normally on top.
            screen.DrawInactiveBuffer(worldTexture, new Point(3, 3), new Color(0, 0, 0, 180), shadowInput: shadowBlendState);
            screen.DrawInactiveBuffer(worldTexture);

            lighting.ApplyLight(camera);

            //draw between light and glow:
            allParticles.DrawAdditive(batches);
            level.DrawAdditive(batches);
            if (gameMode == GameMode.NORMAL)
            {
                var players = level.Players;
                bool hurt = players.IsHurt();
                // Health feedback: hurt gives 0.4, plus 0.3 when armoured; unhurt but armoured
                // gives 0.3.
                float armorModifier = players.Player != null && players.Player.IsArmored ? 0.3f : 0;
                healthFeedback.Level = hurt ? 0.4f + armorModifier : armorModifier;
                healthFeedback.Armor = players.Player != null && players.Player.IsArmored ? 1 : 0;
                if (players.AliveCount == 0 && gameOverTime.ProgressSeconds > 0.1f)
                {
                    // Once all players are dead and the game-over timer has run past 0.1 seconds,
                    // Dead closes 5 × deltaTime of its gap to 1 each frame; at 1/60 s that is one
                    // twelfth per frame.
                    healthFeedback.Dead += (1 - healthFeedback.Dead) * 5 * (float)batches.deltaTime.TotalSeconds;
                }
                else
                {
                    healthFeedback.Dead = 0;
                }
            }
            else
            {
                healthFeedback.Level = 0;
            }
            screen.SchedulePostprocessingEffect(engineSystem.CellsEffect);
            screen.SchedulePostprocessingEffect(engineSystem.BloomFog);
            screen.SchedulePostprocessingEffect(healthFeedback);
            // Title timing is max(−1, sin(t·π/28) × 4 − 3). It cycles every 56 seconds in time and
            // rises above −1 only while the sine exceeds 0.5. The logo fades out over
            // titleFadeTimer once the title is dismissed.
            if (isTitleDisplayed || titleFadeTimer.IsFinished == false)
            {
                // Reaches its peak of 1 when the sine is 1.
                float titleTiming = System.Math.Max(-1, (float)System.Math.Sin(batches.time * System.Math.PI / 28) * 4 - 3);
                float realtimeFadeLevel = isTitleDisplayed ? 1 : 1 - titleFadeTimer.Progress;
                engineSystem.GraphicsDevice.BlendState = BlendState.Additive;
                batches.BeginFastSpritePixel();
                gameLogo.Draw(batches, titlePosition, titleTiming, realtimeFadeLevel);
                batches.EndFastSpritePixel();
                engineSystem.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            }
            engineSystem.LUTEffect.SetCameraOffset(camera.DisplayPosition);
            eternalFogEffect.SetCameraOffset(camera.DisplayPosition);
        }

        public override void PrepareDrawUI(TimeSpan deltaTime, float updateLerp)
        {
            if (!canDrawAndSimulate)
                return;
            lighting.DrawPostChamberShadow(camera);
        }

        void DrawDebug(BatchManager batches)
        {
            if (false == canDrawAndSimulate)
                return;
            batches.BeginFastSpritePixel();
            physics.DrawDebug(batches);
            batches.EndFastSpritePixel();
        }

        /// <summary>
        /// While frozen or with a menu request pending, only the in-game menu is drawn. Otherwise
        /// optional debug lines come first, then the level's UI, which is hidden while the title or
        /// the menu is showing.
        /// </summary>
        public override void DrawUI(TimeSpan deltaTime, float updateLerp)
        {
            var batches = engineSystem.Batches;
            if (false == canDrawAndSimulate || inGameMenuPendingActivate)
            {
                if (inGameMenu.IsActive)
                {
                    inGameMenu.DrawUI(batches);
                }
                return;
            }
            if (engineSystem.isDebugInfo)
            {
                var s = engineSystem.tmpString;
                batches.BeginText();
                // Numbers are appended with the second argument passed through to Append as-is.
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("game logic [ms] = ").Append(engineSystem.Meter.GameplayTime, 14));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("physics [ms] = ").Append(engineSystem.Meter.PhysicsTime, 14));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("physics collision [ms] = ").Append(physics.collisionLogicMS, 14));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("collisions = ").Append(physics.Collisions, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("raycasts = ").Append(physics.Raycasts, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("monsters = ").Append(level.Players.AliveCount, 10).Append("/").Append(level.Players.Count, 10).Append("/").Append(level.Players.Allocated, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("humans = ").Append(level.Humans.Count, 10).Append("/").Append(level.Humans.Allocated, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("sounds = ").Append(engineSystem.SoundSystem.ActiveSounds, 10).Append("/").Append(engineSystem.SoundSystem.AllocatedSounds, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("sublayers = ").Append(batches.layers.MaxSublayersInFrame, 10).Append("/").Append(batches.layers.MaxSublayers, 10));
                if (scriptErrors.Count > 0)
                {
                    for (int i = 0, c = scriptErrors.Count; i < c; ++i)
                    {
                        engineSystem.DrawDebugInfoLine(batches, scriptErrors[i], Color.Red);
                    }
                }
                batches.EndText();
            }
            if (engineSystem.isMusicDebugInfo)
            {
                var s = engineSystem.tmpString;
                batches.BeginText();
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("Music state:"));
                // Each music flag shows 1 while its timer is still running and 0 once it has
                // finished.
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("kill = ").Append(musicState.kill.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("player_hurt = ").Append(musicState.playerHurt.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("enemies = ").Append(musicState.enemies.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("hostile_count = ").Append(musicState.hostileCount, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("alert = ").Append(musicState.alert.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("hostile_alert = ").Append(musicState.hostileAlert.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("upgrade = ").Append(musicState.upgrade.IsFinished ? 0 : 1, 10));
                engineSystem.DrawDebugInfoLine(batches, s.Clear().Append("progress = ").Append(musicState.progress.IsFinished ? 0 : 1, 10));
                batches.EndText();
            }
            if (freeFloater != null && engineSystem.isDebugInfo)
            {
                batches.BeginText();
                batches.DrawText(engineSystem.Localization.DefaultFont, "free float mode, WSAD to move, F2 to play, F4 to edit", new Vector2(2, 346), Color.White);
                batches.EndText();
            }

            batches.BeginText();
            batches.BeginFastSpritePixel();
            if (!isTitleDisplayed && !inGameMenu.IsActive)
            {
                level.DrawUI(batches);
            }
            batches.EndText();
            batches.EndFastSpritePixel();
        }
        #endregion
    }
}
