/*
 * Runs a glass jar that holds a skill-upgrade heart. The jar gathers cracks from pulls, damage and
 * monster hits, and bursts once glassCrack reaches the number of crack sprites; after that a
 * monster can absorb the heart to gain upgradeType. CrackOpen, SpawnBreak and
 * InteractionBody_OnCollision move that state forward, and BreakJar and MonsterComesOutOfJar
 * perform the break itself. UpdateFlags follows changes to isBroken, isAbsorbing or isAbsorbed so
 * that the physics body matches them. Update completes an absorption once absorbingTimer ends and
 * records it on the level and the circuit node, while Draw renders from the shared skew,
 * glassCrack and heartLife values.
 */
using System;

using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class UpgradeContainer : GameObject, ISaveable
    {
        private GameSystem game;
        private Sprite biohazardCover;
        private Sprite heart;
        private Sprite container;
        private Sprite containerBroken;
        private Sprite explosionSplat;
        private SpriteCollection jointSprites;
        private SpriteCollection cracks;
        private SoundSource steamSource;
        private SoundDescription steamSound;
        private SoundDescription explosionSound;
        private SoundDescription comingOutSound;
        private SoundDescription upgradeSound;
        private SoundDescription crackSound;
        private Vector2 position;
        private Vector2 center;
        private Vector2 labelOffset;
        /// <summary>
        /// Circuit node exposed through CircuitNode. Initialize creates it at 1, and it is set to 0
        /// once the heart is absorbed or a monster comes out of the jar.
        /// </summary>
        private Logic.Nodes.State state;
        private SinglePointBody interactionBody;
        /// <summary>
        /// Key under which the level records jar or optional state and under which the overworld
        /// unlocks a secret.
        /// </summary>
        private uint id;
        /// <summary>
        /// While this is false, glassCrack stays below cracks.Count, because every path that
        /// reaches that count also marks the jar broken.
        /// </summary>
        private bool isBroken;
        private SkillUpgradeType upgradeType;
        /// <summary>
        /// Scales the heart's size and light. Its target is 1 while intact or absorbing, 0.8 right
        /// after BreakJar, and 0 once absorbed or emptied.
        /// </summary>
        private SweepFloat heartLife;
        private Light light;
        private Light explosionLight;
        /// <summary>
        /// Two-second delay between a monster starting absorption and Update granting the upgrade.
        /// </summary>
        private TimeTracker absorbingTimer;
        private bool isAbsorbing;
        private bool isAbsorbed;
        /// <summary>
        /// Set when absorption starts a sequence. InitializeCore consumes it on the next load, and
        /// while it is set Update withholds the upgrade.
        /// </summary>
        private bool returnFromSequence;
        /// <summary>
        /// Short timer started by BreakJar; it drives the explosion light in Draw and the smoke and
        /// rubble in Update.
        /// </summary>
        private TimeTracker explosion;
        /// <summary>
        /// Covers the jar plus its light; used for camera culling in Draw and for the chamber test
        /// that gates steam in Update.
        /// </summary>
        private AABB aabb;

        /// <summary>
        /// The monster currently absorbing. If it resolves to null mid-absorption, Update cancels
        /// the absorption.
        /// </summary>
        private Handle<Monster> monsterAbsorbingSkill;
        private bool spawnRubble;
        /// <summary>
        /// Jars placed already broken are left out of PostLevelLoad's level bookkeeping.
        /// </summary>
        private bool startsBroken;
        /// <summary>
        /// Checkpoint request raised during load and carried out by the next Update.
        /// </summary>
        private bool saveAdhocCheckpoint;

        /// <summary>
        /// Skew limit in both directions; CrackOpen also requires this much skew change for each
        /// new crack.
        /// </summary>
        private const int maxSkew = 10;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            UpgradeContainerSystem system = new UpgradeContainerSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public override Logic.CircuitNode CircuitNode => state;

        /// <summary>
        /// True for echolocation, grab, energy-unit and fire-resistance upgrades, which use the
        /// optional jar sprites and the level's optional and secret records.
        /// </summary>
        public bool IsOptional { get; private set; }

        public override bool _Interactive_DisablesCloak => false;

        /// <summary>
        /// Index of the steam sound's "action" parameter. It is looked up when the sound starts and
        /// is -1 until then.
        /// </summary>
        private int actionParameterIndex = -1;
        private static readonly SoundPath actionParameterPath = (SoundPath)"action";

        private string sequence = "";

        /// <summary>
        /// -1 means no crack. Values from 0 to cracks.Count - 1 pick the crack sprite drawn over
        /// intact glass.
        /// </summary>
        private int glassCrack = -1;
        /// <summary>
        /// Skew at the time of the last crack in CrackOpen; the next crack is measured against it.
        /// </summary>
        private float previousGlassLife;

        /// <summary>
        /// Tilt of the drawn sprites, kept within plus or minus maxSkew.
        /// </summary>
        private float skew;

        public UpgradeContainer() : base(Interface.CIRCUIT_OBJECT | Interface.HURTABLE | Interface.INTERACTIVE)
        {
        }

        /// <summary>
        /// Load path that skips Initialize, so InitializeCore relies on position, upgradeType,
        /// isBroken, glassCrack and returnFromSequence already holding their saved values.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            InitializeCore(system);
        }

        /// <summary>
        /// A jar placed broken counts as already absorbed, and InitializeCore gives it no heart
        /// (heartLife starts at 0).
        /// </summary>
        public UpgradeContainer Initialize(GameSystem game, uint id, Vector2 position, SkillUpgradeType upgradeType,
            bool isBroken, Vector2 labelOffset, string sequence)
        {
            this.id = id;
            this.position = position;
            this.upgradeType = upgradeType;
            this.isBroken = isBroken;
            this.startsBroken = isBroken;
            this.isAbsorbed = isBroken;
            this.labelOffset = labelOffset;
            this.sequence = sequence;
            state = game.Circuit.State(1);

            InitializeCore(game);
            return this;
        }

        /// <summary>
        /// Builds everything that is not saved: sprites, sounds, lights, the physics body and the
        /// timers. Because heartLife, absorbingTimer and explosion are created anew here, saved
        /// values for them can only be copied in afterward.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            this.game = game;
            heart = game.Engine.Sprites["Monsters/heart_upgrade"].Sprite;
            explosionSplat = game.Engine.Sprites["Objects/explosion_splat"].Sprite;

            steamSource = new SoundSource(game.SoundSystem, game.AISoundSystem);
            steamSound = game.SoundSystem.FindSoundDescription("sounds/environment/steam_flow");
            explosionSound = game.SoundSystem.FindSoundDescription("sounds/demolition/jar_explosion");
            comingOutSound = game.SoundSystem.FindSoundDescription("sounds/demolition/coming_out_of_jar");
            crackSound = game.SoundSystem.FindSoundDescription("sounds/demolition/glass_crack");
            upgradeSound = game.SoundSystem.FindSoundDescription("sounds/monster/tendril_upgrade");
            jointSprites = game.Engine.Sprites["Monsters/heart_tendril"];
            cracks = game.Engine.Sprites["Monsters/upgrade_container_cracks"];

            // Optional upgrades share the optional container sprites and differ only in their
            // biohazard cover.
            if (upgradeType == SkillUpgradeType.ECHOLOCATION ||
                upgradeType == SkillUpgradeType.GRAB)
            {
                container = game.Engine.Sprites["Monsters/opt_upgrade_container"].Sprite;
                containerBroken = game.Engine.Sprites["Monsters/opt_upgrade_container_broken"].GetRandomSprite(game.Random);
                biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_additional"].Sprite;
                IsOptional = true;
            }
            else if (upgradeType == SkillUpgradeType.ENERGY_UNITS)
            {
                container = game.Engine.Sprites["Monsters/opt_upgrade_container"].Sprite;
                containerBroken = game.Engine.Sprites["Monsters/opt_upgrade_container_broken"].GetRandomSprite(game.Random);
                biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_energy"].Sprite;
                IsOptional = true;
            }
            else if (upgradeType == SkillUpgradeType.FIRE_RESISTANCE)
            {
                container = game.Engine.Sprites["Monsters/opt_upgrade_container"].Sprite;
                containerBroken = game.Engine.Sprites["Monsters/opt_upgrade_container_broken"].GetRandomSprite(game.Random);
                biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_fire_resistance"].Sprite;
                IsOptional = true;
            }
            else
            {
                container = game.Engine.Sprites["Monsters/upgrade_container"].Sprite;
                containerBroken = game.Engine.Sprites["Monsters/upgrade_container_broken"].GetRandomSprite(game.Random);

                // Other upgrades pick a cover by monster class: NONE uses the additional cover,
                // INFILTRATOR uses cover 0, ENFORCER uses cover 1, and any other class uses cover
                // 2.
                MonsterClass mc = MonsterClassSkills.GetUpgradeClass(upgradeType);
                if (mc == MonsterClass.NONE)
                    biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_additional"].Sprite;
                else if (mc == MonsterClass.INFILTRATOR)
                    biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_0"].Sprite;
                else if (mc == MonsterClass.ENFORCER)
                    biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_1"].Sprite;
                else
                    biohazardCover = game.Engine.Sprites["Objects/biohazard_cover_2"].Sprite;
            }

            heartLife = new SweepFloat(game.Engine, isBroken ? 0 : 1, 0.7f);

            absorbingTimer = new TimeTracker(game.Engine, 2);
            explosion = new TimeTracker(game.Engine, 0.1f);
            // Heart center, 20 units above position; the body, the lights and the particles all
            // use it.
            center = position + new Vector2(0, -20);

            explosionLight = new Light(game, game.Lighting, center, 500, 16, new Color(1.0f, 0.5f, 0.2f), true, 4.0f, 0x3F, LightCreateMode.UPDATE_MESH_ON_INIT);
            interactionBody = new SinglePointBody(game.Physics, new PhysicalPoint(center, 1, 1, 1), 16, 1, false, 1)
            {
                grabImportance = GrabPriority.USEFUL_PLUS,
                collideWith = CollisionMask.DEFAULT_MEDIUM,
                collisionFlags = CollisionMask.MELEE_RECEIVER,
                sponge = 0,
                repel = 0,
                restitution = 0,
                IsDynamic = false,
                userData = this
            };
            // Applied before the body is activated, so a loaded broken or absorbed jar starts with
            // the right grab and collision settings.
            UpdateFlags();
            interactionBody.OnCollision += InteractionBody_OnCollision;
            interactionBody.Activate();

            // Reloaded after absorption started a sequence: restart the absorb delay, queue a
            // checkpoint for Update, and fade out the cells effect that
            // InteractionBody_OnCollision faded in.
            if (returnFromSequence)
            {
                absorbingTimer.Set();
                returnFromSequence = false;
                saveAdhocCheckpoint = true;

                game.Engine.CellsEffect.RandomizeCells(game.Random);
                game.Engine.CellsEffect.Level = 1;
                game.Engine.CellsEffect.SetAnimation(0);
                game.Engine.CellsEffect.FadeTo(0, 0.2f);
            }

            light = new Light(game, game.Lighting, center, 500, 16, new Color(0.5f, 0, 0), true, 1, 0x3F, LightCreateMode.UPDATE_MESH_ON_INIT);

            aabb = new AABB();
            aabb.Update(position, 48);
            aabb.UpdateAdd(light.aabb);


            // Restarts steam for a reloaded jar with more than one crack, using the same threshold
            // as CrackOpen.
            if (!isBroken && glassCrack > 1)
            {
                UpdateSteamAction();
            }
        }

        /// <summary>
        /// Only tilts the jar and never adds a crack. For example, skew 4 with force.X 9 gives 13,
        /// which is clamped to 10.
        /// </summary>
        public void Explode(Vector2 force)
        {
            skew = MathHelper.Clamp(skew + force.X, -maxSkew, maxSkew);
        }

        /// <summary>
        /// Adds exactly one crack per call, whatever the force, and returns true on the call that
        /// reaches cracks.Count; the monster then bursts out instead of BreakJar running. Skew
        /// becomes random when it is zero, otherwise it jumps to the opposite limit (3 becomes
        /// -10). Starting from -1 with four crack sprites, the fifth call breaks the jar.
        /// </summary>
        public bool SpawnBreak()
        {
            if (!isBroken)
            {
                if (skew == 0)
                {
                    skew = game.Random.NextFloatRange(-maxSkew, maxSkew);
                }
                else
                {
                    skew = -Math.Sign(skew) * maxSkew;
                }

                glassCrack++;
                game.SoundSystem.PlayOneShot(interactionBody.center.Position, 1, crackSound);

                if (glassCrack >= cracks.Count)
                {
                    MonsterComesOutOfJar(game.Random.InsideUnitCircle() * 4);
                    return true;
                }
                else
                {
                    game.Camera.Shake(40, 0.2f);
                }
            }

            return false;
        }

        /// <summary>
        /// Pushes isAbsorbed into exactly one of the level's optional or jar records. Jars placed
        /// broken report nothing.
        /// </summary>
        public void PostLevelLoad()
        {
            if (!startsBroken)
            {
                if (IsOptional)
                {
                    game.Level.SetOptionalState(id, isAbsorbed);
                    return;
                }

                game.Level.SetJarState(id, isAbsorbed);
            }
        }

        public void Update()
        {
            if (saveAdhocCheckpoint)
            {
                game.Engine.Save.SaveCheckpoint(game, false);
                saveAdhocCheckpoint = false;
            }

            // Post-break effects, which run while the heart is still visible.
            if (isBroken && heartLife.current > 0)
            {
                float progress = explosion.GetCustomProgress(5);

                // Smoke appears every max(1, 30 × progress)th physics frame; a progress of 0.5
                // gives every 15th frame.
                if (progress > 0 && (game.Engine.CurrentPhysicsFrame % (ulong)Math.Max(1, 30 * progress)) == 0)
                    game.AllParticles.Smoke.AddParticle(interactionBody.center.Position, new Vector2(game.Random.NextFloatRange(-0.5f, 0.5f), game.Random.NextFloatRange(-0.5f, 0.1f)), 0); ;

                // Runs once per break, after progress passes 0.1. Rays are cast at random steps of
                // 0.1–0.2 radians between about 216° and 306° (where the sine is negative, so
                // toward negative y), and rubble drops at each solid hit, nudged out along the
                // surface normal.
                if (progress > 0.1f && spawnRubble)
                {
                    float angle = 3.7699115f;
                    while (angle < 5.340708f)
                    {
                        Vector2 dir = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
                        if (game.Physics.Raycast(new Segment(center, center + dir*1000.0f), CollisionMask.LEVEL_SOLID, out RaycastResult r))
                        {
                            game.AllParticles.Rubble.AddParticle(
                                r.point + r.normal,
                                new Vector2(0, game.Random.NextFloatRange(0, -2.4f)), 0);
                        }

                        angle += game.Random.NextFloatRange(0.1f, 0.2f);
                    }

                    spawnRubble = false;
                }

                if (isAbsorbing)
                {
                    // While absorbing, heartLife.target is 1, so this passes 0.
                    game.MusicState.NotifyUpgrade(1 - heartLife.target);
                }
            }

            // Intact but cracked. The steam sound plays only while the camera's current chamber
            // overlaps aabb and is silenced and released otherwise. Steam jets appear every 6th
            // physics frame, with a second jet once there is more than one crack.
            if (!isBroken && glassCrack > 0)
            {
                Chamber chamber = game.Camera.CurrentChamber;
                if (glassCrack >= 1)
                {
                    if (chamber != null && chamber.AABB.Overlaps(aabb))
                    {
                        if (!steamSource.IsPlaying(steamSound))
                        {
                            UpdateSteamAction();
                        }
                    }
                    else
                    {
                        steamSource.SetParameter(actionParameterIndex, 0);
                        steamSource.ReleaseNow();
                    }

                    steamSource.Update();
                }

                if (((game.Engine.CurrentPhysicsFrame % 6)) == 0)
                {
                    if (glassCrack > 1)
                        game.AllParticles.PressurizedSmoke.AddParticleAutoAngle(position + new Vector2(0, -12), new Vector2(8, -2));
                    game.AllParticles.PressurizedSmoke.AddParticleAutoAngle(position + new Vector2(0, -20), new Vector2(-6, -3));
                }
            }

            // Grants the upgrade after the absorb timer ends, unless a sequence return is pending.
            // Optional jars also unlock an overworld secret and refresh the level's secret count.
            if (monsterAbsorbingSkill.Value != null)
            {
                if (!returnFromSequence &&
                    isAbsorbing && !isAbsorbed && absorbingTimer.IsFinished)
                {
                    if (IsOptional)
                    {
                        game.Level.SetOptionalState(id, true);
                        int localSecretCount = game.Overworld.UnlockSecret(id);
                        game.Level.SetSecretCount(localSecretCount);
                    }
                    else
                    {
                        game.Level.SetJarState(id, true);
                    }
                    monsterAbsorbingSkill.Value.manager.UpgradeSkillTypes(upgradeType);
                    monsterAbsorbingSkill.Value.Unsqueeze();
                    // Clearing the handle, together with setting isAbsorbed, keeps the grant from
                    // running twice.
                    monsterAbsorbingSkill = Handle<Monster>.NULL;

                    state.SetState(0);
                    isAbsorbed = true;
                    isAbsorbing = false;

                    heartLife.target = 0;
                    UpdateFlags();
                }
            }
            else if (isAbsorbing)
            {
                isAbsorbing = false;
                heartLife.Set(1);
                UpdateFlags();
            }
        }

        public void Draw(BatchManager batches)
        {
            // Nothing below runs off screen, including heartLife.ProcessLinear, so the heart's
            // fade only advances while the jar is visible.
            if (!game.Camera.IsVisible(aabb))
                return;

            biohazardCover.Draw(position + new Vector2(40 * labelOffset.X, 80 * labelOffset.Y), Color.White);

            // Skew of plus or minus 10 gives a direction of (1, ±0.2), a tilt of about 11.3°; skew
            // 0 leaves the sprites unrotated.
            Vector2 dir = (new Vector2(1, skew * 0.2f / maxSkew)).SafeNormalize();
            heartLife.ProcessLinear();
            if (heartLife.current > 0)
            {
                // A broken jar's light holds steady at the heart's life, while an intact jar's
                // light pulses between 0 and that value. The heart itself is drawn at 0.8–1.0
                // times its life.
                if (isBroken)
                    light.intensity = heartLife.current;
                else
                    light.intensity = (float)(0.5f + 0.5f * Math.Sin(batches.time)) * heartLife.current;
                heart.DrawRotated(position, dir, Color.White, (float)(0.9f + 0.1f * Math.Sin(batches.time)) * heartLife.current);
                game.Lighting.DrawLight(light);
            }

            if (!explosion.IsFinished)
            {
                // Holds at 4 until three quarters of the timer have passed, then fades to 0: (1 -
                // 0.75) × 16 = 4.
                explosionLight.intensity = Math.Min(4, (1 - explosion.Progress) * 16);
                game.Lighting.DrawLight(explosionLight);
            }

            if (isBroken)
            {
                containerBroken.DrawRotated(position, dir, Color.White);
            }
            else
            {
                container.DrawRotated(position, dir, Color.White);

                // -1 draws no crack; while the jar is unbroken the index is always below
                // cracks.Count.
                if (glassCrack >= 0)
                {
                    cracks[glassCrack].DrawRotated(position, dir, Color.White);
                }
            }
        }

        /// <summary>
        /// Intact jars are grabbable and take infiltrator tendril damage. Broken jars are
        /// ungrabbable and touch biomass, so a monster can absorb them. Absorbing or absorbed jars
        /// collide with nothing.
        /// </summary>
        private void UpdateFlags()
        {
            interactionBody.grabImportance = (isAbsorbing || isAbsorbed || isBroken) ? GrabPriority.UNGRABBABLE : GrabPriority.USEFUL_PLUS;

            if (isAbsorbing || isAbsorbed)
            {
                interactionBody.collisionFlags = CollisionMask.NONE;
            }
            else if (!isBroken)
            {
                interactionBody.collisionFlags = CollisionMask.DAMAGE_INFILTRATOR_TENDRILS;
            }
            else
            {
                interactionBody.collisionFlags = CollisionMask.BIOMASS;
            }
        }

        /// <summary>
        /// A damaging hit on intact glass asks CrackOpen for 4 cracks at once. If that breaks the
        /// jar, the same collision can go straight on to absorption in the check below.
        /// </summary>
        private void InteractionBody_OnCollision(BodyCollision collision)
        {
            if (isAbsorbed || isAbsorbing)
                return;

            object data = collision.b.userData;
            if (data is MonsterNode node && node.parent != null)
            {
                if (!isBroken && node.IsDamaging(collision, 6f))
                {
                    CrackOpen(collision.velocityDifference, 4);
                }

                if (isBroken && node.parent.WantsToPerformExternalInteraction(PlayerLocalization.INTERACTION_UPGRADE, null))
                {
                    game.SoundSystem.PlayOneShot(interactionBody.center.Position, 1, upgradeSound);
                    heartLife.target = 1;
                    monsterAbsorbingSkill = new Handle<Monster>(node.parent);
                    monsterAbsorbingSkill.Value.SqueezeTo(interactionBody.center.Position, -1);
                    isAbsorbing = true;
                    interactionBody.collisionFlags = CollisionMask.NONE;
                    absorbingTimer.Set();
                    UpdateFlags();

                    // With a sequence set, absorption also hands it to
                    // game.Level.CompleteWithoutBeating and fades the cells effect in.
                    // returnFromSequence lets InitializeCore resume after the reload.
                    if (sequence.Length > 0)
                    {
                        returnFromSequence = true;
                        game.Engine.CellsEffect.RandomizeCells(game.Random);
                        game.Engine.CellsEffect.FadeTo(1, 1);
                        game.Level.CompleteWithoutBeating(sequence, 0, true);
                    }
                }
            }
        }

        public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
        {
        }

        /// <summary>
        /// Each pull passes its force to CrackOpen. forceRelease becomes true on the pull that
        /// breaks the jar, and always once the heart is absorbed.
        /// </summary>
        public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
        {
            if (isAbsorbed)
            {
                forceRelease = true;
                return interactionBody;
            }

            forceRelease = CrackOpen(force);
            return interactionBody;
        }

        /// <summary>
        /// Forces longer than 5 add a tenth of force.X to skew. A crack is added when glassCrack is
        /// 0 or when skew has moved at least maxSkew since the last crack, so the jar must be
        /// rocked back and forth. For example, from skew 0 a pull with force.X 100 reaches 10 and
        /// cracks; the next crack then needs skew back to 0 or below. Reaching cracks.Count clamps
        /// glassCrack, breaks the jar and returns true.
        /// </summary>
        private bool CrackOpen(Vector2 force, int cracks = 1)
        {
            bool t = false;
            if (!isBroken)
            {
                if (force.Length() > 5)
                {
                    skew = MathHelper.Clamp(skew + force.X * 0.1f, -maxSkew, maxSkew);
                }
                if (glassCrack == 0 || Math.Abs(skew - previousGlassLife) >= maxSkew)
                {
                    previousGlassLife = skew;
                    glassCrack += cracks;
                    game.SoundSystem.PlayOneShot(interactionBody.center.Position, 1, crackSound);
                    game.AllParticles.Rubble.Explode(interactionBody.center.Position, 3, 1.5f, Vector2.Zero);
                    if (glassCrack > 1)
                    {
                        UpdateSteamAction();
                    }
                }

                if (glassCrack >= this.cracks.Count)
                {
                    glassCrack = this.cracks.Count;
                    t = true;
                    BreakJar(force);
                }
            }

            return t;
        }

        /// <summary>
        /// Starts the steam loop if it is silent, otherwise only updates it. The action value is
        /// glassCrack / (cracks.Count - 1), capped at 1; with 5 crack sprites, glassCrack 2 gives
        /// 0.5.
        /// </summary>
        private void UpdateSteamAction()
        {
            if (!steamSource.IsPlaying(steamSound))
            {
                steamSource.PlaySoundDelayed(steamSound, position, Vector2.Zero);
                actionParameterIndex = steamSource.GetParameterIndex(actionParameterPath);
                steamSource.SetParameter(actionParameterIndex, Math.Min(1.0f, (float)glassCrack / (cracks.Count - 1)));
                steamSource.StartSound();
            }
            else
            {
                steamSource.SetParameter(actionParameterIndex, Math.Min(1.0f, (float)glassCrack / (cracks.Count - 1)));
            }
        }

        /// <summary>
        /// Leaves the heart at 0.8 and switches the body to biomass collisions so absorption can
        /// follow. It also stops the steam, blasts nearby bodies away from the center, sprays
        /// glass, smoke and sparks, and starts the explosion timer used by Update and Draw.
        /// </summary>
        private void BreakJar(Vector2 force)
        {
            isBroken = true;
            spawnRubble = true;
            heartLife.target = 0.8f;
            UpdateFlags();
            if (steamSource.IsPlaying())
            {
                steamSource.SetParameter(actionParameterIndex, 0);
                steamSource.ReleaseNow();
            }

            game.Physics.Explode(interactionBody.center.Position, 10, 300, CollisionMask.ALL, CollisionMask.BIOMASS);

            game.AllParticles.GlassShards.Explode(interactionBody.center.Position, 30, 6.7f, force * 0.02f);
            game.AllParticles.Smoke.Explode(interactionBody.center.Position, 30, 2, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
            game.AllParticles.Sparks.Explode(interactionBody.center.Position, 200, 10.2f, Vector2.Zero);

            explosion.Set();
            // Offsets by half the sprite size so the splat is stamped centered on the body.
            Vector2 textureRenderTopLeft = interactionBody.center.Position - explosionSplat.Rect.size * 0.5f;
            game.Level.BackgroundLayer.DrawSprite(explosionSplat, textureRenderTopLeft, new Color(0.2f, 0.2f, 0.2f), SpriteLayerDrawMode.MASK_BY_ALPHA);
            game.Level.ForegroundLayer.DrawSprite(explosionSplat, textureRenderTopLeft, Color.White, SpriteLayerDrawMode.MASK_BY_ALPHA);

            game.AISoundSystem.PlayOneShot(interactionBody.center.Position, 1, 1, explosionSound, AISoundType.TERRIFYING);
            game.Camera.Shake(100, 2);
        }

        /// <summary>
        /// Unlike BreakJar, this marks the jar broken and absorbed at once with a heart target of
        /// 0, so no absorption can follow. The circuit node goes to 0 and the level's jar state is
        /// set.
        /// </summary>
        private void MonsterComesOutOfJar(Vector2 force)
        {
            state.SetState(0);
            isBroken = true;
            isAbsorbed = true;
            spawnRubble = false;
            heartLife.target = 0;
            if (steamSource.IsPlaying())
            {
                steamSource.SetParameter(actionParameterIndex, 0);
                steamSource.ReleaseNow();
            }
            UpdateFlags();

            game.AllParticles.PressurizedSmoke.Explode(interactionBody.center.Position, 120, 9);
            game.AllParticles.GlassShards.Explode(interactionBody.center.Position, 60, 6.7f, force * 0.02f);
            // Falls back to the explosion sound when the coming-out description is null.
            if (comingOutSound != null)
            {
                game.AISoundSystem.PlayOneShot(interactionBody.center.Position, 1, 1, comingOutSound, AISoundType.TERRIFYING);
            }
            else
            {
                game.AISoundSystem.PlayOneShot(interactionBody.center.Position, 1, 1, explosionSound, AISoundType.TERRIFYING);
            }
            game.Level.SetJarState(id, true);
            game.Camera.Shake(20, 2);

        }

        public override void _Hurtable_ForceVulnerability() { }
        public override void _Interactive_OnStopInteraction(MonsterNode node, Body own)
        {
        }

        /// <summary>
        /// Scales the force by 210 plus amount, so even a unit-length force passes CrackOpen's
        /// length-5 test. The accepted hurt types match _Hurtable_AbsorbsDamage.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            if (type == HurtType.COLLISION ||
                type == HurtType.MELEE ||
                type == HurtType.HARPOON_PULL)
            {
                CrackOpen(force * (210 + amount));
            }
        }

        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            return type == HurtType.COLLISION ||
                type == HurtType.MELEE ||
                type == HurtType.HARPOON_PULL;
        }

        /// <summary>
        /// A broken jar reports itself as both dead and stunned.
        /// </summary>
        public override bool _Hurtable_IsDead => isBroken;
        public override bool _Hurtable_IsStunned => isBroken;
        public override bool _Interactive_CanInteractWithCobweb => true;
        public override bool _Interactive_CanInteract => true;

        /// <summary>
        /// Saved state of one jar. heartLife, absorbingTimer and explosion are created by
        /// InitializeCore, so they are bound POST_INIT, separately from the PRE_INIT fields.
        /// </summary>
        public class Data : DataModel<UpgradeContainer>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public uint id;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isAbsorbing;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isAbsorbed;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isBroken;
            [BindData(DataBindMode.PRE_INIT)]
            public SkillUpgradeType upgradeType;
            [BindData(DataBindMode.PRE_INIT)]
            public int glassCrack;

            [BindData(DataBindMode.PRE_INIT)]
            public float skew;

            [BindData(DataBindMode.PRE_INIT)]
            public bool startsBroken;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 labelOffset;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref monsterAbsorbingSkill;
            [BindData(DataBindMode.PRE_INIT)]
            public string sequence;
            [BindData(DataBindMode.PRE_INIT)]
            public bool returnFromSequence;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.SweepFloat heartLife;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker absorbingTimer;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker explosion;

            public override void OnSave(DataInstances instances, UpgradeContainer upgradeContainer)
            {
                SaveData(instances, upgradeContainer);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, UpgradeContainer upgradeContainer)
            {
                LoadData(instances, game, upgradeContainer);
            }
        }

    }
}
