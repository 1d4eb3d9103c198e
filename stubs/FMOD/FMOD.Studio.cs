// Stand-in for the FMOD Studio API (namespace FMOD.Studio): banks are text lists, instances keep their state, nothing is played.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace FMOD.Studio
{
    // INITFLAGS and _3D_ATTRIBUTES live only here: the game names INITFLAGS unqualified with both
    // FMOD and FMOD.Studio imported.
    public enum INITFLAGS
    {
        NORMAL
    }

    public enum LOAD_BANK_FLAGS
    {
        NORMAL,
        DECOMPRESS_SAMPLES
    }

    public enum LOADING_STATE
    {
        UNLOADED,
        LOADED
    }

    /// <summary>
    /// FMOD also has SUSTAINING and STARTING and puts PLAYING first, whereas here the default value
    /// of this enum is STOPPED.
    /// </summary>
    public enum PLAYBACK_STATE
    {
        STOPPED,
        PLAYING,
        STOPPING
    }

    public enum STOP_MODE
    {
        ALLOWFADEOUT,
        IMMEDIATE
    }

    public enum EVENT_PROPERTY
    {
        MINIMUM_DISTANCE,
        MAXIMUM_DISTANCE
    }

    public struct _3D_ATTRIBUTES
    {
        public VECTOR position;
        public VECTOR velocity;
        public VECTOR forward;
        public VECTOR up;
    }

    public struct PARAMETER_DESCRIPTION_NOALLOC
    {
        public int index;
    }

    public class StudioSystem
    {
        private readonly Dictionary<string, EventDescription> events = new Dictionary<string, EventDescription>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Bus> buses = new Dictionary<string, Bus>(StringComparer.OrdinalIgnoreCase);
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private _3D_ATTRIBUTES listener;

        /// <summary>
        /// Milliseconds and count of update calls: instances see time pass only through update.
        /// </summary>
        internal long time;
        internal int frame;

        public static RESULT create(ref StudioSystem system)
        {
            system = new StudioSystem();
            return RESULT.OK;
        }

        public RESULT getLowLevelSystem(ref FMODSystem system)
        {
            // Each call gives a new FMODSystem, whereas FMOD hands back the same core system every
            // time.
            system = new FMODSystem();
            return RESULT.OK;
        }

        public RESULT initialize(int maxChannels, INITFLAGS studioFlags, INITFLAGS flags, IntPtr extraDriverData)
        {
            return RESULT.OK;
        }

        public RESULT release()
        {
            // Nothing is freed, and loaded events stay usable afterwards, unlike FMOD, where
            // release invalidates all handles.
            return RESULT.OK;
        }

        public RESULT setListenerAttributes(int index, _3D_ATTRIBUTES attributes)
        {
            listener = attributes;
            return RESULT.OK;
        }

        public RESULT update()
        {
            frame++;
            time = clock.ElapsedMilliseconds;
            return RESULT.OK;
        }

        public RESULT getBus(byte[] path, ref Bus bus)
        {
            return Find(buses, path, ref bus);
        }

        public RESULT getEvent(byte[] path, ref EventDescription description)
        {
            return Find(events, path, ref description);
        }

        private static RESULT Find<T>(Dictionary<string, T> items, byte[] path, ref T item)
        {
            if (!items.TryGetValue(Encoding.UTF8.GetString(path), out T found)) {
                return RESULT.ERR_EVENT_NOTFOUND;
            }
            item = found;
            return RESULT.OK;
        }

        /// <summary>
        /// A bank is UTF-8 text, one entry a line; blank lines and lines starting with # are
        /// skipped. An entry is a path ("bus:/...", "event:/..." or "snapshot:/...") followed, for
        /// events and snapshots, by words: "length=ms" (the instance stops by itself after that
        /// much timeline; without it, it plays until stopped), "min=m" and "max=m" (3D distances,
        /// 1 and 20 by default), and any other word names a parameter, indexed in order. Anything
        /// else gives ERR_FILE_BAD and loads nothing.
        /// </summary>
        public RESULT loadBankMemory(byte[] buffer, LOAD_BANK_FLAGS flags, out Bank bank)
        {
            bank = null;
            var newBuses = new List<string>();
            var newEvents = new List<EventDescription>();
            foreach (string line in Encoding.UTF8.GetString(buffer).Split('\n')) {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#")) {
                    continue;
                }
                if (words[0].StartsWith("bus:/")) {
                    newBuses.Add(words[0]);
                    continue;
                }
                if (!words[0].StartsWith("event:/") && !words[0].StartsWith("snapshot:/")) {
                    return RESULT.ERR_FILE_BAD;
                }
                var description = new EventDescription(this, words[0]);
                var parameters = new List<string>();
                for (int i = 1; i < words.Length; i++) {
                    string[] pair = words[i].Split('=');
                    if (pair.Length == 1) {
                        parameters.Add(pair[0]);
                        continue;
                    }
                    if (pair.Length != 2 || !float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) {
                        return RESULT.ERR_FILE_BAD;
                    }
                    switch (pair[0]) {
                        case "length": description.length = (int)value; break;
                        case "min": description.minimumDistance = value; break;
                        case "max": description.maximumDistance = value; break;
                        default: return RESULT.ERR_FILE_BAD;
                    }
                }
                description.parameters = parameters.ToArray();
                newEvents.Add(description);
            }
            foreach (string path in newBuses) {
                if (!buses.ContainsKey(path)) {
                    buses.Add(path, new Bus());
                }
            }
            // Loading a bank again replaces same-path event descriptions here; FMOD refuses an
            // already loaded bank with ERR_EVENT_ALREADY_LOADED.
            foreach (EventDescription description in newEvents) {
                events[description.path] = description;
            }
            bank = new Bank();
            return RESULT.OK;
        }
    }

    public class Bank
    {
        private LOADING_STATE sampleLoadingState;

        public RESULT loadSampleData()
        {
            // Sample data counts as LOADED at once; FMOD loads it asynchronously, passing through
            // a LOADING state this enum lacks.
            sampleLoadingState = LOADING_STATE.LOADED;
            return RESULT.OK;
        }

        public RESULT getSampleLoadingState(ref LOADING_STATE state)
        {
            state = sampleLoadingState;
            return RESULT.OK;
        }
    }

    public class Bus
    {
        private float volume = 1.0f;

        public RESULT setVolume(float volume)
        {
            this.volume = volume;
            return RESULT.OK;
        }
    }

    public class EventDescription
    {
        internal readonly StudioSystem system;
        internal readonly string path;
        internal int length;
        internal float minimumDistance = 1.0f;
        internal float maximumDistance = 20.0f;
        internal string[] parameters;

        /// <summary>
        /// An empty handle: every call on it fails.
        /// </summary>
        public EventDescription(IntPtr raw)
        {
        }

        internal EventDescription(StudioSystem system, string path)
        {
            this.system = system;
            this.path = path;
        }

        public RESULT createInstance(ref EventInstance instance)
        {
            if (system == null) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            instance = new EventInstance(this);
            return RESULT.OK;
        }

        public RESULT getPath(out string path)
        {
            path = this.path;
            return system == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }

        public RESULT getLength(out int length)
        {
            length = this.length;
            return system == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }

        public RESULT getMinimumDistance(out float distance)
        {
            distance = minimumDistance;
            return system == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }

        public RESULT getMaximumDistance(out float distance)
        {
            distance = maximumDistance;
            return system == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }
    }

    public class EventInstance
    {
        private static long lastRaw;

        /// <summary>
        /// Null for an empty, reset or destroyed handle.
        /// </summary>
        private EventDescription description;
        private IntPtr raw;
        private PLAYBACK_STATE state;
        private bool paused;
        private bool released;
        private int position;
        private long since;
        private int stopFrame;
        private float volume = 1.0f;
        private float[] values;
        private _3D_ATTRIBUTES attributes;

        public EventInstance()
        {
        }

        public EventInstance(IntPtr raw)
        {
        }

        internal EventInstance(EventDescription description)
        {
            this.description = description;
            // Handles are counters starting at 1, not native addresses; an empty or reset instance
            // has IntPtr.Zero.
            raw = new IntPtr(++lastRaw);
            values = new float[description.parameters.Length];
            since = description.system.time;
        }

        /// <summary>
        /// Brings the state up to the system's last update: the timeline runs while playing and
        /// not paused and ends at the event's length, a fade-out ends at the next update, and a
        /// released instance is destroyed once stopped. Returns false for a dead handle.
        /// </summary>
        private bool Refresh()
        {
            if (description == null) {
                return false;
            }
            StudioSystem system = description.system;
            if (state == PLAYBACK_STATE.PLAYING && !paused) {
                position += (int)(system.time - since);
            }
            since = system.time;
            if ((state == PLAYBACK_STATE.PLAYING && description.length > 0 && position >= description.length)
                || (state == PLAYBACK_STATE.STOPPING && system.frame != stopFrame)) {
                state = PLAYBACK_STATE.STOPPED;
                position = 0;
            }
            if (released && state == PLAYBACK_STATE.STOPPED) {
                description = null;
            }
            return description != null;
        }

        public bool isValid()
        {
            return Refresh();
        }

        public IntPtr getRaw()
        {
            return raw;
        }

        public void Reset()
        {
            description = null;
            raw = IntPtr.Zero;
        }

        public RESULT start()
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (state != PLAYBACK_STATE.STOPPED) {
                position = 0;
            }
            state = PLAYBACK_STATE.PLAYING;
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (mode == STOP_MODE.IMMEDIATE) {
                state = PLAYBACK_STATE.STOPPED;
                position = 0;
            }
            else if (state == PLAYBACK_STATE.PLAYING) {
                state = PLAYBACK_STATE.STOPPING;
                stopFrame = description.system.frame;
            }
            return RESULT.OK;
        }

        public RESULT release()
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            released = true;
            return RESULT.OK;
        }

        public RESULT getPlaybackState(ref PLAYBACK_STATE state)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            state = this.state;
            return RESULT.OK;
        }

        public RESULT setPaused(bool paused)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            this.paused = paused;
            return RESULT.OK;
        }

        public RESULT setVolume(float volume)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            this.volume = volume;
            return RESULT.OK;
        }

        public RESULT getVolume(out float volume, out float finalVolume)
        {
            // The final volume equals the set one here; FMOD folds bus, snapshot and fade volumes
            // into it.
            volume = finalVolume = this.volume;
            return Refresh() ? RESULT.OK : RESULT.ERR_INVALID_HANDLE;
        }

        public RESULT set3DAttributes(_3D_ATTRIBUTES attributes)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            this.attributes = attributes;
            return RESULT.OK;
        }

        public RESULT setTimelinePosition(int position)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            this.position = position;
            return RESULT.OK;
        }

        public RESULT getTimelinePosition(out int position)
        {
            bool valid = Refresh();
            position = this.position;
            return valid ? RESULT.OK : RESULT.ERR_INVALID_HANDLE;
        }

        public RESULT setProperty(EVENT_PROPERTY index, float value)
        {
            // The property and value are ignored, unlike FMOD, where this overrides the instance's
            // minimum or maximum distance.
            return Refresh() ? RESULT.OK : RESULT.ERR_INVALID_HANDLE;
        }

        private int IndexOf(byte[] name)
        {
            string text = Encoding.UTF8.GetString(name);
            return Array.FindIndex(description.parameters, p => string.Equals(p, text, StringComparison.OrdinalIgnoreCase));
        }

        public RESULT getParameter(byte[] name, ref ParameterInstance parameter)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            int index = IndexOf(name);
            if (index < 0) {
                return RESULT.ERR_EVENT_NOTFOUND;
            }
            parameter = new ParameterInstance(this, index);
            return RESULT.OK;
        }

        public RESULT setParameterValue(byte[] name, float value)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            int index = IndexOf(name);
            return index < 0 ? RESULT.ERR_EVENT_NOTFOUND : setParameterValueByIndex(index, value);
        }

        public RESULT getParameterValue(byte[] name, out float value, out float finalValue)
        {
            value = finalValue = 0;
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            int index = IndexOf(name);
            return index < 0 ? RESULT.ERR_EVENT_NOTFOUND : getParameterValueByIndex(index, out value, out finalValue);
        }

        public RESULT setParameterValueByIndex(int index, float value)
        {
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (index < 0 || index >= values.Length) {
                return RESULT.ERR_INVALID_PARAM;
            }
            // The value is stored as given; FMOD clamps a parameter value to the range the bank
            // defines for it.
            values[index] = value;
            return RESULT.OK;
        }

        public RESULT getParameterValueByIndex(int index, out float value, out float finalValue)
        {
            value = finalValue = 0;
            if (!Refresh()) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (index < 0 || index >= values.Length) {
                return RESULT.ERR_INVALID_PARAM;
            }
            // The final value repeats the set value; in FMOD it also includes automation and
            // modulation.
            value = finalValue = values[index];
            return RESULT.OK;
        }
    }

    public class ParameterInstance
    {
        private EventInstance instance;
        private readonly int index;

        public ParameterInstance()
        {
        }

        internal ParameterInstance(EventInstance instance, int index)
        {
            this.instance = instance;
            this.index = index;
        }

        public void Reset()
        {
            instance = null;
        }

        public RESULT setValue(float value)
        {
            return instance == null ? RESULT.ERR_INVALID_HANDLE : instance.setParameterValueByIndex(index, value);
        }

        public RESULT getDescriptionNoAlloc(ref PARAMETER_DESCRIPTION_NOALLOC description)
        {
            if (instance == null) {
                return RESULT.ERR_INVALID_HANDLE;
            }
            // Only the index is filled in; FMOD also gives the parameter's name, range and default
            // value.
            description.index = index;
            return RESULT.OK;
        }
    }
}
