using System.Diagnostics;
using System.Reflection;
using FMOD.Studio;
using Microsoft.Xna.Framework;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Sounds;
using Xunit;

namespace Monster.Tests
{
    /// <summary>Positioned sounds, the underwater snapshot and the music layers in the level lab, read back from the FMOD stand-in.</summary>
    [Collection("Game thread")]
    public class SoundTests : IClassFixture<SoundTests.Lab>
    {
        public class Lab : EngineFixture
        {
            protected override string[] Args => new[] { "LEVEL", "lab" };
        }

        readonly EngineFixture game;

        public SoundTests(Lab game)
        {
            this.game = game;
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
        }

        static object Get(object obj, string name) => obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        static GameWorld World(EngineSystem e) => (GameWorld)e.CurrentSystem;

        static Gameplay.Objects.Monster Player(EngineSystem e) => World(e).Level.Players.Player;

        /// <summary>The player's monster, once the physics worker has handed its bodies back, so they may be moved.</summary>
        static Gameplay.Objects.Monster Moved(EngineSystem e)
        {
            World(e).Physics.SynchronizeWithMainThread();
            return Player(e);
        }

        static PLAYBACK_STATE State(EventInstance instance)
        {
            var state = PLAYBACK_STATE.STOPPED;
            instance.getPlaybackState(ref state);
            return state;
        }

        static Sound Playing(EngineSystem e, MusicLayerType layer)
        {
            var music = ((SoundHandle)Get(e.Music.musicLayers[(int)layer], "music")).Value;
            return music != null && State(music.instance) == PLAYBACK_STATE.PLAYING ? music : null;
        }

        [Fact]
        public void MonsterVoice_FollowsTheMonster_AsItMoves()
        {
            var voice = game.Do(e =>
            {
                var source = (SoundSource)Get(Player(e), "vocalInstance");
                source.PlaySound(e.SoundSystem.FindSoundDescription("sounds/monster/tentacle_vortex"));
                return ((SoundHandle)Get(source, "realSound")).Value.instance;
            });
            bool Follows(EngineSystem e, float far)
            {
                var at = ((_3D_ATTRIBUTES)Get(voice, "attributes")).position;
                var monster = Player(e).CurrentPosition;
                return Vector2.Distance(new Vector2(at.x, at.y) * 16, monster) < 2 && monster.Y < far;
            }
            Assert.True(game.WaitUntil(e => Follows(e, float.MaxValue), 10000));
            float start = game.Do(e => Player(e).CurrentPosition.Y);
            // Lifted 150 px, as leaving a vent does; it falls back afterwards.
            game.Do(e => Moved(e).Unsqueeze(Player(e).CurrentPosition - new Vector2(0, 150)));
            Assert.True(game.WaitUntil(e => Follows(e, start - 50), 10000));
            Assert.Equal(PLAYBACK_STATE.PLAYING, game.Do(e => State(voice)));
        }

        [Fact]
        public void UnderwaterSnapshot_TurnsOn_WhenTheMonsterIsInWater_AndOffWhenItIsGone()
        {
            EventInstance Snapshot(EngineSystem e) => (EventInstance)Get(e.SoundSystem, "waterSnapshotInstance");
            // A 120 px pool around the monster, as the level's water layer makes one.
            game.Do(e => World(e).Level.water.Add(new Water().Initialize(World(e), Moved(e).CurrentPosition - new Vector2(60, 60), 120, 120, 0, 0, false, 1)));
            Assert.True(game.WaitUntil(e => State(Snapshot(e)) == PLAYBACK_STATE.PLAYING, 10000));
            // Out of the pool, on the floor 250 px to the right.
            game.Do(e => Moved(e).Unsqueeze(Player(e).CurrentPosition + new Vector2(250, -30)));
            Assert.True(game.WaitUntil(e => State(Snapshot(e)) == PLAYBACK_STATE.STOPPED, 10000));
        }

        [Fact]
        public void MusicLayers_FollowTheChambersMusicAndTheHostileAlert_AndSetMusicDebugShowsThem()
        {
            // The level's own chamber goes first: lab's has no music.
            Assert.True(game.WaitUntil(e => Get(World(e).MusicState, "currentChamber") != null, 10000));
            game.Do(e => World(e).MusicState.MusifyChamber(World(e).Level.chambers[0], new[] { "music/levels/lab" }, new[] { "music/action/action_01" }));
            Assert.True(game.WaitUntil(e => Playing(e, MusicLayerType.BACKGROUND)?.description.path == "music/levels/lab", 10000));
            var clock = Stopwatch.StartNew();
            game.Do(e => World(e).MusicState.hostileAlert.Set());
            Assert.True(game.WaitUntil(e => Playing(e, MusicLayerType.ACTION)?.GetParameter("hostile_alert") == 1 && Playing(e, MusicLayerType.BACKGROUND) == null, 10000));
            // music_interaction.json keeps the alert 5 s, then the background music comes back.
            Assert.True(game.WaitUntil(e => Playing(e, MusicLayerType.BACKGROUND)?.description.path == "music/levels/lab" && Playing(e, MusicLayerType.ACTION) == null, 30000));
            Assert.InRange(clock.ElapsedMilliseconds, 4900, 30000);

            game.Console("set_music_debug 1");
            try
            {
                // "Music state:" and one line for each of the eight values, 12 px apart from y = 2.
                Assert.True(game.WaitUntil(e => (int)Get(e, "debugInfoLastLine") == 2 + 9 * 12, 10000));
            }
            finally
            {
                game.Console("set_music_debug 0");
            }
        }
    }
}
