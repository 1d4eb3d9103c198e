using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Menu;
using Monster.SaveState;
using PlatformAPI;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// The second level, "overworld" (where the levels' ends lead): its switch drives its door
    /// through the level script's circuit, its checkpoint saves when the monster enters it, and
    /// its end, a goal that the checkpoint opens, goes on to the next level or back to the menu.
    /// </summary>
    [Collection("Game thread")]
    public class LevelFlowTests : IClassFixture<EngineFixture>
    {
        readonly EngineFixture game;

        public LevelFlowTests(EngineFixture game) => this.game = game;

        static GameWorld World(EngineSystem e) => e.CurrentSystem as GameWorld;

        static T Find<T>(EngineSystem e, string name) where T : class => World(e).Level.FindObject(name) as T;

        static Monster.Gameplay.Objects.Monster Player(EngineSystem e) => World(e).Level.Players.Player;

        GameWorld Load(string level)
        {
            var old = game.Do(World);
            game.Do(e => e.LoadLevel(level));
            Assert.True(game.WaitUntil(e => World(e) != null && World(e) != old && !e.IsNewGameModeScheduled, 60000));
            // The monster comes out squeezed at the start, and a squeezing monster can't interact.
            Assert.True(game.WaitUntil(e => !Player(e).IsSqueezing, 10000));
            return game.Do(World);
        }

        void Frames(int count)
        {
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + (ulong)count;
            Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 30000));
        }

        /// <summary>Presses the monster's interact key (bound to X for the press) for a few frames, as a player does.</summary>
        void Interact()
        {
            var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var interact = game.Do(e => e.Settings.controlsKbMonsterInteract.Value);
            game.Do(e => { e.Settings.controlsKbMonsterInteract.Value = new KeyCombinationValue(GameKeyCode.X); e.Settings.Apply(); });
            try { Frames(2); game.Do(e => keys.Add(Keys.X)); Frames(10); }
            finally { game.Do(e => { keys.Remove(Keys.X); e.Settings.controlsKbMonsterInteract.Value = interact; e.Settings.Apply(); }); }
        }

        /// <summary>
        /// Enters the checkpoint beside the monster's spawn; waits until the monster has come out
        /// again and the camera sweep to the goal it opens is over.
        /// </summary>
        void ActivateCheckpoint()
        {
            Interact();
            Assert.True(game.WaitUntil(e => Find<HivePlace>(e, "checkpoint").IsActivated, 10000));
            Assert.True(game.WaitUntil(e => !Player(e).IsSqueezing && !World(e).Camera.sweep.IsSweeping, 30000));
        }

        [Fact]
        public void Switch_OpensAndClosesTheDoor_ThroughTheLevelScriptsCircuit()
        {
            Load("overworld");
            Vector2 closed = game.Do(e => Find<Door>(e, "door").Bodies[0].center.Position);
            // The monster's grab hands the switch its pull each frame (Monster.GrabSkill InteractWithObject).
            void Pull(float down, bool on) => Assert.True(game.WaitUntil(e =>
            {
                var lever = Find<PowerSwitch>(e, "lever");
                lever._Interactive_OnContinueInteraction(Player(e).allNodes[0], null, new Vector2(0, down), out _);
                return lever.CircuitNode.IsOn == on;
            }, 10000));
            bool Settled(EngineSystem e, bool open) => Find<Door>(e, "door") is var door && door.CircuitNode.IsOn == open && !door.OperatingState.IsOn
                && Math.Abs(door.Bodies[0].center.Position.Y - (closed.Y - (open ? 64 : 0))) < 1;

            Pull(10, true);
            Assert.True(game.WaitUntil(e => Settled(e, true), 20000));
            Pull(-10, false);
            Assert.True(game.WaitUntil(e => Settled(e, false), 20000));
        }

        [Fact]
        public void Checkpoint_SavesWhenTheMonsterEntersIt()
        {
            Load("overworld");
            // A damaged checkpoint file first, so only a new save can make it readable.
            game.Do(e =>
            {
                using var context = e.platform.Storage.CreateWriteContext(StorageCategory.SAVEGAME, SaveFile.GetItemName(SaveStateType.CHECKPOINT, 0));
                context.GetStorageWriter(0).Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            });
            ActivateCheckpoint();
            Assert.True(game.WaitUntil(e => e.Save.CanSaveGame, 30000));
            var list = new SaveFileInfo[1];
            game.Do(e => e.Save.GetSaveFileList(SaveStateType.CHECKPOINT, list));
            Assert.Equal((SaveHeaderError.OK, "overworld"), (list[0].error, list[0].header.levelName));
        }

        [Fact]
        public void LastLevelsEnd_OpenedByTheCheckpoint_GoesBackToTheMenu()
        {
            Load("overworld");
            Assert.False(game.Do(e => Find<Goal>(e, "exit").IsOpened));
            ActivateCheckpoint();
            Assert.True(game.WaitUntil(e => Find<Goal>(e, "exit").IsOpened, 10000));
            // The goal swallows the monster 1.5 s after it has opened.
            Frames(120);
            game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); Player(e).Unsqueeze(Find<Goal>(e, "exit").Position - new Vector2(0, 12)); });
            Frames(10);
            Interact();
            Assert.True(game.Do(e => World(e).Level.IsCompleted && World(e).Level.IsBeaten));
            Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld, 30000));
        }

        [Fact]
        public void LabsEnd_GoesOnToTheNextLevel()
        {
            var world = Load("lab");
            Assert.True(game.Do(e => Find<Goal>(e, "exit").IsOpened));
            game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); Player(e).Unsqueeze(Find<Goal>(e, "exit").Position - new Vector2(0, 12)); });
            Frames(10);
            Interact();
            Assert.True(game.WaitUntil(e => World(e) is { } w && w != world && w.Level.Name == "overworld" && !e.IsNewGameModeScheduled, 30000));
            // The overworld state carries on which level was left and that it was beaten.
            Assert.Equal(("lab", (byte)1), game.Do(e => (World(e).Overworld.LastLevel, World(e).Overworld.IsLevelCompleted("lab"))));
        }
    }
}
