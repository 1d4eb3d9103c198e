/*
 * Wraps an FMOD Studio system for a 2D game. Pixel positions are scaled to meters, and the
 * listener sits at a fixed height off the plane where one-shots play. The constructor creates and
 * initializes FMOD. Banks are then loaded from Content or a mod folder, named buses are found for
 * three volume groups, and event descriptions are looked up by name and cached. Pooled Sound
 * objects are reused, while one-shots create an instance and release it right after starting.
 * Update must run every frame to move the listener, tick pooled sounds, return finished ones to
 * the pool and call FMOD's update.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using System;
using System.Collections.Generic;
using System.IO;
using FMOD;
using FMOD.Studio;

namespace Monster.Sounds
{
    public class SoundSystem : DisposableResource
    {
        /// <summary>
        /// The two factors are inverses: 16 pixels make 1 meter, so (320, 160) pixels reach FMOD as
        /// (20, 10).
        /// </summary>
        public const float pixelsToMeters = 0.0625f;
        public const float metersToPixels = 16.0f;

        /// <summary>
        /// Returns the value written to the occlusion parameter. The first argument is
        /// mufflingPosition and the second is a sound position in pixels.
        /// </summary>
        public delegate float MuffleTest(Vector2 muffledListenerPosition, Vector2 gameWorldSoundPosition);

        /// <summary>
        /// One-shots keep z = 0 from defaultAttributes, so the listener stays 5 meters off their
        /// plane.
        /// </summary>
        public const float listenerZPosition = 5f;

        public static readonly SoundPath occlusionParameter = "occlusion";

        /// <summary>
        /// Scales a per-frame position change into an FMOD velocity. For example, moving 4 pixels
        /// in one frame gives 4 × 3.75 = 15 on that axis.
        /// </summary>
        public const float physicsVelocityToSoundSystemVelocity = 3.75f;

        private const int channelCount = 1024;

        private readonly EngineSystem engine;

        /// <summary>
        /// Counts only the buses actually found, which sit at the front of each array; the volume
        /// setters loop only up to these counts.
        /// </summary>
        private int totalMusicBuses = 0;
        private int totalSoundBuses = 0;
        private int totalGameSoundBuses = 0;

        private Bus[] musicBuses;
        private Bus[] soundBuses;
        private Bus[] gameSoundBuses;

        private readonly StudioSystem system;

        private readonly FMODSystem lowLevelSystem;

        /// <summary>
        /// Starting point for each one-shot and for the listener: facing -z, up along -y, at the
        /// origin with zero velocity.
        /// </summary>
        public static readonly _3D_ATTRIBUTES defaultAttributes = new _3D_ATTRIBUTES()
        {
            forward = new VECTOR() { x = 0.0f, y = 0.0f, z = -1.0f },
            up = new VECTOR() { x = 0.0f, y = -1.0f, z = 0.0f },
            position = new VECTOR() { x = 0.0f, y = 0.0f, z = 0.0f },
            velocity = new VECTOR()
        };

        /// <summary>
        /// Empty handles fail isValid, so IsEventPlaying treats them as not playing until
        /// SetUnderwater creates instances.
        /// </summary>
        EventDescription underwaterSoundDescription = new EventDescription(IntPtr.Zero);
        EventInstance underwaterSound = new EventInstance(IntPtr.Zero);

        private readonly List<Bank> banks = new List<Bank>();
        private readonly Dictionary<string, SoundDescription> soundDescriptions = new Dictionary<string, SoundDescription>();
        /// <summary>
        /// Pool handed out by CreateSound; the constructor pre-fills it with 100 dead Sounds,
        /// matching this size.
        /// </summary>
        private readonly ObjectPool<Sound> activeSounds = new ObjectPool<Sound>(100);

        /// <summary>
        /// Scratch handle shared by both PlayOneShot overloads; each createInstance overwrites it,
        /// and the instance is released right after start.
        /// </summary>
        private EventInstance tmpInstance;
        private _3D_ATTRIBUTES listenerAttributes;

        private Vector2 listenerPosition;
        /// <summary>
        /// Pending position written by ListenerPosition. Update applies it and uses its difference
        /// from listenerPosition as the listener's velocity.
        /// </summary>
        private Vector2 newListenerPosition;

        private EventDescription waterSnapshot = new EventDescription(IntPtr.Zero);
        private EventInstance waterSnapshotInstance = new EventInstance(IntPtr.Zero);
        private bool underwaterEffectEnabled;

        public Vector2 ListenerPosition
        {
            get {
                return newListenerPosition;
            }
            set {
                newListenerPosition = value;
            }
        }
      
        private float musicVolume = 1.0f;
        public float MusicVolume
        {
            get {
                return musicVolume;
            }
            set {
                // Does nothing when the value is unchanged. Before InitializeMusicBuses runs the
                // count is 0, so only the stored value changes. Buses found later do not get this
                // value until the volume changes again.
                if (musicVolume != value) {
                    musicVolume = value;
                    for (int i = 0; i < totalMusicBuses; i++) {
                        musicBuses[i].setVolume(musicVolume);
                    }
                }
            }
        }

        private float soundVolume = 1.0f;
        public float SoundVolume
        {
            get {
                return soundVolume;
            }
            set {
                // Same rule as MusicVolume, applied to the buses from InitializeSoundBuses.
                if (soundVolume != value) {
                    soundVolume = value;
                    for (int i = 0; i < totalSoundBuses; i++) {
                        soundBuses[i].setVolume(soundVolume);
                    }
                }
            }
        }

        private float gameSoundVolume = 1.0f;
        public float GameSoundVolume
        {
            get {
                return gameSoundVolume;
            }
            set {
                // Same rule as MusicVolume, applied to the buses from InitializeGameSoundBuses.
                if (gameSoundVolume != value) {
                    gameSoundVolume = value;
                    for (int i = 0; i < totalGameSoundBuses; i++) {
                        gameSoundBuses[i].setVolume(gameSoundVolume);
                    }
                }
            }
        }

        /// <summary>
        /// For example, 3 banks with 2 reporting LOADED give 2/3 ≈ 0.67. Any FMOD error throws.
        /// With no banks the float division is 0/0, which is NaN.
        /// </summary>
        public float GetSampleLoadingProgress()
        {
            var state = new LOADING_STATE();

            var totalBanks = banks.Count;
            var totalBanksLoaded = 0;

            for (int i = 0; i < totalBanks; i++) {
                AssertThrow(banks[i].getSampleLoadingState(ref state));
                if (state == LOADING_STATE.LOADED) {
                    totalBanksLoaded++;
                }
            }

            return (float)totalBanksLoaded / totalBanks;
        }

        public int ActiveSounds
        {
            get {
                return activeSounds.Count;
            }
        }

        public int AllocatedSounds
        {
            get {
                return activeSounds.TotalCount;
            }
        }

        /// <summary>
        /// Order matters: the Studio system is created, its low-level system fetched and the stereo
        /// format set before initialize. Any failing AssertThrow throws SoundException and aborts
        /// construction.
        /// </summary>
        public SoundSystem(EngineSystem engine)
        {
            this.engine = engine;

            Out.InitStart("Initializing sound system...");

            Out.InitLine("Engine", "FMOD");

            FMODInit.ForceLoadLibs();

            AssertThrow(StudioSystem.create(ref system));

            AssertThrow(system.getLowLevelSystem(ref lowLevelSystem));

            INITFLAGS lowLevelInitFlags = INITFLAGS.NORMAL;

            SPEAKERMODE speakerMode = SPEAKERMODE.STEREO;

            Out.InitLine("Speaker Mode", speakerMode);
            lowLevelSystem.setSoftwareFormat(0, speakerMode, 0);

            Out.InitLine("Virtual Channels", channelCount);
            Out.InitLine("Init Flags", lowLevelInitFlags);

            FMOD.Studio.INITFLAGS studioInitFlags = FMOD.Studio.INITFLAGS.NORMAL;
            Out.InitLine("Studio Flags", studioInitFlags);

            AssertThrow(system.initialize(channelCount, studioInitFlags, lowLevelInitFlags, IntPtr.Zero));

            listenerAttributes = SoundSystem.defaultAttributes;

            // Lets early CreateSound calls reuse these dead objects instead of allocating.
            for (int i = 0; i < 100; i++) {
                activeSounds.AddDead(new Sound(this));
            }

            Out.InitDone();
        }
   
        /// <summary>
        /// Does nothing unless InitializeUnderwaterEffect found both events. Turning on creates
        /// instances only for the parts not already playing, so repeated true calls don't stack
        /// them; turning off lets each part fade out.
        /// </summary>
        public void SetUnderwater(bool state)
        {
            if (!underwaterEffectEnabled) {
                return;
            }
            
            // STOPPING counts as not playing, so switching on again during a fade-out starts a
            // fresh instance beside the fading one.
            bool snapshotState = IsEventPlaying(waterSnapshotInstance);
            bool soundState = IsEventPlaying(underwaterSound);

            // Stop the sound.
            if (!state) {
                if (snapshotState) {
                    waterSnapshotInstance.stop(STOP_MODE.ALLOWFADEOUT);
                }

                if (soundState) {
                    underwaterSound.stop(STOP_MODE.ALLOWFADEOUT);
                }
            }
            // Start the sound.
            else if(state) {
                if (!snapshotState) {
                    Assert(waterSnapshot.createInstance(ref waterSnapshotInstance));
                    waterSnapshotInstance.start();
                }
                if (!soundState) {
                    Assert(underwaterSoundDescription.createInstance(ref underwaterSound));
                    underwaterSound.start();
                }
            }
        }

        /// <summary>
        /// An invalid handle counts as not playing. Otherwise every state except STOPPED and
        /// STOPPING counts as playing.
        /// </summary>
        private static bool IsEventPlaying(EventInstance instance)
        {
            bool result = false;
            PLAYBACK_STATE state = new PLAYBACK_STATE();
            if (instance.isValid()) {
                Assert(instance.getPlaybackState(ref state));
                result = (state != PLAYBACK_STATE.STOPPED && state != PLAYBACK_STATE.STOPPING);
            }

            return result;
        }

        public void InitializeSoundBuses(params string[] soundBuses)
        {
            InitializeVolumeBus("sounds", ref this.soundBuses, ref totalSoundBuses, soundBuses);
        }

        public void InitializeGameSoundBuses(params string[] gameSoundBuses)
        {
            InitializeVolumeBus("game_sounds", ref this.gameSoundBuses, ref totalGameSoundBuses, gameSoundBuses);
        }

        public void InitializeMusicBuses(params string[] musicBuses)
        {
            InitializeVolumeBus("music", ref this.musicBuses, ref totalMusicBuses, musicBuses);
        }

        /// <summary>
        /// The array is sized for every path, but found buses are packed at the front. For example,
        /// paths a, b, c with "bus:/b" missing fill slots 0 and 1, set the count to 2 and log an
        /// error. Calling again replaces both the array and the count.
        /// </summary>
        private void InitializeVolumeBus(string category, ref Bus[] buses, ref int totalBuses, string[] paths)
        {
            buses = new Bus[paths.Length];
            totalBuses = 0;

            for (int i = 0; i < paths.Length; i++) {
                string path = "bus:/" + paths[i];
                
                Bus bus = new Bus();
                var result = system.getBus(StringHelper.EncodeStr(path), ref bus);
                
                if (result != RESULT.OK) {
                    Out.Error("Can't find", category, "bus\"", path, "\", error code:", result);
                }
                else {
                    buses[totalBuses++] = bus;
                }
            }
        }

        override protected void DisposeManaged()
        {
            // Releases the Studio system before the low-level system taken from it.
            system.release();
            lowLevelSystem.release();
        }

        /// <summary>
        /// Returns null as well when nothing is found, after logging the name.
        /// </summary>
        public SoundDescription FindSoundDescription(string name)
        {
            var description = TryFindingSoundDescription(name);
            if (description == null) {
                Out.Error("Could not find sound event: " + name);
            }

            return description;
        }

        /// <summary>
        /// A null name returns before the dictionary, which rejects null keys. Only successful FMOD
        /// lookups of "event:/" + name are cached, so a missing event is queried again on every
        /// call.
        /// </summary>
        public SoundDescription TryFindingSoundDescription(string name)
        {
            if (name == null) {
                return null;
            }

            if (soundDescriptions.TryGetValue(name, out SoundDescription soundDescription)) {
                return soundDescription;
            }
            else {
                EventDescription eventDescription = null;
                if (system.getEvent(StringHelper.EncodeStr("event:/" + name), ref eventDescription) == RESULT.OK) {
                    var sound = new SoundDescription(name, eventDescription);
                    soundDescriptions.Add(name, sound);
                    return sound;
                }
            }

            return null;
        }

        /// <summary>
        /// A null sound is ignored. The position is scaled to meters, and velocity stays zero from
        /// the template.
        /// </summary>
        public void PlayOneShot(Vector2 position, float volume, SoundDescription sound)
        {
            if (sound == null) {
                return;
            }

            var e = sound.description;
            e.createInstance(ref tmpInstance);

            _3D_ATTRIBUTES att = defaultAttributes;
            att.position.x = position.X * SoundSystem.pixelsToMeters;
            att.position.y = position.Y * SoundSystem.pixelsToMeters;

            SetMuffling(tmpInstance, position);
            StartAndReleaseOneShot(volume, tmpInstance, att);
        }

        /// <summary>
        /// Also sets velocity: a pixel velocity of (2, -4) becomes (7.5, -15).
        /// </summary>
        public void PlayOneShot(Vector2 position, Vector2 velocity, float volume, SoundDescription sound)
        {
            if (sound == null) {
                return;
            }

            var e = sound.description;
            e.createInstance(ref tmpInstance);

            _3D_ATTRIBUTES att = defaultAttributes;
            att.position.x = position.X * SoundSystem.pixelsToMeters;
            att.position.y = position.Y * SoundSystem.pixelsToMeters;
            att.velocity.x = velocity.X * physicsVelocityToSoundSystemVelocity;
            att.velocity.y = velocity.Y * physicsVelocityToSoundSystemVelocity;

            SetMuffling(tmpInstance, position);
            StartAndReleaseOneShot(volume, tmpInstance, att);
        }

        public MuffleTest muffleTest;
        public Vector2 mufflingPosition;

        /// <summary>
        /// muffleTest receives the unscaled pixel position. With no test set, the parameter is left
        /// untouched.
        /// </summary>
        private void SetMuffling(EventInstance instance, Vector2 unscaledPosition)
        {
            if (muffleTest != null) {
                instance.setParameterValue(occlusionParameter.str, muffleTest(mufflingPosition, unscaledPosition));
            }
        }

        /// <summary>
        /// Attributes and volume are set before start. Releasing right after start lets FMOD free
        /// the instance once it finishes, so no handle to it is kept.
        /// </summary>
        private static void StartAndReleaseOneShot(float volume, EventInstance instance, _3D_ATTRIBUTES attributes)
        {
            instance.set3DAttributes(attributes);
            instance.setVolume(volume);
            instance.start();
            instance.release();
        }

        /// <summary>
        /// Converts back to pixels so the result matches TestMuffleInPixels: (2, 3) meters is
        /// tested as (32, 48) pixels. Returns 0 with no test set.
        /// </summary>
        public float TestMuffleInMeters(Vector2 scaledSoundPosition)
        {
            if (muffleTest != null)
                return muffleTest(mufflingPosition, scaledSoundPosition * metersToPixels);
            return 0f;
        }

        public float TestMuffleInPixels(Vector2 unscaledSoundPosition)
        {
            if (muffleTest != null)
                return muffleTest(mufflingPosition, unscaledSoundPosition);
            return 0f;
        }

        /// <summary>
        /// Only sounds flagged canAutoRelease are stopped and pooled. The loop walks downward
        /// because, as in Update, a successful return puts another entry at the same index.
        /// </summary>
        public void ReleaseAllSounds()
        {
            for (int i = activeSounds.Count - 1; i >= 0; --i) {
                var sound = activeSounds[i];
                if (sound.canAutoRelease) {
                    sound.StopAndRelease();
                    if (activeSounds.ReturnToPool(i, out Sound dead)) {
                        sound.OnReturnToPool();
                    }
                }
            }
        }

        /// <summary>
        /// Revives a free pooled Sound, or else creates one and adds it. Every call creates a fresh
        /// FMOD instance at volume 1. isOccluded is true only for OCCLUDE.
        /// </summary>
        public Sound CreateSound(SoundDescription sound, SOUND_OCCLUSION_MODE occlusionMode = SOUND_OCCLUSION_MODE.OCCLUDE)
        {
            Sound obj;
            int index;
            if (!activeSounds.GetFree(out obj, out index)) {
                obj = new Sound(this);
                activeSounds.Add(obj);
            }
            else {
                obj.OnRevive();
            }

            obj.description = sound;
            sound.description.createInstance(ref obj.instance);
            obj.instance.setVolume(1.0f);

            obj.isOccluded = (occlusionMode == SOUND_OCCLUSION_MODE.OCCLUDE);
            obj.UpdateOcclusionParameter();
            return obj;
        }

        /// <summary>
        /// Uses Content/&lt;name&gt;.bank unless a mod is loaded and &lt;mod
        /// dir&gt;/&lt;name&gt;.bank exists. The whole file is read into memory, and decompress
        /// selects DECOMPRESS_SAMPLES. Sample loading is requested immediately, and
        /// GetSampleLoadingProgress tracks it.
        /// </summary>
        public void LoadBank(string bankName, bool decompress = false)
        {
            string bankPath = EngineSystem.GetFullAssetPath(Path.Combine("Content", bankName + ".bank"));

            if (engine.currentMod.isLoaded) {
                string modPath = EngineSystem.GetFullAssetPath(Path.Combine(engine.currentMod.directory, bankName + ".bank"));
                if (File.Exists(modPath)) {
                    bankPath = modPath;
                }
            }

            Out.Log("[FMOD] Loading", bankPath);
            var data = File.ReadAllBytes(bankPath);
            AssertThrow(system.loadBankMemory(data, decompress ? LOAD_BANK_FLAGS.DECOMPRESS_SAMPLES : LOAD_BANK_FLAGS.NORMAL, out Bank bank));
            AssertThrow(bank.loadSampleData());
            banks.Add(bank);
        }

        /// <summary>
        /// Both lookups must succeed; if either fails, the effect stays disabled and SetUnderwater
        /// does nothing.
        /// </summary>
        public void InitializeUnderwaterEffect()
        {
            var result = system.getEvent(StringHelper.EncodeStr("snapshot:/Underwater"), ref waterSnapshot);
            if (result != RESULT.OK) {
                Out.Error("Cannot find the underwater snapshot.");
                underwaterEffectEnabled = false;
                return;
            }

            result = system.getEvent(StringHelper.EncodeStr("event:/sounds/water/underwater"), ref underwaterSoundDescription);
            if (result != RESULT.OK) {

                Out.Error("Cannot find the underwater tone sound.");
                underwaterEffectEnabled = false;
                return;
            }

            underwaterEffectEnabled = true;
        }

        /// <summary>
        /// The velocity is the change since the last Update with no frame-time factor. For example,
        /// moving from (100, 50) to (116, 50) pixels gives position (7.25, 3.125, 5) and x velocity
        /// 16 × 3.75 = 60.
        /// </summary>
        public void Update()
        {
            var dt = newListenerPosition - listenerPosition;
            listenerPosition = newListenerPosition;

            var loc = listenerPosition;
            listenerAttributes.position.x = loc.X * SoundSystem.pixelsToMeters;
            listenerAttributes.position.y = loc.Y * SoundSystem.pixelsToMeters;
            listenerAttributes.position.z = SoundSystem.listenerZPosition;
            listenerAttributes.velocity.x = dt.X * physicsVelocityToSoundSystemVelocity;
            listenerAttributes.velocity.y = dt.Y * physicsVelocityToSoundSystemVelocity;
            listenerAttributes.velocity.z = 0.0f;

            system.setListenerAttributes(0, listenerAttributes);

            // After a successful return, i stays and count drops, since slot i now holds another
            // entry still to update. A failed return advances i so the loop ends.
            int i = 0, count = activeSounds.Count;
            while (i < count) {
                Sound sound = activeSounds[i];
                sound.Update(out bool dead);
                if (dead) {
                    if (activeSounds.ReturnToPool(i, out var deadSound)) {
                        --count;
                        sound.OnReturnToPool();
                    }
                    else {
                        ++i;
                    }
                }
                else {
                    ++i;
                }
            }

            // Runs after this frame's sound changes so FMOD processes them in this update.
            Assert(system.update());
        }

        public void UpdateLowLevel()
        {
        }

        public void DrawDebug(BatchManager batches)
        {
            batches.BeginPixel();
            // Draws the last applied listener position, not a pending one.
            batches.pixelBatch.PutRect(new FloatRect(listenerPosition, new Vector2(10, 10)), Color.Yellow);
            batches.EndPixel();
        }

        /// <summary>
        /// Used where failure must stop the caller: any result other than OK throws.
        /// </summary>
        public static void AssertThrow(RESULT result)
        {
            if (result != RESULT.OK) {
                throw new SoundException("FMOD error: " + result.ToString());
            }
        }

        /// <summary>
        /// Used where failure is tolerated: the result is logged and execution continues.
        /// </summary>
        public static void Assert(RESULT result)
        {
            if (result != RESULT.OK) {
                Out.Error("FMOD error:", result);
            }
        }
    }
}
