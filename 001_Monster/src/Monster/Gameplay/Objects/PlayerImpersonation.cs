/*
 * Lets the player steer another object's brain through a controller, then plays out how that
 * control ends. A tendril drawn by the bowel helper links the player to the host while control
 * lasts. Update and Draw switch on the private mode. After control ends, mode walks the morph
 * sequence (squeeze, animation, end) or the retract animation before returning to NORMAL. The
 * camera reads the Followable members, which return cached values once no brain is held. Callers
 * start with Impersonate, then call Update, DrawBackground and Draw each frame;
 * UltimateImpersonationMorph applies only while an ultimate impersonation holds a brain.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.HotReload;
using Monster.Postprocessing;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Objects
{
    public class PlayerImpersonation : DisposableResource
    {
        /// <summary>
        /// Tendril length limit while in NORMAL mode, scaled by the brain's RangeMultiplier. For
        /// example, a multiplier of 1.5 allows 1440 before EndImpersonation is called.
        /// </summary>
        private const float maxBowelLength = 960f;

        /// <summary>
        /// Nodes to regrow once the player is fully squeezed. Set from NodesWorth in
        /// MorphIntoVictim and zeroed after the regrow loop.
        /// </summary>
        private int morphNodeGrow = 0;
        /// <summary>
        /// Cached camera values. The Followable members keep returning these after the brain is
        /// cleared, so the camera keeps a position during the end animations.
        /// </summary>
        private Vector2 lastOffset = Vector2.Zero;
        private Vector2 lastFollowPosition = Vector2.Zero;
        private Vector2 lastChamberPosition = Vector2.Zero;
        
        private bool isUltimate;
        private bool canEndManually;
        /// <summary>
        /// Weak reference to the host object. It is reset to Handle.NULL whenever impersonation
        /// starts over or ends, so Value can be null.
        /// </summary>
        private Handle impersonatedObject = Handle.NULL;
        /// <summary>
        /// bowel.IsAnimating as it was at the end of the previous Update. If this was true and
        /// IsAnimating is now false, the tendril animation finished this frame.
        /// </summary>
        private bool oldIsAnimating;
        private bool isZombieImpersonation;

        public Brain OccupiedBrain { get; private set; }
        public Controller Controller { get; private set; }

        public bool IsUltimate => isUltimate;
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true while both a brain and a controller
        /// are held, or while any post-impersonation animation mode is still running.
        /// </summary>
        public bool IsImpersonating => OccupiedBrain != null && Controller != null || mode != Mode.NORMAL;
        /// <summary>
        /// False when the handle no longer yields an object.
        /// </summary>
        public bool IsDead => impersonatedObject.Value != null && impersonatedObject.Value._Hurtable_IsDead;

        public GameObject ImpersonatedObject => impersonatedObject.Value;

        readonly MonsterUtilityBowel bowel;
        public Monster.ControllerAim ControllerAim { get; private set; }

        readonly ImpersonationFeedback feedback;
        AABB lastAABB;
        Mode mode;

        readonly HotReloadMonoAsset<Effect> morph;
        readonly HotReloadMonoAsset<Texture2D> morphTexture;
        EffectParameter morphGraphicsParameter;
        EffectParameter morphTextureParameter;
        EffectParameter morphProgress;
        EffectParameter morphTime;

        /// <summary>
        /// 1.5 second timer started in MorphIntoVictim. MORPH_END cannot finish before it expires.
        /// </summary>
        readonly TimeTracker morphTimer;
        /// <summary>
        /// Half-second guard started by Impersonate. Manual ending is refused until it finishes.
        /// </summary>
        readonly TimeTracker impersonationBreakTime;

        readonly SoundDescription spawnSound;
        readonly SoundDescription ultimateSound;

        /// <summary>
        /// Screen anchor for the morph sprite and its particles. It comes from the chamber
        /// position, the ultimate target, or the player's position while in MORPH_END.
        /// </summary>
        Vector2 targetMorphPosition;

        enum Mode
        {
            NORMAL,
            MORPH_SQUEEZE,
            MORPH_ANIMATION,
            MORPH_END,
            RETRACT_ANIMATION,
            ULTIMATE_MORPH_ANIMATION
        }

        readonly GameSystem game;
        readonly PlayerManager manager;

        public PlayerImpersonation(GameSystem game, PlayerManager manager)
        {
            this.game = game;
            this.manager = manager;
            bowel = new MonsterUtilityBowel(game, game.Engine.Sprites["Monsters/monster_tendril"]);
            ControllerAim = new Monster.ControllerAim(game);
            feedback = new ImpersonationFeedback(game);

            // Created before InitMorphEffect because that method binds this target to the shader's
            // Texture parameter.
            morphEnemyGraphics = new RenderTarget2D(game.Engine.GraphicsDevice, 128, 128);
            morph = game.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Enemies/MonsterTransformation");
            InitMorphEffect(morph);

            morphTexture = game.Engine.HotReloadManager.LoadWatched<Texture2D>("Textures/Effects/Morph");
            InitMorphTexture(morphTexture);

            morphTimer = new TimeTracker(game.Engine, 1.5f);
            impersonationBreakTime = new TimeTracker(game.Engine, .5f);

            spawnSound = game.SoundSystem.FindSoundDescription("sounds/monster/impersonation_spawn");
            ultimateSound = game.SoundSystem.FindSoundDescription("sounds/monster/impersonation_ultimate_morph");
        }

        private void InitMorphTexture(HotReloadMonoAsset<Texture2D> morphTexture)
        {
            morphTextureParameter?.SetValue(morphTexture.Asset);
        }

        /// <summary>
        /// Looks up the shader parameters. When called from the constructor, the morphTexture field
        /// is still unassigned, so the if is skipped and InitMorphTexture binds the texture right
        /// after.
        /// </summary>
        private void InitMorphEffect(HotReloadMonoAsset<Effect> morph)
        {
            morphGraphicsParameter = morph.Asset.GetTextureParameter("Texture");
            morphTextureParameter = morph.Asset.GetTextureParameter("MorphTexture");
            

            morphProgress = morph.Asset.Parameters["Progress"];
            morphTime = morph.Asset.Parameters["Time"];
            if (morphTexture != null)
            {
                morphTextureParameter.SetValue(morphTexture.Asset);
            }

            morphGraphicsParameter.SetValue(morphEnemyGraphics);
        }



        protected override void DisposeManaged()
        {
            morphEnemyGraphics.Dispose();
            morph.Dispose();
            morphTexture.Dispose();
            feedback.Dispose();
        }

        /// <summary>
        /// Starts controlling a brain. An already held brain is ended directly, with no morph or
        /// retract. Otherwise the feedback and tendril are reset. Returns early, keeping the
        /// earlier state, when no custom brain is given and target lacks HAS_BRAIN.
        /// </summary>
        public void Impersonate(Controller controller, GameObject target = null, Brain customBrain = null, bool isZombie = false, bool isUltimate = false, bool canEndManually = true)
        {
            if (OccupiedBrain != null)
            {
                OccupiedBrain.EndImpersonation();
            }
            else
            {
                feedback.ResetDistance(10000f);
                bowel.ClearPoints();
            }

            if (customBrain == null && (target.interfaces & Interface.HAS_BRAIN) != Interface.HAS_BRAIN)
            {
                return;
            }

            impersonationBreakTime.Set();

            if (customBrain != null)
            {
                OccupiedBrain = customBrain;
                // With a custom brain, target is replaced by the brain's parent.
                target = customBrain.parent;
            }
            else
            {
                OccupiedBrain = target._HasBrain_Brain;
            }

            // Cleared before the brain is chosen. If target yields no brain, Controller stays
            // null, and IsImpersonating stays false in NORMAL.
            Controller = null;
            impersonatedObject = Handle.NULL;

            this.isZombieImpersonation = isZombie;
            this.isUltimate = isUltimate;
            this.canEndManually = canEndManually;

            // Seeds the cached camera values from the player, so the Followable members have
            // sensible values before the brain reports any.
            lastAABB = manager.Player.AABB;

            lastOffset = Vector2.Zero;
            lastFollowPosition = manager.Player.CurrentPosition;
            lastChamberPosition = manager.Player.CurrentPosition;

            oldIsAnimating = false;
            mode = Mode.NORMAL;

            if (isUltimate)
            {
                // The ultimate starts squeezing the player in place. ProcessUltimateMorphAnimation
                // later waits for SqueezingProgress to reach 0.
                manager.Player.SqueezeTo(manager.Player.CurrentPosition, speed: 1.4f);
            }

            if (OccupiedBrain != null)
            {
                manager.Player.ClassSkills.CurrentSkillProfile?.Reset();

                OccupiedBrain.StartImpersonation(controller, this);


                impersonatedObject = new Handle(target, 2u);

                Controller = controller;

                // Postprocessing feedback is on for a normal impersonation and off for an ultimate
                // one.
                feedback.Level = isUltimate ? 0 : 1;

                bowel.origin = manager.Player.CurrentPosition;
            }
        }

        /// <summary>
        /// Takes a snapshot of the victim and starts the ultimate morph at target. Does nothing
        /// without a held brain.
        /// </summary>
        public void UltimateImpersonationMorph(Vector2 target)
        {
            if (OccupiedBrain != null)
            {
                targetMorphPosition = target;
                GenerateVictimPicture();

                mode = Mode.ULTIMATE_MORPH_ANIMATION;

                game.SoundSystem.PlayOneShot(targetMorphPosition, volume: 1, sound: ultimateSound);
            }
        }

        /// <summary>
        /// Picks the next mode. It is MORPH_SQUEEZE if the player lives and the brain
        /// CanTransformInto. Otherwise it is RETRACT_ANIMATION, or NORMAL if the player is dead.
        /// Then it releases brain, host and controller. isUltimate is cleared even when no brain is
        /// held.
        /// </summary>
        public void EndImpersonation() 
        {
            if (OccupiedBrain != null)
            {
                Mode newMode;

                var player = manager.Player;

                // A player whose only remaining node is dead also counts as dead here.
                bool playerDead = player.IsDead() || (player.allNodes.Count == 1 && player.allNodes[0]._Hurtable_IsDead);

                if (isZombieImpersonation)
                {
                    // A zombie host takes 1000 IMPERSONATION damage before either branch runs.
                    impersonatedObject.Value._Hurtable_Hurt(HurtType.IMPERSONATION, player, 1000, Vector2.Zero, player.CurrentPosition, null);
                }

                if (!playerDead && OccupiedBrain.CanTransformInto)
                {
                    // corpse case: squeeze into the monster, then spawn nodes
                    MorphIntoVictim(manager.Player.CurrentPosition);
                    newMode = Mode.MORPH_SQUEEZE;
                }
                else
                {
                    impersonatedObject.Value?._Hurtable_Hurt(HurtType.IMPERSONATION_END, manager.Player, 1000, Vector2.Zero, manager.Player.CurrentPosition, null);
                    feedback.ResetDistance(10000f);

                    if (player.IsDead())
                    {
                        newMode = Mode.NORMAL;
                        bowel.ClearPoints();
                    }
                    else
                    {
                        // Monsterless brains skip the retract but still enter RETRACT_ANIMATION.
                        // That mode ends on the next falling edge of bowel.IsAnimating, or when
                        // the player dies.
                        if (!OccupiedBrain.Monsterless)
                        {
                            bowel.Retract();
                        }
                        newMode = Mode.RETRACT_ANIMATION;
                    }
                }

                // Must come after MorphIntoVictim, which still reads OccupiedBrain for NodesWorth,
                // the chamber position and DrawTransformation.
                OccupiedBrain.EndImpersonation();

                OccupiedBrain = null;

                impersonatedObject = Handle.NULL;
                Controller = null;

                mode = newMode;
                feedback.Level = 0;
            }

            isUltimate = false;
        }

        /// <summary>
        /// Renders the brain's transformation image into the 128 by 128 target. It passes (-64,
        /// -64), half the size negated, as the render position, then restores the default render
        /// target. Requires a held brain.
        /// </summary>
        public void GenerateVictimPicture()
        {
            var device = game.Engine.GraphicsDevice;
            var batches = game.Engine.Batches;

            // Flushes the batch state before the render target and render data are changed.
            batches.CleanUp();

            device.SetRenderTarget(morphEnemyGraphics);

            var position = new Point(-(morphEnemyGraphics.Width >> 1), -(morphEnemyGraphics.Height >> 1));

            batches.UpdateRenderData(position, 0, 0, new TimeSpan());
            batches.SetViewport(new Rectangle(0, 0, morphEnemyGraphics.Width, morphEnemyGraphics.Height));
            batches.UpdateRenderTargetMatrix();


            device.Clear(Color.Transparent);

            OccupiedBrain.DrawTransformation(batches);
            device.SetRenderTarget(null);
        }

        public void Update()
        {
            switch (mode) {
                case Mode.NORMAL:
                    {
                        ProcessNormalMode();
                        break;
                    }
                case Mode.MORPH_SQUEEZE:
                {
                    ProcessSqueezeMode();
                    break;
                }
                case Mode.MORPH_ANIMATION:
                {
                    ProcessTransformationAnimationMode();
                    break;
                }
                case Mode.MORPH_END:
                {
                    ProcessEndMode();
                    break;
                }
                case Mode.RETRACT_ANIMATION:
                    {
                        ProcessRetractAnimation();
                        break;
                    }
                case Mode.ULTIMATE_MORPH_ANIMATION:
                    {
                        ProcessUltimateMorphAnimation();
                        break;
                    }
            }
            
            // Recorded after the mode handler runs, so the next frame's handler compares against
            // this frame's value.
            oldIsAnimating = bowel.IsAnimating;
        }

        private void ProcessNormalMode()
        {
            if (OccupiedBrain != null)
            {
                var impersonatedObject = this.impersonatedObject.Value;

                // A manual end needs four things: the break timer done, canEndManually, the
                // controller's impersonation input set, and the brain's consent.
                bool tiredOfImpersonation = impersonationBreakTime.IsFinished && canEndManually && Controller.impersonation && OccupiedBrain.CanBreakImpersonation;
                bool monsterDied = impersonatedObject != null && impersonatedObject._Hurtable_IsDead || manager.Player == null || manager.Player.IsDead();

                if (tiredOfImpersonation || monsterDied)
                {
                    // Clears the input flag, so ending is only requested again once the flag is
                    // set again.
                    Controller.impersonation = false;

                    // Taken before EndImpersonation. It is used as the hurt source location.
                    var monsterPosition = manager.Player.CurrentPosition;

                    // The host died while the player is alive. A normal impersonation hurts one
                    // random player node by 10 and then ends. Zombie and ultimate
                    // impersonations end without that hurt.
                    if (impersonatedObject != null && impersonatedObject._Hurtable_IsDead && manager.Player != null && !manager.Player.IsDead())
                    {
                        if (!isZombieImpersonation && !isUltimate)
                        {
                            var node = manager.Player.allNodes.GetRandom(game.Random);

                            node?._Hurtable_Hurt(HurtType.IMPERSONATION, null, 10, Vector2.Zero, monsterPosition, null);
                            EndImpersonation();
                        }
                        else
                        {
                            EndImpersonation();
                        }
                    }
                    else
                    {
                        EndImpersonation();
                    }
                }
                else
                {
                    // Aim is computed around the host's position, not the player's.
                    ControllerAim.Update();

                    var impersonatedPosition = OccupiedBrain._Followable_Position(0);

                    ControllerAim.UpdateAim(impersonatedPosition, Controller.aimX, Controller.aimY, Controller.IsAimMode(ControllerAimMode.ATTACHED_AIM));

                    if (!OccupiedBrain.Monsterless && !isUltimate)
                    {
                        // The tendril is rebuilt each frame from the player to the brain's bowel
                        // anchor. Monsterless and ultimate impersonations have no tendril.
                        bowel.Update(manager.Player.CurrentPosition, OccupiedBrain.BowelPosition(0), true);

                        // With RangeMultiplier 1, a tendril longer than 960 ends the
                        // impersonation. The check is skipped when the brain overrides it or the
                        // player is dead.
                        if (!OccupiedBrain.OverrideDistanceConstraint && !manager.Player.IsDead() && bowel.TotalLength > maxBowelLength * OccupiedBrain.RangeMultiplier)
                        {
                            EndImpersonation();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Squeezes the player into the host at speed 30, stores the node reward and starts the
        /// morph timer. It then aims at the chamber position, kills the host with TRANSFORMATION
        /// damage, snapshots it and plays the spawn sound there.
        /// </summary>
        private void MorphIntoVictim(Vector2 monsterPosition)
        {
            manager.Player.SqueezeTo(monsterPosition, speed: 30);
            morphNodeGrow = OccupiedBrain.NodesWorth;

            morphTimer.Set();

            targetMorphPosition = OccupiedBrain._Followable_ChamberPosition;
            impersonatedObject.Value?._Hurtable_Hurt(HurtType.TRANSFORMATION, manager.Player, 1000, Vector2.Zero, monsterPosition, null);

            GenerateVictimPicture();

            game.SoundSystem.PlayOneShot(targetMorphPosition, volume: 1, sound: spawnSound);
        }

        private void ProcessSqueezeMode()
        {
            var player = manager.Player;

            // Grow nodes
            if (player.IsCompletelySqueezed)
            {
                // The cap is checked before every regrow. The loop runs morphNodeGrow times but
                // regrows only while NodeCount is below GetMaxUnlockedAmountOfNodes.
                for (int i = 0; i < morphNodeGrow; i++)
                {
                    if (player.NodeCount < player.SkillLevels.GetMaxUnlockedAmountOfNodes())
                    {
                        player.RegrowNode(PlayerManager.NodeResource.HIVE);
                    }
                }
                morphNodeGrow = 0;

                mode = Mode.MORPH_ANIMATION;

                bowel.TransformIntoVictim();
            }

            // Checked after the squeeze check, so a death overrides a switch to MORPH_ANIMATION
            // made this same frame.
            if (manager.Player.IsDead())
            {
                game.AllParticles.Gibs.Explode(targetMorphPosition, 60, 4.0f);
                mode = Mode.MORPH_END;
                bowel.ClearPoints();
            }
        }

        /// <summary>
        /// Leaves for MORPH_END right away for an ultimate. Otherwise it waits until the tendril's
        /// transform animation has just stopped, then unsqueezes the player at the morph point.
        /// </summary>
        private void ProcessTransformationAnimationMode()
        {
            if (isUltimate || (oldIsAnimating != bowel.IsAnimating && !bowel.IsAnimating))
            {
                manager.Player.Unsqueeze(targetMorphPosition, 0.5f);
                mode = Mode.MORPH_END;
            }

            if (manager.Player.IsDead())
            {
                game.AllParticles.Gibs.Explode(targetMorphPosition, 60, 4.0f);

                mode = Mode.MORPH_END;
                bowel.ClearPoints();
            }

            // One blood particle is emitted every frame in this mode, including the frame it ends.
            game.AllParticles.Blood.Explode(targetMorphPosition, 1, 1.2f);
        }

        private void ProcessRetractAnimation()
        {
            if (oldIsAnimating != bowel.IsAnimating && !bowel.IsAnimating)
                mode = Mode.NORMAL;
            if (manager.Player.IsDead())
            {
                mode = Mode.NORMAL;
                bowel.ClearPoints();
            }
        }

        /// <summary>
        /// Ends when the squeeze finishes, with a burst and the brain's completion call. Until then
        /// the shake grows as progress falls: progress 0.5 gives 4 + 0.5 * 8 = 8. Gibs spawn on
        /// even physics frames only.
        /// </summary>
        private void ProcessUltimateMorphAnimation()
        {
            var progress = manager.Player.SqueezingProgress;
            if (progress == 0)
            {
                mode = Mode.NORMAL;

                game.AllParticles.Blood.Explode(targetMorphPosition, 90, 1.2f);
                game.AllParticles.Gibs.Explode(targetMorphPosition, 10, 4.0f);

                OccupiedBrain?.CompleteUltimateImpersonation();
            }
            else
            {
                game.Camera.Shake(4.0f + (1 - progress) * 8, 0.2f);

                game.AllParticles.Blood.Explode(targetMorphPosition, 1, 2.0f);

                if ((game.Engine.CurrentPhysicsFrame & 1) == 0)
                {
                    game.AllParticles.Gibs.Explode(targetMorphPosition, 1, 5.0f + (1 - progress) * 8);
                }
            }

        }

        /// <summary>
        /// Returns to NORMAL only once the player stops squeezing and the 1.5 second morph timer is
        /// done. Particles keep spawning every frame until then.
        /// </summary>
        private void ProcessEndMode()
        {
            if (manager.Player.IsSqueezing == false && morphTimer.IsFinished)
            {
                mode = Mode.NORMAL;

                game.AllParticles.Gibs.Explode(targetMorphPosition, 100, 12.0f);
            }

            game.AllParticles.Blood.Explode(targetMorphPosition, 2, 6.0f);
            game.AllParticles.Gibs.Explode(targetMorphPosition, 1, 3.0f);
        }

        /// <summary>
        /// Camera target. During the ultimate it is the player. During retract it is the tendril's
        /// follow point plus the last aim offset. While a brain is held it is the brain position
        /// plus an aim offset. In other cases it is the cached value.
        /// </summary>
        public Vector2 Followable_Position(float lerp)
        {
            var controller = Controller;

            if (mode == Mode.ULTIMATE_MORPH_ANIMATION)
            {
                return manager.Player.CurrentPosition;
            }
            else if (mode == Mode.RETRACT_ANIMATION)
            {
                return bowel.FollowPoint + lastOffset;
            }
            else if (OccupiedBrain != null)
            {
                if (!controller.isDefaultAim)
                {
                    // The aim vector goes through Clamp(1) and is scaled by the brain's
                    // CameraOffset. Default aim gives no offset.
                    lastOffset = new Vector2(controller.aimX, controller.aimY).Clamp(1) * OccupiedBrain.CameraOffset;
                }
                else
                {
                    lastOffset = Vector2.Zero;
                }
                lastFollowPosition = OccupiedBrain._Followable_Position(lerp);
            }

            return lastFollowPosition + lastOffset;
        }

        public Vector2 Followable_Velocity => OccupiedBrain != null ? OccupiedBrain._Followable_Velocity : Vector2.Zero;

        /// <summary>
        /// Refreshes the cache from the brain when one is held, so the last chamber position
        /// outlives the impersonation.
        /// </summary>
        public Vector2 Followable_ChamberPosition
        {
            get
            {
                if (OccupiedBrain != null)
                {
                    lastChamberPosition = OccupiedBrain._Followable_ChamberPosition;
                }
                return lastChamberPosition;
            }
        }

        public AABB Followable_AABB
        {
            get
            {
                if (OccupiedBrain != null)
                {
                    lastAABB = OccupiedBrain._Followable_AABB;
                }
                return lastAABB;
            }
        }

        /// <summary>
        /// Draws the tendril and updates the feedback, then schedules the feedback effect on every
        /// call. Distance is the remaining tendril slack plus the straight gap. For example, 960 *
        /// 1 - 700 + 300 gives 560.
        /// </summary>
        public void DrawBackground(BatchManager batches)
        {
            if (isUltimate)
            {
                feedback.Level = 0;
            }
            else if (OccupiedBrain != null)
            {
                var playerPos = manager.Player.Position(batches.lerp);
                var brainPos = OccupiedBrain.BowelPosition(batches.lerp);

                feedback.position = playerPos;

                if (OccupiedBrain.Monsterless)
                {
                    feedback.Distance = 10000;
                }
                else
                {
                    feedback.Distance = (maxBowelLength * OccupiedBrain.RangeMultiplier) - bowel.TotalLength + (playerPos - brainPos).Length();
                }

                bowel.Draw(playerPos, brainPos, batches, 0);
            }
            else if (mode != Mode.NORMAL)
            {
                var playerPos = manager.Player.Position(batches.lerp);
                bowel.Draw(playerPos, bowel.CurrentPoint, batches, 0);
            }


            game.Engine.Screen.SchedulePostprocessingEffect(feedback);
        }

        readonly RenderTarget2D morphEnemyGraphics;

        /// <summary>
        /// Sets the shader's Progress for each mode. The ultimate uses SqueezingProgress as is.
        /// MORPH_END uses 0.2 + p², so p = 0.5 gives 0.45. MORPH_ANIMATION scales 0.2 by the
        /// tendril's animation progress, and MORPH_SQUEEZE uses 0. Time is the fractional part of
        /// batches.time.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (mode == Mode.ULTIMATE_MORPH_ANIMATION)
            {
                morphTime.SetValue((float)(batches.time % 1));
                morphProgress.SetValue(manager.Player.SqueezingProgress);
                DrawMorphingBody(batches);
            }
            else if (mode == Mode.MORPH_ANIMATION || mode == Mode.MORPH_SQUEEZE || mode == Mode.MORPH_END)
            {
                morphTime.SetValue((float)(batches.time % 1));

                if (mode == Mode.MORPH_END)
                {
                    var progress = manager.Player.SqueezingProgress;
                    morphProgress.SetValue(0.2f + progress * progress);
                    // In MORPH_END the morph point follows the player. This also moves the
                    // particles spawned in ProcessEndMode.
                    targetMorphPosition = manager.Player.Position(batches.lerp);
                } 
                else if (mode == Mode.MORPH_ANIMATION)
                {
                    morphProgress.SetValue(0.2f * bowel.AnimationProgress);
                }
                else
                {
                    morphProgress.SetValue(0);
                }

                DrawMorphingBody(batches);
            }
        }

        /// <summary>
        /// Draws the victim snapshot through the morph shader, centred on targetMorphPosition in
        /// screen space. A horizontal jitter of QuickSin times 1.5 is rounded to whole pixels.
        /// Sampler slot 1 wraps while drawing and is set back to PointClamp afterwards.
        /// </summary>
        private void DrawMorphingBody(BatchManager batches)
        {
            batches.BeginSprite(SamplerState.PointWrap, morph.Asset);

            game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointWrap;

            var point = targetMorphPosition.ToPoint();

            var jitter = (int)Math.Round(EngineMath.QuickSin(batches.time * 30 * MathHelper.Pi) * 1.5f);

            var destRect = new Rectangle(point.X - (morphEnemyGraphics.Width >> 1) - game.Camera.DisplayPosition.X + jitter, 
                                        point.Y - (morphEnemyGraphics.Height >> 1) - game.Camera.DisplayPosition.Y,
                                        morphEnemyGraphics.Width,
                                        morphEnemyGraphics.Height);

            // Squeezed Enemy
            batches.spriteBatch.Draw(morphEnemyGraphics, destRect, Color.White);

            batches.EndSprite();

            // restore
            game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
        }
    }
}
