/*
 * Runs a level-exit gate: the gate stays shut behind shutter wings until enough matching
 * checkpoints are active, then opens and lets the player's monster squeeze in to beat the level.
 * Initialize or InitializeForLoad sets up sounds, sprites, physics bodies and timers.
 * PostLevelLoad must follow, because it builds the shutter layout and wing bodies that Update and
 * Draw index. Each frame, Update recounts activated checkpoints when the level's shown count
 * changes, and opens the gate 0.5 s after the last activation if the count is high enough. Draw
 * advances the open and interaction sweeps and paints the shutters, tentacles and overlays in
 * layers.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Objects
{
    public class Goal : Checkpoint, ISaveable
    {
        /// <summary>
        /// Holds the save copies of the goal's private fields of the same names; the layout fields
        /// and the open sweep use different bind modes.
        /// </summary>
        public class Data : DataModel<Goal>
        {
            [BindData(DataBindMode.PRE_INIT)] public uint id;
            [BindData(DataBindMode.PRE_INIT)] public uint entrancePreference;
            [BindData(DataBindMode.PRE_INIT)] public int checkpointsToBeActivated;
            [BindData(DataBindMode.PRE_INIT)] public string nextLevel;
            [BindData(DataBindMode.PRE_INIT)] public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)] public Ref output;

            [BindData(DataBindMode.POST_INIT)] public CopiedData.SweepFloat openProgress;


            public override void OnSave(DataInstances instances, Goal obj) => SaveData(instances, obj);
            public override void OnLoad(DataInstances instances, GameSystem game, Goal obj) => LoadData(instances, game, obj);
        }

        /// <summary>
        /// Builds the GoalSystem that holds goals and readies it for load before handing it back.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var a = new GoalSystem();
            a.InitializeForLoad(game);
            return a;
        }

        /// <summary>
        /// Wired devices read this filter, which Update drives to 1 minus the current open
        /// progress: 1 while shut, 0 once fully open.
        /// </summary>
        public override CircuitNode CircuitNode => output;
        public override bool _Interactive_DisablesCloak => false;
        public override bool _Interactive_CanInteractWithCobweb => false;

        public Goal() : base(1024)
        {

        }
        private GameSystem game;
        private AABB aabb;
        private Sprite goalSprite, goalBackground;
        private SpriteCollection tentacles, shutter;
        /// <summary>
        /// Checks the target rather than the current value, so it turns true as soon as opening
        /// starts, before the animation ends.
        /// </summary>
        public  bool IsOpened => openProgress.target == 1;
        private GoalCommon goalCommon;

        public Vector2 Position => position;
        public override Vector2 SpawnPosition => position;

        public uint Id => id;

        private static readonly GoalVariant goal1 = GoalVariant.Create1(),
                                            goal2 = GoalVariant.Create2(),
                                            goal3 = GoalVariant.Create3(),
                                            goal4 = GoalVariant.Create4(),
                                            goal6 = GoalVariant.Create6();
        private Vector2[] shutterOffsetsClosed, shutterOffsetsOpen, shutterDamagedOffset;
        private SinglePointBody body;
        private SinglePointBody[] wingBodies;
        private SweepFloat openProgress;
        private FloatRect clipRect;
        private SweepFloat interactionOffset;
        private TimeTracker swallowTimeout;
        private Vector2 position, spritePosition;
        private float biomassMultiplier;
        private SoundDescription doorOpenSound, doorTentacleSound, monsterInSound, monsterOutSound;
        private Filter output;
        private int lastActivatedCheckpoints, checkpointsToBeActivated;
        private bool tryBreakingBulb;

        /// <summary>
        /// Set to -1 as a "not yet counted" marker; PostLevelLoad or the next Update fills it
        /// lazily from the level.
        /// </summary>
        private int activatedMatchingCheckpoints;
        private double lastActivationTime = -922337203685.4766; // Don't display particles on level load
        public GoalSystem parentSystem;

        /// <summary>
        /// Sets up a new goal; loaded goals call InitializeForLoad directly after their saved
        /// fields are restored.
        /// </summary>
        public Goal Initialize(uint id, GameSystem game, Vector2 position, string nextLevel, uint entrancePreference)
        {
            this.position = position;
            this.nextLevel = nextLevel;
            this.id = id;
            this.entrancePreference = entrancePreference;
            this.output = game.Circuit.Filter(0, 1);

            InitializeForLoad(game);
            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.isGateCheckpoint = true;

            doorOpenSound = game.SoundSystem.FindSoundDescription("sounds/doors/level_end_door");
            doorTentacleSound = game.SoundSystem.FindSoundDescription("sounds/doors/level_end_door_seal");
            monsterInSound = game.SoundSystem.FindSoundDescription("sounds/hive/level_entrance_in");
            monsterOutSound = game.SoundSystem.FindSoundDescription("sounds/hive/level_entrance_out");

            goalSprite = game.Engine.Sprites["Objects/goal"].Sprite;
            goalBackground = game.Engine.Sprites["Objects/goal_background"].Sprite;

            tentacles = game.Engine.Sprites["Objects/goal_tentacle"];

            // Lifts the anchor from the pivot to the sprite's middle: for a 100-pixel sprite with
            // pivot Y 0.5, spritePosition sits 50 pixels above position.
            spritePosition = position - new Vector2(0, goalSprite.Height * (1 - goalSprite.FractionPivot.Y));

            game.Level.AddGoalMarker(id, spritePosition);

            // A static sensor of radius 48 that only reports light biomass contacts;
            // Body_OnCollision uses it to detect the monster entering.
            body = new SinglePointBody(game.Physics, new PhysicalPoint(spritePosition), 48f, 1, false)
            {
                collisionFlags = CollisionMask.NONE,
                collideWith = CollisionMask.LIGHT_BIOMASS,
                sponge = 0.0f,
                repel = 0.0f,
                restitution = 0.0f,
                IsDynamic = false,
                userData = this,
            };
            body.Activate();
            body.OnCollision += Body_OnCollision;

            // When a beaten level is re-entered at this gate, the overworld entrance is marked
            // reached and this gate becomes the last activated checkpoint.
            if (game.Level.IsBeaten && IsCheckpointActivatedOnStart(game.Overworld))
            {
                game.Overworld.ReachEntrance(game.Level.Name, id);
                game.Level.lastActivatedCheckpoint = this;

                game.SoundSystem.PlayOneShot(position, 1.0f, monsterOutSound);
            }

            aabb = new AABB();
            aabb.Update(spritePosition, 96f);

            goalCommon = new GoalCommon(game);

            Vector2 size = new Vector2(goalBackground.Width, goalBackground.Height);
            clipRect = new FloatRect(spritePosition - size * 0.5f, size);

            openProgress = new SweepFloat(game.Engine, 0, 1);
            interactionOffset = new SweepFloat(game.Engine, 0, 2);
            swallowTimeout = new TimeTracker(game.Engine, 1.5f);

            // Records the current shown count so Update reacts only to later changes and doesn't
            // replay the seal sound at load.
            activatedMatchingCheckpoints = -1;
            lastActivatedCheckpoints = game.Level.shownActivatedCheckpoints;
        }

        public void PostLevelLoad()
        {
            // Counts every matching checkpoint, activated or not, to pick the wing count; the
            // later call passes true and counts only activated ones.
            ConfigureWings(game.Level.CountMatchingCheckpoints(id));

            if (activatedMatchingCheckpoints == -1) activatedMatchingCheckpoints = game.Level.CountMatchingCheckpoints(id, true);
            if (activatedMatchingCheckpoints >= checkpointsToBeActivated)
            {
                openProgress.Set(1);
            }

            game.Level.SetGoalState(id, IsOpened);
        }

        /// <summary>
        /// Picks the shutter layout for the needed checkpoint count: 1 to 4 use their own variant,
        /// and 0 or 5 and more fall back to goal6. This also overwrites checkpointsToBeActivated
        /// with the counted value.
        /// </summary>
        private void ConfigureWings(int wings)
        {
            GoalVariant variant = goal6;
            checkpointsToBeActivated = wings;

            switch (wings)
            {
                case 1: variant  = goal1; break;
                case 2: variant = goal2; break;
                case 3: variant = goal3; break;
                case 4: variant = goal4; break;
                default: variant = goal6; break;
            }

            shutter = variant.CombineShutterSprites(game.Engine.Sprites);
            shutterDamagedOffset = variant.shutterOffsetsDamaged;
            shutterOffsetsClosed = variant.shutterOffsetsClosed;
            shutterOffsetsOpen = variant.shutterOffsetsOpen;
            biomassMultiplier = variant.biomassMultiplier;

            // Each wing gets a grabbable body halfway out along its closed shutter offset; it
            // collides with nothing and only serves as a grab target.
            wingBodies = new SinglePointBody[shutterOffsetsClosed.Length];
            for (int i = 0; i < wingBodies.Length; i++)
            {
                wingBodies[i] = new SinglePointBody(game.Physics, new PhysicalPoint(spritePosition + shutterOffsetsClosed[i] * 0.5f), 16f, 1, false)
                {
                    grabImportance = GrabPriority.USEFUL,
                    collisionFlags = CollisionMask.NONE,
                    collideWith = CollisionMask.NONE,
                    sponge = 0.0f,
                    repel = 0.0f,
                    restitution = 0.0f,
                    IsDynamic = false,
                    userData = this,
                };
                wingBodies[i].Activate();
            }
        }

        public override void ContinueFromMe()
        {
            game.Level.Players.ContinueFromPreviousLevel(this, game.Overworld, true);
            // Both paths persist the game with this gate as the resume point; continuing also
            // carries players over from the previous level first.
            Save(game, true);
        }

        public override void StartFromMe() => Save(game, true);

        private void Body_OnCollision(BodyCollision collision)
        {
            // Requires the open sweep to be exactly 1 and the swallow timer to be done; Update
            // restarts that timer every frame while the gate is fully shut, so it expires 1.5 s
            // after opening began.
            if (openProgress.current != 1) return;
            if (!swallowTimeout.IsFinished) return;
            if (collision.b.userData is MonsterNode m)
            {
                // An empty next level makes the gate end the game rather than the level.
                var perform = string.IsNullOrEmpty(nextLevel) ? PlayerLocalization.INTERACTION_END_GAME : PlayerLocalization.INTERACTION_END_LEVEL;
                // The completed check stops a second contact from beating the level again.
                if (m.parent.WantsToPerformExternalInteraction(perform) && !game.Level.IsCompleted)
                {
                    game.SoundSystem.PlayOneShot(position, 1.0f, monsterInSound);
                    m.parent.SqueezeTo(spritePosition);
                    m.parent.ClassSkills.CurrentSkillProfile.Reset();
                    game.Level.Beat(nextLevel, entrancePreference);
                }
            }
        }

        public void Update()
        {
            output.Output = 1 - openProgress.current;
            // Keeps restarting the timer while fully closed, so swallowing is blocked until 1.5 s
            // after opening starts.
            if (openProgress.current == 0) swallowTimeout.Set();

            if (activatedMatchingCheckpoints == -1) activatedMatchingCheckpoints = game.Level.CountMatchingCheckpoints(id, true);
            // A change in the level's shown count triggers a recount, stamps the time that drives
            // the delays and wing growth below, and plays the tentacle seal sound.
            if (game.Level.shownActivatedCheckpoints != lastActivatedCheckpoints)
            {
                lastActivatedCheckpoints = game.Level.shownActivatedCheckpoints;

                activatedMatchingCheckpoints = game.Level.CountMatchingCheckpoints(id, true);
                lastActivationTime = game.Engine.time;

                game.SoundSystem.PlayOneShot(position, 1.0f, doorTentacleSound);
            }

            // The 0.5 s delay after the last activation lets the newest wing's growth animation
            // play before the gate bursts open.
            if (game.Engine.time - lastActivationTime >= 0.5d)
            {
                // The target check makes the burst of particles and the door sound fire only once.
                if (openProgress.target != 1 && activatedMatchingCheckpoints >= checkpointsToBeActivated)
                {
                    game.AllParticles.Smoke.Explode(spritePosition, 30, 0.7f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
                    game.AllParticles.Rubble.Explode(spritePosition, 15, 4.7f, Vector2.Zero);
                    game.AllParticles.Sparks.Explode(spritePosition, 6, 4.7f, Vector2.Zero);
                    openProgress.target = 1;
                    tryBreakingBulb = true;

                    game.SoundSystem.PlayOneShot(position, 1.0f, doorOpenSound);
                }
            }

            if (game.Engine.time - lastActivationTime >= 1d)
            {
                if (tryBreakingBulb)
                {
                    tryBreakingBulb = false;

                    // Comparing GoalsOpened before and after SetGoalState makes the bulb break
                    // only when this call raised the opened count.
                    int goalsOpened = game.Level.GoalsOpened;
                    game.Level.SetGoalState(id, true);
                    if (goalsOpened != game.Level.GoalsOpened)
                    {
                        goalCommon.DestroyBulb(spritePosition, game.Level.GoalsOpened, game.Level.TotalGoals);
                    }
                }
            }

            if (openProgress.current < 1)
            {
                var checkSystem = game.Engine.CurrentPhysicsFrame;
                for (int i = 0; i < activatedMatchingCheckpoints; i++)
                {
                    // Sparks fly on frames divisible by 29 or 37, a sparse irregular rhythm, at a
                    // random point between each active wing's open and closed offsets.
                    if (checkSystem % 29 == 0 || checkSystem % 37 == 0)
                    {
                        var openOffset = shutterOffsetsOpen[i];
                        var closedOffset = shutterOffsetsClosed[i];

                        var sparkOffset = Vector2.Lerp(openOffset, closedOffset, game.Random.NextFloat());
                        game.AllParticles.Sparks.Explode(spritePosition + sparkOffset, 4, 4f, Vector2.Zero, new Color(1f, 0.8f, 0.2f));
                    }
                }
            }
            else
            {
                if ((game.Engine.CurrentPhysicsFrame & 0x3) == 0)
                {
                    // Vector2 with one argument puts the same random value in both X and Y, so
                    // each puff is offset along the diagonal by up to 10.
                    game.AllParticles.Smoke.AddParticle(spritePosition + new Vector2(game.Random.NextFloatRange(-10.0f, 10.0f)), new Vector2(game.Random.NextFloatRange(-0.8f, 0.8f), 0), new Color(0.2f, 0.2f, 0.2f), game.Random.NextFloatRange(0, MathF.PI * 2.0f), null);
                }
            }
            
        }

        public void OnChamberActivate()
        {
        }

        public void Draw(BatchManager batches)
        {
            // The sweeps advance here, once per draw call, not in Update.
            openProgress.ProcessLinear();
            interactionOffset.ProcessLinear();

            // Culls against the bounds that GoalCommon derives from the local AABB, so off-screen
            // gates skip all drawing.
            var cull = goalCommon.GetAABB(aabb);
            if (!game.Camera.IsVisible(cull)) return;

            goalBackground.Draw(spritePosition, Color.White);

            float oprog = openProgress.current;
            if (oprog > 0)
            {
                goalCommon.DrawAnus(batches, spritePosition);
            }

            float intOffset = oprog < 1 ? interactionOffset.current : 0f;
            // A 0..1 wobble taken from the fractional part of 4 × time, so it cycles four times a
            // second.
            float soffset = EngineMath.PingPong01((float)((4f * batches.time) % 1.0f), 0, 1);

            // While any wings are active and the gate is not open, the wobble shakes the shutters;
            // it doubles once all required checkpoints are active.
            if (activatedMatchingCheckpoints > 0 && oprog < 1)
            {

                if (activatedMatchingCheckpoints >= checkpointsToBeActivated) soffset *= 2;
                intOffset += soffset;
            }
            intOffset *= biomassMultiplier;

            for (int i = 0; i < shutterOffsetsClosed.Length; i++)
            {
                var damagedOffset = shutterDamagedOffset[i];
                var interactOffset = damagedOffset * intOffset;

                var closedOff = shutterOffsetsClosed[i];
                var openOff = shutterOffsetsOpen[i];

                Vector2 desiredOffset;

                // The interaction offset nudges the lerp a little past the plain open fraction,
                // 0.05 per unit.
                desiredOffset = Vector2.Lerp(closedOff, openOff, oprog + intOffset * 0.05f);

                // Required shutters shake fully once their checkpoint is active and at a quarter
                // otherwise. Shutters beyond the required count stay pushed out by their damaged
                // offset and shake at 0.125 or 0.25.
                if (i < checkpointsToBeActivated)
                {
                    desiredOffset += interactOffset * (i < activatedMatchingCheckpoints ? 1 : 0.25f);
                }
                else
                {
                    desiredOffset += damagedOffset + interactOffset * (activatedMatchingCheckpoints < checkpointsToBeActivated ? 0.125f : 0.25f);
                }
                // Shutters are clipped to the background rectangle so they slide out of view
                // instead of past the frame.
                shutter[i].DrawClipped(spritePosition + desiredOffset.ReturnRound(), Color.White, clipRect, false);
            }

            
            if (openProgress.current != 1)
            {
                // Shifting by 2 advances the tentacle animation frame once every four physics
                // frames.
                var frame = (game.Engine.CurrentPhysicsFrame >> 2);

                for (int i = 0; i < activatedMatchingCheckpoints; i++)
                {
                    var idx2 = shutterDamagedOffset[i];

                    Vector2 norm = idx2.SafeNormalize();
                    float reads = EngineMath.QuickSin(batches.time * 4.2 + i * 13);
                    float mul = interactionOffset.current > 0 ? interactionOffset.current : Math.Abs(reads);
                    float yMod = interactionOffset.current > 0 ? interactionOffset.current : Math.Abs(-reads);

                    float forwards = 38f - (4f * mul);

                    Vector2 tangent = new Vector2(norm.Y, -norm.X) * 4;

                    // Only the newest wing grows, over 0.5 s: 0.25 s after activation wingGrowth
                    // is 0.5 and the tentacles sit 4 units further out and at half size.
                    float wingGrowth = i == activatedMatchingCheckpoints - 1 ? Math.Min(1.0f, (float)(batches.time - lastActivationTime) * 2) : 1f;
                    forwards += 8 * (1 - wingGrowth);

                    // Four tentacles per wing use different frame offsets and multipliers of i so
                    // their animations fall out of step; all shrink to nothing as the gate opens.
                    tentacles[frame + (uint)i * 7].DrawRotated(spritePosition + norm * forwards + tangent * yMod, -norm,
                        Color.White, (1.25f - 0.5f * soffset) * (1 - oprog) * wingGrowth, wingGrowth);
                    tentacles[frame + 5 + (uint)i * 23].DrawRotated(spritePosition + norm * forwards - tangent * mul, -norm, Color.White, (1.25f - 0.5f * (1 - soffset)) * (1 - oprog) * wingGrowth, wingGrowth);
                    tentacles[frame + 7 + (uint)i * 13].DrawRotated(spritePosition + norm * forwards - tangent * yMod * 2, -norm,
                        Color.White, (0.85f - 0.25f * soffset) * (1 - oprog) * wingGrowth, wingGrowth);
                    tentacles[frame + 3 + (uint)i * 29].DrawRotated(spritePosition + norm * forwards + tangent * mul * 2, -norm, Color.White, (0.85f - 0.25f * (1 - soffset)) * (1 - oprog) * wingGrowth, wingGrowth);
                }
            }

            // The frame sprite and the GoalCommon overlay draw over the shutters and tentacles,
            // and the light goes on top once opening starts.
            goalSprite.Draw(spritePosition, Color.White);
            goalCommon.Draw(batches, spritePosition, game.Level.GoalsOpened, game.Level.TotalGoals);

            if (oprog > 0)
            {
                goalCommon.DrawAnusLight(spritePosition, oprog);
            }
        }


    }
}
