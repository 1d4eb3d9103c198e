using System;
using Microsoft.Xna.Framework.Input;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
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

        static Human Guard(EngineSystem e) => (Human)World(e).Level.FindObject("guard");

        static float X(Human human) => human.GetTargetBody().center.displayPosition.X;

        void LoadLab()
        {
            var old = game.Do(World);
            game.Do(e => e.LoadLevel("lab"));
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

        /// <summary>Tab again: the monster takes the human's place and has the controls back.</summary>
        void GiveBack()
        {
            Press(Keys.Tab);
            Assert.True(game.WaitUntil(e => !Players(e).Impersonation.IsImpersonating && e.PlayerControls.CurrentVariant == ControlsVariant.MONSTER, 20000));
        }

        /// <summary>The scientist stands nearer; one taken over and given back is gone, and the guard is next.</summary>
        Human TakeControlOfTheGuard()
        {
            for (int i = 0; i < 3; i++)
            {
                var human = TakeControl();
                if (human != null && human == game.Do(Guard))
                    return human;
                if (game.Do(e => Players(e).Impersonation.IsImpersonating))
                    GiveBack();
            }
            throw new Exception("The guard was not taken over");
        }

        [Fact]
        public void Monster_TakesControlOfAHuman_ByItsSkill_AndGetsItBack()
        {
            LoadLab();
            Assert.Equal(1, game.Do(e => Players(e).Player.SkillLevels.GetSkillLevel(SkillUpgradeType.IMPERSONATION)));
            var human = TakeControl();
            Assert.NotNull(human);
            Assert.True(game.Do(e => human._HasBrain_Brain.IsBeingImpersonated && e.PlayerControls.CurrentVariant == ControlsVariant.IMPERSONATION));
            Assert.True(game.Do(e => e.PlayerControls.Player == e.PlayerControls.human));
            GiveBack();
            Assert.False(game.Do(e => human._HasBrain_Brain.IsBeingImpersonated));
        }

        [Fact]
        public void Keyboard_DrivesTheGuard_MovesAndShoots()
        {
            LoadLab();
            var guard = TakeControlOfTheGuard();
            float start = game.Do(e => X(guard));
            game.Hold(Keys.A, true);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.x < 0 && X(guard) < start - 16, 10000), $"{start} -> {game.Do(e => X(guard))}");
            }
            finally { game.Hold(Keys.A, false); }

            // His own shots only: the bullets of before have gone.
            Assert.True(game.WaitUntil(e => e.CurrentSystem.AllParticles.Bullets.UsedParticles == 0, 20000));
            var offensive = game.Do(e => e.Settings.controlsKbHumanOffensive.Value);
            game.Do(e => { e.Settings.controlsKbHumanOffensive.Value = new KeyCombinationValue(GameKeyCode.K); e.Settings.Apply(); });
            game.Hold(Keys.K, true);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.offensiveAction && e.CurrentSystem.AllParticles.Bullets.UsedParticles > 0, 10000));
            }
            finally
            {
                game.Hold(Keys.K, false);
                game.Do(e => { e.Settings.controlsKbHumanOffensive.Value = offensive; e.Settings.Apply(); });
            }
            GiveBack();
        }

        [Fact]
        public void Gamepad_DrivesTheGuard_MovesAndShoots()
        {
            LoadLab();
            var guard = TakeControlOfTheGuard();
            using var pad = new VirtualPad(game);
            Assert.True(game.WaitUntil(e => e.Input.ConnectedGamepads == 1, 5000));
            float start = game.Do(e => X(guard));
            pad.Axis(VirtualPad.LeftX, -1);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.x < 0 && X(guard) < start - 16, 10000), $"{start} -> {game.Do(e => X(guard))}");
            }
            finally { pad.Axis(VirtualPad.LeftX, 0); }
            Assert.Equal(InputType.GAMEPAD, game.Do(e => e.Input.UsedInputType));

            Assert.True(game.WaitUntil(e => e.CurrentSystem.AllParticles.Bullets.UsedParticles == 0, 20000));
            pad.Axis(VirtualPad.RightTrigger, 1);
            try
            {
                Assert.True(game.WaitUntil(e => e.PlayerControls.offensiveAction && e.CurrentSystem.AllParticles.Bullets.UsedParticles > 0, 10000));
            }
            finally { pad.Axis(VirtualPad.RightTrigger, -1); }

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
