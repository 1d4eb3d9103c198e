/*
 * Keeps the player's progress between levels: two biomass skill states, a clamped worm count,
 * beaten levels with their opened-goal counts, reached entrances, visited areas, found secrets,
 * per-level info and binary per-level snapshots. The nested Data model copies each collection out
 * on save and back in on load, so the live object and the serialized form hold separate collection
 * instances. Initialize creates empty state and then calls InitializeForLoad, which sets the
 * engine reference that UnlockSecret and ProcessAchievements read. Leaving a level goes through
 * SetLastLevel or SetCurrentLevelBeaten, and SaveLevel and GetSavedLevel store and hand back one
 * snapshot per level name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CarrionJson;
using KeraLua;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Logic;
using Monster.SaveState;
using Monster.Scene;
using Monster.Scripting;
using PlatformAPI;

namespace Monster.Gameplay.Overworld
{
	public class OverworldState : ISaveable
	{
		// The number of worms currently stored.
		private int wormsStored = 0;

		private EngineSystem engine;

		public int WormsStored
		{
			get => wormsStored;
			// The value is clamped to the node count unlocked in the light skills, so with a
			// maximum of 10, setting 15 stores 10 and setting -3 stores 0.
			set => wormsStored = EngineMath.Clamp(value, 0, LightBiomassSkills.GetMaxUnlockedAmountOfNodes());
		}

		public string LastLevel { get; private set; }

		public int LastMonsterSize { get; private set; }

		public uint GateIndex { get; private set; }

		public MonsterSkillState LightBiomassSkills { get; private set; }

		public MonsterSkillState DarkBiomassSkills { get; private set; }
		
		private HashSet<string> visitedAreas;

		private HashSet<uint> secrets;
		
		/// <summary>
		/// Equality compares level name and gate id, and HashSet uses it through IEquatable; a null
		/// levelName throws in both Equals and GetHashCode.
		/// </summary>
		public struct Entrance : IEquatable<Entrance>
		{
			public string levelName;
			public uint id;

			public bool Equals(Entrance other)
			{
				return levelName.Equals(other.levelName) && id == other.id;
			}

			public override int GetHashCode()
			{
				unchecked
				{
					// unchecked lets the multiply by 397 wrap instead of throwing, and
					// multiplication binds tighter than the XOR.
					return levelName.GetHashCode() * 397 ^ id.GetHashCode();
				}
			}
		}

		/// <summary>
		/// Maps a level name to the number of goals opened when it was last beaten.
		/// </summary>
		private Dictionary<string, byte> levelsBeaten;

		private HashSet<Entrance> entrancesReached;

		// Store user saves for each level.
		private Dictionary<string, byte[]> levelSaves;

		// Store info for each level.
		private Dictionary<string, OverworldLevelInfo> levelInfo;

		/// <summary>
		/// Serialized form of the state; the lists stand in for the hash sets, which are rebuilt on
		/// load.
		/// </summary>
		public class Data : DataModel<OverworldState>
		{
			public List<Entrance> er = new List<Entrance>();
			public List<uint> secrets = new List<uint>();
			
			[BindData(DataBindMode.PRE_INIT, "", true, LevelObjectSaveMode.ANY, 9)]
			public MonsterSkillState LightBiomassSkills;

			[BindData(DataBindMode.PRE_INIT, "", true, LevelObjectSaveMode.ANY, 10)]
			public MonsterSkillState DarkBiomassSkills;

			[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 12)]
			public int wormsStored = 0;

			public Dictionary<string, byte> beaten;

			public Dictionary<string, byte[]> saves;

			public Dictionary<string, OverworldLevelInfo> info;

			public List<string> visitedAreas;

			public override void OnLoad(DataInstances instances, GameSystem game, OverworldState realObject)
			{
				// A missing visitedAreas list is read as empty, but beaten, saves, info, er and
				// secrets must be present, since the collection constructors throw on null.
				realObject.visitedAreas = new HashSet<string>(visitedAreas ?? new List<string>());
				realObject.levelsBeaten = new Dictionary<string, byte>(beaten);
				realObject.levelSaves   = new Dictionary<string, byte[]>(saves);
				realObject.levelInfo    = new Dictionary<string, OverworldLevelInfo>(info);
				realObject.entrancesReached = new HashSet<Entrance>(er);
				realObject.secrets = new HashSet<uint>(secrets);
				LoadData(instances, game, realObject);
			}

			public override void OnSave(DataInstances instances, OverworldState realObject)
			{
				// The copies are shallow: the saved dictionary holds the same byte arrays as
				// levelSaves.
				visitedAreas = new List<string>(realObject.visitedAreas);
				beaten = new Dictionary<string, byte>(realObject.levelsBeaten);
				saves  = new Dictionary<string, byte[]>(realObject.levelSaves);
				info = new Dictionary<string, OverworldLevelInfo>(realObject.levelInfo);
				er = new List<Entrance>(realObject.entrancesReached);
				secrets = new List<uint>(realObject.secrets);
				SaveData(instances, realObject);
			}
		}

		/// <summary>
		/// LastLevel is set to "" so IsContinuingFromPreviousLevel starts false, and -1 marks that
		/// no monster size is carried over; returns this so the call can be chained.
		/// </summary>
		public OverworldState Initialize(GameSystem game)
		{
			LightBiomassSkills = new MonsterSkillState();
			DarkBiomassSkills = new MonsterSkillState();
			visitedAreas = new HashSet<string>();
			secrets = new HashSet<uint>();
			levelsBeaten = new Dictionary<string, byte>();
			levelSaves = new Dictionary<string, byte[]>();
			levelInfo = new Dictionary<string, OverworldLevelInfo>();
			entrancesReached = new HashSet<Entrance>();
			LastLevel = "";
			LastMonsterSize = -1;
			InitializeForLoad(game);
			return this;
		}

		public void InitializeForLoad(GameSystem game)
		{
			// engine stays null until this runs, and UnlockSecret and ProcessAchievements
			// dereference it.
			engine = game.Engine;
			
			// Grants the three starting light skills at level 1 through EnsureSkillLevel.
			LightBiomassSkills.EnsureSkillLevel(SkillUpgradeType.GRAB, 1);
			LightBiomassSkills.EnsureSkillLevel(SkillUpgradeType.ECHOLOCATION, 1);
			LightBiomassSkills.EnsureSkillLevel(SkillUpgradeType.ENERGY_UNITS, 1);
		}

		public bool IsContinuingFromPreviousLevel => LastLevel != null && LastLevel.Length > 0;

		/// <summary>
		/// Records where the player left from; LastMonsterSize is the player's node count, or -1
		/// when the level has no player or transferMonster is false.
		/// </summary>
		public void SetLastLevel(Level level, uint gateIndex = 0, bool transferMonster = true)
		{
			LastLevel = level.Name;

			if (level.Players.Player != null && transferMonster)
			{
				LastMonsterSize = level.Players.Player.NodeCount;
			}
			else
			{
				LastMonsterSize = -1;
			}

			GateIndex = gateIndex;
		}

		public void SetLevelInfo(string name, OverworldLevelInfo levelInfo)
		{
			this.levelInfo[name] = levelInfo;
		}

		/// <summary>
		/// Unlock a secret by id. This method checks if the ID has already been recorded to prevent multiple unlocks.
		/// </summary>
		/// <param name="id">The secret's unique id.</param>
		public int UnlockSecret(uint id)
		{
			// Achievements trigger only when a new id raises the count to 1, 3, 6 or 9, and never
			// in a modded game. For ids 5, 7, 5, 8 the returns are 1, 2, 2, 3, and achievements
			// fire on 5 and on 8.
			if (!secrets.Contains(id))
			{
				secrets.Add(id);
				if (!engine.currentMod.isLoaded)
					switch (secrets.Count)
					{
						case 1: engine.platform.Achievements.UnlockAchievement(PlatformAchievement.FIND_FIRST_SECRET); break;
						case 3: engine.platform.Achievements.UnlockAchievement(PlatformAchievement.FIND_3_SECRETS); break;
						case 6: engine.platform.Achievements.UnlockAchievement(PlatformAchievement.FIND_6_SECRETS); break;
						case 9: engine.platform.Achievements.UnlockAchievement(PlatformAchievement.FIND_ALL_SECRETS); break;
					}
			}
			return secrets.Count;
		}

		/// <summary>
		/// Exact, case-sensitive match, and a null name throws.
		/// </summary>
		public static bool IsLevelOverworld(string name) => name.Equals("overworld");

		public OverworldLevelInfo GetLevelInfo(string name)
		{
			// Returns the type's default value when no info has been stored for the name.
			return levelInfo.TryGetValue(name, out var info) ? info : default;
		}

		public bool IsAreaVisited(LocToken area, string param)
		{
			// Areas are keyed as token, underscore, param, so token "cave" with param "2" is
			// stored as "cave_2"; VisitArea builds the same key.
			return visitedAreas.Contains(area.token + "_" + param);
		}

		public void VisitArea(LocToken area, string param)
		{
			var token = area.token + "_" + param;
			if (!visitedAreas.Contains(token))
				visitedAreas.Add(token);
		}
		
		public void ReachEntrance(string levelName, uint gateIndex)
		{
			var g = new Entrance() { levelName = levelName, id = gateIndex };
			if (!entrancesReached.Contains(g))
				entrancesReached.Add(g);
		}

		public bool IsEntranceReached(string levelName, uint gateIndex)
		{
			var g = new Entrance() { levelName = levelName, id = gateIndex };
			return entrancesReached.Contains(g);
		}

		/// <summary>
		/// Does the same as SetLastLevel, then records the goals count and runs the achievement
		/// checks.
		/// </summary>
		public void SetCurrentLevelBeaten(Level level, uint gateIndex = 0, bool transferMonster = true)
		{
			LastLevel = level.Name;

			if (level.Players.Player != null && transferMonster)
			{
				LastMonsterSize = level.Players.Player.NodeCount;
			}
			else
			{
				LastMonsterSize = -1;
			}

			GateIndex = gateIndex;
			// Overwrites any earlier count for the level, even with a lower one.
			levelsBeaten[level.Name] = (byte)level.GoalsOpened;

			ProcessAchievements(level, gateIndex);
		}

		private void ProcessAchievements(Level level, uint gateIndex)
		{
			// Achievements don't unlock in modded game.
			if (engine.currentMod.isLoaded)
			{
				return;
			}

			Achievements achievements = engine.platform.Achievements;

			switch (level.Name)
			{
				case "sequence0": achievements.UnlockAchievement(PlatformAchievement.BEAT_SEQUENCE0); break;
				case "sequence1": achievements.UnlockAchievement(PlatformAchievement.BEAT_SEQUENCE1); break;
				case "sequence2": achievements.UnlockAchievement(PlatformAchievement.BEAT_SEQUENCE2); break;
				case "lab": achievements.UnlockAchievement(PlatformAchievement.BEAT_LAB); break;
				case "junkyard":
					// Leaving the junkyard through gate 1660 gives the second junkyard achievement
					// instead of the first; the water level works the same with gate 1523.
					if (gateIndex == 1660u)
					{
						achievements.UnlockAchievement(PlatformAchievement.BEAT_JUNKYARD2);
					}
					else
						achievements.UnlockAchievement(PlatformAchievement.BEAT_JUNKYARD); break;
				case "mines": achievements.UnlockAchievement(PlatformAchievement.BEAT_MINES); break;
				case "jungle": achievements.UnlockAchievement(PlatformAchievement.BEAT_JUNGLE); break;
				case "water":
					if (gateIndex == 1523u)
					{
						achievements.UnlockAchievement(PlatformAchievement.BEAT_WATER2);
					}
					else
						achievements.UnlockAchievement(PlatformAchievement.BEAT_WATER); break;
				case "bureau": achievements.UnlockAchievement(PlatformAchievement.BEAT_BUREAU); break;
				case "nuclear": achievements.UnlockAchievement(PlatformAchievement.BEAT_NUCLEAR); break;
				case "weapons": achievements.UnlockAchievement(PlatformAchievement.BEAT_WEAPONS); break;
				case "bunker": achievements.UnlockAchievement(PlatformAchievement.BEAT_BUNKER); break;
			}
		}

		public void SaveLevel(JsonSerializer serializer, GameWorld game)
		{
			// A null world is ignored, so nothing is stored.
			if (game == null)
				return;

			Level lvl = game.Level;

			SetLevelInfo(lvl.Name, lvl.OverworldInfo);

			// Only objects marked for saving on level exit go into the snapshot, which replaces
			// any earlier one under the same level name.
			GameWorld.LevelWorldData data = new GameWorld.LevelWorldData(game, LevelObjectSaveMode.SAVE_ONLY_ON_LEVEL_EXIT);
			byte[] bytes = serializer.SerializeToBinary(data);

			levelSaves[lvl.Name] = bytes;
		}

		public GameWorld.LevelWorldData GetSavedLevel(SaveManager saveManager, string levelName)
		{
			if (levelSaves.TryGetValue(levelName, out var v))
			{
				// The snapshot is removed before deserializing, so it can be taken only once; if
				// deserializing fails, the error is logged and null is returned, the same as for a
				// level with no snapshot.
				levelSaves.Remove(levelName);

				try
				{
					return saveManager.serializer.DeserializeFromBinary<GameWorld.LevelWorldData>(v, v.Length);
				}
				catch (Exception e)
				{
					Out.Error(e);
					Out.Log(e.StackTrace);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the stored goal count, or 0 for an unbeaten level; a level beaten with zero
		/// goals opened also returns 0.
		/// </summary>
		public byte IsLevelCompleted(string name)
		{
			if (!levelsBeaten.ContainsKey(name))
				return 0;
			return levelsBeaten[name];
		}

		public void ActivateIfLevelCompleted(string name, CircuitNode circuitNode)
		{
			// Only switches the node on; it never switches it off.
			if (IsLevelCompleted(name) > 0)
				circuitNode.SetState(1);
		}

		public void GenerateScriptSymbols(GraphSymbols symbols)
		{
			foreach (string key in levelsBeaten.Keys)
			{
				// Each beaten level gives one symbol, so "jungle" becomes COMPLETED_LIGHT_JUNGLE.
				symbols.Add("COMPLETED_LIGHT_" + key.ToUpperInvariant());
			}
		}

		public void DebugPrint()
		{
			Out.Log("Overworld data:");
			Out.Log("---------------");
			Out.Log("Light biomass skills:");
			LightBiomassSkills.DebugPrint(ConsoleColor.Red);
			Out.Log("");
			Out.Log("Dark biomass skills:");
			DarkBiomassSkills.DebugPrint(ConsoleColor.DarkYellow);
			Out.Log("");
			Out.Log("Completed levels:");
			PrintLevels(levelsBeaten.Keys);
			Out.Log("");
			Out.Log("Progress:");
			PrintProgress(levelSaves);
			Out.Log("");

			foreach (var pair in levelInfo)
			{
				Out.Log(pair.Key, ":");
				Out.Log("optionalsCount:", pair.Value.optionalsCount);
				Out.Log("optionalsSolved:", pair.Value.optionalsSolved);
				Out.Log("goalsCount:", pair.Value.goalsCount);
				Out.Log("goalsOpened:", pair.Value.goalsOpened);
				Out.Log("");
			}
		}

		private static void PrintLevels(ICollection<string> levels)
		{
			if (levels.Count == 0)
			{
				Out.Log("None");
				return;
			}

			// Prints names four per line, each followed by a space, so six levels give one line of
			// four and one of two.
			var b = new StringBuilder();
			int c = 0;

			foreach (var level in levels)
			{
				if (c == 4)
				{
					Out.Log(b.ToString());
					b.Clear();
					c = 0;
				}
				b.Append(level).Append(" ");
				c++;
			}

			if (b.Length > 0)
				Out.Log(b.ToString());
		}

		private static void PrintProgress(Dictionary<string, byte[]> levels)
		{
			if (levels.Count == 0)
			{
				Out.Log("None");
				return;
			}

			var b = new StringBuilder();
			int c = 0;

			foreach (var kvp in levels)
			{
				if (c == 4)
				{
					Out.Log(b.ToString());
					b.Clear();
					c = 0;
				}
				// Each entry shows the snapshot size in bytes, as in "lab (2048b)".
				b.Append($"{kvp.Key} ({kvp.Value.Length}b)").Append(" ");
				c++;
			}

			if (b.Length > 0)
				Out.Log(b.ToString());
		}
	}
}
