/*
 * Decides which music layer plays and feeds gameplay signals to the music system as numeric
 * parameters. The constructor creates one TimeTracker per signal, loads their values from a JSON
 * file, looks up parameter indices and loads small fixed playlists for special threats.
 * MusifyChamber sets the chamber, loads its playlists from the two string arrays and scans it for
 * aggressive objects with brains. Each Update rescans only if UpdateEnemies asked for it, then
 * recomputes threat and alert state from those enemies, switches between background and action
 * layers, and writes every tracker to the music system as 0 or 1. The Notify methods only start
 * trackers, so their effect shows on the next Update.
 */
using System.Collections.Generic;
using System.IO;
using Monster.Common;
using Monster.Engine;
using Monster.HotReload;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Objects.Components;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Gameplay
{
    public class MusicState : DisposableResource, IHotReloadable
    {
        /// <summary>
        /// Relative path: Reload prefixes it with "Content", and GetAssetFileName returns it
        /// unchanged.
        /// </summary>
        private const string musicConfigurationFileName = "General/music_interaction.json";

        private readonly GameSystem game;
        private readonly MusicSystem music;

        /// <summary>
        /// Sound names read by the one-argument MusifyChamber. They stay in use until replaced, and
        /// a null array gives an empty playlist.
        /// </summary>
        public string[] backgroundMusicStrings;
        public string[] actionMusicStrings;
        
        /// <summary>
        /// Kept across updates while hostileAlert is running and only ever raised during a scan. It
        /// is reset to NONE at the start of UpdateEnemiesParameters once hostileAlert has finished.
        /// </summary>
        private ThreatLevel threatLevel;
        /// <summary>
        /// Sum of HostilityLevel over the living enemies whose threat level is above NONE. It is
        /// recomputed on every scan and sent unchanged as the "hostile_count" parameter.
        /// </summary>
        public int hostileCount;
        public readonly TimeTracker enemies;
        public readonly TimeTracker alert;
        public readonly TimeTracker hostileAlert;
        public readonly TimeTracker playerHurt;
        public readonly TimeTracker kill;
        public readonly TimeTracker upgrade;
        public readonly TimeTracker progress;
        /// <summary>
        /// When set and the player's impersonation is ultimate, the enemy loop is skipped and the
        /// ultimate playlist is forced.
        /// </summary>
        public bool recognizeUltimateImpersonation = true;

        /// <summary>
        /// Defers a rescan to the next Update, so several UpdateEnemies calls in one frame cause a
        /// single physics query.
        /// </summary>
        private bool enemiesUpdateScheduled;

        /// <summary>
        /// Both lists are cleared and refilled from the string arrays on every MusifyChamber call.
        /// </summary>
        private readonly List<SoundDescription> backgroundMusic = new List<SoundDescription>(8);
        private readonly List<SoundDescription> actionMusic = new List<SoundDescription>(8);

        private static readonly string[] mechActionPaths = { "music/action/mech_action_01" };
        /// <summary>
        /// Special playlists are filled once in the constructor. Names that are blank or not found
        /// are left out, so a list can stay empty, and UpdateActionState then falls back to
        /// actionMusic.
        /// </summary>
        private readonly List<SoundDescription> mechPlaylist = new List<SoundDescription>(1);

        private static readonly string[] missileTankActionPaths = {"music/action/missile_tank_action_01"};
        private readonly List<SoundDescription> missileTankPlaylist = new List<SoundDescription>(1);
        
        private static readonly string[] droneActionPaths = {"music/action/drone_action_01"};
        private readonly List<SoundDescription> dronePlaylist = new List<SoundDescription>(1);
        
        private static readonly string[] ultimateImpersonationActionPaths = {"music/levels/epilogue"};
        private readonly List<SoundDescription> ultimateImpersonationPlaylist = new List<SoundDescription>(1);
        
        /// <summary>
        /// Each value is passed as the first argument to RestoreState on the tracker with the same
        /// name.
        /// </summary>
        public class MusicConfiguration
        {
            public readonly float enemies = 5f;
            public readonly float alert = 5f;
            public readonly float hostileAlert = 5f;
            public readonly float playerHurt = 5f;
            public readonly float kill = 5f;
            public readonly float upgrade = 5f;
            public readonly float progress = 5f;
        }

        private MusicConfiguration configuration;

        /// <summary>
        /// Filled through out parameters in TrackParameters and used only as the first argument of
        /// SetParameter.
        /// </summary>
        private int enemiesIndex;
        private int alertIndex;
        private int hostileAlertIndex;
        private int killIndex;
        private int hostileCountIndex;
        private int playerHurtIndex;
        private int upgradeIndex;
        private int progressIndex;
        private int systemProgressIndex;

        /// <summary>
        /// Holds handles rather than object references, so enemies that go away between scans fail
        /// IsValid and are skipped.
        /// </summary>
        private readonly List<Handle> chamberEnemies = new List<Handle>(32);
        /// <summary>
        /// Buffer shared through game.mainThreadBuffers. DetectChamberEnemies clears it after every
        /// scan so it comes back empty.
        /// </summary>
        private readonly List<Body> tmpBodies;
        private Chamber currentChamber;

        /// <summary>
        /// Order matters: the trackers must exist before Reload, because Reload calls RestoreState
        /// on each of them.
        /// </summary>
        public MusicState(GameSystem game, MusicSystem music)
        {
            this.game = game;
            this.music = music;

            tmpBodies = game.mainThreadBuffers.bodies;

            enemies = new TimeTracker(game.Engine);
            alert = new TimeTracker(game.Engine);
            hostileAlert = new TimeTracker(game.Engine);
            playerHurt = new TimeTracker(game.Engine);
            kill = new TimeTracker(game.Engine);
            upgrade = new TimeTracker(game.Engine);
            progress = new TimeTracker(game.Engine);

            Reload();

            TrackParameters(music);
            LoadSpecialTracks(mechActionPaths, mechPlaylist);
            LoadSpecialTracks(missileTankActionPaths, missileTankPlaylist);
            LoadSpecialTracks(droneActionPaths, dronePlaylist);
            LoadSpecialTracks(ultimateImpersonationActionPaths, ultimateImpersonationPlaylist);
        }

        public void UpdateEnemies()
        {
            enemiesUpdateScheduled = true;
        }

        /// <summary>
        /// Skips blank paths and lookups that return null, so the playlist holds only found
        /// descriptions, in path order.
        /// </summary>
        private void LoadSpecialTracks(string[] paths, List<SoundDescription> playlist)
        {
            for (int i = 0; i < paths.Length; ++i)
            {
                if (!string.IsNullOrWhiteSpace(paths[i]))
                {
                    SoundDescription soundDescription = game.SoundSystem.FindSoundDescription(paths[i]);
                    if (soundDescription != null)
                    {
                        playlist.Add(soundDescription);
                    }
                }
            }
        }

        /// <summary>
        /// Registers each parameter name with the music system and stores the index it returns for
        /// later SetParameter calls.
        /// </summary>
        private void TrackParameters(MusicSystem music)
        {
            music.TrackParameter("enemies", out enemiesIndex);
            music.TrackParameter("player_hurt", out playerHurtIndex);
            music.TrackParameter("hostile_count", out hostileCountIndex);
            music.TrackParameter("alert", out alertIndex);
            music.TrackParameter("hostile_alert", out hostileAlertIndex);
            music.TrackParameter("kill", out killIndex);
            music.TrackParameter("upgrade", out upgradeIndex);
            music.TrackParameter("progress", out progressIndex);
            music.TrackParameter("system_progress", out systemProgressIndex);
        }

        protected override void DisposeManaged()
        {
            
        }

        /// <summary>
        /// Order matters: the optional rescan refreshes chamberEnemies, UpdateEnemiesParameters
        /// then sets the trackers and threatLevel, and UpdateActionState reads them. Each running
        /// tracker is sent as 1 and each finished one as 0.
        /// </summary>
        public void Update()
        {
            if (enemiesUpdateScheduled)
            {
                DetectChamberEnemies();
                enemiesUpdateScheduled = false;
            }
            
            UpdateEnemiesParameters();
            UpdateActionState();
            
            music.SetParameter(enemiesIndex, enemies.IsFinished ? 0 : 1);
            music.SetParameter(hostileCountIndex, hostileCount);
            music.SetParameter(alertIndex, alert.IsFinished ? 0 : 1);
            music.SetParameter(hostileAlertIndex, hostileAlert.IsFinished ? 0 : 1);
            music.SetParameter(killIndex, kill.IsFinished ? 0 : 1);
            music.SetParameter(playerHurtIndex, playerHurt.IsFinished ? 0 : 1);
            music.SetParameter(upgradeIndex, upgrade.IsFinished ? 0 : 1);
            music.SetParameter(progressIndex, progress.IsFinished ? 0 : 1);
        }

        /// <summary>
        /// Passes the value straight through, with no tracker involved.
        /// </summary>
        public void SetSystemProgress(int progress)
        {
            music.SetParameter(systemProgressIndex, progress);
        }

        /// <summary>
        /// Calling hostileAlert.Finish before the scan makes UpdateEnemiesParameters reset
        /// threatLevel to NONE, so the new chamber's threat is worked out from scratch.
        /// </summary>
        public void MusifyChamber(Chamber newChamber)
        {
            currentChamber = newChamber;
            
            LoadMusic(backgroundMusicStrings, backgroundMusic);
            LoadMusic(actionMusicStrings, actionMusic);
            
            hostileAlert.Finish();
            DetectChamberEnemies();
            UpdateEnemiesParameters();
            UpdateActionState();
            
            // ProcessNormal leaves a background track that is already playing untouched, even one
            // from the old chamber. This check swaps it for a new-list track, or stops background
            // if action is playing.
            if (!music.IsPlayingList(MusicLayerType.BACKGROUND, backgroundMusic))
            {
                if (!music.IsPlaying(MusicLayerType.ACTION))
                {
                    music.Play(MusicLayerType.BACKGROUND, backgroundMusic.GetRandom(game.Random));
                }
                else
                {
                    music.Stop(MusicLayerType.BACKGROUND);
                }
            }
        }

        /// <summary>
        /// Stores the arrays in the public fields, so later one-argument calls keep using them.
        /// </summary>
        public void MusifyChamber(Chamber newChamber, string[] backgroundMusic, string[] actionMusic)
        {
            backgroundMusicStrings = backgroundMusic;
            actionMusicStrings = actionMusic;
            
            MusifyChamber(newChamber);
        }

        /// <summary>
        /// While hostileAlert runs, threatLevel picks the playlist. TURRET, NONE and any other
        /// unlisted level use actionMusic.
        /// </summary>
        private void UpdateActionState()
        {
            if (!hostileAlert.IsFinished)
            {
                List<SoundDescription> musicPlaylist;
                switch (threatLevel)
                {
                    default:
                        musicPlaylist = actionMusic;
                        break;
                    case ThreatLevel.MECH:
                        musicPlaylist = mechPlaylist;
                        break;
                    case ThreatLevel.MISSILE_TANK:
                        musicPlaylist = missileTankPlaylist;
                        break;
                    case ThreatLevel.DRONE:
                        musicPlaylist = dronePlaylist;
                        break;
                    case ThreatLevel.TURRET:
                        musicPlaylist = actionMusic;
                        break;
                    case ThreatLevel.ULTIMATE_IMPERSONATION:
                        musicPlaylist = ultimateImpersonationPlaylist;
                        break;
                }

                // If playlist is empty, fallback to regular action music
                if (musicPlaylist.Count == 0)
                {
                    musicPlaylist = actionMusic;
                }
                
                // Example: threatLevel MECH with mechPlaylist empty falls back to actionMusic. If
                // that is empty too, normal background handling runs even during an alert.
                if (musicPlaylist.Count > 0)
                {
                    if (music.IsPlaying(MusicLayerType.BACKGROUND))
                    {
                        // Uses the Stop overload without a layer argument here, unlike the
                        // layer-specific calls elsewhere.
                        music.Stop();
                    }

                    // Starts a track only when none from this playlist is playing, so a running
                    // action track is not restarted every frame.
                    if (!music.IsPlayingList(MusicLayerType.ACTION, musicPlaylist))
                    {
                        music.Play(MusicLayerType.ACTION, musicPlaylist.GetRandom(game.Random));
                    }
                }
                else
                {
                    ProcessNormal();
                }
            }
            else
            {
                ProcessNormal();
            }
        }

        /// <summary>
        /// Stops the action layer and starts a random background track only if background is
        /// silent, so a playing track continues.
        /// </summary>
        private void ProcessNormal()
        {
            if (music.IsPlaying(MusicLayerType.ACTION))
            {
                music.Stop(MusicLayerType.ACTION);
            }

            if (!music.IsPlaying(MusicLayerType.BACKGROUND))
            {
                music.Play(MusicLayerType.BACKGROUND, backgroundMusic.GetRandom(game.Random));
            }
        }

        private void DetectChamberEnemies()
        {
            // With no chamber the previous chamberEnemies and hostileCount are kept.
            if (currentChamber == null)
            {
                return;
            }
            
            Layer fgLayer = game.Level.ForegroundLayer;
            AABB aabb = currentChamber.AABB;
            
            // Queries the foreground layer's bucket grid over the span covering the chamber's
            // bounding box and puts the unique bodies into tmpBodies.
            game.Physics.QueryBucketUnique(AABBUtils.GetBucketSpan(ref aabb, fgLayer.bucketsW, fgLayer.bucketsH), tmpBodies);

            hostileCount = 0;
            chamberEnemies.Clear();
            if (tmpBodies.Count > 0)
            {
                for (int i = 0, l = tmpBodies.Count; i < l; ++i)
                {
                    GameObject enemy = tmpBodies[i].userData;

                    // Skip null physics bodies which constructed for pure purpose of find
                    if (enemy == null)
                    {
                        continue;
                    }
                    
                    // Accept only objects with a brain
                    if ((enemy.interfaces & Interface.HAS_BRAIN) != Interface.HAS_BRAIN)
                    {
                        continue;
                    }

                    // Accept only aggressives
                    if (!Affiliations.IsAggressive(enemy.Affiliation, 6u))
                    {
                        continue;
                    }
                    
                    // Keeps only a handle; validity and death are checked later, on each
                    // UpdateEnemiesParameters call.
                    chamberEnemies.Add(new Handle(enemy));
                }
            }
            tmpBodies.Clear();
        }

        private void UpdateEnemiesParameters()
        {
            if (hostileAlert.IsFinished)
            {
                threatLevel = ThreatLevel.NONE;
            }

            hostileCount = 0;
            
            int validEnemiesCount = 0;

            // In this branch no handle is visited, so validEnemiesCount stays 0 and the enemies
            // tracker is not set by this call.
            if (recognizeUltimateImpersonation && game.Level.Players.Impersonation.IsUltimate)
            {
                threatLevel = ThreatLevel.ULTIMATE_IMPERSONATION;
                hostileAlert.Set();
                alert.Set();
            }
            else
            {
                for (int i = 0, l = chamberEnemies.Count; i < l; ++i)
                {
                    Handle handle = chamberEnemies[i];

                    // Predicate enemy object
                    if (!handle.IsValid)
                    {
                        continue;
                    }

                    ThreatLevel tempThreat = ThreatLevel.NONE;

                    GameObject enemy = handle.Value;
                    // Counted before the death check, so dead but valid enemies still set the
                    // enemies tracker below.
                    ++validEnemiesCount;

                    Brain brain = enemy._HasBrain_Brain;
                    Vehicle vehicle = enemy as Vehicle;


                    if (brain != null || vehicle != null)
                    {
                        int hostilityLevel;
                        ThreatLevel brainThreatLevel;

                        // A Vehicle's own HostilityLevel and ThreatLevel take precedence over its
                        // brain's.
                        if (vehicle != null)
                        {
                            hostilityLevel = vehicle.HostilityLevel;
                            brainThreatLevel = vehicle.ThreatLevel;
                        }
                        else
                        {
                            hostilityLevel = brain.HostilityLevel;
                            brainThreatLevel = brain.ThreatLevel;
                        }

                        // Skip dead enemies
                        if ((enemy.interfaces & Interface.HURTABLE) != 0 && enemy._Hurtable_IsDead)
                        {
                            continue;
                        }

                        // But count anyway any possible threat as a reason for music
                        bool possiblyThreat = brainThreatLevel > ThreatLevel.NONE;
                        // tempThreat starts at NONE for each enemy, but hostileCount adds up
                        // across the loop. Example: two enemies each at or below GENERIC_DANGER
                        // with hostility 1 leave the count at 1 after the first, and the second
                        // makes it 2 and sets hostileAlert. A single enemy above GENERIC_DANGER
                        // sets it alone.
                        if (brainThreatLevel > ThreatLevel.NONE)
                        {
                            hostileCount += hostilityLevel;
                            if (tempThreat < brainThreatLevel)
                            {
                                tempThreat = brainThreatLevel;
                            }
                        }

                        if (possiblyThreat)
                        {
                            // Set hostile alert if hostile count is enough
                            if (hostileCount >= 2 || tempThreat > ThreatLevel.GENERIC_DANGER)
                            {
                                // Select max threat level
                                if (threatLevel < tempThreat)
                                {
                                    threatLevel = tempThreat;
                                }
                                
                                hostileAlert.Set();
                            }
                        }

                        // If any possible threat or enemy is an alert, put music into alert state
                        Controller controller = brain != null ? brain.Controller : null;
                        // An alarmed controller sets alert even without a threat level. A vehicle
                        // without a brain has no controller here.
                        if (possiblyThreat || (controller != null && controller.isAlarmed))
                        {
                            alert.Set();
                        }
                    }
                }
            }

            // Enemies effect should be processed by signal
            if (validEnemiesCount > 0)
            {
                enemies.Set();
            }
        }

        /// <summary>
        /// Clears the output first, then appends the lookup result for each non-blank name, in
        /// array order.
        /// </summary>
        private void LoadMusic(string[] music, List<SoundDescription> outMusic)
        {
            outMusic.Clear();
            if (music == null)
            {
                return;
            }
            
            for (int i = 0; i < music.Length; ++i)
            {
                if (!string.IsNullOrWhiteSpace(music[i]))
                {
                    outMusic.Add(game.SoundSystem.FindSoundDescription(music[i]));
                }
            }
        }
        
        public void NotifyKill()
        {
            kill.Set();
        }

        public void NotifyPlayerHurt()
        {
            playerHurt.Set();
        }
        
        public void NotifyProgress()
        {
            progress.Set();
        }

        /// <summary>
        /// Starts the upgrade tracker. The argument is not read.
        /// </summary>
        public void NotifyUpgrade(float x = 1.0f)
        {
            upgrade.Set();
        }

        /// <summary>
        /// IHotReloadable member; returns the same relative path that Reload reads under Content.
        /// </summary>
        public string GetAssetFileName()
        {
            return musicConfigurationFileName;
        }

        /// <summary>
        /// Runs from the constructor and can run again later. Each tracker gets its new configured
        /// value together with its own current TimeDifference.
        /// </summary>
        public void Reload()
        {
            configuration = game.Engine.JsonUtils.ReadJsonFromFile<MusicConfiguration>(Path.Combine("Content", musicConfigurationFileName));
            enemies.RestoreState(configuration.enemies, enemies.TimeDifference);
            alert.RestoreState(configuration.alert, alert.TimeDifference);
            hostileAlert.RestoreState(configuration.hostileAlert, hostileAlert.TimeDifference);
            kill.RestoreState(configuration.kill, kill.TimeDifference);
            playerHurt.RestoreState(configuration.playerHurt, playerHurt.TimeDifference);
            upgrade.RestoreState(configuration.upgrade, upgrade.TimeDifference);
            progress.RestoreState(configuration.progress, progress.TimeDifference);
        }
    }
}
