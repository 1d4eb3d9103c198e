/*
 * Routes music playback to a fixed array of layers chosen by MusicLayerType, and keeps a registry
 * of named sound parameters whose values are pushed to each layer. A caller registers a parameter
 * once with TrackParameter, keeps the returned slot index, and later writes values through
 * SetParameter, which forwards the value to each layer that resolved the parameter. Each layer
 * reports back through its OnMusicChange and OnMusicStop events. On those events the system
 * re-resolves or clears that layer's parameter index and reapplies the stored value. Update
 * forwards to each layer's Update.
 */
using System.Collections.Generic;
using Monster.Sounds;

namespace Monster
{
    public class MusicSystem
    {
        /// <summary>
        /// One tracked parameter: its path, the last value set, and for each layer the index that
        /// layer returned for the path. An index of -1 means the layer currently has no usable
        /// index, and UpdateParameter skips it.
        /// </summary>
        private class ParameterIndices
        {
            public readonly SoundPath path;
            public int[] indices = new int[MusicSystem.maxLayers];
            public float value;

            public ParameterIndices(SoundPath path)
            {
                this.path = path;
            }
        }

        private const int maxLayers = 2; // Needs updating if number of layers is to change

        private readonly EngineSystem engine;
        /// <summary>
        /// Maps a parameter path to its slot in trackedParameters; the slot is the index handed out
        /// by TrackParameter and stays fixed because entries are only ever appended.
        /// </summary>
        private readonly Dictionary<SoundPath, int> indices = new Dictionary<SoundPath, int>();

        private readonly List<ParameterIndices> trackedParameters = new List<ParameterIndices>(16);

        /// <summary>
        /// Indexed by the integer value of MusicLayerType; the public methods ignore values outside
        /// 0 to maxLayers - 1.
        /// </summary>
        public readonly MusicLayer[] musicLayers = new MusicLayer[maxLayers];

        public bool IsPlaying()
        {
            for (int i = 0; i < maxLayers; i++)
            {
                if (musicLayers[i].IsPlaying)
                    return true;
            }
            return false;
        }

        public bool IsPlayingList(MusicLayerType layerType, List<SoundDescription> music)
        {
            int layerIndex = (int)layerType;
            if (layerIndex < 0 || layerIndex >= musicLayers.Length)
                return false;

            return musicLayers[layerIndex].IsPlayingList(music);
        }

        public bool IsPlaying(MusicLayerType layerType)
        {
            int layerIndex = (int)layerType;
            if (layerIndex < 0 || layerIndex >= musicLayers.Length)
                return false;

            return musicLayers[layerIndex].IsPlaying;
        }
        
        public MusicSystem(EngineSystem engine)
        {
            this.engine = engine;

            for (int i = 0; i < musicLayers.Length; i++)
            {
                // Each layer receives its own position so its events can be mapped back to the
                // matching column of every ParameterIndices.indices array; only layer 0 gets true
                // as the third argument.
                MusicLayer layer = new MusicLayer(engine, i, i == 0);
                layer.OnMusicChange += OnMusicChange;
                layer.OnMusicStop += OnMusicStop;
                musicLayers[i] = layer;
            }
        }

        private void OnMusicStop(MusicLayer sender)
        {
            // Marks this layer's column as -1 in every tracked parameter so later SetParameter
            // calls skip the stopped layer.
            for (int i = 0, len = trackedParameters.Count; i < len; i++)
                trackedParameters[i].indices[sender.index] = -1;
        }

        private void OnMusicChange(MusicLayer sender)
        {
            for (int i = 0, len = trackedParameters.Count; i < len; i++)
            {
                ParameterIndices parameter = trackedParameters[i];
                // New music can expose different parameters, so the index is looked up again and
                // the remembered value is reapplied at once, keeping the layer in step with values
                // set before it started.
                int index = sender.GetParameterIndex(parameter.path);
                parameter.indices[sender.index] = index;
                sender.SetParameter(index, parameter.value);
            }
        }

        public void TrackParameter(SoundPath parameter, out int paramIndex)
        {
            ParameterIndices parameterIndices;
            // Repeated calls for the same path return the same slot; this second branch keeps the
            // stored per-layer indices and only resets the value to 0 before pushing it.
            if (!indices.TryGetValue(parameter, out paramIndex))
            {
                parameterIndices = new ParameterIndices(parameter){value = 0};
                for (int i = 0; i < musicLayers.Length; i++)
                    parameterIndices.indices[i] = musicLayers[i].GetParameterIndex(parameter);

                // The slot equals the list count before adding, e.g. with three parameters already
                // tracked the new one gets 3.
                paramIndex = trackedParameters.Count;
                trackedParameters.Add(parameterIndices);
                indices.Add(parameter, paramIndex);
            }
            else
            {
                parameterIndices = trackedParameters[paramIndex];
                parameterIndices.value = 0;
            }
            UpdateParameter(parameterIndices);
        }

        public void PlayRandom(MusicLayerType layer, EngineRandom random, SoundDescription[] soundDescriptions)
        {
            Play(layer, soundDescriptions.GetRandom(random));
        }

        public void Play(MusicLayerType layer, SoundDescription soundDescription)
        {
            int layerIndex = (int)layer;
            if (layerIndex < 0 || layerIndex >= musicLayers.Length)
                return;
            
            musicLayers[layerIndex].PlayMusic(soundDescription);
        }

        public void Play(MusicLayerType layer, string musicPath)
        {
            int layerIndex = (int)layer;
            if (layerIndex < 0 || layerIndex >= musicLayers.Length)
                return;

            // A null, empty or whitespace-only path stops the layer instead of looking up a sound
            // description.
            if (string.IsNullOrWhiteSpace(musicPath)) // Check if valid to keep the engine's API simple
                musicLayers[layerIndex].StopMusic();
            else
                musicLayers[layerIndex].PlayMusic(engine.SoundSystem.FindSoundDescription(musicPath));
        }

        public void Stop(MusicLayerType layer)
        {
            int layerIndex = (int)layer;
            if (layerIndex < 0 || layerIndex >= musicLayers.Length)
                return;

            musicLayers[layerIndex].StopMusic();
        }

        public void Stop()
        {
            for (int i = 0; i < maxLayers; i++)
                musicLayers[i].StopMusic();
        }

        public void SetParameter(int index, float value)
        {
            // An out-of-range slot is ignored rather than throwing, so an index that
            // TrackParameter never returned does nothing.
            if (index < 0 || index >= trackedParameters.Count)
                return;
            
            ParameterIndices parameter = trackedParameters[index];
            parameter.value = value;
            UpdateParameter(parameter);
        }

        public void Update()
        {
            for (int i = 0; i < musicLayers.Length; i++)
                musicLayers[i].Update();
        }

        private void UpdateParameter(ParameterIndices parameter)
        {
            for (int i = 0; i < musicLayers.Length; i++)
            {
                int index = parameter.indices[i];
                if (index != -1)
                    musicLayers[i].SetParameter(index, parameter.value);
            }
        }
    }
}
