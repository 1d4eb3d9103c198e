/*
 * Chamber is one rectangular room of a level. Its nested Data model saves and loads it, and in
 * progress saves only the systems marked as progress are kept. InitializeForLoad sizes the
 * tile-aligned graphics and collision buffers and registers the room in the foreground layer's
 * collision buckets. CreateGenerators must run after that, because it reads generatorConfig and
 * the graphics objects. Activate and Deactivate fan out to the systems, hive checkpoints, ambient
 * sounds and parallax layers and set the level's area, music and wind. The draw methods sort
 * parallax layers by type into sprite batches and draw hives and static lights.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.SaveState;
using static Monster.Scene.Lighting;

namespace Monster.Scene
{
	public class Chamber : ObjectSystemContainer, ISaveable, IEquatable<Chamber>
	{
		/// <summary>
		/// Serialised form of a Chamber. The bound fields are copied to and from the chamber by
		/// SaveData and LoadData, and OnSave and OnLoad handle the parts that need conversion or
		/// filtering.
		/// </summary>
		public class Data : DataModel<Chamber>
		{
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)] public string[] backgroundMusic;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)] public string[] actionMusic;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)] public uint id;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 30)] public GeneratorConfig? foregroundConfig;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 31)] public GeneratorConfig? backgroundConfig;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 32)] public AABB aabb;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 33)] public bool isBackgroundGenerated;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 34)] public bool isForegroundGenerated;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 36)] public bool copyMusicFromPrevious;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 38)] public Color skyColor;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 39)] public Color ambientColor;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 40)] public bool overrideSkyColor;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 41)] public bool overrideAmbientColor;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 42)] public float wind;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 43)] public Vector4 margin;

			/// <summary>
			/// Not bound. OnSave fills it with the token string and OnLoad turns it back into a
			/// LocToken.
			/// </summary>
			public string areaName;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 46)] public bool isAreaDisplayed;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 47)] public string areaParameter;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 49)] public List<ChamberDecal> decals = new List<ChamberDecal>();
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 50)] public RefList ambientSounds = new RefList();
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 52)] public RefList backgroundParallax = new RefList();
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 53)] public RefList foregroundParallax = new RefList();
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 55)] public RefList staticLights;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 56)] public RefList allSystems;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 57)] public RefList hiveCheckpoints;
			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.SAVE_ALL, 59)] public List<EternalFog> eternalFogs = new List<EternalFog>();

			/// <summary>
			/// In a progress save the allSystems ref list is rebuilt before SaveData runs. It holds
			/// only the systems whose mainOrder ObjectTypeOrderTools marks as progress, so other
			/// systems are left out of this save.
			/// </summary>
			public override void OnSave(DataInstances instances, Chamber chamber)
			{
				if (instances.saveMode == LevelObjectSaveMode.SAVE_PROGRESS)
				{
					allSystems = new RefList();
					for (int i = 0, c = chamber.allSystems.Count; i < c; i++)
					{
						ObjectSystem system = chamber.allSystems[i];
						if (ObjectTypeOrderTools.IsSavedAsProgress(system.mainOrder))
						{
							allSystems.Add(instances.Save<ObjectSystem>(system));
						}
					}
				}

				// The localisation token is stored as its plain string.
				this.areaName = chamber.areaName.token;
				SaveData(instances, chamber);
			}

			/// <summary>
			/// The order matters. Progress systems replace the chamber's list before LoadData, and
			/// AssignAllSystems runs after the data is in place. The fog and decal setup for full
			/// saves comes last, because it needs the loaded lists.
			/// </summary>
			public override void OnLoad(DataInstances instances, GameSystem game, Chamber chamber)
			{
				chamber.areaName = LocToken.Create(areaName);
				chamber.parentLevel = game.Level;

				if (instances.saveMode == LevelObjectSaveMode.SAVE_PROGRESS)
				{
					chamber.allSystems = new List<ObjectSystem>();
					for (int i = 0, c = allSystems.Count; i < c; i++)
					{
						Ref objRef = allSystems[i];
						chamber.allSystems.Add(instances.Load<ObjectSystem>(objRef));
					}
				}

				LoadData(instances, game, chamber);
				chamber.AssignAllSystems();

				// Only full saves carry decals and eternal fogs, so only then are the fogs
				// uploaded and the decal sprites loaded.
				if (instances.saveMode == LevelObjectSaveMode.SAVE_ALL)
				{
					for (int i = 0, c = eternalFogs.Count; i < c; i++)
					{
						chamber.eternalFogsRenderer.Add(eternalFogs[i]);
					}
					for (int i = 0, c = chamber.decals.Count; i < c; i++)
					{
						// Each decal is copied out, has its sprite loaded and is written back into
						// the list at the same index.
						var decal = chamber.decals[i];
						decal.LoadSprite(game);
						chamber.decals[i] = decal;
					}
					// The fog quads are turned into GPU vertex buffers only after every fog has
					// been added.
					chamber.eternalFogsRenderer.Build(game.Engine.GraphicsDevice);
				}
			}
		}

		Level parentLevel;
		AABB aabb;
		/// <summary>
		/// Range of foreground-layer collision buckets covered by aabb. AddToBuckets uses it to
		/// register this chamber in each of them.
		/// </summary>
		BucketSpan span;
		public LevelGeneratorConfig generatorConfig;
		LookGenerator backgroundGenerator;
		LookGenerator foregroundGenerator;
		GeneratorConfig? backgroundConfig;
		GeneratorConfig? foregroundConfig;
		LocToken areaName;
		string areaParameter;
		bool isAreaDisplayed;
		string[] backgroundMusic;
		string[] actionMusic;

		public bool isBackgroundGenerated;
		public bool isForegroundGenerated;

		public List<LevelGeneratorConfig> subChambers = new List<LevelGeneratorConfig>();

		public List<ChamberDecal> decals = new List<ChamberDecal>();

		public Color ambientColor = Color.Black;

		public Vector3 addedAmbientColor = Vector3.Zero;

		/// <summary>
		/// Extra space around the room on each side, 140 by default.
		/// </summary>
		public Vector4 margin = new Vector4(140, 140, 140, 140);

		public List<Light> staticLights = new List<Light>();

		public List<AmbientSound> ambientSounds = new List<AmbientSound>();

		public List<ParallaxLayer> backgroundParallax = new List<ParallaxLayer>();

		public List<ParallaxLayer> foregroundParallax = new List<ParallaxLayer>();

		public List<HivePlace> hiveCheckpoints = new List<HivePlace>();

		public Color skyColor = Color.Black;

		public Vector3 addedSkyColor = Vector3.Zero;

		public List<EternalFog> eternalFogs = new List<EternalFog>();

		public readonly EternalFogEffect.EternalFogRenderer eternalFogsRenderer = new EternalFogEffect.EternalFogRenderer();

		public bool overrideAmbientColor = false;

		public float wind = 0.0f;

		/// <summary>
		/// aabb's minimum corner rounded down to the tile grid. It is set in InitializeForLoad.
		/// </summary>
		public Point tileAdjustedOffset;

		/// <summary>
		/// Width and height from tileAdjustedOffset to the rounded-up maximum corner. The graphics
		/// and collision buffers are created at this size.
		/// </summary>
		public Point tileAdjustedSize;

		public ChamberTextureGraphics foregroundGraphics;
		public ChamberTextureGraphics backgroundGraphics;

		public ChamberCollision foregroundCollision;
		public ChamberCollision backgroundCollision;

		public uint id;

		public bool overrideSkyColor = false;

		public bool copyMusicFromPrevious = false;

		/// <summary>
		/// forceUpdateAABB is paired with this flag.
		/// </summary>
		public bool forceUpdateAllShadowcasters = false;
		public AABB forceUpdateAABB;

		Effect parallaxEffect;
		EffectParameter parallaxClamps;

		public AABB AABB
		{
			get
			{
				return aabb;
			}
		}
		public LookGenerator BackgroundGenerator => backgroundGenerator;
		public LookGenerator ForegroundGenerator => foregroundGenerator;

		/// <summary>
		/// Adds the colour scaled by amount to the running total. For example, Color(255,0,0) with
		/// amount 0.5 adds (0.5,0,0), since ToVector3 maps each channel to the range 0 to 1.
		/// </summary>
		public void AddSkyColor(Color c, float amount)
		{
			addedSkyColor += c.ToVector3() * amount;
		}
		public void AddAmbientColor(Color c, float amount)
		{
			addedAmbientColor += c.ToVector3() * amount;
		}

		public Chamber()
		{
			
		}

		public Chamber(
			uint id,
			GameSystem game,
			Level parentLevel,
			AABB aabb,
			GeneratorConfig? backgroundConfig,
			GeneratorConfig? foregroundConfig,
			string backgroundMusic,
			string actionMusic,
			string areaName,
			bool isAreaDisplayed,
			string areaParameter
		) {
			// Every field InitializeForLoad reads (aabb, parentLevel and both configs) must be
			// assigned before the call at the end.
			this.areaParameter = areaParameter;
			// An empty name becomes LocToken.EMPTY rather than a created token.
			this.areaName = areaName.Length == 0 ? LocToken.EMPTY : LocToken.Create(areaName);
			this.isAreaDisplayed = isAreaDisplayed;
			this.parentLevel = parentLevel;
			// Both music strings are semicolon-separated lists. For example, "a;;b" becomes
			// ["music/a", "", "music/b"].
			this.backgroundMusic = ConvertToFullMusicPath(backgroundMusic.Split(';'));
			this.actionMusic = ConvertToFullMusicPath(actionMusic.Split(';'));
			this.id = id;
			this.aabb = aabb;
			this.backgroundConfig = backgroundConfig;
			this.foregroundConfig = foregroundConfig;
			InitializeForLoad(game);
		}

		/// <summary>
		/// Passes the same transition value to every background and foreground parallax layer.
		/// </summary>
		public void SetParallaxTransition(float transition)
		{
			for (int i = 0, c = backgroundParallax.Count; i < c; i++)
			{
				backgroundParallax[i].SetTransition(transition);
			}
			for (int i = 0, c = foregroundParallax.Count; i < c; i++)
			{
				foregroundParallax[i].SetTransition(transition);
			}
		}

		/// <summary>
		/// Rewrites the array in place and returns it. Blank or whitespace entries are left
		/// unprefixed.
		/// </summary>
		private static string[] ConvertToFullMusicPath(string[] music)
		{
			for (int i = 0; i < music.Length; i++)
			{
				if (!string.IsNullOrWhiteSpace(music[i]))
				{
					music[i] = "music/" + music[i];
				}
			}
			return music;
		}

		/// <summary>
		/// While this chamber is the camera's current chamber, the system that receives the object
		/// is also handed to the level as pending, unless the level already holds it.
		/// </summary>
		public override ObjectSystem AddObject(GameObject obj, ObjectSystemAssignMode assignMode = ObjectSystemAssignMode.SORT_IMMEDIATELY, uint subtype = 0)
		{
			var assigned = base.AddObject(obj, assignMode, subtype);
			if (game.Camera.CurrentChamber == this)
			{
				parentLevel.AddPendingSystemIfAbsent(assigned);
			}
			return assigned;
		}

		public void InitializeForLoad(GameSystem game)
		{
			this.game = game;

			var tileSizeBitCount = Level.tileSizeBits;
			const float tileSizeInv = 1.0f / 16.0f;
			// Integer shifts round the minimum corner down to a tile multiple. If tileSizeBits is
			// 4 and minX is 37, then 37 >> 4 is 2, and 2 << 4 gives 32.
			this.tileAdjustedOffset = new Point(((int) aabb.minX >> tileSizeBitCount) << tileSizeBitCount, ((int) aabb.minY >> tileSizeBitCount) << tileSizeBitCount);
			// The maximum is truncated to int, divided by 16, rounded up and shifted back, and the
			// offset is then subtracted. With tileSizeBits of 4, offset 32 and maxX 100:
			// ceil(6.25) is 7, 7 << 4 is 112, so the width is 80.
			this.tileAdjustedSize = new Point(
				(((int) MathF.Ceiling((int) aabb.maxX * tileSizeInv) << tileSizeBitCount) - tileAdjustedOffset.X),
				(((int) MathF.Ceiling((int) aabb.maxY * tileSizeInv) << tileSizeBitCount) - tileAdjustedOffset.Y)
			);

			Layer fLayer = parentLevel.ForegroundLayer;
			// The bucket span is computed on the foreground layer's bucket grid and must be set
			// before AddToBuckets reads it.
			span = AABBUtils.GetBucketSpan(ref aabb, fLayer.bucketsW, fLayer.bucketsH);

			AddToBuckets();

			// The combined config stores both optional configs. CreateGenerators later checks
			// whether each one has a value.
			this.generatorConfig = new LevelGeneratorConfig().Initialize(aabb, backgroundConfig, foregroundConfig, 0);
			this.foregroundGraphics = new ChamberTextureGraphics(game.Engine, tileAdjustedSize.X, tileAdjustedSize.Y);
			this.backgroundGraphics = new ChamberTextureGraphics(game.Engine, tileAdjustedSize.X, tileAdjustedSize.Y);
			this.foregroundCollision = new ChamberCollision(tileAdjustedSize.X, tileAdjustedSize.Y);
			this.backgroundCollision = new ChamberCollision(tileAdjustedSize.X, tileAdjustedSize.Y);

			this.parallaxEffect = game.Engine.Content.Load<Effect>("Effects/Objects/Parallax");
			// The Clamps parameter is cached here and handed to each parallax type's PrepareEffect
			// when drawing.
			this.parallaxClamps = parallaxEffect.Parameters["Clamps"];
		}

		public override void PostLevelLoad()
		{
			base.PostLevelLoad();

			// Uploads whatever fog quads have been added by this point.
			eternalFogsRenderer.Build(game.Engine.GraphicsDevice);
		}

		/// <summary>
		/// Returns true if the point is within 16 pixels of the AABB.
		/// </summary>
		/// <param name="point">The point to check its proximity to AABB's side.</param>
		/// <param name="sideNormal">The normal to the side.</param>
		public bool IsNearSide(Vector2 point, ref Vector2 sideNormal)
		{
			const float outOfBoundsMargin = 8.0f;
			const float outOfBoundsMargin2 = 8.0f;

			// min starts at 8 and shrinks to the closest side found so far, so a later side
			// replaces the normal only if the point is closer to it. For example, with minX 0,
			// maxX 320 and point.X 10: the left test is 2, so the normal is (-1,0), and the right
			// test of 302 does not replace it.
			float min = outOfBoundsMargin;
			bool result = false;

			float test = point.X - aabb.minX - outOfBoundsMargin2;
			if (test < min)
			{
				min = test;
				sideNormal = new Vector2(-1, 0);
				result = true;
			}

			test = aabb.maxX - outOfBoundsMargin2 - point.X;
			if (test < min)
			{
				min = test;
				sideNormal = new Vector2(1, 0);
				result = true;
			}

			test = point.Y - aabb.minY - outOfBoundsMargin2;
			if (test < min)
			{
				min = test;
				sideNormal = new Vector2(0, -1);
				result = true;
			}

			test = aabb.maxY - outOfBoundsMargin2 - point.Y;
			if (test < min)
			{
				sideNormal = new Vector2(0, 1);
				result = true;
			}

			return result;
		}

		public Vector2 GetCenter()
		{
			return new Vector2((aabb.minX + aabb.maxX) * 0.5f, (aabb.minY + aabb.maxY) * 0.5f);
		}

		/// <summary>
		/// Releases the texture graphics, the fog buffers, the hive checkpoints and both parallax
		/// lists, then defers to the base container.
		/// </summary>
		protected override void DisposeManaged()
		{
			foregroundGraphics.Free();
			backgroundGraphics.Free();
			this.eternalFogsRenderer.Dispose();

			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].Dispose();
			}

			for (int i = 0, c = foregroundParallax.Count; i < c; i++)
			{
				foregroundParallax[i].Dispose();
			}
			for (int i = 0, c = backgroundParallax.Count; i < c; i++)
			{
				backgroundParallax[i].Dispose();
			}

			base.DisposeManaged();
		}

		/// <summary>
		/// Goes through every other chamber in the level. Each of its systems is asked to move the
		/// objects that intersect this chamber over to this chamber.
		/// </summary>
		public void TakeOverIntersectingObjects()
		{
			for (int chIdx = 0, chCount = game.Level.chambers.Count; chIdx < chCount; chIdx++)
			{
				Chamber chamber = game.Level.chambers[chIdx];
				if (chamber != this)
				{
					for (int i = 0, c = chamber.allSystems.Count; i < c; i++)
					{
						chamber.allSystems[i].TakeOverIntersectingObjects(chamber, this);
					}
				}
			}
		}

		/// <summary>
		/// The area is set first, then the systems and hives are activated and ambient sounds
		/// start. Parallax lists are sorted before their layers activate and before they are drawn.
		/// Music comes next, reusing the previous chamber's tracks when copyMusicFromPrevious is
		/// set, followed by wind and water swells, and finally the game's own activation hook.
		/// </summary>
		public void Activate()
		{
			game.Level.SetArea(areaName, areaParameter, isAreaDisplayed);

			for (int i = 0, c = allSystems.Count; i < c; i++)
			{
				allSystems[i].OnChamberActivate();
			}
			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].OnChamberActivate();
			}

			AmbientSound.PlayAll(game.SoundSystem, ambientSounds);

			// DrawParallaxes begins a new sprite batch whenever two consecutive layers differ in
			// type, so this order decides how many batches one draw begins.
			foregroundParallax.Sort(default(ParallaxLayer.ParallaxComparer));
			backgroundParallax.Sort(default(ParallaxLayer.ParallaxComparer));


			for (int i = 0, c = foregroundParallax.Count; i < c; i++)
			{
				foregroundParallax[i].OnChamberActivate();
			}

			for (int i = 0, c = backgroundParallax.Count; i < c; i++)
			{
				backgroundParallax[i].OnChamberActivate();
			}

			if (!copyMusicFromPrevious)
			{
				game.MusicState.MusifyChamber(this, backgroundMusic, actionMusic);
			}
			else
			{
				game.MusicState.MusifyChamber(this);
			}
			game.Weather.wind = wind;

			for (int i = 0; i < parentLevel.water.Count; i++)
			{
				parentLevel.water[i].PrecomputeSwells();
			}

			game.OnChamberActivate();
		}

		/// <summary>
		/// Mirrors Activate for the systems, hives, ambient sounds and parallax layers. Area, music
		/// and wind are not reset here.
		/// </summary>
		public void Deactivate()
		{
			for (int i = 0, c = allSystems.Count; i < c; i++)
			{
				allSystems[i].OnChamberDeactivate();
			}
			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].OnChamberDeactivate();
			}
			for (int i = 0; i < ambientSounds.Count; i++)
			{
				ambientSounds[i].OnChamberDeactivate();
			}

			for (int i = 0, c = foregroundParallax.Count; i < c; i++)
			{
				foregroundParallax[i].OnChamberDeactivate();
			}

			for (int i = 0, c = backgroundParallax.Count; i < c; i++)
			{
				backgroundParallax[i].OnChamberDeactivate();
			}
		}

		/// <summary>
		/// Keeps the level sub-chambers whose boxes overlap this room. For each layer, an explicit
		/// config gets its own generator. Without one, the level's general config is used with
		/// those sub-chambers, or the level's shared general generator is reused when none overlap.
		/// </summary>
		public void CreateGenerators(List<LevelGeneratorConfig> levelSubChambers)
		{
			for (int i = 0; i < levelSubChambers.Count; i++)
			{
				if (levelSubChambers[i].aabb.Overlaps(aabb)) subChambers.Add(levelSubChambers[i]);
			}

			if (generatorConfig.backgroundConfig.HasValue)
			{
				backgroundGenerator = new LookGenerator(game, parentLevel.BackgroundLayer, generatorConfig.backgroundConfig.Value, subChambers);
			}
			else
			{
				if (subChambers.Count > 0)
					backgroundGenerator = new LookGenerator(game, parentLevel.BackgroundLayer, parentLevel.GeneralBackgroundGeneratorConfig, subChambers);
				else
					backgroundGenerator = parentLevel.GeneralBackgroundGenerator;
			}

			if (generatorConfig.foregroundConfig.HasValue)
			{
				foregroundGenerator = new LookGenerator(game, parentLevel.ForegroundLayer, generatorConfig.foregroundConfig.Value, subChambers);
			}
			else
			{
				if (subChambers.Count > 0)
					foregroundGenerator = new LookGenerator(game, parentLevel.ForegroundLayer, parentLevel.GeneralForegroundGeneratorConfig, subChambers);
				else
					foregroundGenerator = parentLevel.GeneralForegroundGenerator;
			}

			foregroundGraphics.generator = foregroundGenerator;
			backgroundGraphics.generator = backgroundGenerator;
		}

		/// <summary>
		/// Adds this chamber to every non-null foreground bucket in the inclusive span, rows first.
		/// </summary>
		private void AddToBuckets()
		{
			Layer layer = parentLevel.ForegroundLayer;

			for (int i = span.minY; i <= span.maxY; i++)
			{
				for (int j = span.minX; j <= span.maxX; j++)
				{
					CollisionBucket currentBucket = layer.GetBucket(j, i);
					if (currentBucket != null)
						currentBucket.chambers.Add(this);
				}
			}
		}

		public void UpdateObjects()
		{
			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].Update();
			}
		}

		public void DrawBackgroundParallax(BatchManager batches)
		{
			DrawParallaxes(this, batches, backgroundParallax);
		}

		public void DrawForegroundParallax(BatchManager batches)
		{
			DrawParallaxes(this, batches, foregroundParallax);
		}

		/// <summary>
		/// Layers of the same type share one sprite batch. PrepareEffect runs only on the first
		/// layer of each run. For types A, A, B the sequence is: begin A, draw twice, end, begin B,
		/// draw, end. An empty list begins no batch at all.
		/// </summary>
		static void DrawParallaxes(Chamber chamber, BatchManager batches, List<ParallaxLayer> parallaxes)
		{
			var effect = chamber.parallaxEffect;
			var clampsScreenCenterInArea = chamber.parallaxClamps;

			ParallaxType currentParallaxType = ParallaxType.INVALID;

			for (int i = 0, c = parallaxes.Count; i < c; i++)
			{
				var parallax = parallaxes[i];
				ParallaxType parallaxType = parallax.ParallaxType;
				if (parallaxType != currentParallaxType)
				{
					if (currentParallaxType != ParallaxType.INVALID)
					{
						batches.EndSprite();
					}
					currentParallaxType = parallaxType;
					parallax.PrepareEffect(clampsScreenCenterInArea);
					batches.BeginSprite(SamplerState.PointWrap, effect);
				}
				// Every layer is drawn at depth 0.999.
				parallax.Draw(chamber, batches, 0.999f);
			}

			if (currentParallaxType != ParallaxType.INVALID)
			{
				batches.EndSprite();
			}
		}

		public void DrawHives(BatchManager batches)
		{
			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].Draw(batches);
			}
		}

		public void DrawLights()
		{
			Lighting lighting = parentLevel.Lighting;
			for (int i = 0, c = staticLights.Count; i < c; i++)
			{
				lighting.DrawLight(staticLights[i]);
			}
		}

		public void DrawPendingHivesCorruption()
		{
			for (int i = 0; i < hiveCheckpoints.Count; i++)
			{
				hiveCheckpoints[i].DrawPendingCorruption();
			}
		}

		/// <summary>
		/// Uses the == operator for IEquatable&lt;Chamber&gt; and hides the inherited Equals of the
		/// same signature.
		/// </summary>
		public new bool Equals(Chamber other)
		{
			return this == other;
		}
	}
}
