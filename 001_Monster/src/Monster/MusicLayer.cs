using System.Collections.Generic;
using Monster.Sounds;

namespace Monster
{
    /// <summary>
    /// One layer of MusicSystem: plays at most one music event and tells its listeners when the
    /// music changes or stops, so tracked parameters can be looked up again.
    /// </summary>
    public class MusicLayer
    {
        public delegate void MusicEvent(MusicLayer sender);

        public event MusicEvent OnMusicChange;
        public event MusicEvent OnMusicStop;

        public readonly int index;

        private readonly EngineSystem engine;
        /// <summary>
        /// Stopped music fades out when set (the background layer) and is cut at once otherwise.
        /// </summary>
        private readonly bool fadeOut;

        private SoundHandle music;

        public MusicLayer(EngineSystem engine, int index, bool fadeOut)
        {
            this.engine = engine;
            this.index = index;
            this.fadeOut = fadeOut;
        }

        public bool IsPlaying
        {
            get
            {
                Sound sound = music.Value;
                return sound != null && sound.IsPlaying();
            }
        }

        public bool IsPlayingList(List<SoundDescription> list)
        {
            return IsPlaying && list.Contains(music.Value.description);
        }

        /// <summary>
        /// The music already playing goes on untouched; a null description stops the layer.
        /// </summary>
        public void PlayMusic(SoundDescription description)
        {
            if (description == null)
            {
                StopMusic();
                return;
            }
            if (IsPlaying && music.Value.description == description)
                return;

            music.Value?.StopAndRelease();
            Sound sound = engine.SoundSystem.CreateSound(description, SOUND_OCCLUSION_MODE.DONT_OCCLUDE);
            // Music survives SoundSystem.ReleaseAllSounds between levels.
            sound.canAutoRelease = false;
            sound.Start();
            music = new SoundHandle(sound);
            OnMusicChange?.Invoke(this);
        }

        public void StopMusic()
        {
            Sound sound = music.Value;
            if (sound != null)
            {
                if (fadeOut)
                    sound.Stop();
                else
                    sound.StopNow();
                sound.Release();
            }
            music = SoundHandle.NULL;
            OnMusicStop?.Invoke(this);
        }

        /// <summary>
        /// Music that ended by itself is let go as if stopped.
        /// </summary>
        public void Update()
        {
            Sound sound = music.Value;
            if (sound != null && !sound.IsPlaying())
                StopMusic();
        }

        public void SetParameter(SoundPath path, float value)
        {
            music.Value?.SetParameter(path, value);
        }

        public void SetParameter(int parameterIndex, float value)
        {
            music.Value?.SetParameter(parameterIndex, value);
        }

        public int GetParameterIndex(SoundPath path)
        {
            Sound sound = music.Value;
            return sound != null ? sound.GetParameterIndex(path) : -1;
        }
    }
}
