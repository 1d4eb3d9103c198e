using Microsoft.Xna.Framework;
using Monster.Gameplay;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// Levels/object_types.json (test data, copied to Content/Levels of the test output): each object
    /// type that no shipped level places, once, in lab's chamber widened. The game starts in it as
    /// with LEVEL; any throw while it loads, updates or draws ends the game and fails the test.
    /// </summary>
    [Collection("Game thread")]
    public class ObjectTypesTests : IClassFixture<ObjectTypesTests.Level>
    {
        public class Level : EngineFixture
        {
            protected override string[] Args => new[] { "LEVEL", "object_types" };
        }

        readonly EngineFixture game;

        public ObjectTypesTests(Level game) => this.game = game;

        static GameWorld World(EngineSystem e) => (GameWorld)e.CurrentSystem;

        [Fact]
        public void EveryObjectType_Loads_AndRuns_AsTheMonsterPassesIt()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            // The monster goes along the floor, a second of game time every 160 px, so each object
            // is on screen and near it for a while.
            for (int x = 160; x < 1536; x += 160)
            {
                double start = game.Do(e => World(e).SecondsSinceStart);
                game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); World(e).Level.Players.Player.Unsqueeze(new Vector2(x, 330)); });
                Assert.True(game.WaitUntil(e => World(e).SecondsSinceStart > start + 1, 20000));
            }
        }
    }
}
