using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Physics.Bodies;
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
            for (int x = 160; x < 2176; x += 160)
            {
                double start = game.Do(e => World(e).SecondsSinceStart);
                game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); World(e).Level.Players.Player.Unsqueeze(new Vector2(x, 330)); });
                Assert.True(game.WaitUntil(e => World(e).SecondsSinceStart > start + 1, 20000));
            }
            // Each placed type's object system was built (a type the level skipped is not).
            var built = game.Do(e => World(e).Level.systemsMap.Keys.Select(k => k.type.Name).ToList());
            Assert.Empty(("StickyBomb SentryDrone SentrySeating Mech ScoutDrone NuclearCore NuclearCoreDispenser NuclearGenerator PowerNode " +
                "TooltipTrigger Jammer JammerReceiver Tree VerletLampStrip VerletObject DotMatrixDisplay InstakillGrid GrowingTentacle " +
                "TilemapMorph Portal UpgradeContainer Obstacle RivetObstacle ExitSign LevelSummary PlainDoor DestructibleProp MissileTank " +
                "GlassWall FloodGate LaserBeam LightningBolt SimplePlant RainSplashes BlockDoor C4 SequenceEntrance GenericInteraction " +
                "Turbine PalmScanner PalmReader").Split(' ').Except(built));
            Assert.IsType<Human>(game.Do(e => World(e).Level.FindObject("human_corpse")));
        }

        [Fact]
        public void NuclearGenerator_PlacedWithFuel_SwitchesOn()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            // Unpowered but fueled, as a level's InitState 0 and InitFuelState true: it needs no core.
            Assert.True(game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                using var generator = new NuclearGenerator().Initialize(World(e), null, new Vector2(1648, 352), 0, true);
                generator.Update();
                return ((NuclearGenerator.GeneratorState)generator.CircuitNode).IsSpinningUp;
            }));
        }

        [Fact]
        public void Tree_WithoutACrown_RunsInItsChamber()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                var settings = TreeSettings.defaultSettings;
                var tree = new Tree().Initialize(World(e), new Vector2(120, 352), new Vector2(120, 300), ref settings);
                tree.OnChamberActivate();
                tree.Update();
                tree.OnChamberDeactivate();
            });
        }

        static object Get(object obj, string name) =>
            obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);

        [Fact]
        public void VerletLampStrip_SwitchedOff_TurnsItsLampsOff()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            var lamps = game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                var strip = new VerletLampStrip().Initialize(World(e), true, new Vector2(240, 32), new Vector2(336, 32),
                    Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.White, Color.Orange);
                strip.CircuitNode.SetState(0);
                return (Lamp[])Get(strip, "lamps");
            });
            Assert.NotEmpty(lamps);
            Assert.All(lamps, lamp => Assert.False(lamp.CircuitNode.IsOn));
        }

        [Fact]
        public void Turbine_PlacedTallerThan32_HasItsKillerEdges32Apart()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            var (a, b) = game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                var turbine = new Turbine().Initialize(World(e), new Vector2(1632, 160), new Vector2(64, 48), new Vector2(1, 0), true);
                turbine.Update();
                return (((SegmentBody)Get(turbine, "killerBladeA")).center.Position, ((SegmentBody)Get(turbine, "killerBladeB")).center.Position);
            });
            Assert.Equal(32f, Vector2.Distance(a, b));
        }

        [Fact]
        public void PlainDoor_OpenedAndClosedAgain_IsAsBeforeItWasOpened()
        {
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            var door = game.Do(e => (PlainDoor)World(e).Level.FindObject("plain_door"));
            var wing = game.Do(e => (SinglePointBody[])Get(door, "closeDetectTriggers"));
            var closed = game.Do(e => wing.Select(body => body.collisionFlags).ToArray());
            // Fully open, through the middle band, then shut: a wall again, and no more an AI obscurer than before.
            game.Do(e => door.Open(null, 1f));
            Assert.True(game.WaitUntil(e => (wing[0].collisionFlags & CollisionMask.OBJECT) == 0, 10000));
            game.Do(e => door.Close(null, 1f, false));
            Assert.True(game.WaitUntil(e => door.CanInteract && (wing[0].collisionFlags & CollisionMask.OBJECT) != 0, 10000));
            Assert.Equal(closed, game.Do(e => wing.Select(body => body.collisionFlags).ToArray()));
        }
    }
}
