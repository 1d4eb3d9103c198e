using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// The level "overworld" from its file: the water, fog and parallax layers are built, and its
    /// turret acts on its own.
    /// </summary>
    [Collection("Game thread")]
    public class SceneTests : IClassFixture<SceneTests.Overworld>
    {
        public class Overworld : EngineFixture
        {
            protected override string[] Args => new[] { "LEVEL", "overworld" };
        }

        readonly EngineFixture game;

        public SceneTests(Overworld game)
        {
            this.game = game;
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            Assert.True(game.WaitUntil(e => !Player(e).IsSqueezing, 10000));
        }

        static object Get(object obj, string name) => obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        static GameWorld World(EngineSystem e) => (GameWorld)e.CurrentSystem;

        static Gameplay.Objects.Monster Player(EngineSystem e) => World(e).Level.Players.Player;

        /// <summary>Puts the player's monster at the position, once the physics worker has handed its bodies back.</summary>
        void MoveMonster(Vector2 position) => game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); Player(e).Unsqueeze(position); });

        [Fact]
        public void Overworld_BuildsItsWaterFogAndParallax_AndTheMonsterInThePoolIsUnderwater()
        {
            // overworld.json: the pool at 384,288 (96 x 64; its box reaches 32 px above the surface),
            // a fog and a sky parallax in its one chamber.
            var pool = game.Do(e => World(e).Level.water.Single().AABB);
            Assert.Equal((384f, 256f, 480f, 352f), (pool.minX, pool.minY, pool.maxX, pool.maxY));
            var chamber = game.Do(e => World(e).Level.chambers.Single());
            Assert.Single(game.Do(e => chamber.backgroundParallax));
            Assert.Single(game.Do(e => (IList)Get(chamber.systemsMap.Values.OfType<FogSystem>().Single(), "entities")));

            MoveMonster(new Vector2(432, 330));
            Assert.True(game.WaitUntil(e => Player(e).UnderwaterCount > Player(e).NodeCount / 2, 10000));
        }

        [Fact]
        public void Turret_SweepsOnItsOwn_AndFiresAtTheMonsterInSight()
        {
            Turret Turret(EngineSystem e) => (Turret)World(e).Level.FindObject("turret");
            // The monster out of its sight (below the shelf that walls the turret in): it sweeps its arc.
            MoveMonster(new Vector2(96, 330));
            var aim = game.Do(e => (Vector2)Get(Turret(e), "aim"));
            Assert.True(game.WaitUntil(e => Vector2.Distance((Vector2)Get(Turret(e), "aim"), aim) > 0.2f && !Turret(e).IsEnemyDetected, 10000));

            // On the shelf under it: the turret fires and its bullets hurt the monster.
            MoveMonster(new Vector2(560, 112));
            Assert.True(game.WaitUntil(e => Turret(e).IsEnemyDetected && Player(e).IsHurt, 10000));
            MoveMonster(new Vector2(96, 330));
        }
    }
}
