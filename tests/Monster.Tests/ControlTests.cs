using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// The monster takes control of a human of lab with its impersonation skill (lab sets it to 1):
    /// Tab sends an offshoot, the move key steers it to a human, it takes him over; then the human
    /// layout drives him by keyboard or gamepad, and Tab gives control back. Each test loads lab afresh.
    /// </summary>
    [Collection("Game thread")]
    public class ControlTests : IClassFixture<EngineFixture>
    {
        readonly EngineFixture game;

        public ControlTests(EngineFixture game) => this.game = game;

        static GameWorld World(EngineSystem e) => e.CurrentSystem as GameWorld;

        static PlayerManager Players(EngineSystem e) => World(e).Level.Players;

                static float X(Human human) => human.GetTargetBody().center.displayPosition.X;

        /// <summary>
        /// lab without its guard, whose shots would bring the offshoot down on its way (a hit ends a
        /// takeover, as the skill's code says): the offshoot takes the scientist.
        /// </summary>
        void LoadLabWithoutTheGuard()
        {
            var lab = JObject.Parse(File.ReadAllText("Content/Levels/lab.json"));
            var objects = (JArray)lab["layers"].First(l => (string)l["name"] == "Objects")["objects"];
            objects.Where(o => (string)o["name"] == "guard").ToList().ForEach(o => o.Remove());
            File.WriteAllText("Content/Levels/ControlTests_lab.json", lab.ToString());
            var old = game.Do(World);
            game.Do(e => e.LoadLevel("ControlTests_lab"));
            Assert.True(game.WaitUntil(e => World(e) != null && World(e) != old && !e.IsNewGameModeScheduled, 60000));
        }

        /// <summary>A key press: held until the game has run a few physics frames, then let go.</summary>
        void Press(Keys key)
        {
            game.Hold(key, true);
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + 4;
            game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 10000);
            game.Hold(key, false);
        }

        /// <summary>
        /// As a player does: once the monster rests against the floor (the skill needs a wall),
        /// Tab sends the offshoot and the move key (on M here; the default is a mouse button) steers
        /// it toward the pointer, to the first human on its way, until it has taken him over.
        /// </summary>
        Human TakeControl()
        {
            Assert.True(game.WaitUntil(e => !Players(e).Player.IsSqueezing && Players(e).Player.allNodes.Exists(n => n.IsTouchingWalls), 20000));
            Press(Keys.Tab);
            Assert.True(game.WaitUntil(e => Players(e).Impersonation.OccupiedBrain is Tadpole.TadpoleBrain, 5000));
            var move = game.Do(e => e.Settings.controlsKbMonsterMove.Value);
            game.Do(e => { e.Settings.controlsKbMonsterMove.Value = new KeyCombinationValue(GameKeyCode.M); e.Settings.Apply(); });
            game.Hold(Keys.M, true);
            try
            {
                Assert.True(game.WaitUntil(e => !(Players(e).Impersonation.OccupiedBrain is Tadpole.TadpoleBrain), 30000));
            }
            finally
            {
                game.Hold(Keys.M, false);
                game.Do(e => { e.Settings.controlsKbMonsterMove.Value = move; e.Settings.Apply(); });
            }
            return game.Do(e => Players(e).Impersonation.ImpersonatedObject as Human);
        }

        /// <summary>
        /// Tab again: the monster takes the human's place and has the controls back. A takeover
        /// can't be ended before its break time, so the player presses again until it is.
        /// </summary>
        void GiveBack()
        {
            for (int i = 0; i < 10; i++)
            {
                Press(Keys.Tab);
                if (game.WaitUntil(e => !Players(e).Impersonation.IsImpersonating && e.PlayerControls.CurrentVariant == ControlsVariant.MONSTER, 2000))
                    return;
            }
            Assert.Fail("Control did not come back");
        }

        [Fact]
        public void Monster_TakesControlOfAHuman_ByItsSkill_AndGetsItBack()
        {
            LoadLabWithoutTheGuard();
            Assert.Equal(1, game.Do(e => Players(e).Player.SkillLevels.GetSkillLevel(SkillUpgradeType.IMPERSONATION)));
            var human = TakeControl();
            Assert.NotNull(human);
            Assert.True(game.WaitUntil(e => human._HasBrain_Brain.IsBeingImpersonated && e.PlayerControls.CurrentVariant == ControlsVariant.IMPERSONATION, 5000));
            Assert.True(game.Do(e => e.PlayerControls.Player == e.PlayerControls.human));
            GiveBack();
            Assert.False(game.Do(e => human._HasBrain_Brain.IsBeingImpersonated));
        }

        [Fact]
        public void Keyboard_DrivesTheHuman()
        {
            LoadLabWithoutTheGuard();
            var human = TakeControl();
            float start = game.Do(e => X(human));
            game.Hold(Keys.A, true);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.x < 0 && X(human) < start - 16, 10000), $"{start} -> {game.Do(e => X(human))}");
            }
            finally { game.Hold(Keys.A, false); }
            GiveBack();
        }

        [Fact]
        public void Gamepad_DrivesTheHuman()
        {
            LoadLabWithoutTheGuard();
            var human = TakeControl();
            using var pad = new VirtualPad(game);
            Assert.True(game.WaitUntil(e => e.Input.ConnectedGamepads == 1, 5000));
            float start = game.Do(e => X(human));
            pad.Axis(VirtualPad.LeftX, -1);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.x < 0 && X(human) < start - 16, 10000), $"{start} -> {game.Do(e => X(human))}");
            }
            finally { pad.Axis(VirtualPad.LeftX, 0); }
            Assert.Equal(InputType.GAMEPAD, game.Do(e => e.Input.UsedInputType));

            // Y gives the monster its controls back.
            pad.Button(VirtualPad.Y, true);
            try
            {
                Assert.True(game.WaitUntil(e => !Players(e).Impersonation.IsImpersonating && e.PlayerControls.CurrentVariant == ControlsVariant.MONSTER, 20000));
            }
            finally { pad.Button(VirtualPad.Y, false); }
        }
    }
}
