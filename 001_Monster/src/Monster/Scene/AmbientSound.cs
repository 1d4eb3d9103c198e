/*
 * Holds the settings for one positioned ambient sound and turns them into a live sound instance.
 * Initialize stores the settings and then calls InitializeForLoad, which resolves the sound
 * description from soundPath alone, so soundPath must already be set before it runs. PlayAll
 * rebuilds the instance of every sound before starting any of them, and OnChamberDeactivate stops
 * and releases the current instance. The playing handle is the only state that changes after
 * setup.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.SaveState;
using Monster.Sounds;

namespace Monster.Scene
{
    public class AmbientSound : ISaveable
    {
        private GameSystem game;
        private SoundDescription soundDescription;
        private SoundHandle playingSound;

        private string soundPath;
        private Vector3 position;
        private float volume;
        private float occlusion;
        private float radius;
        private float minDistanceRatio;
        private int timeline;

        static readonly SoundPath occlusionParameter = new SoundPath("occlusion");


        public AmbientSound Initialize(GameSystem game, string soundPath, Vector3 position, float volume, float radius, float minDistanceRatio, float occlusion, int timeline)
        {
            this.position = position;
            this.soundPath = soundPath;
            this.volume = volume;
            this.radius = radius;
            this.minDistanceRatio = minDistanceRatio;
            this.occlusion = occlusion;
            this.timeline = timeline;

            InitializeForLoad(game);

            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            // The description is looked up under an "ambient_sounds/" prefix; if the lookup yields
            // null, PrepareEvents later stores a NULL handle and the sound is skipped without
            // error.
            soundDescription = game.SoundSystem.FindSoundDescription("ambient_sounds/" + soundPath);
        }

        /// <summary>
        /// Stops and releases any previous instance first, so calling this again replaces the sound
        /// instead of leaving an earlier one playing.
        /// </summary>
        private void PrepareEvents()
        {
            if (playingSound.Value != null)
            {
                playingSound.Value.StopAndRelease();
            }

            if (soundDescription != null)
            {
                Sound sound = game.SoundSystem.CreateSound(soundDescription, SOUND_OCCLUSION_MODE.DONT_OCCLUDE);
                sound.SetPosition3D(position);
                sound.SetParameter(occlusionParameter, occlusion);
                sound.Volume = volume;
                // The minimum distance is a fraction of the radius: radius 400 with ratio 0.25
                // gives 100 as minimum and 400 as maximum.
                sound.SetMinMaxDistance(minDistanceRatio * radius, radius);
                sound.SetTimelinePosition(timeline);

                playingSound = new SoundHandle(sound);
            }
            else
            {
                playingSound = SoundHandle.NULL;
            }
        }

        /// <summary>
        /// Two separate passes: every sound is created and configured first, then all non-null ones
        /// are started back to back.
        /// </summary>
        public static void PlayAll(SoundSystem soundSystem, List<AmbientSound> sounds)
        {
            int i = 0, count = sounds.Count; for (; i < count; i++)
            {
                sounds[i].PrepareEvents();
            }
            int j = 0, total = sounds.Count; for (; j < total; j++)
            {
                Sound sound = sounds[j].playingSound.Value;
                if (sound != null)
                {
                    sound.Start();
                }
            }
        }

        /// <summary>
        /// Does nothing when no instance exists, so repeated deactivation is harmless.
        /// </summary>
        public void OnChamberDeactivate()
        {
            Sound sound = playingSound.Value;
            if (sound != null)
            {
                sound.StopNow();
                sound.Release();
                // Clearing the handle keeps a later PrepareEvents or a second deactivate from
                // releasing the same sound again.
                playingSound = SoundHandle.NULL;
            }
        }

        /// <summary>
        /// Mirrors the private fields by name so the base SaveData and LoadData can copy them;
        /// every field uses PRE_INIT binding. The game reference and sound description are not
        /// among them, so they are obtained through InitializeForLoad instead.
        /// </summary>
        public class Data : DataModel<AmbientSound>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public Vector3 position;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)]
            public float volume;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
            public int timeline;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 11)]
            public float radius;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 12)]
            public float minDistanceRatio;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 13)]
            public string soundPath;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 14)]
            public float occlusion;

            public override void OnSave(DataInstances instances, AmbientSound sound)
            {
                SaveData(instances, sound);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, AmbientSound sound)
            {
                LoadData(instances, game, sound);
            }
        }
    }
}
