/*
 * Loads a Tiled level into a live Level object, keeps its tile layers, chambers, named objects and
 * progress counters, and runs its per-frame update and draw passes. Load parses the map through
 * TiledLevel, which is handed the static layer creators in layerProcessors to build tile layers,
 * chambers and objects; afterwards it sorts systems and finishes each chamber. Level.Data saves
 * and restores the same state and run-length packs the tile rows. At runtime PrepareChamber
 * rebuilds the merged object-system lists whenever the camera enters another chamber, and it frees
 * the graphics of visited chambers that lie far away. UpdateObjects and the Draw methods walk
 * those merged lists in a fixed order, and systems created during play are queued and assigned
 * only after the update loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.HotReload;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene.Reader;
using Monster.Sounds;
using Vector2 = Microsoft.Xna.Framework.Vector2;

// ReSharper disable RedundantAssignment

namespace Monster.Scene {
	/// <summary>
	/// Serves as the object-system container for the whole level: besides holding tile and chamber
	/// data, it merges the global systems with those of the current chamber into the inherited
	/// lists that the update and draw passes iterate.
	/// </summary>
	public class Level : ObjectSystemContainer, ISaveable {
		/// <summary>
		/// One horizontal run of tiles to clear. x and y are the tile coordinates of its left end,
		/// index is that first tile's position in a layer's flat row array, and width is the number
		/// of tiles, so the run covers indices index to index + width - 1. Ordering compares index
		/// only, while equality compares all four fields.
		/// </summary>
		public struct TileToRemove : IEquatable<TileToRemove>, IComparable<TileToRemove> {
			public int x;
			public int y;
			public int width;
			public int index;

			public int CompareTo(TileToRemove other) {
				return this.index.CompareTo(other.index);
			}

			public bool Equals(TileToRemove other) {
				return this.x == other.x && this.y == other.y && this.index == other.index && this.width == other.width;
			}
		}

		/// <summary>
		/// A list of runs compared by identity, so two lists that hold the same runs are still
		/// different keys.
		/// </summary>
		public class TileLinesToRemove : List<TileToRemove>, IEquatable<TileLinesToRemove> {
			public TileLinesToRemove(int capacity) : base(capacity) {
			}

			public bool Equals(TileLinesToRemove other) => ReferenceEquals(this, other);
		}

		/// The horizontal margin of items stored within buckets, such that items with geometry within this region are still collected.
		public const int marginOfDestructionX = 1024;

		/// The vertical margin of items stored within buckets, such that items with geometry within this region are still collected.
		public const int marginOfDestructionY = 1024;
		/// <summary>
		/// Tiled keeps three flip bits in the top of each 32-bit tile GID. ALL_FLAGS is 0xE0000000,
		/// and NO_FLAGS, its complement, equals GIDCoordinatesFilter, so masking a GID with either
		/// one leaves the plain tile ID.
		/// </summary>
		public const uint FLIPPED_HORIZONTALLY_FLAG = 0x80000000,
		                  FLIPPED_VERTICALLY_FLAG = 0x40000000,
		                  FLIPPED_DIAGONALLY_FLAG = 0x20000000;

		public const uint ALL_FLAGS = FLIPPED_HORIZONTALLY_FLAG | FLIPPED_VERTICALLY_FLAG | FLIPPED_DIAGONALLY_FLAG;
		public const uint NO_FLAGS = ~ALL_FLAGS;

		/// <summary>
		/// Tile ID, relative to the tile set's first GID, that is written into removed foreground
		/// cells; RemoveForegroundTiles adds firstGID to it. PreCompress also uses its value, 255,
		/// as the longest run, so each run length fits in one byte.
		/// </summary>
		public const uint occlusionTile = 0xFF;

		// When changing the value of tile size, also consider changing the precomputed log2 function.
		public const int tileSize = 16;
		/// <summary>
		/// 0.0625: multiplying a pixel coordinate by it gives tiles, e.g. 40 * 0.0625 = 2.5.
		/// </summary>
		public const float invTileSize = 1f / tileSize;
		public const int tileSizeInt = tileSize;
		/// <summary>
		/// Clears the three flip flags that Tiled keeps in a GID's top bits.
		/// </summary>
		public const uint GIDCoordinatesFilter = 0x1FFFFFFF;
		/// <summary>
		/// 4 for a tile size of 16, so shifting tile 3 left by it gives pixel 48, and shifting a
		/// pixel width right by it gives a tile count.
		/// </summary>
		public static readonly int tileSizeBits = EngineMath.IntLog2(tileSize);

		// The expression is a constant and will be precomputed by the compiler, however, using a static readonly field gives better transparency
		// of these values in which they can now be debugged interactively.
		public const int tilesPerBucket = 2;
		/// <summary>
		/// 1 for two tiles per bucket.
		/// </summary>
		public static readonly int tilesPerBucketBits = EngineMath.IntLog2(tilesPerBucket);

		public const int bucketSize = 32;
		/// <summary>
		/// 5 for 32; the static constructor below checks it.
		/// </summary>
		public static readonly int bucketSizeBits = EngineMath.IntLog2(bucketSize);

		/// <summary>
		/// Checks at type load that shifting 1 by bucketSizeBits gives bucketSize again, so a size
		/// that isn't a power of two fails here before any level is built.
		/// </summary>
		static Level() {
			if (1 << Level.bucketSizeBits != Level.bucketSize) {
				throw new Exception("Error: bucketSize isn't a power of two.");
			}
		}

		/// <summary>
		/// Cleared at the start and end of RemoveForegroundTiles; no other method here reads it.
		/// </summary>
		private readonly HashSet<CollisionBucket> processedCollisionBuckets = new HashSet<CollisionBucket>();
		/// <summary>
		/// Localization token of the banner now shown. It stays EMPTY until the first SetArea or
		/// SetSecretCount call, and SetArea uses that to detect the first area of a session.
		/// </summary>
		private LocToken areaName = LocToken.EMPTY;
		public bool isHUDLocallyEnabled = true;

		public int AliveCount {
			get { return this.players.AliveCount; }
		}

		/// <summary>
		/// Every hive place created from the object layer; used for checkpoint counts and told
		/// about level load.
		/// </summary>
		public readonly List<HivePlace> allHivePlaces = new List<HivePlace>();
		public readonly List<Water> water = new List<Water>();

		/// <summary>
		/// Extra offset of the large centred banner: zero for areas, 20 pixels down for the secret
		/// count.
		/// </summary>
		private Vector2 newAreaOffset = Vector2.Zero;
		/// <summary>
		/// Maps a name to a point marker's position, and the next field maps a name to a polyline
		/// marker's absolute polygon; CreateObjectLayer fills both and Level.Data copies them.
		/// </summary>
		private Dictionary<string, Vector2> namedMarkers = new Dictionary<string, Vector2>();

		private Dictionary<string, Vector2[]> namedPolygons = new Dictionary<string, Vector2[]>();
		/// <summary>
		/// Per-ID solved or opened flags. After every change SetTrackedState recounts the matching
		/// overworld totals from these dictionaries.
		/// </summary>
		private readonly Dictionary<uint, bool> jarsStates = new Dictionary<uint, bool>();
		private readonly Dictionary<uint, bool> optionalsStates = new Dictionary<uint, bool>();
		private readonly Dictionary<uint, bool> goalsStates = new Dictionary<uint, bool>();
		/// <summary>
		/// Name-to-object map behind FindObject and FindNode. It is filled only through
		/// TryAddNamedObject, which keeps the first object given a name.
		/// </summary>
		private readonly Dictionary<string, GameObject> namedObjects = new Dictionary<string, GameObject>();
		/// <summary>
		/// Goal ID to marker position; AddGoalMarker sets the level's goal count to its size.
		/// </summary>
		private readonly Dictionary<uint, Vector2> idMarkers = new Dictionary<uint, Vector2>();
		/// <summary>
		/// One receiver list per jammer mode, modes 0 to 3; the constructor fills all four slots.
		/// </summary>
		private readonly List<Gameplay.Objects.JammerReceiver>[] jammerReceivers = new List<JammerReceiver>[4];

		public OverworldLevelInfo OverworldInfo => this.overworldInfo;

		/// <summary>
		/// Set while loading when an entry hive place asks for an automatic first-time checkpoint.
		/// </summary>
		public bool isAutoFirstTimeCheckpoint = false;
		public Checkpoint lastActivatedCheckpoint;

		private OverworldLevelInfo overworldInfo;

		public readonly List<Chamber> chambers = new List<Chamber>();
		public readonly List<LevelGeneratorConfig> subChambers = new List<LevelGeneratorConfig>();

		private string name, fileName;
		private string tileSetPath;
		private uint firstGID;
		private SpriteBatch tileBatch = null;
		private Layer backgroundLayer = null, foregroundLayer = null;
		/// <summary>
		/// Tile GIDs per map layer, as one flat row-major array per layer. They are kept so the
		/// layers can be rebuilt on load and packed on save, and RemoveForegroundTiles overwrites
		/// the removed cells.
		/// </summary>
		private uint[][] rawBackgroundData, rawForegroundData;
		/// <summary>
		/// Tile layer bounds; the reader fills them by ref in ReadTileLayers before the layers are
		/// built.
		/// </summary>
		private Rectangle foregroundSize;
		private Rectangle backgroundSize;

		/// <summary>
		/// Generator settings read from the first tile layer of each kind, or restored by
		/// Level.Data.
		/// </summary>
		private GeneratorConfig generalBackgroundGeneratorConfig, generalForegroundGeneratorConfig;
		private LookGenerator generalBackgroundGenerator = null, generalForegroundGenerator = null;

		private PathfinderLattice pathfinderLattice = null;
		private Pathfinder pathfinder = null;

		public Layer ForegroundLayer => this.foregroundLayer;
		public Layer BackgroundLayer => this.backgroundLayer;

		public PathfinderLattice PathfinderLattice => this.pathfinderLattice;
		public Pathfinder Pathfinder => this.pathfinder;

		public LookGenerator GeneralBackgroundGenerator => this.generalBackgroundGenerator;
		public LookGenerator GeneralForegroundGenerator => this.generalForegroundGenerator;

		public GeneratorConfig GeneralBackgroundGeneratorConfig => this.generalBackgroundGeneratorConfig;
		public GeneratorConfig GeneralForegroundGeneratorConfig => this.generalForegroundGeneratorConfig;

		public int Width => this.width;
		public int Height => this.height;

		public OverworldState Overworld => this.game.Overworld;
		public int GoalsOpened => this.overworldInfo.goalsOpened;
		public int TotalGoals => this.overworldInfo.goalsCount;

		private int width;
		private int height;

		private TileSet tileSet = null;
		/// <summary>
		/// Level.Data saves activatedCheckpoints; InitializeCore copies it into
		/// shownActivatedCheckpoints so both start equal.
		/// </summary>
		public int activatedCheckpoints = 0;
		public int shownActivatedCheckpoints = 0;

		public Lighting Lighting => this.lighting;
		public Gameplay.Objects.MonsterJointPool JointPool => this.jointPool;
		public Gameplay.Objects.PlayerManager Players => this.players;
		public Gameplay.Objects.HumanManager Humans => this.humans;
		public Gameplay.Objects.CocoonManager Cocoons => this.cocoons;

		/// <summary>
		/// Systems that live for the whole level rather than for one chamber. Every merge puts
		/// these first.
		/// </summary>
		private GlobalObjectSystems globalObjectSystems;

		private Gameplay.Objects.MonsterJointPool jointPool;
		/// <summary>
		/// Chamber whose systems are merged into the active lists; only PrepareChamber changes it.
		/// </summary>
		private Chamber currentChamber = null;
		private Controller controls;
		private Graphics.Sprite newAreaSprite;
		private string areaParam;
		private SoundDescription newAreaStinger;
		/// <summary>
		/// Banner timers: DrawUI starts newAreaAnimation only after newAreaAnimationDelay has
		/// finished.
		/// </summary>
		private Common.TimeTracker newAreaAnimation;
		private Common.TimeTracker newAreaAnimationDelay;
		private bool isNewAreaScheduled;
		private bool isNewAreaVisited;
		private Lighting lighting;
		private LowResScreen screen;
		private SpriteBatch spriteBatch;
		private PixelBatch pixelBatch;
		/// <summary>
		/// Load fills this from the init_cam_position marker. It is left at zero when the marker is
		/// missing, because TryGetValue writes the default on a miss.
		/// </summary>
		public Vector2 initCamPosition;
		private SpriteFont newAreaFont;
		private TiledLevel tiledLevelReader;
		private Texture2D clearTileTexture;

		private Gameplay.Objects.HumanManager humans;
		private Gameplay.Objects.PlayerManager players;
		private Gameplay.Objects.CocoonManager cocoons;

		/// <summary>
		/// Allocates a small receiver list for each of the four jammer modes, so AddJammerReceiver
		/// can index them without null checks.
		/// </summary>
		public Level() {
			for (
				int i = 0;
				i < this.jammerReceivers.Length;
				i++
			) {
				this.jammerReceivers[i] = new List<JammerReceiver>(4);
			}
		}

		/// <summary>
		/// Rebuilds runtime state from fields already restored by Level.Data: the tile set, both
		/// tile layers from the raw GIDs, edge preprocessing, pathfinding and the physics link. The
		/// foreground layer must be created first, because CreateTileLayer hands it to the
		/// background layer and the lattice reads it, so the order of these calls matters.
		/// </summary>
		public void InitializeForLoad(GameSystem game) {
			// Needs name already restored. Goal, jar and optional counters are later written into
			// this info object.
			this.overworldInfo = game.Overworld.GetLevelInfo(this.name);
			this.InitializeCore(game);

			this.ReadTileSet();

			this.CreateTileLayer(this.foregroundSize, this.rawForegroundData, this.generalForegroundGeneratorConfig, true);
			this.CreateTileLayer(this.backgroundSize, this.rawBackgroundData, this.generalBackgroundGeneratorConfig, false);
			this.foregroundLayer.PreprocessEdges();
			this.pathfinderLattice = new PathfinderLattice(this.foregroundLayer);
			this.pathfinder = new Pathfinder(game, this);
			game.Physics.SetLevel(this);
		}

		/// <summary>
		/// Resets completion state for a fresh run and stores the controller. With isProgress false
		/// a new set of global systems is created; with true the current set is kept. Returns this
		/// so calls can be chained.
		/// </summary>
		public Level Initialize(GameSystem game, Controller playerController, bool isProgress) {
			this.CheckpointsToBeActivated = 0;
			this.IsCompleted = false;
			this.NextLevel = "";
			this.controls = playerController;
			if (isProgress == false) {
				globalObjectSystems = new GlobalObjectSystems();
				globalObjectSystems.InitializeForLoad(game);
			}
			this.InitializeCore(game);
			return this;
		}

		/// <summary>
		/// Shared by both initialization paths. It captures engine services and creates the
		/// per-level batches, banner timers, stinger, font and sprite, and the texture used to
		/// blank removed tiles. It must run before Load, which reads game.
		/// </summary>
		private void InitializeCore(GameSystem game) {
			this.game = game;
			this.screen = game.Engine.Screen;
			this.lighting = game.Lighting;
			this.jointPool = new Gameplay.Objects.MonsterJointPool(game);

			this.tileBatch = new SpriteBatch(game.Engine.GraphicsDevice);
			this.spriteBatch = new SpriteBatch(game.Engine.GraphicsDevice);
			this.pixelBatch = new PixelBatch(game.Engine, game.Engine.Batches.layers);

			this.newAreaAnimation = new Common.TimeTracker(game.Engine, 5);
			this.newAreaAnimationDelay = new Common.TimeTracker(game.Engine, 1);
			this.newAreaStinger = game.SoundSystem.FindSoundDescription("interface_sounds/level_stinger");

			this.newAreaFont = game.Engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE);
			this.newAreaSprite = game.Engine.Sprites["Menu/new_area_bg"].Sprite;

			this.clearTileTexture = game.Engine.Content.Load<Texture2D>("Textures/System/LayerClear");
			this.shownActivatedCheckpoints = this.activatedCheckpoints;
		}


		public bool Load(string name, Gameplay.GameWorld.LevelWorldData progress = null) {
			Out.InitStart("Loading level:", name);
			this.name = name;
			this.overworldInfo = game.Overworld.GetLevelInfo(name);
			Out.InitLine("Initializing humans and monsters...");
			// SAVE_PROGRESS makes IsObjectLoadedExternally skip the types that progress data
			// supplies.
			var levelObjectSaveMode = progress == null ? LevelObjectSaveMode.SAVE_ALL : LevelObjectSaveMode.SAVE_PROGRESS;

			// Each manager is created here only when its type isn't restored externally in this
			// mode.
			if (!IsObjectLoadedExternally(levelObjectSaveMode, ObjectTypeOrder.MONSTER))
				this.players = new Gameplay.Objects.PlayerManager().Initialize(this.game, this.controls, Color.White);
			if (!IsObjectLoadedExternally(levelObjectSaveMode, ObjectTypeOrder.HUMAN))
				this.humans = new Gameplay.Objects.HumanManager().Initialize(this.game);
			if (!IsObjectLoadedExternally(levelObjectSaveMode, ObjectTypeOrder.COCOON))
				this.cocoons = new Gameplay.Objects.CocoonManager().Initialize(this.game);
			Out.InitLine("Parsing level file...", Out.LogLineMode.REPORT_LAST_MS);
			this.fileName = TiledLevel.GetLevelFileFullName(this.game.Engine, name + ".json");
			// A missing map returns false after the managers were already replaced, and before any
			// tile or object data changes.
			if (!File.Exists(this.fileName)) {
				Out.Error("Level doesn't exist: " + name);
				return false;
			}
			// Tile and object layers are built later, while the reader walks its layers with the
			// creators in layerProcessors.
			this.tiledLevelReader = new TiledLevel(this.game.Engine, this, name, layerProcessors);
			Out.InitLine("Cleaning up tile layers...", Out.LogLineMode.REPORT_LAST_MS);
			this.firstGID = this.tiledLevelReader.firstGID;
			// Releases the previous tile set and layers before new ones are built, for a Level
			// object that was loaded before.
			if (this.tileSet != null) { this.tileSet.Uninitialize(); }
			if (this.foregroundLayer != null) { this.foregroundLayer.Dispose(); }
			if (this.backgroundLayer != null) { this.backgroundLayer.Dispose(); }
			this.width = this.tiledLevelReader.width;
			this.height = this.tiledLevelReader.height;
			this.tileSetPath = this.tiledLevelReader.tileSet;
			Out.InitLine("Reading level properties...", Out.LogLineMode.REPORT_LAST_MS);
			// The tile set must exist before ReadTileLayers, because CreateTileLayer passes it to
			// each new Layer.
			ReadTileSet();
			this.ReadProperties();
			if (!IsObjectLoadedExternally(levelObjectSaveMode, ObjectTypeOrder.MONSTER)) {
				Gameplay.Objects.MonsterClassSkills.ReadLevelSkills(this.players, this.tiledLevelReader);
			}
			Out.InitLine("Filling up tile layers...", Out.LogLineMode.REPORT_LAST_MS);
			// foregroundLayer must be built by the time this returns, since the pathfinder lattice
			// below reads it.
			this.tiledLevelReader.ReadTileLayers(ref this.foregroundSize, ref this.backgroundSize);
			this.pathfinderLattice = new PathfinderLattice(this.foregroundLayer);
			this.pathfinder = new Pathfinder(game, this);
			game.Physics.SetLevel(this);
			Out.InitLine("Placing objects...", Out.LogLineMode.REPORT_LAST_MS);
			// Restored objects are loaded before the map's object layers are read. The as cast
			// gives null when game isn't a GameWorld.
			progress?.LoadTo((object) this.game as Gameplay.GameWorld, levelObjectSaveMode);
			this.tiledLevelReader.ReadObjectLayers(levelObjectSaveMode);
			// Sorting happens once here because the object creators add everything with DONT_SORT.
			globalObjectSystems.SortSystems();
			globalObjectSystems.PostLevelLoad();
			// Each chamber is deactivated and given the same sort and post-load step as the global
			// systems.
			for (
				int i = 0, j = this.chambers.Count;
				i < j;
				i++
			) {
				Chamber chamber = this.chambers[i];
				chamber.Deactivate();
				chamber.SortSystems();
				chamber.PostLevelLoad();
			}

			Out.InitLine("Finalizing...", Out.LogLineMode.REPORT_LAST_MS);


			foreach (HivePlace hivePlace in this.allHivePlaces)
				hivePlace.OnLevelLoad();
			this.FindMarker("init_cam_position", out this.initCamPosition);
			Out.InitDone();
			// The reader is dropped once loading is done; ReadProperties and the layer creators
			// use it only during Load.
			this.tiledLevelReader = null;
			return true;
		}

		/// <summary>
		/// Refreshes the banner font and passes the locale change to players, the global systems
		/// and every chamber.
		/// </summary>
		public override void ReloadLocale() {
			this.newAreaFont = game.Engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE);
			this.players.ReloadLocale();
			this.globalObjectSystems.ReloadLocale();
			for (
				int i = 0, j = this.chambers.Count;
				i < j;
				i++
			) { this.chambers[i].ReloadLocale(); }
		}

		public void ReloadControls() {
			this.players.ReloadControls();
			this.globalObjectSystems.ReloadLocale();
			for (
				int i = 0, j = this.chambers.Count;
				i < j;
				i++
			) { this.chambers[i].ReloadLocale(); }
		}

		/// <summary>
		/// Starts from the default config and passes each field by ref to GetProperty under a
		/// prefixed name. For example, prefix Bg reads BgGenHue, BgNoiseScaleX, BgSeed and so on.
		/// </summary>
		private static GeneratorConfig ReadGeneratorConfig(TiledPropertyHolder props, string prefix = "") {
			GeneratorConfig config = GeneratorConfig.CreateDefault();
			props.GetProperty(prefix + "GenHue", ref config.hue);
			props.GetProperty(prefix + "GenSaturation", ref config.saturation);
			props.GetProperty(prefix + "GenValue", ref config.value);
			props.GetProperty(prefix + "NoiseBiasX", ref config.noiseBias.X);
			props.GetProperty(prefix + "NoiseBiasY", ref config.noiseBias.Y);
			props.GetProperty(prefix + "NoiseBiasZ", ref config.noiseBias.Z);
			props.GetProperty(prefix + "NoiseScaleX", ref config.noiseScale.X);
			props.GetProperty(prefix + "NoiseScaleY", ref config.noiseScale.Y);
			props.GetProperty(prefix + "NoiseScaleZ", ref config.noiseScale.Z);
			props.GetProperty(prefix + "Texture", ref config.texture);
			props.GetProperty(prefix + "Seed", ref config.seed);
			props.GetProperty(prefix + "StirTextures", ref config.stirTextures);
			return config;
		}

		/// <summary>
		/// Builds a Layer from the raw GIDs and the current tileSet, then stores it with its data,
		/// its config and a LookGenerator that starts with no sub-chamber configs. A background
		/// layer is linked to the existing foreground layer, so the foreground layer must be
		/// created first; a foreground layer receives null there.
		/// </summary>
		private void CreateTileLayer(Rectangle layerRect, uint[][] allData, GeneratorConfig generatorConfig, bool isForeground) {
			Layer newLayer = new Layer(this.game, this.spriteBatch, this.pixelBatch, this.tileSet, layerRect, allData, isForeground, isForeground ? null : this.foregroundLayer);
			if (isForeground) {
				this.rawForegroundData = allData;
				this.foregroundLayer = newLayer;
				this.generalForegroundGeneratorConfig = generatorConfig;
				this.generalForegroundGenerator = new LookGenerator(this.game, this.foregroundLayer, generatorConfig, new List<LevelGeneratorConfig>());
			} else {
				this.rawBackgroundData = allData;
				this.backgroundLayer = newLayer;
				this.generalBackgroundGeneratorConfig = generatorConfig;
				this.generalBackgroundGenerator = new LookGenerator(this.game, this.backgroundLayer, generatorConfig, new List<LevelGeneratorConfig>());
			}
		}

		public bool GetGoalState(uint goalId) {
			// Non-existent goal states default to False. This indicates whether it is locked or not.
			bool state;
			if (goalsStates.TryGetValue(goalId, out state)) {
				return state;
			}
			return false;
		}

		/// <summary>
		/// All three setters share SetTrackedState and write their totals into overworldInfo.
		/// </summary>
		public void SetGoalState(uint goalId, bool isUnlocked) {
			SetTrackedState(this.goalsStates, goalId, isUnlocked, ref this.overworldInfo.goalsOpened, ref this.overworldInfo.goalsCount);
		}

		public void SetJarState(uint jarId, bool isSolved) {
			SetTrackedState(this.jarsStates, jarId, isSolved, ref this.overworldInfo.jarsSolved, ref this.overworldInfo.jarsCount);
		}

		public void SetOptionalState(uint optionalId, bool isSolved) {
			SetTrackedState(this.optionalsStates, optionalId, isSolved, ref this.overworldInfo.optionalsSolved, ref this.overworldInfo.optionalsCount);
		}

		/// <summary>
		/// Stores the flag and then recounts both totals by scanning the whole dictionary, so
		/// repeated calls for one ID never count twice. Example: from {1: true, 2: false}, setting
		/// ID 3 to true gives count 3 and solved 2; setting ID 2 to false instead gives count 2 and
		/// solved 1.
		/// </summary>
		private static void SetTrackedState(Dictionary<uint, bool> container, uint id, bool state, ref int solved, ref int count) {
			container[id] = state;
			solved = 0;
			count = container.Count;
			foreach (KeyValuePair<uint, bool> kv in container) {
				if (kv.Value) {
					solved += 1;
				}
			}
		}

		/// <summary>
		/// Modes outside 0 to 3 are ignored without an error.
		/// </summary>
		public void AddJammerReceiver(int mode, Gameplay.Objects.JammerReceiver receiver) {
			if (mode >= 0 && mode < 4) {
				this.jammerReceivers[mode].Add(receiver);
			}
		}

		/// <summary>
		/// Refills receivers with the active receivers of one mode. For a mode outside 0 to 3 the
		/// caller's list is left as it was, not cleared.
		/// </summary>
		public void GetJammerReceivers(int mode, List<Gameplay.Objects.JammerReceiver> receivers) {
			if (mode >= 0 && mode < 4) {
				List<Gameplay.Objects.JammerReceiver> items = this.jammerReceivers[mode];
				receivers.Clear();
				for (
					int i = 0, j = items.Count;
					i < j;
					i++
				) {
					Gameplay.Objects.JammerReceiver receiver = items[i];
					if (receiver.IsActive) {
						receivers.Add(receiver);
					}
				}
			}
		}

		/// <summary>
		/// Keeps the first position seen for each ID. goalsCount becomes the number of distinct
		/// marker IDs, overwriting any count that SetGoalState wrote.
		/// </summary>
		public void AddGoalMarker(uint id, Vector2 position) {
			if (!idMarkers.ContainsKey(id)) {
				idMarkers.Add(id, position);
			}
			this.overworldInfo.goalsCount = idMarkers.Count;
		}

		/// <summary>
		/// ID 0 acts as a wildcard and returns whichever marker the dictionary enumerates first;
		/// any other ID must match exactly. On a miss, position is zero.
		/// </summary>
		public bool GetGoalMarker(uint id, out Vector2 position) {
			if (id == 0) {
				foreach (var v in idMarkers.Values) {
					position = v;
					return true;
				}
				position = Vector2.Zero;
				return false;
			}
			if (idMarkers.TryGetValue(id, out position)) {
				return true;
			}
			position = Vector2.Zero;
			return false;
		}

		/// <summary>
		/// Counts mid-game checkpoint hive places whose UnlockedGoalID is goalID, or 0, which
		/// matches any goal. With countActivated only activated places count. Example: places
		/// unlocking IDs 0, 2 and 3 with goalID 2 give 2.
		/// </summary>
		public int CountMatchingCheckpoints(uint goalID, bool countActivated = false) {
			int count = 0;
			for (
				int i = 0, j = this.allHivePlaces.Count;
				i < j;
				i++
			) {
				HivePlace hivePlace = this.allHivePlaces[i];
				if (hivePlace.IsMidGameCheckpoint) {
					if (hivePlace.UnlockedGoalID == 0 || hivePlace.UnlockedGoalID == goalID) {
						if (!countActivated || hivePlace.IsActivated) {
							count++;
						}
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Number of hive places that are neither entries nor overworld goals. CreateObjectLayer
		/// counts it and Initialize resets it.
		/// </summary>
		public int CheckpointsToBeActivated {
			get;
			private set;
		}

		public bool isSavedInOverworld = true;
		/// <summary>
		/// Systems created by AddPendingSystemIfAbsent wait here, last in first out, until the end
		/// of UpdateObjects assigns them.
		/// </summary>
		private readonly Stack<ObjectSystem> systemsToSync = new Stack<ObjectSystem>();

		/// <summary>
		/// Chambers whose layer graphics PrepareChamber has built; PruneChambers and
		/// FreeAllChambers free them.
		/// </summary>
		private readonly HashSet<Chamber> visitedChambers = new HashSet<Chamber>();

		/// <summary>
		/// Releases owned resources in order: global systems and cocoons, both tile layers, each
		/// water body and chamber, players and humans, the two sprite batches, and then the base
		/// container.
		/// </summary>
		protected override void DisposeManaged() {
			this.globalObjectSystems?.Dispose();
			this.cocoons?.Dispose();

			this.foregroundLayer?.Dispose();
			this.backgroundLayer?.Dispose();
			for (
				int i = 0, j = this.water.Count;
				i < j;
				i++
			) {
				this.water[i].Dispose();
			}

			for (
				int i = 0, j = this.chambers.Count;
				i < j;
				i++
			) {
				this.chambers[i].Dispose();
			}

			this.players?.Dispose();
			this.humans?.Dispose();

			this.tileBatch?.Dispose();
			this.spriteBatch?.Dispose();

			base.DisposeManaged();
		}

		// ReSharper disable once OptionalParameterHierarchyMismatch
		public override ObjectSystem AddObject(GameObject obj, ObjectSystemAssignMode assignMode = ObjectSystemAssignMode.SORT_IMMEDIATELY, uint subtype = 0) {
			ObjectSystem system = this.globalObjectSystems.AddObject(obj, assignMode, subtype);
			this.AddPendingSystemIfAbsent(system);
			return system;
		}

		/// <summary>
		/// Puts a system into the merged map and list only if its type isn't present yet. Its
		/// assignment to the role lists waits in systemsToSync until UpdateObjects ends.
		/// </summary>
		public void AddPendingSystemIfAbsent(ObjectSystem system) {
			if (!this.systemsMap.ContainsKey(system.objectType)) {
				this.systemsMap.Add(system.objectType, system);
				this.allSystems.Add(system);
				this.systemsToSync.Push(system);
			}
		}

		/// <summary>
		/// Rebuilds the merged map and list from scratch, global systems first and then the
		/// chamber's, and then assigns each system to its role lists. Pending systems are dropped,
		/// since every system is read again from the two containers. Dictionary.Add throws if both
		/// containers hold a system for the same type.
		/// </summary>
		protected void MergeSystemContainers(ObjectSystemContainer globalObjects, ObjectSystemContainer chamberObjects = null) {
			this.systemsToSync.Clear();
			this.allSystems.Clear();
			this.systemsMap.Clear();
			foreach (KeyValuePair<ObjectTypeDescriptor, ObjectSystem> kv in globalObjects.systemsMap) {
				this.systemsMap.Add(kv.Key, kv.Value);
				this.allSystems.Add(kv.Value);
			}
			if (chamberObjects != null) {
				foreach (KeyValuePair<ObjectTypeDescriptor, ObjectSystem> kv in chamberObjects.systemsMap) {
					this.systemsMap.Add(kv.Key, kv.Value);
					this.allSystems.Add(kv.Value);
				}
			}
			AssignAllSystems();
		}

		/// <summary>
		/// Does work only when the camera's chamber reference differs from the stored one. It
		/// prunes far chambers first, then merges systems and lets both layers build the chamber's
		/// graphics and collision inside boost mode. With no chamber, only the global systems stay
		/// merged and the layers drop their chamber data.
		/// </summary>
		public void PrepareChamber(Camera camera) {
			if (!ReferenceEquals(camera.CurrentChamber, this.currentChamber)) {
				this.currentChamber = camera.CurrentChamber;
				this.PruneChambers();
				if (this.currentChamber != null) {
					this.game.Engine.ExpectFPSHiccup();
					MergeSystemContainers(this.globalObjectSystems, this.currentChamber);
					if (!this.visitedChambers.Contains(this.currentChamber)) {
						this.visitedChambers.Add(this.currentChamber);
					}
					EngineSystem.BeginBoostMode();
					this.foregroundLayer.PrepareChamber(camera, this.currentChamber, this.currentChamber.foregroundGraphics,
						this.currentChamber.foregroundCollision);
					this.backgroundLayer.PrepareChamber(camera, this.currentChamber, this.currentChamber.backgroundGraphics,
						this.currentChamber.backgroundCollision);
					EngineSystem.EndBoostMode();
				} else {
					// No chamber: Merge the global system container only
					MergeSystemContainers(this.globalObjectSystems);
					this.foregroundLayer.ClearChamber();
					this.backgroundLayer.ClearChamber();
				}
				this.game.Engine.PrintRenderTargetDiagnostics();
			}
		}

		public void DrawPendingSprites() {
			this.foregroundLayer.DrawPendingSpritesOnLayer();
			this.backgroundLayer.DrawPendingSpritesOnLayer();
		}

		public void DrawBackground(Camera camera) {
			if (this.backgroundLayer != null) {
				this.backgroundLayer.Draw(camera);
			}
		}

		public void DrawForeground(Camera camera) {
			if (this.foregroundLayer != null) {
				this.foregroundLayer.Draw(camera);
			}
		}

		/// <summary>
		/// Draws only the water whose AABB the camera sees, all inside the FOREGROUND_2 layer and
		/// one fast sprite and pixel batch.
		/// </summary>
		public void DrawWater(Camera camera) {
			var batches = game.Engine.Batches;
			batches.layers.BeginLayer(BatchLayer.FOREGROUND_2);
			batches.BeginFastSpritePixel();
			for (
				int i = 0, j = this.water.Count;
				i < j;
				i++
			) {
				Water water = this.water[i];
				if (camera.IsVisible(water.AABB)) {
					water.Draw(batches);
				}
			}
			batches.EndFastSpritePixel();
			batches.layers.EndLayer();
		}

		/// <summary>
		/// Skips all batch work when no system draws into the light mask. Otherwise depth stencil
		/// testing is off for both batches while drawing and is set back to Default afterwards.
		/// </summary>
		public void DrawLightMask(BatchManager batches) {
			int mask = this.lightMaskSystems.Count;
			if (mask > 0) {
				batches.fastSpriteBatch.depthStencilState =
				batches.pixelBatch.depthStencilState = DepthStencilState.None;
				batches.BeginFastSpritePixel();
				for (int i = 0; i < mask; i++) {
					this.lightMaskSystems[i].DrawLightMask(batches);
				}
				batches.EndFastSpritePixel();
				batches.fastSpriteBatch.depthStencilState =
				batches.pixelBatch.depthStencilState = DepthStencilState.Default;
			}
		}

		/// <summary>
		/// Looks up the foreground collision bucket at position and returns the first chamber
		/// listed there whose AABB contains the point. Returns null outside the map or outside
		/// every chamber. Chambers are found only through buckets, so the foreground layer must
		/// exist.
		/// </summary>
		public Chamber GetChamber(Vector2 position) {
			CollisionBucket bucket = this.foregroundLayer.GetBucketFromPosition(position);
			if (bucket != null) {
				for (
					int i = 0, j = bucket.chambers.Count;
					i < j;
					i++
				) {
					if (bucket.chambers[i].AABB.Contains(position)) { return bucket.chambers[i]; }
				}
			}
			return null;
		}

		/// <summary>
		/// Checks the current chamber first, which skips the bucket lookup when the position is
		/// still inside it.
		/// </summary>
		public Chamber GetNewOrCurrentChamber(Vector2 position) {
			if (this.currentChamber != null) {
				if (this.currentChamber.AABB.Contains(position)) {
					return this.currentChamber;
				}
			}
			return GetChamber(position);
		}

		/// <summary>
		/// Collects every chamber whose AABB overlaps aabb by scanning each bucket in the box's
		/// span. A chamber spanning several buckets is listed in each of them, so Contains keeps
		/// one copy. tmpChambers is cleared first.
		/// </summary>
		public void GetOverlappingChambers(AABB aabb, List<Chamber> tmpChambers) {
			BucketSpan bucketSpan = AABBUtils.GetBucketSpan(ref aabb, this.foregroundLayer.bucketsW, this.foregroundLayer.bucketsH);
			tmpChambers.Clear();
			for (
				int y = bucketSpan.minY;
				y <= bucketSpan.maxY;
				y++
			) {
				for (
					int x = bucketSpan.minX;
					x <= bucketSpan.maxX;
					x++
				) {
					CollisionBucket bucket = this.foregroundLayer.GetBucket(x, y);
					if (bucket != null) {
						for (
							int i = 0, j = bucket.chambers.Count;
							i < j;
							i++
						) {
							Chamber chamber = bucket.chambers[i];
							if (chamber.AABB.Overlaps(aabb) && !tmpChambers.Contains(chamber)) {
								tmpChambers.Add(chamber);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Centre of a random chamber's box: min (0, 0) and max (320, 180) give (160, 90).
		/// </summary>
		public Vector2 RandomizeChamberPosition() {
			AABB aabb = this.chambers.GetRandom(this.game.Random).AABB;
			return new Vector2((aabb.maxX + aabb.minX), (aabb.maxY + aabb.minY)) * 0.5f;
		}

		/// <summary>
		/// Ignores empty names. A repeated name keeps the first object and reports an error through
		/// the engine's external script error display.
		/// </summary>
		private void TryAddNamedObject(string name, GameObject obj) {
			if (name.Length > 0) {
				if (!this.namedObjects.ContainsKey(name)) {
					this.namedObjects.Add(name, obj);
				} else {
					game.Engine.DisplayExternalScriptError("Object already exists: " + name);
				}
			}
		}

		public Gameplay.Logic.CircuitNode FindNode(string name) {
			GameObject obj;
			// The CIRCUIT_OBJECT interface bit marks objects that have a circuit node.
			if (this.namedObjects.TryGetValue(name, out obj) && (obj.interfaces & Interface.CIRCUIT_OBJECT) == Interface.CIRCUIT_OBJECT) {
				// Returns null for unknown names and for named objects that lack the
				// CIRCUIT_OBJECT bit.
				return obj.CircuitNode;
			}
			return null;
		}

		public GameObject FindObject(string name) {
			GameObject obj;
			if (this.namedObjects.TryGetValue(name, out obj)) {
				return obj;
			}
			return null;
		}

		/// <summary>
		/// On a miss, TryGetValue leaves marker at zero and polygons null.
		/// </summary>
		public bool FindMarker(string name, out Vector2 marker) => this.namedMarkers.TryGetValue(name, out marker);
		public bool FindPolygon(string name, out Vector2[] polygons) => this.namedPolygons.TryGetValue(name, out polygons);

		/// <summary>
		/// Only the first call of either completion method has any effect; later calls return
		/// early, so the first next level chosen is kept.
		/// </summary>
		public void CompleteWithoutBeating(string nextLevel, uint entrancePreference = 0, bool transferMonster = true) {
			if (this.IsCompleted) { return; }
			game.Overworld.SetLastLevel(this, entrancePreference, transferMonster);
			this.IsCompleted = true;
			this.IsBeaten = false;
			this.NextLevel = nextLevel;
		}

		public void Beat(string nextLevel, uint entrancePreference = 0, bool transferMonster = true) {
			if (this.IsCompleted) { return; }
			game.Overworld.SetCurrentLevelBeaten(this, entrancePreference, transferMonster);
			this.IsCompleted = true;
			this.IsBeaten = true;
			this.NextLevel = nextLevel;
		}

		public string Name {
			get { return this.name; }
		}

		public string FileName {
			get { return this.fileName; }
		}

		public bool IsCompleted {
			get;
			private set;
		}

		public bool IsBeaten {
			get;
			private set;
		}

		public string NextLevel {
			get;
			private set;
		}

		/// <summary>
		/// Returns Vector2.Zero for an unknown name; the out overload tells a miss apart from a
		/// marker at the origin.
		/// </summary>
		[Obsolete]
		public Vector2 FindMarker(string name) {
			Vector2 ret;
			this.namedMarkers.TryGetValue(name, out ret);
			return ret;
		}

		/// <summary>
		/// Per-frame order: pathfinder, player pre-update, water, players, humans, cocoons, then
		/// every system in the merged update list. The loop bound is read once. Systems queued
		/// during the frame are assigned only after the loop.
		/// </summary>
		public void UpdateObjects() {
			this.pathfinder.Update();

			this.players.PreUpdate();
			for (
				int i = 0, j = this.water.Count;
				i < j;
				i++
			) {
				this.water[i].Update();
			}
			this.players.Update();
			this.humans.Update();
			this.cocoons.Update();
			for (
				int i = 0, j = this.updatedSystems.Count;
				i < j;
				i++
			) {
				this.updatedSystems[i].Update();
			}
			while (this.systemsToSync.Count > 0){
				this.AssignSystem(this.systemsToSync.Pop(), ObjectSystemAssignMode.SORT_IMMEDIATELY);
			}
		}

		/// <summary>
		/// Schedules the banner with the containment units count as its text, placed 20 pixels
		/// lower than the area banner. Setting isNewAreaVisited to false makes DrawUI play the
		/// stinger and use the large centred style.
		/// </summary>
		public void SetSecretCount(int param) {
			this.areaName = UILocalization.CONTAINMENT_UNITS_COUNT;
			this.areaParam = param.ToString();
			this.isNewAreaVisited = false;
			// Finishing the running animation and restarting the delay makes the new banner
			// replace one in progress.
			this.newAreaAnimation.Finish();
			this.newAreaAnimationDelay.Set();
			this.newAreaOffset = new Vector2(0, 20f);
			this.isNewAreaScheduled = true;
		}

		/// <summary>
		/// Schedules the area banner when the area token or its parameter changes; an EMPTY token
		/// changes nothing. The visited flag is read before VisitArea records this visit, so a
		/// first visit gets the stinger and the large banner, and a revisit gets only small text.
		/// Without displayJingle the area is still recorded but nothing is shown.
		/// </summary>
		public void SetArea(LocToken areaName, string param, bool displayJingle) {
			if (this.areaName.Equals(LocToken.EMPTY) && !this.game.Overworld.IsContinuingFromPreviousLevel) {
				// If we start the game from a level different from the first one, suppress the animation
				displayJingle = false;
			}
			if (!areaName.Equals(LocToken.EMPTY))
				if (!this.areaName.Equals(areaName) || !param.Equals(this.areaParam)) {
					bool visited = this.Overworld.IsAreaVisited(areaName, param);
					this.areaName = areaName;
					this.areaParam = param;
					this.newAreaOffset = new Vector2(0, 0);
					this.Overworld.VisitArea(areaName, param);
					if (displayJingle) {
						this.isNewAreaVisited = visited;
						this.newAreaAnimation.Finish();
						this.newAreaAnimationDelay.Set();
						this.isNewAreaScheduled = true;
					}
				}
		}

		public void DebugPrintGlobalSystems() {
			this.globalObjectSystems.DebugPrint();
		}

		public void PostPhysicsUpdateObjects() {
			this.humans.PostPhysicsUpdate();
		}

		/// <summary>
		/// In BACKGROUND_0, custom-effect systems draw first, outside the fast batch, and plain
		/// ones draw inside it. The chamber's hives are drawn after the layer closes, and only when
		/// a chamber is given.
		/// </summary>
		public void DrawLevelBackgroundObjectLayer(BatchManager batches, Chamber chamber) {
			batches.layers.BeginLayer(BatchLayer.BACKGROUND_0);
			for (
				int i = 0, j = this.customEffectLevelBackgroundSystems.Count;
				i < j;
				i++
			) {
				this.customEffectLevelBackgroundSystems[i].DrawCustomEffectLevelBackground(batches);
			}
			batches.BeginFastSpritePixel();
			for (
				int i = 0, j = this.levelBackgroundSystems.Count;
				i < j;
				i++
			) {
				this.levelBackgroundSystems[i].DrawLevelBackground(batches);
			}
			batches.EndFastSpritePixel();
			batches.layers.EndLayer();

			// Queue chamber's hives (no custom shader effects)
			chamber?.DrawHives(batches);
		}

		/// <summary>
		/// Within BACKGROUND_2 the order is: custom effects, background1 systems, custom
		/// background1 effects, background2 systems with cocoons and players, then custom
		/// background2 effects. The fast batch is closed around each custom-effect group. Point
		/// clamp sampling is set on texture slots 0 and 1 first.
		/// </summary>
		public void DrawBackgroundObjectLayer(BatchManager batches, Chamber chamber) {
			this.game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			this.game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
			batches.layers.BeginLayer(BatchLayer.BACKGROUND_2);
			for (
				int i = 0, j = this.customEffectSystems.Count;
				i < j;
				i++
			) {
				this.customEffectSystems[i].DrawCustomEffect(batches);
			}
			batches.BeginFastSpritePixel();
			for (
				int i = 0, j = this.background1Systems.Count;
				i < j;
				i++
			) {
				this.background1Systems[i].DrawBackground1(batches);
			}
			// The batch is ended and restarted only when a custom background1 system exists, which
			// saves an extra flush otherwise.
			if (this.customEffectBackground1Systems.Count > 0) {
				// Draw custom effects on the background
				batches.EndFastSpritePixel();
				for (
					int i = 0, j = this.customEffectBackground1Systems.Count;
					i < j;
					i++
				) {
					this.customEffectBackground1Systems[i].DrawCustomEffectBackground1(batches);
				}
				batches.BeginFastSpritePixel();
			}
			for (
				int i = 0, j = this.background2Systems.Count;
				i < j;
				i++
			) {
				this.background2Systems[i].DrawBackground2(batches);
			}
			this.cocoons.DrawBackground(batches);
			this.players.DrawBackground(batches);
			batches.EndFastSpritePixel();
			for (
				int i = 0, j = this.customEffectBackground2Systems.Count;
				i < j;
				i++
			) {
				this.customEffectBackground2Systems[i].DrawCustomEffectBackground2(batches);
			}
			batches.layers.EndLayer();
		}

		/// <summary>
		/// Foreground counterpart of DrawBackgroundObjectLayer in FOREGROUND_2: foreground1
		/// systems, custom foreground1 effects between a batch restart, foreground2 systems, then
		/// custom foreground2 effects after the batch closes.
		/// </summary>
		public void DrawForegroundObjectLayer(BatchManager batches, Chamber chamber) {
			this.game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			this.game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
			batches.layers.BeginLayer(BatchLayer.FOREGROUND_2);

			batches.BeginFastSpritePixel();
			for (int i = 0, j = this.foreground1Systems.Count; i < j; i++) {
				this.foreground1Systems[i].DrawForeground1(batches);
			}
			if (this.customEffectForeground1Systems.Count > 0) {
				// Draw custom effects on the foreground
				batches.EndFastSpritePixel();
				for (int i = 0, j = this.customEffectForeground1Systems.Count; i < j; i++) {
					this.customEffectForeground1Systems[i].DrawCustomEffectForeground1(batches);
				}
				batches.BeginFastSpritePixel();
			}
			for (int i = 0, j = this.foreground2Systems.Count; i < j; i++) {
				this.foreground2Systems[i].DrawForeground2(batches);
			}
			batches.EndFastSpritePixel();
			for (int i = 0, j = this.customEffectForeground2Systems.Count; i < j; i++) {
				this.customEffectForeground2Systems[i].DrawCustomEffectForeground2(batches);
			}
			batches.layers.EndLayer();
		}

		/// <summary>
		/// Switches to additive blending with no depth stencil for additive systems, players and
		/// humans. Afterwards it sets alpha blending and the Default depth stencil, whatever was
		/// set before.
		/// </summary>
		public void DrawAdditive(BatchManager batches) {
			this.game.Engine.GraphicsDevice.BlendState = BlendState.Additive;
			batches.pixelBatch.depthStencilState = batches.fastSpriteBatch.depthStencilState = DepthStencilState.None;
			batches.BeginFastSpritePixel();
			for (
				int i = 0, j = this.additiveSystems.Count;
				i < j;
				i++
			) {
				this.additiveSystems[i].DrawAdditive(batches);
			}
			this.players.DrawAdditive(batches);
			this.humans.DrawAdditive(batches);
			batches.EndFastSpritePixel();
			this.game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
			batches.pixelBatch.depthStencilState = batches.fastSpriteBatch.depthStencilState = DepthStencilState.Default;
		}

		public void DrawMonsterLayer(BatchManager batches) {
			this.players.Draw(batches);
		}

		/// <summary>
		/// Humans draw on their own before the fast batch opens for enemy systems; custom-effect
		/// enemies draw after it closes.
		/// </summary>
		public void DrawEnemiesLayer(BatchManager batches) {
			this.game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
			this.game.Engine.GraphicsDevice.SamplerStates[1] = SamplerState.PointClamp;
			this.humans.Draw(batches);
			batches.BeginFastSpritePixel();
			for (
				int i = 0, j = this.enemiesSystems.Count;
				i < j;
				i++
			) {
				this.enemiesSystems[i].DrawEnemies(batches);
			}
			batches.EndFastSpritePixel();
			for (
				int i = 0, j = this.customEffectEnemiesSystems.Count;
				i < j;
				i++
			) {
				this.customEffectEnemiesSystems[i].DrawCustomEffectEnemies(batches);
			}
		}

		public void DrawFogLayer(BatchManager batches) {
			for (
				int i = 0, j = this.translucentSystems.Count;
				i < j;
				i++
			) {
				this.translucentSystems[i].DrawTranslucent(batches);
			}
		}

		/// <summary>
		/// Draws UI systems, then the players' UI if both HUD switches are on. A scheduled banner
		/// starts only once its delay has finished and the fade-out level is below 0.5; starting it
		/// plays the stinger unless the area was already visited. The banner is drawn while its
		/// animation runs and the HUD is on.
		/// </summary>
		public void DrawUI(BatchManager batches) {
			for (
				int i = 0, j = this.uiSystems.Count;
				i < j;
				i++
			) {
				this.uiSystems[i].DrawUI(batches);
			}
			if (this.game.Engine.isHUDEnabled && isHUDLocallyEnabled) {
				this.players.DrawUI(batches);
			}
			if (this.isNewAreaScheduled && this.newAreaAnimationDelay.IsFinished && this.game.Engine.FadeOutEffect.Level < 0.5f) {
				this.isNewAreaScheduled = false;
				this.newAreaAnimation.Set();
				if (!this.isNewAreaVisited) {
					this.game.SoundSystem.PlayOneShot(Vector2.Zero, 1f, this.newAreaStinger);
				}
			}
			if (this.game.Engine.isHUDEnabled && isHUDLocallyEnabled && !this.newAreaAnimation.IsFinished) {
				DrawNewAreaAnimation(batches);
			}
		}

		/// <summary>
		/// t maps animation progress onto 0 to 8. Text alpha is clamp(min(t - 1, 8 - t), 0, 1):
		/// zero until t = 1, full from 2 to 7, and zero again at 8. At progress 0.15, t = 1.2 and
		/// alpha is 0.2; at progress 0.5, t = 4 and alpha is 1.
		/// </summary>
		private void DrawNewAreaAnimation(BatchManager batches) {
			GarbageFreeString msg = this.game.Engine.tmpString;
			msg.Clear();
			this.game.Engine.Localization.TranslateFormat(msg, this.areaName, this.areaParam);
			float t = (this.newAreaAnimation.Progress) * 8;
			float alpha = (EngineMath.Clamp(Math.Min(t - 1, 8 - t), 0, 1.0f));
			// A visited area shows only text at the bottom centre. Otherwise the banner sprite is
			// drawn twice around a point 48 pixels above the screen centre plus newAreaOffset,
			// with the text centred on it.
			if (this.isNewAreaVisited) {
				var size = this.newAreaFont.MeasureString(msg);
				// Flooring keeps the text on whole pixels; its bottom sits 2 pixels above the
				// screen's bottom edge.
				var position = new Vector2(this.game.Engine.PixelWidth * 0.5f - MathF.Floor(size.X * 0.5f),
					this.game.Engine.PixelHeight - size.Y - 2).ReturnFloor();
				Color color = Color.Multiply(Color.White, alpha);
				batches.DrawText(this.newAreaFont, msg, position, color);
			} else {
				Vector2 pos = (new Vector2((this.game.Engine.PixelWidth * 0.5f), (this.game.Engine.PixelHeight * 0.5f) - (48)) + this.newAreaOffset).ReturnFloor();
				FloatRect spriteRect = new FloatRect((pos.X - this.newAreaSprite.Width), pos.Y - this.newAreaSprite.Height * 0.5f, this.newAreaSprite.Width,
					this.newAreaSprite.Height);
				// The sprite leads the text by one unit: min(t, 8 - t) already reaches 1 at t = 1,
				// when the text is just starting.
				float spriteAlpha = Math.Min(1, Math.Min(t, 8 - t));
				Color backColor = Color.Multiply(Color.White, spriteAlpha);
				this.newAreaSprite.Draw(pos, backColor, spriteAlpha);
				this.newAreaSprite.Draw(pos, backColor, -spriteAlpha);
				// Half the text size, floored, is subtracted so the text's centre lands on pos.
				Vector2 textSize = (this.newAreaFont.MeasureString(msg) * 0.5f).ReturnFloor();
				Color fontColor = Color.Multiply(Color.White, alpha);
				batches.DrawText(this.newAreaFont, msg, pos - textSize, fontColor);
			}
		}
		// Tile layer

		private void ReadTileSet() {
			// Loads tile set metadata from tileSetPath and builds a TileSet whose grid is the
			// image size shifted right by tileSizeBits; a 512 by 256 image gives 32 by 16 tiles.
			// Each tile's collision is registered under its global ID, the local ID plus firstGID,
			// and the glued cache is built after all are read.
			var tileSetData = new TiledTileSet(this.game.Engine, this.tileSetPath);
			var newTileSet = new TileSet("tiles", tileSetData.imageWidth >> tileSizeBits, tileSetData.imageHeight >> tileSizeBits, this.firstGID,
				this.game.Engine.Content.Load<Texture2D>("TileSets/tiles"));

			foreach (var kv in tileSetData.tiles) {
				uint tileID = kv.Key;
				var tile = kv.Value;
				newTileSet.ReadCollisions(tileID + newTileSet.firstGID, tile);
			}

			newTileSet.BuildGluedCache();
			this.tileSet = newTileSet;
		}

		/// <summary>
		/// Sky colour starts from the map's background colour and ambient from black. AmbientLight,
		/// then AmbientColor, then SkyColor override them when present and not empty, so
		/// AmbientColor wins over AmbientLight.
		/// </summary>
		private void ReadProperties() {
			this.lighting.skyColor = this.tiledLevelReader.backgroundColor;
			this.lighting.ambientColor = Color.Black;
			TiledObjectProperty prop;
			if (this.tiledLevelReader.TryGetProperty("AmbientLight", out prop) && !prop.IsEmpty) this.lighting.ambientColor = prop.colorValue;
			if (this.tiledLevelReader.TryGetProperty("AmbientColor", out prop) && !prop.IsEmpty) this.lighting.ambientColor = prop.colorValue;
			if (this.tiledLevelReader.TryGetProperty("SkyColor", out prop) && !prop.IsEmpty) this.lighting.skyColor = prop.colorValue;
		}

		/// <summary>
		/// Serialized form of a level. Fields with BindData are bound by the data model, while tile
		/// rows, markers, polygons and the area name are copied by hand in OnSave and OnLoad. Tile
		/// rows are saved only in SAVE_ALL mode, as run-length byte buffers flagged by varLength;
		/// without that flag, the rows are read as length and tile uint pairs.
		/// </summary>
		public class Data : DataModel<Level> {
			[BindData(DataBindMode.PRE_INIT)]
			public string tileSetPath;

			[BindData(DataBindMode.PRE_INIT)]
			public int width;

			[BindData(DataBindMode.PRE_INIT)]
			public int height;

			[BindData(DataBindMode.PRE_INIT)]
			public Rectangle backgroundSize;

			[BindData(DataBindMode.PRE_INIT)]
			public Rectangle foregroundSize;

			[BindData(DataBindMode.PRE_INIT)]
			public GeneratorConfig generalBackgroundGeneratorConfig;

			[BindData(DataBindMode.PRE_INIT)]
			public GeneratorConfig generalForegroundGeneratorConfig;

			[BindData(DataBindMode.PRE_INIT)]
			public string name;

			[BindData(DataBindMode.PRE_INIT)]
			public uint firstGID;

			/// <summary>
			/// Pair-encoded rows, read when varLength is false; OnSave never fills them.
			/// </summary>
			public uint[][] rawBackgroundData;
			public uint[][] rawForegroundData;
			/// <summary>
			/// True when bgBuf and fgBuf hold the byte encoding that PreCompress produces.
			/// </summary>
			public bool varLength;
			public byte[][] bgBuf;
			public byte[][] fgBuf;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY)]
			public int activatedCheckpoints;

			[BindData(DataBindMode.PRE_INIT, "CheckpointsToBeActivated", false, LevelObjectSaveMode.ANY)]
			public int checkpointsToBeActivated;

			/// <summary>
			/// Filled in OnSave and copied into fresh dictionaries in OnLoad.
			/// </summary>
			public Dictionary<string, Vector2> namedMarkers = new Dictionary<string, Vector2>();
			public Dictionary<string, Vector2[]> namedPolygons = new Dictionary<string, Vector2[]>();
			/// <summary>
			/// Token text of the area shown at save time, stored only in SAVE_ALL mode.
			/// </summary>
			public string areaName = "";

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public RefList chambers = new RefList();

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public RefList subChambers = new RefList();

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY)]
			public bool IsBeaten;

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public Ref players;

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public Ref humans;

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public Ref cocoons;

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public RefList allHivePlaces;

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public RefList water = new RefList();

			[BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY)]
			public Ref globalObjectSystems;

			[BindData(DataBindMode.POST_INIT)]
			public bool IsCompleted;

			[BindData(DataBindMode.POST_INIT)]
			public string NextLevel;

			public Ref lastActivatedCheckpoint;

			/// <summary>
			/// Writes value seven bits at a time, lowest first, and sets the top bit on every byte
			/// except the last. Example: 300 has low bits 44 and a remaining value of 2, giving
			/// bytes 172 (44 | 128) and 2. Values under 128 take one byte, and a uint needs at most
			/// five.
			/// </summary>
			private static void EncodeVarLength(List<byte> bytes, uint value) {
				byte next = (byte) (value & 127);
				while ((value = value >> 7) != 0) {
					bytes.Add((byte) (next | 128));
					next = (byte) (value & 127);
				}
				bytes.Add(next);
			}

			/// <summary>
			/// Reverses EncodeVarLength starting at pos and leaves pos just after the last byte
			/// read. For bytes 172, 2: value starts at 44, the top bit of 172 continues, and 2
			/// &lt;&lt; 7 adds 256, giving 300.
			/// </summary>
			private static uint DecodeVarLength(byte[] bytes, ref int pos) {
				int shift = 0;
				uint value = (uint) (bytes[pos] & 127);
				while ((bytes[pos++] & 128) != 0) {
					shift += 7;
					value |= (uint) (bytes[pos] & 127) << shift;
				}
				return value;
			}

			/// <summary>
			/// Run-length encodes one row as records of a length byte followed by a varint tile ID.
			/// Runs stop at 255 tiles so the length fits in a byte, and a longer run becomes
			/// several records. Example: [5, 5, 5, 9] becomes [3, 5, 1, 9]. rawData[0] is read
			/// first, so the row must have at least one element.
			/// </summary>
			private static byte[] PreCompress(uint[] rawData) {
				List<byte> data = new List<byte>(rawData.Length);
				uint token = rawData[0];
				uint size = 1;
				for (
					int i = 1;
					i < rawData.Length;
					i++
				) {
					uint t = rawData[i];
					if (t == token && size < occlusionTile) {
						size++;
					} else {
						data.Add((byte) size);
						EncodeVarLength(data, token);
						token = t;
						size = 1;
					}
				}
				if (size > 0) {
					data.Add((byte) size);
					EncodeVarLength(data, token);
				}
				return data.ToArray();
			}

			/// <summary>
			/// Expands uint pairs of run length then tile, so [3, 5, 1, 9] becomes [5, 5, 5, 9];
			/// the array must have an even length.
			/// </summary>
			private static uint[] PostDecompressOld(uint[] data) {
				List<uint> pre = new List<uint>(data.Length * 10);
				for (
					int i = 0;
					i < data.Length;
					i += 2
				) {
					uint length = data[i];
					uint tile = data[i + 1];
					for (
						int j = 0;
						j < length;
						j++
					) {
						pre.Add(tile);
					}
				}
				return pre.ToArray();
			}

			/// <summary>
			/// Expands PreCompress output: it reads a length byte, then a varint tile, and adds
			/// that tile length times, until the buffer ends. The capacity of ten per byte is only
			/// a starting size, since the list grows as needed.
			/// </summary>
			private static uint[] PostDecompress(byte[] data) {
				List<uint> pre = new List<uint>(data.Length * 10);
				int i = 0;
				while (i < data.Length) {
					byte length = data[i++];
					uint tile = DecodeVarLength(data, ref i);
					for (
						int j = 0;
						j < length;
						j++
					)
						pre.Add(tile);
				}
				return pre.ToArray();
			}

			/// <summary>
			/// Deep copy of a list of layers, so changing the copy's inner lists leaves the source
			/// unchanged.
			/// </summary>
			private List<List<uint>> CopyLayerData(List<List<uint>> source) {
				var clone = new List<List<uint>>();
				for (
					int i = 0;
					i < source.Count;
					i++
				) {
					var cloneLayer = new List<uint>();
					cloneLayer.AddRange(source[i]);
					clone.Add(cloneLayer);
				}
				return clone;
			}

			/// <summary>
			/// Copies markers and polygons; the polygon arrays are shared with the level, not
			/// cloned. In SAVE_ALL mode it also stores the area token and packs every tile row;
			/// otherwise no tile data is written.
			/// </summary>
			public override void OnSave(DataInstances instances, Level level) {
				this.SaveData(instances, level);
				foreach (var tuple in level.namedMarkers)
					this.namedMarkers.Add(tuple.Key, tuple.Value);

				foreach (var tuple in level.namedPolygons)
					this.namedPolygons.Add(tuple.Key, tuple.Value);

				if (instances.saveMode == LevelObjectSaveMode.SAVE_ALL) {
					this.areaName = level.areaName.token;
					this.bgBuf = new byte[level.rawBackgroundData.Length][];
					for (
						int i = 0, j = level.rawBackgroundData.Length;
						i < j;
						i++
					)
						this.bgBuf[i] = PreCompress(level.rawBackgroundData[i]);
					this.fgBuf = new byte[level.rawForegroundData.Length][];
					for (
						int i = 0, j = level.rawForegroundData.Length;
						i < j;
						i++
					)
						this.fgBuf[i] = PreCompress(level.rawForegroundData[i]);
					// Tells OnLoad to use PostDecompress on the byte buffers.
					this.varLength = true;
				} else {
					this.rawBackgroundData = null;
					this.rawForegroundData = null;
				}

				this.lastActivatedCheckpoint = instances.Save<Checkpoint>(level.lastActivatedCheckpoint);
			}

			/// <summary>
			/// Restores into level in this order: controls, fresh marker and polygon maps, tile
			/// rows in whichever encoding varLength names, bound data, the last checkpoint, the
			/// post-load hooks of global systems, chambers and hive places, and finally the chamber
			/// generators. Only SAVE_ALL restores tiles and the area name. Progress loads reset the
			/// area to EMPTY and use LoadDataWithoutInit.
			/// </summary>
			public override void OnLoad(DataInstances instances, GameSystem game, Level level) {
				level.controls = game.Engine.PlayerControls;
				level.namedMarkers = new Dictionary<string, Vector2>();
				foreach (var tuple in this.namedMarkers)
					level.namedMarkers.Add(tuple.Key, tuple.Value);

				level.namedPolygons = new Dictionary<string, Vector2[]>();
				foreach (var tuple in this.namedPolygons)
					level.namedPolygons.Add(tuple.Key, tuple.Value);

				if (instances.saveMode == LevelObjectSaveMode.SAVE_ALL) {
					level.areaName = LocToken.Create(this.areaName);

					if (!this.varLength) {
						level.rawBackgroundData = new uint[this.rawBackgroundData.Length][];
						for (
							int i = 0, j = this.rawBackgroundData.Length;
							i < j;
							i++
						)
							level.rawBackgroundData[i] = PostDecompressOld(this.rawBackgroundData[i]);
						level.rawForegroundData = new uint[this.rawForegroundData.Length][];
						for (
							int i = 0, j = this.rawForegroundData.Length;
							i < j;
							i++
						)
							level.rawForegroundData[i] = PostDecompressOld(this.rawForegroundData[i]);
					} else {
						level.rawBackgroundData = new uint[this.bgBuf.Length][];
						for (
							int i = 0, j = this.bgBuf.Length;
							i < j;
							i++
						)
							level.rawBackgroundData[i] = PostDecompress(this.bgBuf[i]);
						level.rawForegroundData = new uint[this.fgBuf.Length][];
						for (
							int i = 0, j = this.fgBuf.Length;
							i < j;
							i++
						)
							level.rawForegroundData[i] = PostDecompress(this.fgBuf[i]);
					}

					this.LoadData(instances, game, level);
				} else {
					level.areaName = LocToken.EMPTY;
					this.LoadDataWithoutInit(instances, game, level);
				}

				// The checkpoint reference is resolved here only if bound data didn't already set
				// it.
				if (level.lastActivatedCheckpoint == null)
					level.lastActivatedCheckpoint = instances.Load<Checkpoint>(this.lastActivatedCheckpoint);

				level.globalObjectSystems.PostLevelLoad();
				for (
					int i = 0;
					i < this.chambers.Count;
					i++
				)
					level.chambers[i].PostLevelLoad();

				foreach (Gameplay.Objects.HivePlace hivePlace in level.allHivePlaces)
					hivePlace.OnLevelLoad();

				// Generators are created last, once every chamber and sub-chamber config is
				// restored.
				foreach (Chamber chamber in level.chambers)
					chamber.CreateGenerators(level.subChambers);
			}
		}

		/// <summary>
		/// Maps each layer kind the reader finds to its creator; parallax and parallaxFront share
		/// CreateParallaxLayer. The creators are static and receive the level being loaded.
		/// </summary>
		private static readonly LayerProcessorConfig layerProcessors = new LayerProcessorConfig {
			foreground = CreateForegroundLayer, background = CreateBackgroundLayer, chambers = CreateChamberLayer, decals = CreateDecalLayer, water = CreateWaterLayer,
			parallax = CreateParallaxLayer, parallaxFront = CreateParallaxLayer, lights = CreateLightLayer, verlets = CreateVerletLayer, fog = CreateFogLayer,
			objects = CreateObjectLayer, ambientSounds = CreateAmbientSoundLayer,
		};

		/// <summary>
		/// Paints soot around center by casting rays at random angular steps of 0.05 to 0.1
		/// radians, which is roughly 63 to 126 rays over a full turn. Each ray has a random length
		/// between the two radii and steps outward. It stamps the sprite only where the chosen
		/// layer has collision, and the background copy is half as bright. Layers are read through
		/// game.Level.
		/// </summary>
		public void PaintExplosion(Vector2 center, Sprite sootSprite, float minRadius, float maxRadius, int separation = 4, LevelPaintMode mode = LevelPaintMode.ALL_LAYERS) {
			float angle = 0;
			var bgLayer = game.Level.BackgroundLayer;
			var fgLayer = game.Level.ForegroundLayer;
			var rnd = game.Random;
			while (angle < Math.PI * 2) {
				angle += game.Random.NextFloatRange(0.05f, 0.1f);
				float radius = rnd.NextFloatRange(minRadius, maxRadius);
				var direction = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
				var scale = center;
				int i = 0;
				while (i < (int) radius) {
					// k falls from 1 at the centre towards 0 at the ray's end and scales the step,
					// the sprite size and the brightness. With separation 4 and radius 40, the
					// step is 4 at i = 0; at i = 20, k is 0.5 and the step is 2, the minimum.
					float k = (1 - i / radius);
					int stepSeparation = Math.Max(2, (int) MathF.Round(separation * k));
					// Half the sprite's size, scaled by k, so the shrinking stamp is centred on
					// the point.
					Vector2 pos = new Vector2(-sootSprite.Width * 0.5f, -sootSprite.Height * 0.5f) * k;
					// scale holds the current point on the ray; each step moves it by the step
					// size plus up to 2 pixels of jitter either way.
					scale += direction * (stepSeparation + rnd.NextFloatRange(-2, 2));
					// Gray runs from about 1 near the centre to about 0.4 at the end, with up to
					// 0.2 of noise either way.
					float gray = (0.4f + 0.6f * k) + rnd.NextFloatRange(-0.2f, 0.2f);
					if ((mode & LevelPaintMode.BACKGROUND) != 0 && bgLayer.IsInsideCollision(scale)) {
						bgLayer.DrawSprite(sootSprite, scale + pos, k, new Color(gray * 0.5f, gray * 0.5f, gray * 0.5f, 1f), SpriteLayerDrawMode.NORMAL);
					}
					if ((mode & LevelPaintMode.FOREGROUND) != 0 && fgLayer.IsInsideCollision(scale)) {
						fgLayer.DrawSprite(sootSprite, scale + pos, k, new Color(gray, gray, gray, 1f), SpriteLayerDrawMode.NORMAL);
					}
					i += stepSeparation;
				}
			}
		}

		/// <summary>
		/// Removes each tile run from the foreground layer, clears its pixel collision, blanks its
		/// texture, and then writes the occlusion GID into every foreground data row at those
		/// indices. The first row is checked before each removal, so cells already marked are not
		/// removed from the layer again.
		/// </summary>
		public void RemoveForegroundTiles(int minX, int minY, List<TileToRemove> tilesToRemove) {
			uint[] firstRow = this.rawForegroundData[0];
			this.processedCollisionBuckets.Clear();
			for (
				int i = 0, j = tilesToRemove.Count;
				i < j;
				i++
			) {
				TileToRemove tileToRemove = tilesToRemove[i];
				var tileIndex = tileToRemove.index;
				for (
					int x = 0; x < tileToRemove.width;
					x++
				) {
					// Only remove non-occluding tiles
					if (firstRow[tileIndex] != occlusionTile + this.tileSet.firstGID) {
						this.foregroundLayer.RemoveTile(tileIndex);
					}
					int _;
					// Collision is cleared even for cells that are already occluded. Tile
					// coordinates become pixels by shifting, so tile (3, 5) is pixel (48, 80).
					int pixelCollisionIndex = this.foregroundLayer.GetPixelCollisionIndexAndStride(((tileToRemove.x + x) << tileSizeBits), tileToRemove.y << tileSizeBits, out _);
					if (pixelCollisionIndex >= 0) {
						this.foregroundLayer.ClearCollisionMaskAtIndex(pixelCollisionIndex);
					}
					tileIndex++;
				}
			}

			this.processedCollisionBuckets.Clear();

			// The texture is blanked for all runs in one call, after the per-tile layer updates.
			this.foregroundLayer.ClearTextureAtTiles(this.clearTileTexture, tilesToRemove);
			for (int i = 0; i < this.rawForegroundData.Length; i++) {
				for (
					int j = 0, k = tilesToRemove.Count;
					j < k;
					j++
				) {
					TileToRemove tile = tilesToRemove[j];
					var index = tile.index;
					for (
						int width = 0;
						width < tile.width;
						width++
					) {
						// With firstGID 1 the value written is 256. Every layer row gets it, not
						// only the first.
						this.rawForegroundData[i][index + width] = occlusionTile + this.tileSet.firstGID;
					}
				}
			}
		}

		/// <summary>
		/// With no current chamber, every visited chamber is freed. Otherwise the area kept is the
		/// current chamber's tile-adjusted size grown by 1024 on each side around its centre, so
		/// 640 by 360 becomes 2688 by 2408. Visited chambers that don't overlap it lose their
		/// graphics and leave the set, and a full garbage collection follows.
		/// </summary>
		private void PruneChambers() {
			if (this.currentChamber == null) {
				this.FreeAllChambers();
			} else {
				Vector2 currentPosition = this.currentChamber.GetCenter();
				Point chamberSize = this.currentChamber.tileAdjustedSize;
				chamberSize.X += Level.marginOfDestructionX * 2;
				chamberSize.Y += Level.marginOfDestructionY * 2;
				AABB destructionKeepArea = new AABB();
				destructionKeepArea.Update(currentPosition, chamberSize.X, chamberSize.Y);
				int pruned = 0;
				this.visitedChambers.RemoveWhere(c => {
					if (!c.AABB.Overlaps(destructionKeepArea)) {
						c.foregroundGraphics.Free();
						c.backgroundGraphics.Free();
						pruned++;
						return true;
					}
					return false;
				});
				if (pruned > 0) {
					Out.Log("Chambers pruned:", pruned);
				}
				GC.Collect();
			}
		}

		/// <summary>
		/// Frees both graphics of every visited chamber and empties the set.
		/// </summary>
		private void FreeAllChambers() {
			foreach (Chamber chamber in this.visitedChambers) {
				chamber.foregroundGraphics.Free();
				chamber.backgroundGraphics.Free();
			}
			this.visitedChambers.Clear();
		}

		/// <summary>
		/// Asset key for a level's JSON under Levels, sanitized by the hot reload manager.
		/// </summary>
		public static string GetLevelAssetName(string name) => HotReloadManager.SanitizeAssetName(Path.Combine("Levels", name + ".json"));

		/// <summary>
		/// Collects the data of every foreground tile layer, reads generator settings from the
		/// first layer only, then builds the layer and preprocesses its edges. layers must hold at
		/// least one entry.
		/// </summary>
		private static void CreateForegroundLayer(Level level, List<TiledTileLayer> layers) {
			level.rawForegroundData = new uint[layers.Count][];
			ReadTileLayerProperties(layers, level.rawForegroundData, ref level.generalForegroundGeneratorConfig);
			level.CreateTileLayer(level.foregroundSize, level.rawForegroundData, level.generalForegroundGeneratorConfig, true);
			level.foregroundLayer.PreprocessEdges();
		}

		/// <summary>
		/// Background counterpart; the foreground layer must already exist, because CreateTileLayer
		/// links the two.
		/// </summary>
		private static void CreateBackgroundLayer(Level level, List<TiledTileLayer> layers) {
			level.rawBackgroundData = new uint[layers.Count][];
			ReadTileLayerProperties(layers, level.rawBackgroundData, ref level.generalBackgroundGeneratorConfig);
			level.CreateTileLayer(level.backgroundSize, level.rawBackgroundData, level.generalBackgroundGeneratorConfig, false);
		}

		private static void ReadTileLayerProperties(List<TiledTileLayer> layers, uint[][] data, ref GeneratorConfig generatorConfig) {
			var firstLayer = layers[0];
			for (
				int i = 0;
				i < layers.Count;
				i++
			) {
				data[i] = layers[i].data;
			}
			generatorConfig = ReadGeneratorConfig(firstLayer);
		}

		/// <summary>
		/// Builds chambers from the chamber layer unless progress restores them. A sub-chamber with
		/// a Bg or Fg override becomes a generator region in subChambers instead of a chamber,
		/// while a sub-chamber with no override falls through and becomes an ordinary chamber. Any
		/// other object type throws. After the layer, every chamber builds its generators from the
		/// full sub-chamber list.
		/// </summary>
		private static void CreateChamberLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.CHAMBER)) {
				return;
			}

			foreach (var o in layer.objects) {
				if (o.type.order == ObjectTypeOrder.CHAMBER) {
					GeneratorConfig? bgGenerator = null;
					GeneratorConfig? fgGenerator = null;
					string musicName = o.GetProperty("Music").stringValue;
					string musicAction = o.GetProperty("MusicAction").stringValue;
					bool copyMusic = o.GetProperty("CopyMusicFromPrevious").boolValue;
					bool isSubChamber = o.GetProperty("IsSubChamber").boolValue;
					float subChamberFadeDistance = o.GetProperty("SubChamberFadeDistance").floatValue;
					Vector4 margin = new Vector4(o.GetProperty("MarginL").floatValue, o.GetProperty("MarginR").floatValue, o.GetProperty("MarginU").floatValue, o.GetProperty("MarginD").floatValue);

					if (o.GetProperty("OverrideBgGenerator").boolValue) {
						bgGenerator = ReadGeneratorConfig(o, "Bg");
					}
					if (o.GetProperty("OverrideFgGenerator").boolValue) {
						fgGenerator = ReadGeneratorConfig(o, "Fg");
					}
					AABB bounds;
					bounds = new AABB();
					bounds.Update(new Rectangle((int) o.position.X, (int) o.position.Y, (int) o.size.X, (int) o.size.Y));

					if (isSubChamber && (bgGenerator.HasValue || fgGenerator.HasValue)) {
						level.subChambers.Add(new LevelGeneratorConfig().Initialize(bounds, bgGenerator, fgGenerator, subChamberFadeDistance));
						continue;
					}

					TiledObjectProperty ambientColor = o.GetProperty("AmbientColor");
					TiledObjectProperty skyColor = o.GetProperty("SkyColor");
					TiledObjectProperty wind = o.GetProperty("WindX");
					string areaName = o.GetProperty("AreaName").stringValue;
					bool areaDisplay = o.GetProperty("AreaIsDisplayed").boolValue;
					string areaParam = o.GetProperty("AreaParam").stringValue;
					// WindX is stored divided by 10000, so 500 becomes 0.05. An empty colour
					// property leaves the matching override flag off.
					Chamber chamber = new Chamber(o.id, level.game, level, bounds, bgGenerator, fgGenerator, musicName, musicAction, areaName, areaDisplay, areaParam) {
						copyMusicFromPrevious = copyMusic,
						overrideAmbientColor = !ambientColor.IsEmpty,
						ambientColor = ambientColor.colorValue,
						overrideSkyColor = !skyColor.IsEmpty,
						skyColor = skyColor.colorValue,
						wind = wind.floatValue / 10000f,
						margin = margin
					};
					level.chambers.Add(chamber);
				} else {
					ThrowUnsupportedException(layer.name, o.type.name);
				}
			}

			foreach (var x in level.chambers)
				x.CreateGenerators(level.subChambers);
		}

		/// <summary>
		/// Attaches each decal to the chamber that contains its centre, then has every chamber
		/// rebuild its generators.
		/// </summary>
		private static void CreateDecalLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.CHAMBER_DECAL)) {
				return;
			}

			if (layer == null) return;
			foreach (var o in layer.objects) {
				var chamber = level.GetChamber(o.Center);
				if (o.type.order == ObjectTypeOrder.CHAMBER_DECAL) {
					var game = level.game;
					var sprite = o.GetProperty("Sprite").stringValue;
					var color = o.GetProperty("Color").colorValue;
					bool autoSize = o.GetProperty("AutoSize").boolValue;
					var decal = new ChamberDecal(game, sprite, color, new FloatRect(o.Center, o.size), o.direction, autoSize);
					chamber.decals.Add(decal);
				} else
					ThrowUnsupportedException(layer.name, o.type.name);
			}
			foreach (var x in level.chambers) {
				x.CreateGenerators(level.subChambers);
			}
		}

		/// <summary>
		/// Objects outside every chamber, and objects with no sound path, are skipped. The audible
		/// distance is a quarter of width plus height times MaxDistanceScale, so 200 by 100 with
		/// scale 2 gives 150.
		/// </summary>
		private static void CreateAmbientSoundLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.AMBIENT_SOUND)) {
				return;
			}

			if (layer == null) return;
			foreach (var o in layer.objects) {
				var chamber = level.GetChamber(o.Center);
				if (chamber == null) continue;
				if (o.type.order == ObjectTypeOrder.AMBIENT_SOUND) {
					float depth = o.GetProperty("Depth").floatValue;
					float occlusion = o.GetProperty("Occlusion").floatValue;
					int timelineMs = o.GetProperty("TimelineMilliseconds").intValue;
					float maxDistanceScale = o.GetProperty("MaxDistanceScale").floatValue;
					float volume = o.GetProperty("Volume").floatValue;
					float minDistanceRatio = o.GetProperty("MinDistanceRatio").floatValue;
					float distance = (o.size.X + o.size.Y) * 0.25f * maxDistanceScale;
					var soundPath = o.GetProperty("SoundPath").stringValue;

					Vector3 position = new Vector3(o.Center, depth);
					if (soundPath.Length > 0) {
						var ambientSound = new AmbientSound().Initialize(level.game, soundPath, position, volume, distance, minDistanceRatio, occlusion, timelineMs);
						chamber.ambientSounds.Add(ambientSound);
					}
				} else
					ThrowUnsupportedException(layer.name, o.type.name);
			}
		}

		/// <summary>
		/// Water bodies belong to the level rather than a chamber and are registered by name.
		/// </summary>
		private static void CreateWaterLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.WATER)) {
				return;
			}

			foreach (var o in layer.objects) {
				if (o.type.order == ObjectTypeOrder.WATER) {
					float levelChangeOnReceive = o.GetProperty("LevelChangeOnReceive").floatValue;
					float levelChangeSpeed = o.GetProperty("LevelChangeSpeed").floatValue;
					bool hotSpringMode = o.GetProperty("HotSpring").boolValue;
					float windMultiplier = o.GetProperty("WindMultiplier").floatValue;
					var water = new Water().Initialize(level.game, o.position, o.size.X, o.size.Y, levelChangeOnReceive, levelChangeSpeed, hotSpringMode, windMultiplier);
					level.water.Add(water);
					level.TryAddNamedObject(o.name, water);
				} else {
					ThrowUnsupportedException(layer.name, o.type.name);
				}
			}
		}

		/// <summary>
		/// Each textured parallax object is bounded by its rotated rectangle and added to the
		/// background or foreground parallax list of every chamber it overlaps, all sharing one
		/// ParallaxLayer instance. Objects that overlap no chamber or have no texture are dropped.
		/// </summary>
		private static void CreateParallaxLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.PARALLAX)) {
				return;
			}

			if (layer == null) return;
			// Reused for every object; it is cleared after each use.
			List<Chamber> tmpChambers = new List<Chamber>(2);
			foreach (var o in layer.objects) {
				if (o.type.order == ObjectTypeOrder.PARALLAX) {
					string textureName = o.GetProperty("Texture").stringValue;
					float depth = o.GetProperty("Depth").floatValue;
					bool flipX = o.GetProperty("FlipX").boolValue;
					bool flipY = o.GetProperty("FlipY").boolValue;
					bool isBackground = o.GetProperty("IsBackground").boolValue;
					bool hasTransition = o.GetProperty("HasTransition").boolValue;
					int offsetX = o.GetProperty("OffsetX").intValue;
					int offsetY = o.GetProperty("OffsetY").intValue;
					float transitionMovementX = o.GetProperty("TransitionMovementX").floatValue;
					float transitionMovementY = o.GetProperty("TransitionMovementY").floatValue;
					float animationX = o.GetProperty("AnimationX").floatValue;
					float animationY = o.GetProperty("AnimationY").floatValue;
					Color color = o.GetProperty("Color").colorValue;
					Color transitionColor = o.GetProperty("TransitionColor").colorValue;
					float animationDuration = o.GetProperty("AnimationDuration").floatValue;
					bool keepProportion = o.GetProperty("FitSizeToTexture").boolValue;
					ParallaxType parallaxType;
					// A Type that fails to parse leaves the enum's default value.
					Enum.TryParse(o.GetProperty("Type").stringValue.ToUpperInvariant(), out parallaxType);
					if (textureName.Length > 0) {
						Rectangle pos = new Rectangle((int) o.position.X, (int) o.position.Y, (int) o.size.X, (int) o.size.Y);
						AABB aabb = new AABB();
						AABBUtils.Update(ref aabb, new FloatRect(pos.X, pos.Y, pos.Width, pos.Height), o.rotation * EngineMath.degToRad, Vector2.Zero);
						level.GetOverlappingChambers(aabb, tmpChambers);
						if (tmpChambers.Count > 0) {
							// OffsetX and OffsetY are passed as the original size argument.
							Point originalSize = new Point(offsetX, offsetY);
							SpriteEffects spriteEffects = 0;
							if (flipX) {
								spriteEffects |= SpriteEffects.FlipHorizontally;
							}
							if (flipY) {
								spriteEffects |= SpriteEffects.FlipVertically;
							}
							ParallaxLayer parallaxLayer = new ParallaxLayer().Initialize(level.game, textureName, depth, pos, originalSize, o.rotation, animationDuration,
								keepProportion,
								parallaxType, spriteEffects, color, transitionColor, new Vector2(transitionMovementX, transitionMovementY), hasTransition,
								new Vector2(animationX, animationY));
							for (
								int i = 0, j = tmpChambers.Count;
								i < j;
								i++
							) {
								var target = isBackground ? tmpChambers[i].backgroundParallax : tmpChambers[i].foregroundParallax;
								// n records the layer's index in the list it is about to join.
								parallaxLayer.n = target.Count;
								target.Add(parallaxLayer);
							}
							tmpChambers.Clear();
						}
					}
				} else {
					ThrowUnsupportedException(layer.name, o.type.name);
				}
			}
		}

		/// <summary>
		/// A light is created in the lighting system for every object, but only lights whose centre
		/// lies in a chamber join that chamber's static lights.
		/// </summary>
		private static void CreateLightLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (IsObjectLoadedExternally(saveMode, ObjectTypeOrder.LIGHT)) {
				return;
			}

			foreach (var o in layer.objects) {
				if (o.type.order == ObjectTypeOrder.LIGHT) {
					Color color = o.GetProperty("Color").colorValue;
					float radius = o.GetProperty("Radius").floatValue;
					float bleeding = o.GetProperty("Bleeding").floatValue;
					float intensity = o.GetProperty("Intensity").floatValue;
					bool isCastingShadows = o.GetProperty("IsCastingShadows").boolValue;
					var light = level.lighting.CreateLight(o.Center, radius, bleeding, color, isCastingShadows, intensity);
					level.GetChamber(o.Center)?.staticLights.Add(light);
				} else {
					ThrowUnsupportedException(layer.name, o.type.name);
				}
			}
		}

		/// <summary>
		/// Handles trees, lamp strips, and ropes or plants; the external-load check runs per object
		/// type. The end points are the first and last polyline points in world space, and
		/// knownLength is the polyline's length. Example: position (100, 0) with points (0, 0),
		/// (30, 40), (30, 100) gives posA (100, 0), posB (130, 100) and length 50 + 60 = 110.
		/// </summary>
		private static void CreateVerletLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			foreach (var verlet in layer.objects) {
				if (IsObjectLoadedExternally(saveMode, verlet.type.order)) {
					continue;
				}

				Vector2 posA = verlet.position;
				Vector2 posB = verlet.position;
				float knownLength = 0;
				List<Vector2> points = verlet.points;
				// With no points, both ends stay at the object's position and the length stays 0.
				if (points.Count > 0) {
					posA += points[0];
					posB = posA;
				}

				for (
					int i = 1, j = points.Count;
					i < j;
					i++
				) {
					Vector2 pos = points[i] + verlet.position;
					knownLength += (pos - posB).Length();
					posB = pos;
				}

				if (verlet.type.order == ObjectTypeOrder.TREE) {
					TreeSettings treeSettings = TreeSettings.defaultSettings;
					treeSettings.crownBaseSprite = verlet.GetProperty("CrownBaseSprite").stringValue;
					treeSettings.crownSpriteLayer1 = verlet.GetProperty("CrownSprite1").stringValue;
					treeSettings.crownSpriteLayer2 = verlet.GetProperty("CrownSprite2").stringValue;
					treeSettings.crownSpriteLayer3 = verlet.GetProperty("CrownSprite3").stringValue;
					treeSettings.trunkSettings.customLength = knownLength;
					ReadVerletSettings(verlet, ref treeSettings.trunkSettings, "Trunk");
					Gameplay.Objects.Tree verletObject = new Gameplay.Objects.Tree().Initialize(level.game, posA, posB, ref treeSettings);
					// Trees join no collision group themselves but collide with MAP_VERLET.
					verletObject.CollisionFlags = CollisionMask.NONE;
					verletObject.CollideWith = CollisionMask.MAP_VERLET;

					// Objects whose first point is outside every chamber are built but never added
					// or named.
					Chamber chamber = level.GetChamber(posA);
					if (chamber != null) {
						chamber.AddObject(verletObject, ObjectSystemAssignMode.DONT_SORT);
						level.TryAddNamedObject(verlet.name, verletObject);
					}
				}

				if (verlet.type.order == ObjectTypeOrder.VERLET_LAMP_STRIP) {
					bool isOn = verlet.GetProperty("IsOn").boolValue;
					bool fixA = verlet.GetProperty("FixA").boolValue;
					bool fixB = verlet.GetProperty("FixB").boolValue;
					Color colorA = verlet.GetProperty("ColorA").colorValue;
					Color colorB = verlet.GetProperty("ColorB").colorValue;
					Color colorC = verlet.GetProperty("ColorC").colorValue;
					Color colorD = verlet.GetProperty("ColorD").colorValue;
					Color colorE = verlet.GetProperty("ColorE").colorValue;
					Color colorF = verlet.GetProperty("ColorF").colorValue;
					VerletLampStrip verletObject = new VerletLampStrip().Initialize(level.game, isOn, posA, posB, colorA, colorB, colorC, colorD, colorE, colorF);
					if (fixA) {
						verletObject.FixA(posA);
					}
					if (fixB) {
						verletObject.FixB(posB);
					}
					Chamber chamber = level.GetChamber(posA);
					if (chamber != null) {
						chamber.AddObject(verletObject, ObjectSystemAssignMode.DONT_SORT);
						level.TryAddNamedObject(verlet.name, verletObject);
					}
				}


				// Plants use PLANT mode without a catenary. Only polylines are accepted; anything
				// else throws.
				if (verlet.type.order == ObjectTypeOrder.VERLET || verlet.type.order == ObjectTypeOrder.VERLET_PLANT) {
					VerletMode verletMode = VerletMode.ROPE;
					if (verlet.type.order == ObjectTypeOrder.VERLET_PLANT) {
						verletMode = VerletMode.PLANT;
					}
					if (verlet.isPolyline || verlet.isPolyline) {
						VerletObjectSettings settings = VerletObjectSettings.defaultSettings;
						if (verletMode != VerletMode.ROPE) {
							settings.isCatenary = false;
						}
						bool fixA = verlet.GetProperty("FixA").boolValue;
						bool fixB = verlet.GetProperty("FixB").boolValue;
						ReadVerletSettings(verlet, ref settings);
						settings.customLength = knownLength;
						settings.mode = verletMode;
						Gameplay.Objects.VerletObject verletObject = new Gameplay.Objects.VerletObject();
						verletObject.Initialize(level.game, posA, posB, ref settings);
						if (fixA) {
							verletObject.FixA(posA);
						}
						if (fixB) {
							verletObject.FixB(posB);
						}
						// If either end is loose, the displayed length is limited.
						if (!fixA || !fixB) {
							verletObject.limitDisplayedLength = true;
						}

						// Burnable ropes join the FLAMMABLE_ENTITY group so they can be hit as
						// flammable entities.
						verletObject.CollisionFlags = verletObject.IsBurnable ? CollisionMask.FLAMMABLE_ENTITY : CollisionMask.NONE;
						verletObject.CollideWith = CollisionMask.MAP_VERLET;

						Chamber chamber = level.GetChamber(posA);
						if (chamber != null) {
							chamber.AddObject(verletObject, ObjectSystemAssignMode.DONT_SORT);
							level.TryAddNamedObject(verlet.name, verletObject);
						}
					} else {
						ThrowUnsupportedException(layer.name, verlet.type.name);
					}
				}
			}
		}

		/// <summary>
		/// Reads the shared verlet properties; prefix picks a family such as Trunk, so TrunkSeed
		/// fills seed.
		/// </summary>
		private static void ReadVerletSettings(TiledObject verlet, ref VerletObjectSettings settings, string prefix = "") {
			settings.seed = verlet.GetProperty(prefix + "Seed").intValue;
			settings.segmentLength = verlet.GetProperty(prefix + "SegmentLength").intValue;
			settings.leafProbability = verlet.GetProperty(prefix + "LeafProbability").floatValue;
			settings.hardness = verlet.GetProperty(prefix + "Hardness").floatValue;
			settings.spring = verlet.GetProperty(prefix + "SpringForce").floatValue;
			settings.isWeightEquallyDistributed = verlet.GetProperty(prefix + "EqualWeightDistribution").boolValue;
			settings.sprite = verlet.GetProperty(prefix + "Sprite").stringValue;
			settings.leafSprite = verlet.GetProperty(prefix + "LeafSprite").stringValue;
			settings.massMultiplier = verlet.GetProperty(prefix + "MassMultiplier").floatValue;
			settings.buoyancyMultiplier = verlet.GetProperty(prefix + "BuoyancyMultiplier").floatValue;
			settings.windMultiplier = verlet.GetProperty(prefix + "WindMultiplier").floatValue;
		}

		/// <summary>
		/// Fog and eternal fog need a chamber at their centre; any other type throws.
		/// </summary>
		private static void CreateFogLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (layer == null) return;
			foreach (var o in layer.objects) {
				var chamber = level.GetChamber(o.Center);
				if (chamber == null)
					continue;
				if (IsObjectLoadedExternally(saveMode, o.type.order)) {
					continue;
				}
				switch (o.type.order) {
				case ObjectTypeOrder.FOG:
					ReadFog(level, o, chamber);
					break;
				case ObjectTypeOrder.ETERNAL_FOG:
					Vector2 offset = new Vector2(o.GetProperty("OffsetX").floatValue, o.GetProperty("OffsetY").floatValue);
					Vector2 scale = new Vector2(o.GetProperty("ScaleX").floatValue, o.GetProperty("ScaleY").floatValue);
					// The rectangle is scaled about its centre and then moved by the offset: size
					// 100 with scale 2 starts 50 units earlier and is 200 wide.
					FloatRect rect = new FloatRect(o.position + offset -
					                               new Vector2((float) (scale.X - 1.0) * o.size.X, (float) (scale.Y - 1.0) * o.size.Y) * 0.5f,
						new Vector2(scale.X * o.size.X, scale.Y * o.size.Y));
					Color color = o.GetProperty("Color").colorValue;
					EternalFog fog = new EternalFog() { pivotPosition = o.Center, rectangle = rect, color = color, rotation = o.direction, rotationAngle = o.rotation * EngineMath.degToRad };
					chamber.eternalFogs.Add(fog);
					chamber.eternalFogsRenderer.Add(fog);
					break;
				default:
					ThrowUnsupportedException(layer.name, o.type.name);
					break;
				}
			}
		}

		/// <summary>
		/// A Type that fails to parse falls back to LAYERS.
		/// </summary>
		private static void ReadFog(Level level, TiledObject obj, Chamber chamber) {
			Color color = obj.GetProperty("Color").colorValue;
			Vector2 direction = obj.direction;
			int speedPowerX = obj.GetProperty("SpeedPowerX").intValue;
			int speedPowerY = obj.GetProperty("SpeedPowerY").intValue;
			int speedDirectionX = obj.GetProperty("SpeedDirectionX").intValue;
			int speedDirectionY = obj.GetProperty("SpeedDirectionY").intValue;
			float offsetX = obj.GetProperty("OffsetX").floatValue;
			float offsetY = obj.GetProperty("OffsetY").floatValue;
			float windFactor = obj.GetProperty("WindFactor").floatValue;
			FogType fogType;
			if (!Enum.TryParse(obj.GetProperty("Type").stringValue.ToUpperInvariant(), out fogType)) {
				fogType = FogType.LAYERS;
			}
			chamber.AddObject(
				new Gameplay.Objects.Fog().Initialize(level.game, new FloatRect(obj.position, obj.size), direction, windFactor,
					new Point(speedPowerX, speedPowerY),
					new Point(speedDirectionX, speedDirectionY), new Vector2(offsetX, offsetY), color, fogType),
				ObjectSystemAssignMode.DONT_SORT);
		}

		/// <summary>
		/// Makes three passes over the object layer. The first counts checkpoints still to be
		/// activated. The second registers named markers and polygons, so later objects can resolve
		/// them whatever their order in the layer. The third creates every other object. Objects
		/// whose centre is outside every chamber are skipped in the third pass, and portals are
		/// linked after all objects exist.
		/// </summary>
		private static void CreateObjectLayer(Level level, TiledObjectLayer layer, LevelObjectSaveMode saveMode) {
			if (layer == null) return;
			var isSavingAll = (saveMode == LevelObjectSaveMode.SAVE_ALL);
			// Each switch gets the next index in layer order: 0, 1, 2 and so on.
			int currentSwitchState = 0;

			var portalConnections = new List<Tuple<Gameplay.Objects.Portal, string>>(4);


			// Counts hive places that are neither entries nor overworld goals.
			if (!IsObjectLoadedExternally(saveMode, ObjectTypeOrder.HIVE_PLACE))
				foreach (var o in layer.objects)
					if (o.type.order == ObjectTypeOrder.HIVE_PLACE && !o.GetProperty("IsEntry").boolValue && !o.GetProperty("IsOverworldGoal").boolValue) {
						level.CheckpointsToBeActivated++;
					}
			// Polyline markers become absolute polygons and point markers store their position. A
			// repeated name makes Dictionary.Add throw.
			if (!IsObjectLoadedExternally(saveMode, ObjectTypeOrder.MARKER)) {
				foreach (var o in layer.objects) {
					if (o.type.order == ObjectTypeOrder.MARKER && o.name.Length > 0) {
						if (o.points.Count > 0) {
							var points = o.points.ToArray();
							for (
								int i = 0;
								i < points.Length;
								i++
							) {
								points[i] += o.position;
							}
							level.namedPolygons.Add(o.name, points);
						} else {
							level.namedMarkers.Add(o.name, o.position);
						}
					}
				}
			}

			foreach (var o in layer.objects) {
				var chamber = level.GetChamber(o.Center);
				if (chamber == null) {
					continue;
				}
				if (IsObjectLoadedExternally(saveMode, o.type.order)) {
					continue;
				}


				// Types such as sticky bombs, drones, elevators, switches and jammers go to the
				// global systems; cocoons, monsters and humans go to their managers; most others
				// join their chamber.
				switch (o.type.order) {
				case ObjectTypeOrder.MARKER:
					break;
				case ObjectTypeOrder.FOG:
					ReadFog(level, o, chamber);
					break;
				case ObjectTypeOrder.DOT_MATRIX_DISPLAY:
					var dotMatrixDisplay = new Gameplay.Objects.DotMatrixDisplay().Initialize(level.game, o.Center, o.GetProperty("Message").stringValue);
					chamber.AddObject(dotMatrixDisplay, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, dotMatrixDisplay);
					break;
				case ObjectTypeOrder.HIVE_PLACE: {
					var isEntry = o.GetProperty("IsEntry").boolValue;
					var targetLevel = o.GetProperty("Level").stringValue;
					var overworldGoal = o.GetProperty("IsOverworldGoal").boolValue;
					var overworldEntry = o.GetProperty("IsOverworldEntry").boolValue;
					var targetLevelGoals = o.GetProperty("TargetLevelGoals").intValue;
					var hivePlace = new Gameplay.Objects.HivePlace().Initialize(o.id, level.game, isEntry, o.Center, chamber, targetLevel, overworldGoal,
						overworldEntry, targetLevelGoals, (uint) o.GetProperty("EntrancePreference").intValue, (uint) o.GetProperty("UnlockedGoalID").intValue);
					chamber.hiveCheckpoints.Add(hivePlace);
					level.TryAddNamedObject(o.name, hivePlace);
					level.allHivePlaces.Add(hivePlace);
					if (isEntry && o.GetProperty("IsAutoFirstTimeCheckpoint").boolValue) {
						level.isAutoFirstTimeCheckpoint = true;
					}
					break;
				}

				case ObjectTypeOrder.COCOON:
					// The cocoon manager owns cocoons; they are not registered by name.
					level.cocoons.CreateCocoon(o.position);
					break;
				case ObjectTypeOrder.STICKY_BOMB: {
					float angle = o.rotation * EngineMath.degToRad;
					Vector2 up = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
					bool isOn = o.GetProperty("IsOn").boolValue;

					StickyBomb thisObj = new StickyBomb().Initialize(level.game, o.position, up, isOn);
					level.globalObjectSystems.AddObject(thisObj, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, thisObj);
					break;
				}

				case ObjectTypeOrder.MONSTER:
					bool isPlayer = o.GetProperty("IsPlayer").boolValue;
					bool startsInJar = o.GetProperty("StartsInJar").boolValue;
					Gameplay.Objects.Monster monster = null;
					MonsterClass monsterClass;
					string spawnClass = o.GetProperty("Class").stringValue.ToUpperInvariant();
					bool isContinuingFromPrevious = level.game.Overworld.IsContinuingFromPreviousLevel;
					// Overworld spawns are skipped when continuing from a previous level.
					if (o.GetProperty("IsOverworldSpawn").boolValue & isContinuingFromPrevious) {
						break;
					}
					// A Class that parses is used unless the object has a Depth property, in which
					// case the depth selects the monster.
					if (Enum.TryParse(spawnClass, out monsterClass) && !o.HasProperty("Depth")) {
						monster = level.players.SpawnMonster(monsterClass, o.position, startsInJar);
					} else {
						int depth = o.GetProperty("Depth").intValue;
						monster = level.players.SpawnMonster(depth, o.position, startsInJar);
					}
					if (isPlayer) {
						level.players.Player = monster;
					}
					break;
				case ObjectTypeOrder.SENTRY_DRONE: {
					bool isLocked = o.GetProperty("IsLocked").boolValue;
					bool isProximityMode = o.GetProperty("IsProximityMode").boolValue;
					bool isReleased = o.GetProperty("IsReleased").boolValue;
					var sentry = new SentrySeating().Initialize(level.game, o.position, isLocked, isReleased, isProximityMode);
					level.globalObjectSystems.AddObject(sentry, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, sentry);
					break;
				}

				case ObjectTypeOrder.MECH: {
					int mechDirection = o.GetProperty("Direction").intValue;
					var mech = new Mech().Initialize(level.game, o.position, mechDirection);
					level.globalObjectSystems.AddObject(mech, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, mech);
					break;
				}

				case ObjectTypeOrder.INSTAKILL_GRID: {
					bool isOn = o.GetProperty("IsOn").boolValue;
					var instakillGrid = new InstakillGrid().Initialize(level.game, o.position, o.size, isOn);
					chamber.AddObject(instakillGrid, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instakillGrid);
					break;
				}

				case ObjectTypeOrder.GROWING_TENTACLE: {
					if (!o.isPolyline) {
						throw new Exception($"{o.type.order} must be a polyline.");
					}

					bool isForeground = o.GetProperty("IsForeground").boolValue;
					float radius = o.GetProperty("Radius").floatValue;
					bool initState = o.GetProperty("InitState").boolValue;
					float colorScaler = o.GetProperty("ColorScaler").floatValue;
					var instance = new GrowingTentacle().Initialize(level.game, o.position, o.points.ToArray(), radius, isForeground, initState, colorScaler);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.TILEMAP_MORPH: {
					if (!o.isPolygon) {
						throw new Exception($"{o.type.order} must be a polygon.");
					}

					var instance = new TilemapMorph().Initialize(level.game, chamber, o.position, o.points);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.MORPH_MASK: {
					AABB aabb = new AABB();
					aabb.Update(new FloatRect(o.position, o.size));
					// Morph masks are only registered by name with their box and join no system.
					level.TryAddNamedObject(o.name, new TilemapMorphMask() { boundingBox = aabb });
					break;
				}
				case ObjectTypeOrder.GOAL: {
					string nextLevel = o.GetProperty("NextLevel").stringValue;
					var instance = new Gameplay.Objects.Goal().Initialize(o.id, level.game, o.position, nextLevel,
						(uint) o.GetProperty("EntrancePreference").intValue);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.PORTAL: {
					bool isAutomatic = o.GetProperty("IsAutomatic").boolValue;
					Vector2 autoDirection = new Vector2(
						o.GetProperty("AutoDirectionX").floatValue,
						o.GetProperty("AutoDirectionY").floatValue
					);
					Color color = o.GetProperty("LightColor").colorValue;
					var instance = new Gameplay.Objects.Portal().Initialize(level.game, o.position, autoDirection, isAutomatic, color);
					// The target is stored by name and resolved after the loop.
					portalConnections.Add(new Tuple<Gameplay.Objects.Portal, string>(instance, o.GetProperty("Target").stringValue));
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.UPGRADE_CONTAINER: {
					SkillUpgradeType skillUpgradeType = SkillUpgradeType.NONE;
					Enum.TryParse<SkillUpgradeType>(o.GetProperty("UpgradeType").stringValue, out skillUpgradeType);
					float labelOffsetX = o.GetProperty("LabelOffsetX").floatValue;
					float labelOffsetY = o.GetProperty("LabelOffsetY").floatValue;
					bool brokenState = o.GetProperty("IsBroken").boolValue;
					string sequence = o.GetProperty("Sequence").stringValue;
					// The container stands at the bottom centre of the object's rectangle.
					var instance = new UpgradeContainer().Initialize(level.game, o.id, o.position + new Vector2(o.size.X * 0.5f, o.size.Y), skillUpgradeType,
						brokenState, new Vector2(labelOffsetX, labelOffsetY), sequence);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.OBSTACLE: {
					int obstacleStrength = o.GetProperty("Strength").intValue;
					var instance = new Gameplay.Objects.Obstacle().Initialize(level.game, o.position, (int) o.size.X, (int) o.size.Y, obstacleStrength, null);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.RIVET: {
					int orientation = o.GetProperty("Orientation").intValue;
					var instance = new RivetObstacle().Initialize(level.game, o.position, orientation);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.EXIT_SIGN: {
					uint goalID = (uint) o.GetProperty("GoalID").intValue;
					ExitSignType signType = ExitSignType.LEFT;
					Enum.TryParse(o.GetProperty("Type").stringValue, out signType);
					var instance = new ExitSign().Initialize(level.game, o.Center, signType, goalID);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.LEVEL_SUMMARY: {
					string areaName = o.GetProperty("AreaName").stringValue;
					string levelName = o.GetProperty("LevelName").stringValue;
					var instance = new LevelSummary().Initialize(level.game, o.position, areaName, levelName);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.ELEVATOR: {
					int defaultFloor = o.GetProperty("DefaultFloor").intValue;
					string floor0Label = o.GetProperty("Floor0").stringValue;
					string floor1Label = o.GetProperty("Floor1").stringValue;
					ElevatorConfig elevatorType = ElevatorConfig.FULLY_OPEN;
					Enum.TryParse(o.GetProperty("ElevatorConfig").stringValue, out elevatorType);
					Vector2 pos;
					var locations = new List<Vector2>(2);
					if (level.FindMarker(floor0Label, out pos)) {
						locations.Add(pos);
					}
					if (level.FindMarker(floor1Label, out pos)) {
						locations.Add(pos);
					}

					// Only floors whose marker exists are passed, so one missing marker leaves a
					// single location.
					var instance = new Elevator().Initialize(level.game, defaultFloor, elevatorType, locations.ToArray());
					level.globalObjectSystems.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.PLAIN_DOOR: {
					int strength = o.GetProperty("Strength").intValue;
					bool isLeft = o.GetProperty("IsLeft").boolValue;
					bool isOpened = o.GetProperty("IsOpened").boolValue;
					bool isLocked = o.GetProperty("IsLocked").boolValue;
					bool canBeLocked = o.GetProperty("CanBeLocked").boolValue;
					var instance = new PlainDoor().Initialize(level.game, chamber, o.position, strength, isLeft);
					instance.isOpened = isOpened;
					// A strength above 1 locks the door for everyone; a strength of 1 or less
					// locks it only for AI.
					instance.isLocked = isLocked && strength > 1;
					instance.isLockedForAI = isLocked && (strength <= 1);
					instance.canBeLocked = canBeLocked;
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.DESTRUCTIBLE: {
					var type = (DestructiblePropType) o.GetProperty("Type").intValue;
					var typeStr = o.GetProperty("TypeStr").stringValue;
					// A TypeStr that parses overrides the numeric Type.
					if (typeStr.Length > 0 && Enum.TryParse(typeStr.ToUpperInvariant(), out DestructiblePropType parsedType)) {
						type = parsedType;
					}
					var initVariant = o.GetProperty("Variant").intValue;
					var destroyedVariant = o.GetProperty("DestroyedVariant").intValue;
					bool isOn = o.GetProperty("IsOn").boolValue;
					var instance = new DestructibleProp().Initialize(level.game, chamber, o.position, o.size, type, initVariant, destroyedVariant, isOn);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.MISSILE_TANK: {
					var pos = o.position;
					bool initState = o.GetProperty("InitState").boolValue;
					int dir = o.GetProperty("Direction").intValue;
					var obj = new MissileTank().Initialize(level.game, pos, dir, initState);
					chamber.AddObject(obj, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, obj);
					break;
				}


				case ObjectTypeOrder.TURRET: {
					var scanAngleA = o.GetProperty("ScanAngleA").intValue;
					var scanAngleB = o.GetProperty("ScanAngleB").intValue;
					var initAngle = o.GetProperty("InitAngle").intValue;
					var scanDirection = o.GetProperty("ScanDirection").intValue;
					var rotationSpeed = o.GetProperty("RotationSpeed").intValue;
					var isOn = o.GetProperty("InitOn").boolValue;
					TurretProjectileType projectileType;
					// A missing or unknown projectile type falls back to BULLET.
					if (!Enum.TryParse(o.GetProperty("ProjectileType").stringValue.ToUpperInvariant(), out projectileType)) {
						projectileType = TurretProjectileType.BULLET;
					}
					var enemy = new Turret().Initialize(level.game, chamber, o.position, 0f, new Gameplay.AI.TurretController().Initialize(level.game, scanAngleA, scanAngleB, initAngle, scanDirection, rotationSpeed, 900f), isOn, projectileType);
					chamber.AddObject(enemy, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, enemy);
					break;
				}

				case ObjectTypeOrder.DOOR: {
					var mode = (DoorMode) o.GetProperty("Mode").intValue;
					var isOpened = o.GetProperty("IsOpened").boolValue;
					float regularOpeningSpeedScaler = o.GetProperty("OpeningSpeedScaler").floatValue;
					float regularClosingSpeedScaler = o.GetProperty("ClosingSpeedScaler").floatValue;
					var door = new Gameplay.Objects.Door().Initialize(level.game, chamber, o.position, mode, isOpened, regularOpeningSpeedScaler, regularClosingSpeedScaler);
					chamber.AddObject(door, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, door);
					break;
				}

				case ObjectTypeOrder.GLASS_WALL: {
					var min = o.position;
					var max = o.position + o.size;
					bool isReinforced = o.GetProperty("IsReinforced").boolValue;
					var wall = new GlassWall().Initialize(level.game, min, max, isReinforced);
					chamber.AddObject(wall, ObjectSystemAssignMode.DONT_SORT);
					break;
				}

				case ObjectTypeOrder.NUCLEAR_CORE: {
					var nuclearCore = new NuclearCore().Initialize(level.game, o.position, false);
					level.globalObjectSystems.AddObject(nuclearCore, ObjectSystemAssignMode.DONT_SORT);
					break;
				}

				case ObjectTypeOrder.NUCLEAR_CORE_DISPENSER: {
					var nuclearCoreRecharger = new NuclearCoreDispenser().Initialize(level.game, o.position);
					level.globalObjectSystems.AddObject(nuclearCoreRecharger, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, nuclearCoreRecharger);
					break;
				}

				case ObjectTypeOrder.NUCLEAR_GENERATOR: {
					float initState = o.GetProperty("InitState").floatValue;
					bool initFuelState = o.GetProperty("InitFuelState").boolValue;
					var nuclearGenerator = new NuclearGenerator().Initialize(level.game, chamber, o.position, initState, initFuelState);
					level.globalObjectSystems.AddObject(nuclearGenerator, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, nuclearGenerator);
					break;
				}

				case ObjectTypeOrder.FLOODGATE: {
					FloodGateMode mode = (FloodGateMode) o.GetProperty("Mode").intValue;
					bool isOpened = o.GetProperty("IsOpened").boolValue;
					var door = new FloodGate().Initialize(level.game, chamber, o.position, mode, isOpened);
					chamber.AddObject(door, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, door);
					break;
				}

				case ObjectTypeOrder.HUMAN:
				case ObjectTypeOrder.HUMAN_CORPSE: {
					string weapon = o.GetProperty("Weapon").stringValue;
					PropActionType propAction;
					// A PropAction that fails to parse falls back to NONE.
					if (!Enum.TryParse(o.GetProperty("PropAction").stringValue.ToUpperInvariant(), out propAction)) {
						propAction = PropActionType.NONE;
					}

					ArmorType armor = ArmorType.NONE;
					if (o.GetProperty("IsHazmat").boolValue) {
						armor = ArmorType.HAZMAT;
					}
					// Parka overrides hazmat when both flags are set.
					if (o.GetProperty("IsParka").boolValue) {
						armor = ArmorType.PARKA;
					}

					var config = new HumanConfig {
						weaponType = weapon,
						armor = armor,
						hasAntenna = o.GetProperty("HasAntenna").boolValue,
						facingDirection = o.GetProperty("FacingDirection").intValue,
						isScientist = o.GetProperty("IsScientist").boolValue,
						model = o.GetProperty("Model").intValue,
						color = o.GetProperty("Color").floatValue,
						propAction = propAction
					};
					Gameplay.Objects.Human human = level.humans.GetNewHuman(o.position, config);

					// A corpse with three points is posed: the middle body goes to the second
					// point, and the upper and lower bodies go 13 units from it towards the first
					// and third points.
					if (o.type.order == ObjectTypeOrder.HUMAN_CORPSE && o.points.Count == 3) {
						Vector2 a = o.position + o.points[0];
						Vector2 b = o.position + o.points[1];
						Vector2 c = o.position + o.points[2];
						human.IsPlatformerPhysics = false;
						Corpse corpse = human._Character_Corpse;
						corpse.BodyUpper.center.TeleportTo(b + (a - b).SafeNormalize() * 13);
						corpse.BodyMiddle.center.TeleportTo(b);
						corpse.BodyLower.center.TeleportTo(b + (c - b).SafeNormalize() * 13);
						if (!o.GetProperty("IsStillAlive").boolValue) {
							human.DieQuietly();
						}
					}

					level.TryAddNamedObject(o.name, human);
					break;
				}

				case ObjectTypeOrder.POWER_NODE: {
					float initInput = o.GetProperty("InitInput").floatValue;
					float initOutput = o.GetProperty("InitOutput").floatValue;
					float chargingSpeed = o.GetProperty("ChargingSpeed").floatValue;
					bool isReinforced = o.GetProperty("IsReinforced").boolValue;
					var powerNode = new PowerNode().Initialize(level.game, chamber, o.Center, initInput, initOutput, chargingSpeed, isReinforced);
					level.globalObjectSystems.AddObject(powerNode, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, powerNode);
					break;
				}

				case ObjectTypeOrder.LASER_BEAM: {
					bool isOn = o.GetProperty("IsOn").boolValue;
					int direction = o.GetProperty("Direction").intValue;
					var laserBeam = new LaserBeam().Initialize(level.game, chamber, o.Center, direction, isOn);
					chamber.AddObject(laserBeam, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, laserBeam);
					break;
				}

				case ObjectTypeOrder.SWITCH: {
					bool initState = o.GetProperty("IsOn").boolValue;
					bool isTimed = o.GetProperty("IsTimed").boolValue;
					float timeout = o.GetProperty("Timeout").floatValue;
					bool isToggle = o.GetProperty("IsToggle").boolValue;
					bool isEnabled = o.GetProperty("IsEnabled").boolValue;
					float stateChangeCooldown = o.GetProperty("StateChangeCooldown").floatValue;
					PowerSwitchVariant variant = PowerSwitchVariant.SLIDE;
					Enum.TryParse(o.GetProperty("Variant").stringValue.ToUpperInvariant(), out variant);
					var powerSwitch = new PowerSwitch().Initialize(level.game, o.Center, initState, isTimed, timeout, currentSwitchState++, variant, isToggle, isEnabled, stateChangeCooldown);
					level.globalObjectSystems.AddObject(powerSwitch, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, powerSwitch);
					break;
				}

				case ObjectTypeOrder.LIGHTNING_BOLT: {
					if (!o.isPolygon && !o.isPolyline) {
						// Lightning needs a polygon or polyline; other shapes are skipped without
						// error.
						continue;
					}

					var points = o.points;
					var start = points[0] + o.position;
					// The bolt runs from the first point to the last, in world space.
					var end = points[points.Count - 1] + o.position;
					var color = o.GetProperty("Color").colorValue;
					var isBackground = o.GetProperty("IsBackground").boolValue;
					float chargingSpeedMin = o.GetProperty("ChargingSpeedA").floatValue;
					float chargingSpeedMax = o.GetProperty("ChargingSpeedB").floatValue;
					float minCapacity = o.GetProperty("SingleDischargeA").floatValue;
					float maxCapacity = o.GetProperty("SingleDischargeB").floatValue;
					var lightning = new LightningBolt().Initialize(level.game, chamber, start, end, chargingSpeedMin, chargingSpeedMax, minCapacity, maxCapacity, color, isBackground);
					chamber.AddObject(lightning, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, lightning);
					break;
				}

				case ObjectTypeOrder.LAMP: {
					if (!o.isPolygon && !o.isPolyline) {
						continue;
					}

					var points = o.points;
					// The lamp sits at the last point, while the object position is passed
					// separately as its anchor.
					var position = points[points.Count - 1] + o.position;
					var color = o.GetProperty("Color").colorValue;
					var intensity = o.GetProperty("Intensity").floatValue;
					float radius = o.GetProperty("Radius").floatValue;
					float bleeding = o.GetProperty("Bleeding").floatValue;
					var sprite = o.GetProperty("Sprite").stringValue;
					bool isHanging = o.GetProperty("Hanging").boolValue;
					float initState = o.GetProperty("InitState").floatValue;
					float flickering = o.GetProperty("Flickering").floatValue;
					bool isCastingShadows = o.GetProperty("IsCastingShadows").boolValue;
					var lamp = new Lamp().Initialize(level.game, position, o.position, color, intensity, radius, bleeding, isCastingShadows, sprite, isHanging, initState, flickering);
					chamber.AddObject(lamp, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, lamp);
					break;
				}

				case ObjectTypeOrder.SIMPLE_PLANT: {
					if (!o.isPolygon) {
						continue;
					}

					var points = o.points;
					float probability = o.GetProperty("Probability").floatValue;
					int seed = o.GetProperty("Seed").intValue;
					int density = o.GetProperty("Density").intValue;
					float windMultiplier = o.GetProperty("WindMultiplier").floatValue;
					var plantClass = (SimplePlantSpriteClass) o.GetProperty("SpriteClass").intValue;
					var plant = new SimplePlant().Initialize(level.game, o.position, points.ToArray(), probability, seed, density, plantClass, windMultiplier);
					chamber.AddObject(plant, ObjectSystemAssignMode.DONT_SORT);
					break;
				}

				case ObjectTypeOrder.RAIN_SPLASHES: {
					if (!o.isPolygon) {
						continue;
					}

					var points = o.points;
					float intensity = o.GetProperty("Intensity").floatValue;
					var plant = new RainSplashes().Initialize(level.game, o.position, points.ToArray(), intensity);
					chamber.AddObject(plant, ObjectSystemAssignMode.DONT_SORT);
					break;
				}

				case ObjectTypeOrder.TOOLTIP_TRIGGER: {
					LocToken localizedKeyboard = LocToken.Create(o.GetProperty("MessageForKeyboard").stringValue);
					LocToken localizedGamepad = LocToken.Create(o.GetProperty("MessageForGamepad").stringValue);
					// The radius is half the larger side, cast to int before the division: 33 by
					// 20 gives 16.
					var trigger = new TooltipTrigger().Initialize(level.game, o.Center, (int) Math.Max(o.size.X, o.size.Y) / 2, localizedKeyboard, localizedGamepad,
						o.GetProperty("IsTriggeredByPhysics").boolValue, o.GetProperty("InitState").floatValue, o.GetProperty("DisableAfterUse").boolValue,
						o.GetProperty("IsTriggeredByImpersonation").boolValue);
					level.globalObjectSystems.AddObject(trigger, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, trigger);
					break;
				}

				case ObjectTypeOrder.BLOCK_DOOR: {
					var wall = new BlockDoor().Initialize(level.game, o.position, (int) o.size.X, (int) o.size.Y, o.GetProperty("InitState").boolValue);
					chamber.AddObject(wall, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, wall);
					break;
				}

				case ObjectTypeOrder.SCOUT_DRONE: {
					bool isDeployed = o.GetProperty("IsDeployed").boolValue;
					var drone = new ScoutDrone().Initialize(level.game, o.position, isDeployed, 1.5f);
					level.globalObjectSystems.AddObject(drone, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, drone);
					break;
				}

				case ObjectTypeOrder.JAMMER: {
					int mode = o.GetProperty("Mode").intValue;
					var instance = new Gameplay.Objects.Jammer().Initialize(level.game, o.position, mode);
					level.globalObjectSystems.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}
				case ObjectTypeOrder.JAMMER_RECEIVER: {
					int mode = o.GetProperty("Mode").intValue;
					bool initEnabled = o.GetProperty("InitEnabled").boolValue;
					var instance = new Gameplay.Objects.JammerReceiver().Initialize(level.game, o.position, mode, initEnabled);
					level.globalObjectSystems.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.SEQUENCE_CODE: {
					int sequenceNumber = o.GetProperty("SequenceNumber").intValue;
					var sequenceCode = new Gameplay.Sequences.SequenceCode();
					// Sequence number -1 selects a Lua script from LuaSource; any other value
					// selects a numbered sequence.
					if (sequenceNumber == -1) {
						string source = o.GetProperty("LuaSource").stringValue;
						sequenceCode.InitializeScripted(level.game, source);
					} else {
						sequenceCode.Initialize(level.game, sequenceNumber);
					}
					level.globalObjectSystems.AddObject(sequenceCode, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, sequenceCode);
					break;
				}

				case ObjectTypeOrder.C4: {
					bool initTriggered = o.GetProperty("InitTriggered").boolValue;
					var instance = new C4().Initialize(level.game, initTriggered, o.position, o.points.ToArray(), true);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.SEQUENCE_ENTRANCE: {
					string nextLevel = o.GetProperty("NextLevel").stringValue;
					bool isOpened = o.GetProperty("InitState").boolValue;
					string entranceScreen = o.GetProperty("EntranceScreen").stringValue;
					SequenceEntranceScreen screen;
					// An unknown Screen falls back to SEQUENCE0.
					if (!Enum.TryParse(o.GetProperty("Screen").stringValue.ToUpper(), out screen)) {
						screen = SequenceEntranceScreen.SEQUENCE0;
					}
					var entrance = new SequenceEntrance().Initialize(level.game, o.position, screen, nextLevel, isOpened);
					chamber.AddObject(entrance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, entrance);
					break;
				}

				case ObjectTypeOrder.GENERIC_INTERACTION: {
					Gameplay.InteractionAnimationType animType;
					// An unknown animation type falls back to NO_ANIMATION.
					if (!Enum.TryParse(o.GetProperty("AnimationType").stringValue.ToUpper(), out animType)) {
						animType = Gameplay.InteractionAnimationType.NO_ANIMATION;
					}
					var instance = new GenericInteraction().Initialize(level.game, o.Center, new GenericInteractionSettings() {
						scaleX = o.GetProperty("ScaleX").floatValue,
						scaleY = o.GetProperty("ScaleY").floatValue,
						spriteBefore = o.GetProperty("SpriteBeforeActivation").stringValue,
						spriteAfter = o.GetProperty("SpriteAfterActivation").stringValue,
						activationSound = o.GetProperty("ActivationSound").stringValue,
						isForeground = o.GetProperty("IsForeground").boolValue,
						initEnabled = o.GetProperty("InitEnabled").boolValue,
						initState = o.GetProperty("InitState").boolValue,
						frameDuration = o.GetProperty("FrameDuration").intValue,
						animationType = animType,
						interaction = o.GetProperty("Interaction").stringValue,
						description = o.GetProperty("DescriptionAfterInteraction").stringValue,
						radius = o.GetProperty("Radius").floatValue,
						angle = o.GetProperty("Angle").intValue
					});
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.TURBINE: {
					bool isOn = o.GetProperty("InitState").boolValue;
					var instance = new Turbine().Initialize(level.game, o.Center, o.size, o.direction, isOn);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.PALM_SCANNER: {
					bool isOn = o.GetProperty("InitState").boolValue;
					var instance = new PalmScanner().Initialize(level.game, o.Center, isOn);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				case ObjectTypeOrder.PALM_READER: {
					bool isOn = o.GetProperty("InitState").boolValue;
					var instance = new PalmReader().Initialize(level.game, o.Center, isOn);
					chamber.AddObject(instance, ObjectSystemAssignMode.DONT_SORT);
					level.TryAddNamedObject(o.name, instance);
					break;
				}

				default:
					ThrowUnsupportedException(layer.name, o.type.name);
					break;
				}

			}
			// Links are made after the loop, so a target defined later in the layer already
			// exists; only full loads link portals.
			if (isSavingAll) {
				foreach (Tuple<Gameplay.Objects.Portal, string> connection in portalConnections) {
					connection.Item1.ConnectTo(connection.Item2);
				}
			}
		}

		/// <summary>
		/// Full loads read every type from the map. Progress loads skip the types whose order is
		/// saved as progress, because those come from save data.
		/// </summary>
		public static bool IsObjectLoadedExternally(LevelObjectSaveMode saveMode, ObjectTypeOrder typeOrder) {
			if (saveMode == LevelObjectSaveMode.SAVE_ALL) { return false; }
			return typeOrder.IsSavedAsProgress();
		}

		/// <summary>
		/// Aborts loading on any object type that a layer creator doesn't handle.
		/// </summary>
		private static void ThrowUnsupportedException(string layerName, string objectTypeName) {
			throw new Exception($"Unsupported object type {objectTypeName} for layer {layerName}.");
		}
	}
}
