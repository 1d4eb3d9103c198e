/*
 * Runs a level checkpoint, a hive that monsters squeeze into to activate it, save the game, regrow
 * nodes from stored worms, or travel to another level. Initialize (for a new object) or
 * InitializeForLoad (after save data is bound) set the placement fields, then share
 * InitializeCore, which loads assets, builds the physics bodies and tendrils, and derives the
 * starting state from overworld progress. Each Update reads the nearest monster gathered by
 * collision callbacks since the previous Update, advances the activationState machine, and then
 * clears that proximity data. Once corrupted, spread nodes paint sprites into the level layers
 * over many iterations, or DrawPendingCorruption stamps a vein texture in one go. Draw renders the
 * hive, light, tendrils, hearts and worms, and Data persists the fields that the rest is rebuilt
 * from.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.HotReload;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
	/// <summary>
	/// Only the fields listed in the nested Data class are stored in a save state; sprites, sounds,
	/// bodies, tendrils, spread nodes and timers are all recreated by InitializeCore.
	/// </summary>
	public class HivePlace : Checkpoint, ISaveable
	{
		// Worms
		private const int wormsPerNode = 4;

		// Overworld entry
		private const double coverPunchTimeStart = 2.0;
		private const double coverBreachTimeEnd = 6.0;
		/// <summary>
		/// The 0.25 is the reciprocal of the 4 seconds between the two times above, so the cover
		/// frame index sweeps from 0 toward its last value between seconds 2 and 6 of
		/// game.SecondsSinceStart.
		/// </summary>
		private const double invCoverBreachDuration = 0.25;

		// Management
		private Texture2D hiveVeins;
		/// <summary>
		/// Overwritten each Update by UpdateWorms from the overworld's WormsStored count.
		/// </summary>
		private int wormsStored;
		private GameSystem game;
		private Vector2 position;
		private SoundDescription hiveEnter;
		private SoundDescription hiveExit;
		private SoundDescription goalHiveEnter;
		private SoundDescription goalHiveExit;
		private Sprite hivePlace;
		private SpriteCollection overworldEntryCover;
		private Sprite overworldEntryBackground;
		private Sprite hivePlaceGlow;
		private Sprite heartMouth, heartTeeth;
		private SpriteCollection monsterSpread;
		private SpriteCollection hearts;
		private SpriteCollection writhingWorms;
		private Sprite heartVeins;
		private Sprite[] tendrilSprites;
		private HotReloadMonoAsset<Effect> glowEffect;
		private EffectParameter textureParameter, matrixParameter, sineParameter;
		/// <summary>
		/// hiveInteractionBody only senses LIGHT_BIOMASS bodies to find nearby monsters;
		/// squishySquishyBody is the body a monster grabs during an interaction.
		/// </summary>
		private SinglePointBody squishySquishyBody, hiveInteractionBody;
		private GoalCommon goalCommon;

		private SoundDescription pounding, poundingSuccessful, growth, heartBeatA, heartBeatB, tendrilThrow;
		/// <summary>
		/// Each time it is replaced or dropped, the old sound is stopped and released first and the
		/// handle is set to SoundHandle.NULL, so the Value null checks elsewhere skip it.
		/// </summary>
		private SoundHandle growthSound;
		private Switch switchNode;
		/// <summary>
		/// Used to look up the goal marker that the activation camera sweep flies to.
		/// </summary>
		private uint unlockedGoalID;
		private int growthPanIndex;
		private int growthLoopIndex;
		/// <summary>
		/// Counts IterateCorruptionSpread calls; spread nodes may only split on every fourth
		/// iteration.
		/// </summary>
		private int growthIteration;
		/// <summary>
		/// Index of the overworld entry cover frame that was last shown; the last index means the
		/// cover is fully broken.
		/// </summary>
		private int overworldProgress;
		private int targetLevelGoals;
		/// <summary>
		/// Completed goal count of nextLevel, passed with targetLevelGoals to goalCommon.Draw; a
		/// value above 0 also restores a mid-level hive as corrupted.
		/// </summary>
		private int targetLevelBeatenGoals;
		/// <summary>
		/// Gradual spreading stops after this many seconds of assimilation, even if nodes are still
		/// alive.
		/// </summary>
		private const int totalSpreadSeconds = 6;
		private Light light;
		private bool isEntry, isOverworldGoal, isOverworldEntry;
		private bool isBeingAssimilated;
		private bool isCorrupted;
		private bool spreadAllAtOnce;
		/// <summary>
		/// Pool size for spread nodes: StartCorruption seeds up to 80, and splits fill the rest.
		/// </summary>
		private const int maxSpreadNodes = 250;
		private int currentSpread;
		private const int maxVerlets = 15;
		/// <summary>
		/// nodes and the four verlet arrays are fixed pools indexed by slot; the verlet arrays run
		/// in parallel, one slot per tendril.
		/// </summary>
		private readonly SpreadNode[] nodes = new SpreadNode[maxSpreadNodes];
		private readonly VerletObject[] verletObjects = new VerletObject[maxVerlets];
		private readonly Vector2[] verletTargets = new Vector2[maxVerlets];
		private readonly Vector2[] verletPositions = new Vector2[maxVerlets];
		private readonly bool[] verletPlayed = new bool[maxVerlets];

		// Timing
		private TimeTracker chamberTime;
		/// <summary>
		/// Its StartTime is the origin of the corruption animation; the tendrils and hearts begin 2
		/// seconds after it.
		/// </summary>
		private TimeTracker assimilationTime;
		/// <summary>
		/// A 1 second gate: a monster is not released, and a squeeze is not saved again, until it
		/// has elapsed since the last Set.
		/// </summary>
		private TimeTracker respawnTime;
		/// <summary>
		/// Set repeatedly while a monster is inside; ProcessInteraction lets the last activated
		/// checkpoint be entered again only after 5 seconds pass without a Set.
		/// </summary>
		private TimeTracker resaveTime;
		/// <summary>
		/// If no collision refreshes the closest monster for 0.2 seconds, Update forgets it.
		/// </summary>
		private TimeTracker closestMonsterResetTime;
		private TimeTracker roarAnimation;

		// Various effects
		private SweepFloat heartGrowth;
		/// <summary>
		/// Pushed by interaction force, capped at length 8, and eased back by ProcessAsymptotic in
		/// Draw; it shifts the hearts and mouth.
		/// </summary>
		private SweepVector2 squishyOffset;
		/// <summary>
		/// Passed to ContinueFromPreviousLevel; when false, ContinueFromMe spawns the player
		/// already squeezed into this hive.
		/// </summary>
		private bool canRespawnImmediately;
		/// <summary>
		/// Proximity glow from 0 to 1, whose target Update sets from the closest monster distance.
		/// </summary>
		private SweepFloat interaction;
		private Handle<Monster> closestMonster;
		/// <summary>
		/// The smallest monster node distance reported by collisions since the last Update; reset
		/// to infinity at the end of Update.
		/// </summary>
		private float closestDistance = float.PositiveInfinity;
		private Handle<Monster> squeezingMonster;

		// Chamber activations
		private Chamber chamber;
		private Vector2 mouthDirection;
		/// <summary>
		/// The state machine that Update switches on.
		/// </summary>
		private HiveCheckpointActivationState activationState = HiveCheckpointActivationState.BEFORE_ACTIVATION;
		/// <summary>
		/// Stored in Data so a loaded hive reseeds random the same way and regrows the same
		/// tendrils and mouth direction.
		/// </summary>
		private int seed;
		private EngineRandom random;

		private CameraSweep activationSweep;
		private CameraSweepEvent activationSweepEvent;
		/// <summary>
		/// Overall progress of the target level as text, shown in the interaction UI of overworld
		/// entries.
		/// </summary>
		private string levelCompletion;
		private bool isLevelOverworld;
		private OverworldLevelInfo levelInfo;

		public Vector2 Position => position;
		public override Vector2 SpawnPosition => position;
		public override CircuitNode CircuitNode => switchNode;
		public override bool _Interactive_DisablesCloak => false;
		public override bool _Interactive_CanInteractWithCobweb => false;
		public override bool _Interactive_CanInteract => true;
		/// <summary>
		/// A hive in BEFORE_ACTIVATION_SWEEP already holds the monster but still counts as not
		/// activated until NotifyActivation moves it on.
		/// </summary>
		public bool IsActivated => activationState != HiveCheckpointActivationState.BEFORE_ACTIVATION && activationState != HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP;
		public bool IsCorrupted => isCorrupted;
		public uint UnlockedGoalID => unlockedGoalID;
		public bool IsMidGameCheckpoint => !isEntry && !isOverworldEntry;
		public Chamber Chamber => chamber;

		public HivePlace() : base(525568)
		{
		}

		/// <summary>
		/// Data fills the stored fields before this runs; isGateCheckpoint is not stored, so it is
		/// derived again, and a hive saved as CORRUPTION replays its assimilation instantly instead
		/// of animating it.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			isGateCheckpoint = isOverworldEntry || isOverworldGoal;
			InitializeCore(game);
			if (activationState == HiveCheckpointActivationState.CORRUPTION) AssimilateImmediately();
		}

		/// <summary>
		/// Sets up a newly placed hive. The seed is drawn here once and later saved, so reloading
		/// reproduces the same layout.
		/// </summary>
		public HivePlace Initialize(uint id, GameSystem game, bool isEntry, Vector2 position, Chamber chamber, string nextLevel, bool isOverworldGoal, bool isOverworldEntry, int targetLevelGoals, uint entrancePreference, uint unlockedGoalID)
		{
			this.id = id;
			this.position = position;
			this.isEntry = isEntry;
			this.chamber = chamber;
			this.targetLevelGoals = targetLevelGoals;
			this.isOverworldGoal = isOverworldGoal;
			this.isOverworldEntry = isOverworldEntry;
			this.entrancePreference = entrancePreference;
			this.unlockedGoalID = unlockedGoalID;
			this.isGateCheckpoint = isOverworldEntry || isOverworldGoal;
			this.nextLevel = nextLevel;
			this.seed = game.Random.Next();

			// InitializeCore reads isEntry, isOverworldEntry, nextLevel, position and seed, so all
			// of them must be assigned above before this call.
			InitializeCore(game);
			// The circuit switch starts on only for the level's entry hive.
			switchNode = game.Circuit.Switch(isEntry);

			// An entry hive starts corrupted and becomes the respawn point; setting the timers
			// makes the player wait 1 second before release and 5 seconds before it can be entered
			// again.
			if (isEntry)
			{
				activationState = HiveCheckpointActivationState.CORRUPTION;
				game.Level.lastActivatedCheckpoint = this;
				AssimilateImmediately();
				respawnTime.Set();
				resaveTime.Set();
			}

			return this;
		}

		/// <summary>
		/// Shared by new and loaded hives. It picks sounds and sprites by hive kind, derives
		/// activationState from overworld progress, and creates the bodies, tendrils and timers.
		/// Several states set here are later overridden by Initialize for entry hives.
		/// </summary>
		private void InitializeCore(GameSystem game)
		{
			this.game = game;

			// Fresh spread nodes on every call, so the painting state is never taken from a save.
			for (var i = 0; i < maxSpreadNodes; i++) nodes[i] = new SpreadNode();

			canRespawnImmediately = false;
			if (activationState == HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP) activationState = HiveCheckpointActivationState.CORRUPTION; // don't keep running the sweep animation if this was the activating hive but somehow got deleted.
			hiveEnter = game.SoundSystem.FindSoundDescription("sounds/hive/hive_enter");
			hiveExit = game.SoundSystem.FindSoundDescription("sounds/hive/hive_exit");
			goalHiveEnter = game.SoundSystem.FindSoundDescription("sounds/hive/level_entrance_in");
			goalHiveExit = game.SoundSystem.FindSoundDescription("sounds/hive/level_entrance_out");

			// Entry hives have no target level, so this progress lookup applies only to the other
			// kinds.
			if (!isEntry)
			{
				targetLevelBeatenGoals = game.Overworld.IsLevelCompleted(nextLevel);

				if (!isOverworldEntry)
				{
					// Restore checkpoints outside the overworld if that's part of your progress. Overworld (in and out) hives are a bit special because they store all their progress in a separate savefile
					if (targetLevelBeatenGoals > 0)
					{
						activationState = HiveCheckpointActivationState.CORRUPTION;
						canRespawnImmediately = true;
					}
				}
				else
				{
					levelInfo          = game.Overworld.GetLevelInfo(nextLevel);
					isLevelOverworld   = OverworldState.IsLevelOverworld(nextLevel);
					levelCompletion    = levelInfo.TotalProgress.ToString();
					goalCommon         = new GoalCommon(game);

					// Read before ReachEntrance records this entrance, so it tells a first arrival
					// apart from a return. Activated and already reached means the cover is
					// already gone; activated for the first time plays the cover break animation;
					// only reached also shows it destroyed.
					var isLevelReached = game.Overworld.IsEntranceReached(game.Level.Name, id);
					if (IsCheckpointActivatedOnStart(game.Overworld))
					{
						game.Overworld.ReachEntrance(game.Level.Name, id);

						if (isLevelReached)
						{
							activationState = HiveCheckpointActivationState.OVERWORLD_DESTROYED;
							game.SoundSystem.PlayOneShot(position, 1f, goalHiveExit);
							canRespawnImmediately = true;
						}
						else
						{
							activationState = HiveCheckpointActivationState.OVERWORLD_COVER_DESTRUCTION;
							canRespawnImmediately = false;
						}

						game.Level.lastActivatedCheckpoint = this;
					}
					else if (isLevelReached)
					{
						activationState = HiveCheckpointActivationState.OVERWORLD_DESTROYED;
						game.SoundSystem.PlayOneShot(position, 1f, goalHiveExit);
						canRespawnImmediately = true;
					}
				}
			}

			// Overworld goal and entry hives share one base sprite; overworld entries also get a
			// breakable cover and a background.
			if (isOverworldGoal || isEntry)
			{
				hivePlace = game.Engine.Sprites["Monsters/overworld_hive_place"].Sprite; // keep separate in case we want to do something w/ the islands
			}
			else if (isOverworldEntry)
			{
				overworldEntryCover = game.Engine.Sprites["Objects/overworld_hive_entry"];
				overworldEntryBackground = game.Engine.Sprites["Objects/goal_background"].Sprite;
				hivePlace = game.Engine.Sprites["Objects/goal"].Sprite;
			}
			else hivePlace = game.Engine.Sprites["Monsters/hive_place"].Sprite;

			hivePlaceGlow = game.Engine.Sprites["Monsters/hive_place_glow"].Sprite;
			writhingWorms = game.Engine.Sprites["Monsters/underwater_worms"];
			monsterSpread = game.Engine.Sprites["Monsters/monster_spread"];
			hearts = game.Engine.Sprites["Monsters/hearts"];
			heartVeins = game.Engine.Sprites["Monsters/heart_veins"].Sprite;
			heartMouth = game.Engine.Sprites["Monsters/heart_mouth"].Sprite;
			heartTeeth = game.Engine.Sprites["Monsters/heart_teeth"].Sprite;
			growth = game.SoundSystem.FindSoundDescription("sounds/hive/hive_growth");
			heartBeatA = game.SoundSystem.FindSoundDescription("sounds/hive/heart_beat_a");
			heartBeatB = game.SoundSystem.FindSoundDescription("sounds/hive/heart_beat_b");
			tendrilThrow = game.SoundSystem.FindSoundDescription("sounds/hive/tendril_throw");
			pounding = game.SoundSystem.FindSoundDescription("sounds/demolition/obstacles/thru_the_wall_pound");
			poundingSuccessful = game.SoundSystem.FindSoundDescription("sounds/demolition/obstacles/thru_the_wall_pound_success");

			// The handler is called once by hand to fetch the parameters now, and after that on
			// every reload, since a reloaded Effect has new parameter objects.
			glowEffect = game.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Objects/HivePlaceGlow");
			glowEffect.OnHotReload += GlowEffect_OnHotReload;
			GlowEffect_OnHotReload(glowEffect);

			tendrilSprites = new[] { game.Engine.Sprites["Monsters/monster_tendril_large"].Sprite, game.Engine.Sprites["Monsters/monster_tendril_large_2"].Sprite };
			hiveVeins = game.Engine.Content.Load<Texture2D>("Textures/Objects/HiveVeins");
			// Radius 300 light; its aabb also serves as the culling box in Draw.
			light = new Light(game, game.Lighting, position, 300, 16, normalColor, true, 1f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);

			// The sensing body (radius 48) has no collision flags of its own and only reports
			// LIGHT_BIOMASS contacts; the grab body (radius 32) is INTERACTIVE, with maximum grab
			// priority for overworld entries.
			hiveInteractionBody = new SinglePointBody(game.Physics, new PhysicalPoint(position, 1f, 1f, 1f), 48, 1, false, 1) { collisionFlags = CollisionMask.NONE, collideWith = CollisionMask.LIGHT_BIOMASS, IsDynamic = false, userData = this, sponge = 0 };
			squishySquishyBody = new SinglePointBody(game.Physics, new PhysicalPoint(position, 1f, 1f, 1f), 32, 1, false, 1) { grabImportance = isOverworldEntry ? GrabPriority.MAX : GrabPriority.HIVE, collisionFlags = CollisionMask.INTERACTIVE, collideWith = CollisionMask.NONE, IsDynamic = false, userData = this };

			// random is reseeded before CreateVerlets and OnUnitCircle, so the order of these
			// draws decides the tendril layout and mouth direction for a given seed.
			random = new EngineRandom(seed);
			CreateVerlets();

			mouthDirection = random.OnUnitCircle();
			hiveInteractionBody.Activate();
			hiveInteractionBody.OnCollision += HiveReactionBody_OnCollision;
			roarAnimation = new TimeTracker(game.Engine, 2f);
			chamberTime = new TimeTracker(game.Engine, periodInSeconds: 0.5f);
			interaction = new SweepFloat(game.Engine, 0, 3);
			assimilationTime = new TimeTracker(game.Engine, periodInSeconds: 5f);
			respawnTime = new TimeTracker(game.Engine, periodInSeconds: 1f);
			resaveTime = new TimeTracker(game.Engine, periodInSeconds: 5f);
			closestMonsterResetTime = new TimeTracker(game.Engine, 0.2f);
			// Starting resaveTime here means the current checkpoint cannot be entered again for 5
			// seconds after loading.
			resaveTime.Set();

			heartGrowth = new SweepFloat(game.Engine, 0, 0.4f);
			squishyOffset = new SweepVector2(game.Engine, Vector2.Zero, 10f);
		}

		/// <summary>
		/// Echolocation response: overworld entries never answer; a corrupted hive plays the full
		/// sound and starts the 2 second pulse that Draw adds to the mouth; an uncorrupted ordinary
		/// hive answers muffled; an uncorrupted overworld goal stays silent.
		/// </summary>
		public EcholocationResponse Roar(SoundDescription muffledSound, SoundDescription sound)
		{
			if (!isOverworldEntry)
			{
				if (isCorrupted)
				{
					roarAnimation.Set();
					game.SoundSystem.PlayOneShot(position, 1f, sound);
					return EcholocationResponse.CORRUPTED_HIVE_PLACE;
				}

				if (!isOverworldGoal)
				{
				game.SoundSystem.PlayOneShot(position, 1f, muffledSound);
				return EcholocationResponse.HIVE_PLACE;
			}
			}

			return EcholocationResponse.NONE;
		}

		/// <summary>
		/// Builds the activation camera sweep. With a goal marker it flies to the marker, fires
		/// NotifyActivation on arrival, then has a second SweepTo at the marker; without one it
		/// only fires the notification, so activation still completes.
		/// </summary>
		public void OnLevelLoad()
		{
			activationSweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
			activationSweepEvent = new CameraSweepEvent();
			activationSweepEvent.OnNotify += NotifyActivation;
			if (game.Level.GetGoalMarker(unlockedGoalID, out var goalMark))
			{
				activationSweep.SweepTo(goalMark, 1f);
				activationSweep.SweepNotify(activationSweepEvent, 0f);
				activationSweep.SweepTo(goalMark, 2f);
		}
			else
		{
				activationSweep.SweepNotify(activationSweepEvent, 0f);
			}
		}

		/// <summary>
		/// Reached from the sweep event or directly from UnsqueezeMonster; it publishes the
		/// activated count for display and ends the sweep state.
		/// </summary>
		private void NotifyActivation()
		{
			game.Level.shownActivatedCheckpoints = game.Level.activatedCheckpoints;
			activationState = HiveCheckpointActivationState.CORRUPTION;
		}

		/// <summary>
		/// When the player cannot appear at once, a monster of the last saved size is spawned here
		/// and squeezed in, and is tracked as squeezingMonster so the state machine releases it
		/// later through UnsqueezeMonster.
		/// </summary>
		public override void ContinueFromMe()
		{
			game.Level.Players.ContinueFromPreviousLevel(this, game.Overworld, canRespawnImmediately);
			if (!canRespawnImmediately)
			{
				var playerManager = game.Level.Players;
				squeezingMonster = new Handle<Monster>(playerManager.Player = playerManager.SpawnMonster(game.Overworld.LastMonsterSize, position, false));
				squeezingMonster.Value?.SqueezeTo(position);
			}

			Save(game, true);
		}

		public override void StartFromMe()
		{
			Save(game, true);
		}

		/// <summary>
		/// Skips the growth animation: no tendril plays its throw sound, tendrils stay deactivated,
		/// and spreadAllAtOnce tells DrawPendingCorruption to stamp the finished veins instead of
		/// spreading them gradually.
		/// </summary>
		private void AssimilateImmediately()
		{
			StartCorruption();
			squishySquishyBody.Activate();
			assimilationTime.SetProgress(assimilationTime.Period, 0.5f);
			spreadAllAtOnce = true;
			for (var i = 0; i < verletObjects.Length; i++) verletPlayed[i] = true;
			for (var i = 0; i < verletObjects.Length; i++) verletObjects[i].OnChamberDeactivate();
		}

		/// <summary>
		/// Called per collision of the sensing body; it keeps the nearest living monster node seen
		/// since the last Update. Tadpoles are ignored. The local closestMonster is assigned only
		/// when this contact beats closestDistance, and that also refreshes the 0.2 second reset
		/// timer.
		/// </summary>
		private void HiveReactionBody_OnCollision(BodyCollision collision)
		{
			if (collision.b.userData is Tadpole) return; // can't fake-attract a tadpole

			var node = collision.b.userData as MonsterNode;
			var distance = collision.positionDifference.Length();
			Monster closestMonster = null;
			if (node == null || node.parent.IsDead()) return;

			if (distance < closestDistance && node != null)
			{
				closestDistance = distance;
				closestMonster = node.parent;
		}

			if (closestMonster != null)
			{
				this.closestMonster = new Handle<Monster>(closestMonster);
				closestMonsterResetTime.Set();
			}
		}

		/// <summary>
		/// When the chamber's foreground graphics are not allocated, the corruption is queued again
		/// for a one-shot stamp by DrawPendingCorruption instead of a gradual spread.
		/// </summary>
		public void OnChamberActivate()
		{
			if (isCorrupted)
			{
				chamberTime.Set();
				if (!chamber.foregroundGraphics.IsAllocated)
				{
					isBeingAssimilated = true;
					spreadAllAtOnce = true;
				}
				for (var i = 0; i < verletObjects.Length; i++) verletObjects[i].OnChamberActivate();
				PlayGrowth();
			}
		}

		/// <summary>
		/// Also stops the looping growth sound even if the hive is not corrupted.
		/// </summary>
		public void OnChamberDeactivate()
		{
			if (isCorrupted)
			{
				for (var i = 0; i < verletObjects.Length; i++) verletObjects[i].OnChamberDeactivate();
			}

			if (growthSound.Value != null)
			{
				growthSound.Value.Stop();
				growthSound.Value.Release();
				growthSound = SoundHandle.NULL;
			}
		}

		/// <summary>
		/// Adds one worm, capped at four times the overworld's stored worms.
		/// </summary>
		public void AddWorm()
		{
			wormsStored = Math.Min(game.Level.Overworld.WormsStored * wormsPerNode, wormsStored + 1);
		}

		private void GlowEffect_OnHotReload(HotReloadMonoAsset<Effect> obj)
		{
			textureParameter = glowEffect.Asset.GetTextureParameter("Texture");
			matrixParameter = glowEffect.Asset.Parameters["WorldViewProjection"];
			sineParameter = glowEffect.Asset.Parameters["Sine"];
		}

		/// <summary>
		/// The same stop-and-release as OnChamberDeactivate.
		/// </summary>
		protected override void DisposeManaged()
		{
			glowEffect.Dispose();
			if (growthSound.Value != null)
			{
				growthSound.Value.Stop();
				growthSound.Value.Release();
			}
		}

		/// <summary>
		/// Order matters: the proximity gathered by collisions since the last call is read first,
		/// the state machine acts on it, and only then is it cleared for the next collision pass.
		/// </summary>
		public void Update()
		{
			UpdateWorms();

			// The smaller of the closest collision distance and the live distance to the
			// remembered monster, so a monster that stopped colliding within the last 0.2 seconds
			// still counts.
			float squaredClosestDistanceActual = closestDistance;
			if (closestMonster.Value != null) squaredClosestDistanceActual = Math.Min(closestDistance, (closestMonster.Value.CurrentPosition - position).Length());

			// Maps distance to glow: 10 units or less gives 1, 60 gives 0.5, and 110 or more gives
			// 0.
			interaction.target = MathHelper.Clamp(1.1f - squaredClosestDistanceActual * 0.01f, 0, 1);
			LocToken defaultToken;
			if (!IsActivated)
			{
				defaultToken = PlayerLocalization.INTERACTION_ACTIVATE_CHECKPOINT;
			}
			else
			{
				defaultToken = (game.Level.Overworld.WormsStored > 0) ? PlayerLocalization.INTERACTION_SAVE_GAME_BIOMASS : PlayerLocalization.INTERACTION_SAVE_GAME;
			}

			// Overworld entries always offer END_LEVEL, and overworld goals offer it until they
			// become corrupted.
			var token = CanTeleportToLevel() ? PlayerLocalization.INTERACTION_END_LEVEL : defaultToken;

			switch (activationState)
			{
				case HiveCheckpointActivationState.OVERWORLD_COVER_DESTRUCTION:
					var time = game.SecondsSinceStart;
					var lastIndex = overworldEntryCover.Count - 1;
					// With 5 cover frames (lastIndex 4): at 3 seconds, floor(4 × 1 × 0.25) = 1; at
					// 5 seconds, floor(3) = 3; values are clamped to 0..3, and the last frame is
					// set only when the breach ends.
					var index = EngineMath.Clamp((int)Math.Floor(lastIndex * ((time - coverPunchTimeStart) * invCoverBreachDuration)), 0, lastIndex - 1);
					// Each new frame is one punch, with sparks, smoke, a camera shake and a pound
					// sound.
					if (overworldProgress != index)
						{
						game.AllParticles.Sparks.Explode(position, 30, 4f, Vector2.Zero, 1f, 1f);
						game.AllParticles.PressurizedSmoke.Explode(position, 60, 20f, Vector2.Zero, new Color(1.0f, 1.0f, 1.0f, 0.7f), 1f, 0f);
						game.Camera.Shake(60f, 0.3f);
							overworldProgress = index;
							game.SoundSystem.PlayOneShot(position, 1f, pounding);
				}
						// Explode particles and finish animation
					if (time > coverBreachTimeEnd)
						{
						game.AllParticles.Smoke.Explode(position, 10, 0.8f, Vector2.Zero, new Color(0.4f, 0.4f, 0.4f), 1f, 1f);
						game.AllParticles.PressurizedSmoke.Explode(position, 120, 20f, Vector2.Zero, new Color(1.0f, 1.0f, 1.0f, 0.7f), 1f, 0f);
						game.AllParticles.Smoke.Explode(position, 10, 0.2f, Vector2.Zero, 1f, 1f);
						game.AllParticles.Rubble.Explode(position, 60, 10f, Vector2.Zero, 1f, 1f);
						game.AllParticles.Sparks.Explode(position, 120, 10f, Vector2.Zero, 1f, 1f);
						activationState = HiveCheckpointActivationState.OVERWORLD_DESTROYED;
						overworldProgress = lastIndex;
						game.Level.lastActivatedCheckpoint = this;
						game.Camera.Shake(60f, 1f);
						game.SoundSystem.PlayOneShot(position, 1f, poundingSuccessful);
					}
					break;
				case HiveCheckpointActivationState.BEFORE_ACTIVATION:
					// First activation needs a monster that is close and asking to interact with
					// the current token; overworld entries never activate this way.
					if (!isOverworldEntry && closestMonster.Value != null && closestMonster.Value.WantsToPerformExternalInteraction(token))
					{
						activationState = HiveCheckpointActivationState.SQUEEZING_MONSTER;
						squeezingMonster = closestMonster;
						game.SoundSystem.PlayOneShot(position, 1f, hiveEnter);
						closestMonster.Value.SqueezeTo(hiveInteractionBody.center.Position);
						closestMonster.Value.PutOutFire();
						closestMonster.Value.ClassSkills.CurrentSkillProfile?.Reset();
					}
					break;
				// Once the monster is fully inside (or gone), an ordinary hive starts corrupting.
				// The !switchNode.IsOn test makes the switch, counter, regrow and save run only
				// once; hives that can teleport skip the counter, regrow and save, but still go
				// into the sweep state.
				case HiveCheckpointActivationState.SQUEEZING_MONSTER:
					// Keep resaving the spot so it does not count as "visited" yet.
					resaveTime.Set();
					if (squeezingMonster.Value == null || squeezingMonster.Value.IsCompletelySqueezed)
					{
						if (!isOverworldGoal)
						{
							activationState = HiveCheckpointActivationState.CORRUPTION;
							game.Level.lastActivatedCheckpoint = this;
						}

						// once a monster is completely squeezed, spread the corruption across the chamber
						if (squeezingMonster.Value != null && !squeezingMonster.Value.IsDead() && game is GameWorld && !switchNode.IsOn && game.Engine.Save.CanSaveGame)
						{
							switchNode.SetState(1);
				if (!CanTeleportToLevel())
				{
								game.Level.activatedCheckpoints++;
						RegrowBiomass();
						Save(game, false);
					}
						activationState = HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP;
						}
					}
					break;
				// The sweep state runs the corruption logic too; UnsqueezeMonster decides when the
				// sweep starts and ends.
				case HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP:
				case HiveCheckpointActivationState.CORRUPTION:
					if (!isCorrupted) StartCorruption();
					SpreadCorruption();
					// The monster stays inside until assimilation has run 5 seconds, versus 1
					// second for a destroyed overworld entry below.
					UnsqueezeMonster(5);
					ProcessInteraction(token, HiveCheckpointActivationState.SQUEEZING_CORRUPTED);
					break;
				case HiveCheckpointActivationState.SQUEEZING_CORRUPTED:
					SpreadCorruption();
					ProcessSqueezingMonster(HiveCheckpointActivationState.CORRUPTION);
					break;
				case HiveCheckpointActivationState.OVERWORLD_DESTROYED:
					// Keeps the cover on its last frame, including for entries restored as already
					// destroyed.
					overworldProgress = overworldEntryCover.Count - 1;
					UnsqueezeMonster(1);
					ProcessInteraction(token, HiveCheckpointActivationState.SQUEEZING_OVERWORLD);
					break;
				case HiveCheckpointActivationState.SQUEEZING_OVERWORLD:
					ProcessSqueezingMonster(HiveCheckpointActivationState.OVERWORLD_DESTROYED);
					break;
			}

			closestDistance = float.PositiveInfinity;
			// The remembered monster is dropped only after 0.2 seconds without a refreshing
			// collision.
			if (closestMonster.Value != null && closestMonsterResetTime.IsFinished) closestMonster = Handle<Monster>.NULL;
		}

		/// <summary>
		/// Branch order: wait until the given seconds of assimilation pass, then an overworld goal
		/// completes the level, a sweep-state hive starts its sweep, and otherwise the monster is
		/// released once respawnTime allows it.
		/// </summary>
		private void UnsqueezeMonster(float customProgress)
		{
			// until the monster is completely squeezed in, we can't unsqueeze it.
			if (assimilationTime.GetCustomProgress(customProgress) < 1f)
			{
				resaveTime.Set();
				return;
			}

			// The monster is never released after the level is completed.
			var canRespawn = squeezingMonster.Value != null && respawnTime.IsFinished && !game.Level.IsCompleted;

			// next state: corruption stuff.
			if (isOverworldGoal && activationState != HiveCheckpointActivationState.CORRUPTION)
			{
				activationState = HiveCheckpointActivationState.CORRUPTION;
				game.Level.CompleteWithoutBeating(nextLevel, entrancePreference, true);
				return;
			}
			else if (activationState == HiveCheckpointActivationState.BEFORE_ACTIVATION_SWEEP)
			{
				// The sweep runs only if the camera is idle and the marker exists; otherwise
				// activation finishes at once. Either way respawnTime makes the release wait one
				// more second.
				if (!game.Camera.sweep.IsSweeping && game.Level.GetGoalMarker(unlockedGoalID, out var goalMark))
				{
					game.Camera.sweep.Sweep(game.Camera, activationSweep);
				}
				else
				{
					NotifyActivation();
				}
				respawnTime.Set();
			}
			// return to previous state: go back to normal
			else if (canRespawn)
			{
				// Existing comment notwithstanding, the grab body is simply turned back on if
				// anything deactivated it.
				if (!squishySquishyBody.IsActive) // reactivate if we were near another hive place
				{
					squishySquishyBody.Activate();
				}

				game.SoundSystem.PlayOneShot(position, 1f, isOverworldEntry ? goalHiveExit : hiveExit);
				squeezingMonster.Value.Unsqueeze();
				squeezingMonster = Handle<Monster>.NULL;
			}
		}

		private void ProcessInteraction(LocToken interactionToken, HiveCheckpointActivationState nextState)
		{
			// The current checkpoint accepts a monster only after resaveTime has run out, so
			// leaving it does not pull the monster straight back in; other hives accept it at
			// once.
			if (closestMonster.Value != null && (!ReferenceEquals(game.Level.lastActivatedCheckpoint, this) || resaveTime.IsFinished))
			{
				if (closestMonster.Value.WantsToPerformExternalInteraction(interactionToken, isOverworldEntry ? this : null))
				{
					// Slows the heart growth sweep for this visit.
					heartGrowth.sweepSpeed = 0.2f;
					activationState = nextState;
					squeezingMonster = closestMonster;
					game.SoundSystem.PlayOneShot(position, 1f, isOverworldEntry ? goalHiveEnter : hiveEnter);
					closestMonster.Value.SqueezeTo(hiveInteractionBody.center.Position);
					closestMonster.Value.PutOutFire();
					closestMonster.Value.ClassSkills.CurrentSkillProfile?.Reset();
				}
			}
		}

		/// <summary>
		/// Runs while a monster is inside an already active hive. When it is fully in, teleporting
		/// hives leave through the level, others regrow and save. If the monster is gone or dead,
		/// or respawnTime is still running, the state simply returns to nextState without saving. A
		/// living monster with neither teleport nor saving allowed stays in the squeezing state.
		/// </summary>
		private void ProcessSqueezingMonster(HiveCheckpointActivationState nextState)
		{
			if (squeezingMonster.Value == null || squeezingMonster.Value.IsCompletelySqueezed)
			{
				game.Level.lastActivatedCheckpoint = this;
				if (squeezingMonster.Value != null && !squeezingMonster.Value.IsDead() && respawnTime.IsFinished)
				{
					if (CanTeleportToLevel())
					{
						game.Level.CompleteWithoutBeating(nextLevel, entrancePreference, true);
						activationState = nextState;
					}
					else if (game.Engine.Save.CanSaveGame)
					{
						respawnTime.Set();
						RegrowBiomass();
						activationState = nextState;
						Save(game, false);
					}
				}
				else
				{
					activationState = nextState;
				}
			}

			// Keep resaving the spot so it does not count as "visited" yet.
			resaveTime.Set();
		}

		/// <summary>
		/// Each pass spawns a worm swarm from the hive onto the monster and regrows one node from
		/// the HIVE resource. The loop stops when no worms are stored or the monster reaches its
		/// unlocked node maximum. Both callers check squeezingMonster before calling.
		/// </summary>
		private void RegrowBiomass()
		{
			var monster = squeezingMonster.Value;
			while (game.Level.Overworld.WormsStored > 0 && monster.allNodes.Count < monster.SkillLevels.GetMaxUnlockedAmountOfNodes())
			{
				monster.manager.SpawnDeathWormSwarm(position, monster);
				monster.RegrowNode(PlayerManager.NodeResource.HIVE);
			}
		}

		private bool CanTeleportToLevel()
		{
			// Overworld entries can always teleport; goals can until their corruption has started.
			return isOverworldEntry || (isOverworldGoal && activationState != HiveCheckpointActivationState.CORRUPTION && activationState != HiveCheckpointActivationState.SQUEEZING_CORRUPTED);
		}

		private void UpdateWorms()
		{
			this.wormsStored = game.Level.Overworld.WormsStored * wormsPerNode;
		}

		/// <summary>
		/// Gradual spreading runs only in animated mode and ends when no node is alive or 6 seconds
		/// of assimilation pass. Tendril animation, the chamber settle, the heartbeats and the
		/// growth sound follow every frame.
		/// </summary>
		private void SpreadCorruption()
		{
			if (isBeingAssimilated && !spreadAllAtOnce)
			{
				if (IterateCorruptionSpread() == 0 || assimilationTime.GetCustomProgress(totalSpreadSeconds) >= 1) isBeingAssimilated = false;
			}

			var animationTime = GetSecondsSinceAssimilation(game.Engine.time);
			for (int i = 0, ii = verletObjects.Length; i < ii; i++)
			{
				// Tendrils are staggered: tendril i reaches 1 at (1 + 0.25i) / 1.8 seconds, so
				// tendril 0 at about 0.56 and tendril 14 at 2.5 seconds after the 2 second delay.
				// Until then it is squeezed; on arrival it plays its throw sound once.
				var time = GetTime(animationTime, i);
				var verlet = verletObjects[i];
				verlet.Update();
				if (time < 1)
				{
					verlet.Squeeze(time);
				}
				else if (!verletPlayed[i])
				{
					verletPlayed[i] = true;
					game.SoundSystem.PlayOneShot(verletTargets[i], 1f, tendrilThrow);
				}
			}

			if (!chamberTime.IsFinished)
			{
				// chamberTime lasts 0.5 seconds; progress × 4 − 3 stays 0 for the first three
				// quarters and then ramps to 1, damping and straightening the tendrils during the
				// final 0.125 seconds.
				var progress = Math.Max(0, chamberTime.Progress * 4f - 3f);
				for (int i = 0, ii = verletObjects.Length; i < ii; i++)
				{
					var verlet = verletObjects[i];
					verlet.DampVelocities(progress);
					verlet.SpreadEquidistantially(verlet.A.Position, verlet.B.Position, progress);
				}
			}

			if (ReferenceEquals(game.Level.lastActivatedCheckpoint, this) && assimilationTime.Progress > 0.5f)
			{
				// Only the current checkpoint past half assimilation beats: sound A every 60
				// physics frames and B 20 frames after it.
				if (game.Engine.CurrentPhysicsFrame % 60 == 0) game.SoundSystem.PlayOneShot(position, 1f, heartBeatA);
				if (game.Engine.CurrentPhysicsFrame % 60 == 20) game.SoundSystem.PlayOneShot(position, 1f, heartBeatB);
			}

			if (growthSound.Value != null)
			{
				growthSound.Value.SetPosition(position);
				// The pan parameter tracks assimilation progress over 10 seconds.
				growthSound.Value.SetParameter(growthPanIndex, assimilationTime.GetCustomProgress(10));
			}
		}

		/// <summary>
		/// The early return also skips the sweep updates at the end, so heartGrowth and interaction
		/// stop changing while the hive is off screen.
		/// </summary>
		public void Draw(BatchManager batches)
		{
			// Overworld entries with goal decorations widen the light box through goalCommon so
			// they are not culled too early.
			var spotlightAABB = isOverworldEntry && goalCommon != null ? goalCommon.GetAABB(light.aabb) : light.aabb;
			if (!game.Camera.IsVisible(spotlightAABB)) return;

			var isActivatedGlobal = ReferenceEquals(game.Level.lastActivatedCheckpoint, this);
			var assimilation = assimilationTime.Progress;

			batches.layers.BeginLayer(BatchLayer.BACKGROUND_1);
			batches.BeginFastSprite();
			if (isOverworldEntry)
			{
				overworldEntryBackground.Draw(position, Color.White);
				if (goalCommon != null) {
					goalCommon.DrawAnus(batches, position);
					if (overworldProgress == overworldEntryCover.Count - 1) goalCommon.DrawAnusLight(position, 1);
				}
			}
			// Corrupted ordinary hives redden with assimilation progress.
			hivePlace.Draw(position, (isCorrupted && !isOverworldEntry) ? Color.Lerp(Color.White, Color.Red, assimilation) : Color.White); // overworld entries keep their own colors
			goalCommon?.Draw(batches, position, targetLevelBeatenGoals, targetLevelGoals);
			if (isOverworldEntry)
			{
				var lastIndex = overworldEntryCover.Count - 1;
				// A corrupted entry always shows the fully broken cover.
				overworldEntryCover[isCorrupted ? lastIndex : Math.Min(lastIndex, overworldProgress)].Draw(position, Color.White);
			}
			batches.EndFastSprite();

			var sin = (float)Math.Sin(batches.time * 1.8);
			var sine = sin + interaction.current;

			var corruption = isCorrupted ? assimilationTime.Progress : 0;
			// Base intensity is 0.8, plus the proximity glow, plus up to 0.25 from corruption.
			light.intensity = 0.8f + interaction.current + corruption * 0.25f;
			if (isCorrupted && !isActivatedGlobal)
			{
				// A corrupted hive that is not the current checkpoint dims: with interaction 0 the
				// factor is 0.2, with 0.75 it is 0.6, with 1 it is 1.
				light.intensity *= 0.2f + Math.Max(0, interaction.current * 2 - 1) * 0.8f;
			}

			// The glow sprite belongs to ordinary mid-level hives only; special hives still draw
			// the light once corrupted.
			var drawsSpotlight = !isOverworldGoal && !isOverworldEntry && !isEntry;
			if (drawsSpotlight || isCorrupted)
			{
				game.Lighting.DrawLight(light);

				sineParameter.SetValue(1 + interaction.current + sine);

				// The sine pulse blends toward assimilatingColor, but corruption subtracts from
				// it, so a fully assimilated hive keeps normalColor; a nearby monster then pushes
				// the light toward assimilatingColor.
				var colorBase = Color.Lerp(normalColor, assimilatingColor, Math.Max(0, sin * 0.5f + 0.5f - corruption));
				light.color = Color.Lerp(colorBase, assimilatingColor, interaction.current);

				var overbloom = Color.Lerp(Color.Black, Color.White, Math.Max(0, light.intensity - 1));
				overbloom.R += light.color.R;
				overbloom.G += light.color.G;
				overbloom.B += light.color.B;

				if (drawsSpotlight)
				{
					batches.BeginFastSprite(glowEffect.Asset, matrixParameter, textureParameter);
					hivePlaceGlow.Draw(position, light.color);
					batches.EndFastSprite();
				}
			}

			batches.layers.EndLayer();

			if (isCorrupted)
			{
				float animationTime = GetSecondsSinceAssimilation(batches.time);
				if (animationTime >= 0)
				{
					// One tendril appears every 1/15 second after the 2 second delay: at 0.5
					// seconds, 7 of 15 are drawn.
					var animationIndex = MathHelper.Clamp((int)(animationTime * verletObjects.Length), 0, verletObjects.Length);
					var size = heartGrowth.current;
					batches.BeginFastSprite();
					ComputeVerletBeat(batches.time, isActivatedGlobal, out float beatSin, out float beatCos);
					heartVeins.Draw(position, new Color(Color.White, size + (beatSin - 1) * 0.1f));
					var offset = squishyOffset.current * size;
					for (int i = 0; i < animationIndex; i++)
					{
						var verlet = verletObjects[i];
						var verletAnimationTime = GetTime(animationTime, i);

						// The base end wobbles up to 4 units around its start; the tip travels
						// from a 16-unit circle around the hive out to its target as its time goes
						// from 0 to 1. beatSin stays within −0.25..1, so the square root is
						// defined.
						verlet.FixA(verletPositions[i] + new Vector2(beatSin, beatCos) * 4);
						verlet.FixB(Vector2.Lerp(position + new Vector2(beatSin, MathF.Sqrt(1 - beatSin*beatSin)) * 16, verletTargets[i], verletAnimationTime));
						verlet.Draw(batches);
					}

					var col = new Color(Color.White, Math.Min(1, size * 1.5f));

					// The three hearts follow the grab offset with parallax factors 0.4, 0.7 and
					// 1, and pulse in scale with the beat.
					hearts[0].DrawRotated(position + new Vector2(-5, -8) + offset * 0.4f, beatSin * 0.1f, col, size - beatSin * 0.1f, size - beatSin * 0.1f);
					hearts[1].DrawRotated(position + new Vector2(9, 2) + offset * 0.7f, -beatSin * 0.05f, col, size + beatSin *0.1f, size + beatSin * 0.1f);
					hearts[2].DrawRotated(position + new Vector2(-3, 9) + offset, beatCos * 0.07f, col, size + beatCos * 0.1f, size + beatCos * 0.1f);

					// The mouth opens 4 seconds after assimilation starts. It ramps to full over a
					// second, is scaled from 0.5 to 1 by proximity and ±10% by the beat, and a
					// roar adds up to 0.5 through a half sine over the pulse.
					if (animationTime > 2)
					{
						var heartSpreadDuration = Math.Min(1, animationTime - 2) * (0.5f + interaction.current * 0.5f);
						heartSpreadDuration *= 0.9f + 0.1f * beatSin;
						if (!roarAnimation.IsFinished) // this makes the whole thing pulsate when it receives a pulse
						{
							heartSpreadDuration += EngineMath.QuickSin(roarAnimation.Progress * 3.1415926535897931f) * 0.5f;
						}
						heartMouth.DrawRotated(position + ((new Vector2(beatSin, beatCos) * 2 + offset * 0.85f).ComplexMul(mouthDirection)), mouthDirection, Color.White, heartSpreadDuration, 1f);
						// ComplexMul rotates the local offsets by mouthDirection; the two teeth
						// sit 13 × the opening apart along that axis, and the second one is
						// mirrored by negative scales.
						var dents = new Vector2(13 * heartSpreadDuration, 0f);
						heartTeeth.DrawRotated(position + ((new Vector2(beatSin, beatCos) * 3 + offset * 0.9f - dents).ComplexMul(mouthDirection)), mouthDirection, Color.White, (1 - beatSin) * 0.1f + 0.9f, 0.9f - beatCos * 0.1f);
						heartTeeth.DrawRotated(position + ((new Vector2(beatSin, beatCos) * 3 + offset * 0.9f + dents).ComplexMul(mouthDirection)), mouthDirection, Color.White, -(beatSin * 0.1f + 0.9f), -(0.9f - (1 - beatCos) * 0.1f));
				}

					squishyOffset.ProcessAsymptotic();
					batches.EndFastSprite();
			}

				if (!isOverworldEntry)
				{
					batches.BeginFastSprite();
					// Up to 8 worms circle 16 units from the center, spaced π/5 apart, with even
					// and odd worms turning in opposite directions; frames advance 30 per second
					// with a per-worm offset of 29.
					for (int i = 0, ii = Math.Min(8, wormsStored); i < ii; i++)
					{
						var isClockwise = (i & 1) == 0;
						var angle = batches.time * (isClockwise ? 1 : -1) + i * Math.PI / 5;
						var direction = new Vector2(EngineMath.QuickCos(angle), EngineMath.QuickSin(angle));
						var wormPosition = position - direction * 16;
						writhingWorms[(int)(batches.time * 30) + i * 29].DrawRotated(wormPosition, direction, Color.Gray);
					}
				batches.EndFastSprite();
			}
			}

			// These sweeps advance only here, once per visible Draw.
			heartGrowth.ProcessLinear();
			interaction.ProcessLinear();
		}

		private static float GetTime(float seconds, int i)
		{
			// Clamp(1.8 × seconds − 0.25 × i): each tendril starts 0.25 / 1.8 ≈ 0.14 seconds after
			// the previous one and takes about 0.56 seconds.
			return MathHelper.Clamp(-i * 0.25f + seconds * 1.8f, 0, 1);
		}

		private float GetSecondsSinceAssimilation(double time)
		{
			// The animation clock starts 2 seconds after assimilationTime was set, so it is
			// negative before that and Draw skips it.
			return (float)(time - assimilationTime.StartTime - 2);
		}

		/// <summary>
		/// The current checkpoint beats at 6.4 rad/s (about one beat per second), with the negative
		/// halves cut to a quarter, and grows its hearts to full size; other hives hold still at
		/// half size.
		/// </summary>
		private void ComputeVerletBeat(double time, bool amICurrentCheckpoint, out float sin, out float cos)
		{
			if (amICurrentCheckpoint)
			{
				heartGrowth.target = 1;
				var angleBase = time * 6.4;
				sin = EngineMath.QuickSin(angleBase);
				cos = EngineMath.QuickCos(angleBase);
				if (sin < 0) sin = sin * 0.25f;
				if (cos < 0)
				{
					cos = cos * 0.25f;
				}
			}
			else
			{
				heartGrowth.target = 0.5f;
				sin = 0;
				cos = 1;
		}
		}

		/// <summary>
		/// One-shot painting: it resets the shared growthCount and stamps one random quadrant of
		/// the vein texture, centered on the hive, into the background (dimmed to 0.4) and the
		/// foreground. The flags are cleared even if nothing needed stamping.
		/// </summary>
		public void DrawPendingCorruption()
		{
			// let the master of growths grow now!
			if (spreadAllAtOnce)
			{
				growthCount = 0;

				if (isBeingAssimilated)
				{
				var width = hiveVeins.Width / 2;
				var height = hiveVeins.Height / 2;
				var drawPosition = position - new Vector2(width, height) * 0.5f;
					var x = game.Random.Next(0, 2) * width;
				var y = game.Random.Next(0, 2) * height;
					var maskedColor = new Color(0.40f, 0.40f, 0.40f);
					game.Level.BackgroundLayer.DrawTexture(hiveVeins, drawPosition, new Rectangle(x, y, width, height), 1, 1, maskedColor, SpriteLayerDrawMode.MASK_BY_ALPHA);
					game.Level.ForegroundLayer.DrawTexture(hiveVeins, drawPosition, new Rectangle(x, y, width, height), 1, 1, Color.White, SpriteLayerDrawMode.MASK_BY_ALPHA);
					isBeingAssimilated = false;
				}

				spreadAllAtOnce = false;
			}
		}

		/// <summary>
		/// Restarts the growth loop from scratch; the parameter indices are looked up on the new
		/// sound instance.
		/// </summary>
		private void PlayGrowth()
		{
			if (growthSound.Value != null)
			{
				growthSound.Value.Stop();
				growthSound.Value.Release();
				growthSound = SoundHandle.NULL;
			}
			var sound = game.SoundSystem.CreateSound(growth, SOUND_OCCLUSION_MODE.OCCLUDE);
			growthLoopIndex = sound.GetParameterIndex(hiveGrowLoopParam);
			growthPanIndex = sound.GetParameterIndex(hivePanParam);
			sound.SetParameter(growthLoopIndex, 1);
			sound.SetParameter(growthPanIndex, 0);
			sound.Start();
			growthSound = new SoundHandle(sound);
		}

		/// <summary>
		/// Starts assimilation and seeds up to 80 spread nodes at the hive, one background and one
		/// foreground per pass, each confined to the chamber and given a random direction.
		/// </summary>
		private void StartCorruption()
		{
			PlayGrowth();
			isCorrupted = true;
			isBeingAssimilated = true;
			assimilationTime.Set();
			for (var i = 0; i < verletObjects.Length; i++) verletObjects[i].OnChamberActivate();
			for (var i = 0; i < 40; i++)
			{
				if (currentSpread < nodes.Length)
				{
					var node = nodes[currentSpread++];
					node.limit = chamber.AABB;
					node.origin = position;
					node.layer = game.Level.BackgroundLayer;
					node.life = 1;
					node.position = position;
					node.spreadIndex = random.NextFloatRange(0, monsterSpread.Count);
					// Background nodes are mostly near-black reds, and about one in five is dark
					// purple.
					node.color = random.NextDouble() > 0.8f ? new Color(33, 20, 46) : Color.Lerp(new Color(0.030f, 0.020f, 0.020f, 1), new Color(0.060f, 0.020f, 0.020f, 1), random.NextFloat());
					node.bias = random.OnUnitCircle();
				}

				if (currentSpread < nodes.Length)
				{
					var node = nodes[currentSpread++];
					node.limit = chamber.AABB;
					node.origin = position;
					node.layer = game.Level.ForegroundLayer;
					node.life = 1;
					node.position = position;
					node.spreadIndex = random.NextFloatRange(0, monsterSpread.Count);
					// Foreground nodes are mostly bright reds, and about one in five is
					// purple-blue.
					node.color = (random.NextDouble() > 0.8f ? new Color(0.3f, 0.2f, 0.7f, 1) : Color.Lerp(new Color(0.7f, 0.04f, 0.04f, 1), new Color(1f, 0.3f, 0.3f, 1), random.NextFloat()));
					node.bias = random.OnUnitCircle();
				}
			}
		}

		/// <summary>
		/// Each tendril fans out from 5 to 15 units off center in a random direction and raycasts
		/// 300 units. A far enough hit ends it at the wall, a very close hit gets a fixed
		/// four-segment length, and no hit keeps the full 300. The total point count sizes the
		/// layer buckets below.
		/// </summary>
		private void CreateVerlets()
		{
			var verletMemory = 0;
			for (int i = 0; i < verletObjects.Length; i++)
			{
				var fanDir = random.OnUnitCircle();
				var start = position + fanDir * random.NextFloatRange(5, 15);
				var end = start + fanDir * 300;
				var raycastSegment = new Segment(start, end);

				VerletObjectSettings verletSetting = VerletObjectSettings.defaultSettings;

				verletSetting.hardness = 0.7f; // Make harder

				if (game.Physics.Raycast(raycastSegment, out var geometryHit))
				{
					if ((geometryHit.point - start).LengthSquared() > verletSetting.segmentLength * 4) end = geometryHit.point;
					else end = start + fanDir * verletSetting.segmentLength * 4;
				}

				var verlet = new VerletObject().Initialize(game, start, end, ref verletSetting);
				verlet.CollisionFlags = CollisionMask.NONE;
				verlet.CollideWith = CollisionMask.NONE;
				verlet.limitDisplayedLength = false;
				verlet.Sprite = tendrilSprites[random.Next(0, tendrilSprites.Length)];
				verlet.FixA(start);
				verlet.FixB(position);
				verletMemory += verlet.Count;
				verletObjects[i] = verlet;
				verletPositions[i] = start;
				verletTargets[i] = end;
			}

			// Tendrils stay deactivated until their chamber activates.
			for (var i = 0; i < verletObjects.Length; i++) verletObjects[i].OnChamberDeactivate();

			// preallocate layer buckets around the hive
			AABB aabb = default;
			// Reserves room for every tendril point plus 64 in each foreground bucket within 80
			// units of the hive.
			aabb.Update(position, 80);
			var layer = game.Level.ForegroundLayer;
			var bucketSpan = aabb.GetBucketSpan(layer.bucketsW, layer.bucketsH);
			for (var j = bucketSpan.minY; j <= bucketSpan.maxY; j++)
			{
				for (var i = bucketSpan.minX; i <= bucketSpan.maxX; i++) layer.GetBucket(i, j).EnsureCapacity(verletMemory + 64);
			}
		}

		/// <summary>
		/// Steps every live node once. On every fourth iteration a node that asks to split is
		/// copied into the next free slot, keeping its color, layer, life and position and taking a
		/// bias of 60% parent and 40% random. Copies land past currentSpread, so they first move on
		/// the next call. Returns the live count; when it reaches 0 the pool is emptied.
		/// </summary>
		private int IterateCorruptionSpread()
		{
			var end = 0;
			var count = currentSpread;
			for (var i = 0; i < currentSpread; i++)
			{
				var node = nodes[i];
				if (node.life > 0)
				{
					end++;
					if (nodes[i].Spread(random, monsterSpread, i, growthIteration) && count < maxSpreadNodes && (growthIteration & 3) == 3)
					{
						var copy = nodes[count++];
						copy.limit = chamber.AABB;
						copy.origin = position;
						copy.color = node.color;
						copy.layer = node.layer;
						copy.life = node.life;
						copy.position = node.position;
						copy.spreadIndex = random.NextFloatRange(0, monsterSpread.Count);
						copy.bias = node.bias * 0.6f + random.OnUnitCircle() * 0.4f;
					}
				}
			}

			if (end == 0) count = 0;
			currentSpread = count;

			growthIteration++;

			return end;
		}

		public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
		{
		}

		/// <summary>
		/// The grab pushes the visual offset by a fifth of the force, capped at 8, and never forces
		/// a release; the returned body is what the monster holds.
		/// </summary>
		public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
		{
			forceRelease = false;
			squishyOffset.current = (squishyOffset.current + force * 0.2f).Clamp(8f);
			return squishySquishyBody;
		}

		public override void _Interactive_OnStopInteraction(MonsterNode node, Body own)
		{
		}

		/// <summary>
		/// Overworld entries append " - &lt;progress text&gt; (&lt;percent&gt;%)" to the
		/// interaction prompt.
		/// </summary>
		public override void _CustomInteractionUI_String(GlyphedString str)
		{
			if (isOverworldEntry)
			{
				var localization = game.Engine.Localization;
				str.Append(" - ", false).Append(localization.Translate(levelInfo.GetProgressToken(isLevelOverworld, out var beaten)), false).Append(" (", false).Append(levelCompletion, false).Append("%)", false);
			}
		}

		/// <summary>
		/// The save record: placement, state, the monster inside, the seed and the switch.
		/// Everything else, including the tendril layout (regrown from seed), is not stored.
		/// </summary>
		public class Data : DataModel<HivePlace>
		{
			[BindData] public Ref chamber;
			[BindData] public uint id;
			[BindData] public uint entrancePreference;
			[BindData] public uint unlockedGoalID;
			[BindData] public int targetLevelGoals;
			[BindData] public string nextLevel;

			[BindData] public bool isEntry, isOverworldGoal, isOverworldEntry;

			[BindData] public Vector2 position;

			[BindData] public HiveCheckpointActivationState activationState;
			[BindData] public Ref squeezingMonster;

			[BindData] public int seed;
			[BindData] public Ref switchNode;

			[BindData(DataBindMode.POST_INIT)] public CopiedData.SweepFloat heartGrowth;

			public override void OnSave(DataInstances instances, HivePlace hivePlace)
			{
				SaveData(instances, hivePlace);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, HivePlace hivePlace)
			{
				LoadData(instances, game, hivePlace);
				hivePlace.OnChamberDeactivate(); // chambers are inactive by default in a save state
			}
		}

		private static readonly SoundPath hiveGrowLoopParam = (SoundPath)"hive_grow_loop";
		private static readonly SoundPath hivePanParam = (SoundPath)"hive_pan";
		private static readonly Color normalColor = new Color(1, 0.1f, 0);
		private static readonly Color assimilatingColor = new Color(0, 0.1f, 1);
		/// <summary>
		/// Shared by all hives: reset in DrawPendingCorruption and incremented each time any spread
		/// node draws.
		/// </summary>
		private static int growthCount = 0;

		/// <summary>
		/// A wandering painter: a node dies when it leaves its chamber box or after 10000 steps at
		/// 0.0001 life per step.
		/// </summary>
		private class SpreadNode
		{
			private const float dyingRate = 0.0001f;

			public AABB limit;
			public Vector2 origin;
			public Layer layer;
			public float spreadIndex;
			public Vector2 bias;

			public Vector2 position;
			public float life;
			public Color color;

			/// <summary>
			/// One step: the sprite frame advances by 0.01, so it changes every 100 steps. It
			/// paints only where the layer has collision at position ± a 3 to 5 unit offset along
			/// bias (the plus side only on alternating parity); drawn size is life × 0.4, doubled
			/// near multiples of 3. The node then drifts 0.4 along bias plus 0.6 at random, and has
			/// a 2% chance to request a split.
			/// </summary>
			public bool Spread(EngineRandom random, SpriteCollection sprites, int i, int iteration)
			{
				if (limit.Contains(position) == false) life = 0;

				if (life > 0)
				{
					// The slower this clicks ahead, the longer the animation will take...
					var index = (int)(spreadIndex += 0.01f);
					var sprite = sprites[index];
					var offset = bias * (3 + spreadIndex % 2);
					if ((i + iteration & 1) == 0 && layer.IsInsideCollision(position + offset) || layer.IsInsideCollision(position - offset))
					{
						var factor = life * 0.4f * ((spreadIndex % 3) < 0.05f ? 2 : 1);
						var drawOffset = new Vector2(sprite.Width, sprite.Height) * 0.5f * factor;
						layer.DrawSprite(sprite, position - drawOffset, factor, color, SpriteLayerDrawMode.NORMAL);
						growthCount++;
			}

					life -= dyingRate; // reduce life
					position += bias * 0.4f + random.OnUnitCircle() * 0.6f;
					if (random.NextFloat() > 0.98f) return true;
				}

				return false;
			}
		}
	}
}
