using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Animation;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// The objects of lab at work: the monster grabs and eats its humans and grows; the scientist
    /// flees and the armed guard shoots. Each test loads lab afresh.
    /// </summary>
    [Collection("Game thread")]
    public class GameplayTests : IClassFixture<EngineFixture>
    {
        readonly EngineFixture game;

        public GameplayTests(EngineFixture game) => this.game = game;

        static object Get(object obj, string name)
        {
            for (var t = obj.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) is { } f)
                    return f.GetValue(obj);
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        static GameWorld World(EngineSystem e) => e.CurrentSystem as GameWorld;

        static Human Human(EngineSystem e, string name) => (Human)World(e).Level.FindObject(name);

        static Gameplay.Objects.Monster Player(EngineSystem e) => World(e).Level.Players.Player;

        static HumanController.BehaviorMode Mode(Human human) => (HumanController.BehaviorMode)Get(Get(human, "aiController"), "mode");

        /// <summary>Where the human is drawn: its standing body, or a part of its corpse not yet eaten.</summary>
        static Vector2 Target(Human human)
        {
            if (human.IsPlatformerPhysics)
                return human.GetTargetBody().center.displayPosition;
            var corpse = human._Character_Corpse;
            var part = corpse.BodyUpper.IsActive ? corpse.BodyUpper : corpse.BodyLower.IsActive ? corpse.BodyLower : corpse.BodyMiddle;
            return part.center.displayPosition;
        }

        /// <summary>
        /// Moves the pointer, as SDL reports it to MonoGame's Mouse, so that the game (which in its
        /// captured mode adds each frame's offset from the window centre and puts the pointer back)
        /// points at the world position.
        /// </summary>
        static void PointAt(EngineSystem e, Vector2 world)
        {
            var window = e.Window.ClientBounds;
            float halfHeight = e.PixelHeight >> 1, scale = 2f / window.Height;
            var offset = ((world - World(e).Camera.CenterPosition) / halfHeight - e.Input.NormalizedMousePosition) / scale;
            // The pointer has just been put back at the centre: what Mouse reads there is the
            // centre plus the window's offset as SDL sees it.
            var centre = Mouse.GetState();
            Mouse.SetPosition(window.Width - centre.X + (int)MathF.Round(offset.X), window.Height - centre.Y + (int)MathF.Round(offset.Y));
        }

        void LoadLab()
        {
            var old = game.Do(World);
            game.Do(e => e.LoadLevel("lab"));
            Assert.True(game.WaitUntil(e => World(e) != null && World(e) != old && !e.IsNewGameModeScheduled, 60000));
        }

        /// <summary>
        /// With move on M and grab on G (the defaults are mouse buttons), holds the given keys
        /// while the mouse points at the human, until the condition holds or the time is up.
        /// </summary>
        bool Chase(string human, Keys[] keys, Func<EngineSystem, bool> until, int milliseconds)
        {
            var (move, grab) = game.Do(e => (e.Settings.controlsKbMonsterMove.Value, e.Settings.controlsKbMonsterGrabTentacle.Value));
            game.Do(e =>
            {
                e.Settings.controlsKbMonsterMove.Value = new KeyCombinationValue(GameKeyCode.M);
                e.Settings.controlsKbMonsterGrabTentacle.Value = new KeyCombinationValue(GameKeyCode.G);
                e.Settings.Apply();
            });
            try
            {
                foreach (var key in keys)
                    game.Hold(key, true);
                return game.WaitUntil(e => { PointAt(e, Target(Human(e, human))); return until(e); }, milliseconds);
            }
            finally
            {
                foreach (var key in keys)
                    game.Hold(key, false);
                game.Do(e => { e.Settings.controlsKbMonsterMove.Value = move; e.Settings.controlsKbMonsterGrabTentacle.Value = grab; e.Settings.Apply(); });
            }
        }

        [Fact]
        public void Monster_GrabsTheHumanTheMousePointsAt_WhileTheGrabKeyIsHeld()
        {
            LoadLab();
            Assert.False(game.Do(e => Player(e).ClassSkills.GrabSkill.IsHoldingAnObject));
            Assert.True(Chase("scientist", new[] { Keys.G }, e => Player(e).ClassSkills.GrabSkill.IsHoldingAnObject, 20000));
            // The grab knocks the scientist down: he goes over to his corpse's bodies.
            Assert.True(game.WaitUntil(e => !Human(e, "scientist").IsPlatformerPhysics, 10000));
        }

        [Fact]
        public void Monster_EatsBothHumans_AndGrowsANode()
        {
            LoadLab();
            // lab's monster starts at 3 of its class's 5 nodes.
            int nodes = game.Do(e => Player(e).allNodes.Count);
            Assert.True(nodes < game.Do(e => Player(e).SkillLevels.GetMaxUnlockedAmountOfNodes()));
            game.Do(e => e.firstHumanEaten = false);
            // The guard's shots kill the monster on its way on some runs: it is kept invulnerable, as while squeezing.
            Assert.True(Chase("scientist", new[] { Keys.G, Keys.M }, e => { Player(e).SetInvulnerable(); return e.firstHumanEaten; }, 30000));
            Assert.Equal(1, game.Do(e => Player(e).manager.foodCollected));
            // Food is spent in pairs: the second human grows the monster by a node. His shots may
            // cost it nodes on the way, so the growth is seen from one frame to the next.
            int last = nodes;
            Assert.True(Chase("guard", new[] { Keys.G, Keys.M }, e =>
            {
                Player(e).SetInvulnerable();
                int count = Player(e).allNodes.Count;
                bool grew = Player(e).manager.foodCollected == 0 && count > last;
                last = count;
                return grew;
            }, 60000));
        }

        [Fact]
        public void Monster_AskedToShedMoreNodesThanItHas_KeepsItsLastNode()
        {
            LoadLab();
            // Grown to its class's 5 nodes, then back to the class's 3 with at least 5 to go, as a
            // script may ask: every node but one goes.
            Assert.Equal(5, game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); Player(e).ChangeSizeToClass(MonsterClass.INFILTRATOR, PlayerManager.NodeResource.HIVE, 0, Gameplay.Objects.Monster.MonsterSizeChange.MAX_OUT); return Player(e).allNodes.Count; }));
            Assert.Equal(-4, game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); return Player(e).ChangeSizeToClass(MonsterClass.INFILTRATOR, PlayerManager.NodeResource.HIVE, 5); }));
            Assert.Single(game.Do(e => Player(e).allNodes));
        }

        [Fact]
        public void Monster_LosingItsCloakWhileCloaked_IsSeenAgain()
        {
            LoadLab();
            // Once it rests on the floor, away from its fall's hurt, which uncloaks it anyway.
            Assert.True(game.WaitUntil(e => World(e).SecondsSinceStart > 3 && Player(e).allNodes.Exists(n => n.IsTouchingWalls), 20000));
            double start = game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                var skills = Player(e).SkillLevels;
                skills.SetSkillLevel(SkillUpgradeType.INFILTRATOR_DEFENSIVE, 1);
                skills.charge = 100;
                Player(e).ClassSkills.GetSkillByType<Gameplay.Objects.Monster.LightBendingSkill>(SkillUpgradeType.INFILTRATOR_DEFENSIVE).Update(null, true, false);
                // The upgrade is gone, as after a level reset, while the cloak is on.
                skills.SetSkillLevel(SkillUpgradeType.INFILTRATOR_DEFENSIVE, 0);
                return e.time;
            });
            Assert.True(game.WaitUntil(e => e.time > start + 1, 10000));
            Assert.False(game.Do(e => Player(e).IsInvisible));
        }

        [Fact]
        public void DelayChooseClosestPlayer_WhenItFires_ChoosesTheOtherMonster()
        {
            LoadLab();
            var (other, chosen) = game.Do(e =>
            {
                World(e).Physics.SynchronizeWithMainThread();
                var players = World(e).Level.Players;
                var other = players.SpawnMonster(3, Player(e).CurrentPosition, false);
                players.DelayChooseClosestPlayer();
                var timeout = (Common.Timeout<Gameplay.Objects.Monster>)Get(players, "nextPlayerTimeout");
                timeout.FastForward();
                timeout.Update();
                return (other, players.Player);
            });
            Assert.Same(other, chosen);
        }

        [Fact]
        public void Scientist_SeesTheMonster_Panics_AndRunsAway()
        {
            LoadLab();
            var (start, monster) = game.Do(e => (Human(e, "scientist").GetTargetBody().center.displayPosition.X, Player(e).CurrentPosition.X));
            Assert.Equal(HumanController.BehaviorMode.NORMAL, game.Do(e => Mode(Human(e, "scientist"))));
            Assert.True(game.WaitUntil(e => Mode(Human(e, "scientist")) == HumanController.BehaviorMode.PANIC, 20000));
            // Away from the monster: he runs on the floor, which his edge probes see.
            Assert.True(game.WaitUntil(e => Human(e, "scientist").GetTargetBody().center.displayPosition.X - start > 64, 20000));
            Assert.True(monster < start);
        }

        [Fact]
        public void SmokePuffs_LetGoTogether_TurnBothWays()
        {
            LoadLab();
            // Sixteen still puffs at one spot, all let go unturned: each takes its own random
            // between the smoke's left and right turn, so some turn one way and some the other.
            var spot = game.Do(e => Player(e).CurrentPosition + new Vector2(0.5f, -40.25f));
            game.Do(e => { for (int i = 0; i < 16; i++) e.CurrentSystem.AllParticles.Smoke.AddParticle(spot, Vector2.Zero); });
            Assert.True(game.WaitUntil(e =>
            {
                var smoke = e.CurrentSystem.AllParticles.Smoke;
                bool left = false, right = false;
                for (int i = 0; i < smoke.UsedParticles; i++)
                    if (smoke.positions[i] == spot)
                    {
                        left |= smoke.directions[i].Y < 0;
                        right |= smoke.directions[i].Y > 0;
                    }
                return left && right;
            }, 10000));
        }

        [Fact]
        public void Guard_SeesTheMonster_AndFiresHisPistol()
        {
            LoadLab();
            Assert.True(game.WaitUntil(e => Mode(Human(e, "guard")) == HumanController.BehaviorMode.ARMED, 10000));
            // The monster comes toward him; a shot is a bullet, sparks and a casing from the gun.
            Assert.True(Chase("guard", new[] { Keys.M }, e => e.CurrentSystem.AllParticles.Bullets.UsedParticles > 0, 30000));
            Assert.True(game.Do(e => e.CurrentSystem.AllParticles.Casings.UsedParticles > 0));
            Assert.True(game.Do(e => (bool)Get(Get(Human(e, "guard"), "aiController"), "isAlarmed")));
        }

        /// <summary>Runs once inside the physics loop: sets the body static, then dynamic again.</summary>
        sealed class StaticThenDynamic : Constraint
        {
            readonly Body body;
            public StaticThenDynamic(PhysicsSystem physics, Body body) : base(physics) => this.body = body;
            public override void Update() { body.IsDynamic = false; body.IsDynamic = true; Deactivate(); }
            public override void DrawDebug(float updateLerp, PixelBatch batch) { }
        }

        [Fact]
        public void Body_SetStaticThenDynamicInsideThePhysicsLoop_StaysDynamic()
        {
            LoadLab();
            var body = game.Do(e => { World(e).Physics.SynchronizeWithMainThread(); var b = Human(e, "scientist").GetTargetBody(); new StaticThenDynamic(World(e).Physics, b); return b; });
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + 5;
            Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 30000));
            Assert.True(game.Do(e => body.IsDynamic));
        }

        [Fact]
        public void Animation_SetProgress_IsTheProgressReadBack_WhateverTheDuration()
        {
            // The turning and prop animations that take over a progress are not one second long.
            var node = new AnimationNode(null, Color.White, 0.5f);
            node.SetProgress(0.5);
            Assert.Equal(0.5f, node.GetProgress());
        }

        [Fact]
        public void FixedPoint64_ComparedWithAWholeNumber_ComparesTheValue()
        {
            var half = (FixedPoint64)0.5f;
            Assert.False(half > 5);
            Assert.True(half < 5);
        }

        [Fact]
        public void CameraSweep_ANotifyStepAfterAHuman_HoldsTheCameraOnHim()
        {
            LoadLab();
            var (target, human) = game.Do(e =>
            {
                var camera = World(e).Camera;
                var sweep = new CameraSweep(e).Start(camera).SweepTo(Human(e, "scientist"), 1).SweepNotify(new CameraSweepEvent(), 1);
                sweep.Sweep();
                sweep.FastForward();
                sweep.Update();
                return (sweep.GetTarget(camera, 1), Human(e, "scientist")._Followable_Position(1));
            });
            Assert.Equal(human, target);
        }

        [Fact]
        public void SmoothNode_StartedOn_StaysOn_UntilItGetsAnInput()
        {
            LoadLab();
            var smooth = game.Do(e => World(e).Circuit.Smooth(1f, 0.25f, 0.25f));
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + 30;
            Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 30000));
            Assert.Equal(1f, game.Do(e => smooth.Value));
        }
    }
}
