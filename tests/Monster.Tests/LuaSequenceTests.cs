/*
 * Runs the game with a mod built by LuaModFixture, which writes the mod's files and a copy of lab
 * with a sequence object, then starts the game with RUNMOD and the folder. Tests read Lua globals
 * straight from a Lua state by reflection to see which hooks ran and how often, find the sequence
 * object through the level's object systems, and compare the hook log of a fresh load with the log
 * after loading its checkpoint. Two tests make their own LuaApi to check single bindings without a
 * level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Sequences;
using Monster.Menu;
using Monster.SaveState;
using Monster.Scene;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// A mod with the CUSTOM menu theme whose General/autoexec.cgs loads General/menu.lua, and a
    /// level copied from lab with a SEQUENCE_CODE object (SequenceNumber -1) running Scripts/seq.lua.
    /// </summary>
    public class LuaModFixture : EngineFixture
    {
        /// <summary>
        /// The mod is written under DataHome, in the luamod folder.
        /// </summary>
        public static readonly string ModFolder = Path.Combine(DataHome, "luamod");

        /// <summary>
        /// Each read of Args writes the mod's files again before returning the arguments;
        /// CreateDirectory does nothing for folders that already exist.
        /// </summary>
        protected override string[] Args
        {
            get
            {
                Directory.CreateDirectory(Path.Combine(ModFolder, "General"));
                Directory.CreateDirectory(Path.Combine(ModFolder, "Levels"));
                Directory.CreateDirectory(Path.Combine(ModFolder, "Scripts"));
                // A level script for lualab that holds only a comment line.
                File.WriteAllText(Path.Combine(ModFolder, "Scripts/lualab.cgs"), "# no level script\n");
                File.WriteAllText(Path.Combine(ModFolder, "mod.json"), "{\"menuTheme\":\"CUSTOM\"}");
                File.WriteAllText(Path.Combine(ModFolder, "General/autoexec.cgs"), "LoadLuaScript(\"menu.lua\");\nLoadMenu();\n");
                File.WriteAllText(Path.Combine(ModFolder, "General/menu.lua"),
                    "drawn = 0 updated = 0 function drawMenu(x, y) if x > 0 and y > 0 then drawn = drawn + 1 end end function updateMenu() updated = updated + 1 end");
                // Each hook appends to log, so the tests can check create and postLevelLoad ran in
                // that order with the values they saw; the other hooks only count calls.
                File.WriteAllText(Path.Combine(ModFolder, "Scripts/seq.lua"), @"
log = '' frames = 0 draws = 0 uis = 0
function create() log = log .. 'create ' .. tostring(get_Engine():get_PixelWidth() > 0) .. ' ' .. tostring(get_Sequence():get_displayCells()) end
function postLevelLoad(loading)
  local player = Monster_Gameplay_Objects_Monster.reserve()
  get_PlayerManager():get_Player(player)
  log = log .. ' post ' .. tostring(loading) .. ' ' .. get_Level():get_Name() .. ' ' .. tostring(player:get_IsHurt()) .. ' ' .. tostring(get_Game():get_IsLoadingFromSave())
end
function update() frames = frames + 1 end
function draw() draws = draws + 1 end
function drawUI() uis = uis + 1 end");
                // Starts from lab.json in the test output's Content folder.
                var level = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Content/Levels/lab.json")));
                // Adds object 90, a sequence_code with SequenceNumber -1 and LuaSource seq.lua, to
                // the layer named Objects.
                foreach (var layer in level["layers"].AsArray())
                    if ((string)layer["name"] == "Objects")
                        layer["objects"].AsArray().Add(JsonNode.Parse("{\"id\":90,\"name\":\"script\",\"type\":\"sequence_code\",\"x\":200,\"y\":300,\"width\":0,\"height\":0,\"properties\":[{\"name\":\"SequenceNumber\",\"type\":\"int\",\"value\":\"-1\"},{\"name\":\"LuaSource\",\"type\":\"string\",\"value\":\"seq.lua\"}]}"));
                File.WriteAllText(Path.Combine(ModFolder, "Levels/lualab.json"), level.ToJsonString());
                return new[] { "RUNMOD", ModFolder };
            }
        }
    }

    [Collection("Game thread")]
    public class LuaSequenceTests : IClassFixture<LuaModFixture>
    {
        readonly LuaModFixture game;

        public LuaSequenceTests(LuaModFixture game) => this.game = game;

        static object Field(object obj, string name) => obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        /// <summary>
        /// GetGlobal pushes the value and gives its type; numbers come back as a boxed double,
        /// other values through ToString, and Pop keeps the stack the same size over repeated
        /// polls.
        /// </summary>
        static object Global(LuaApi api, string name)
        {
            var lua = (Lua)Field(api, "lua");
            object value = lua.GetGlobal(name) == LuaType.Number ? lua.ToNumber(-1) : lua.ToString(-1);
            lua.Pop(1);
            return value;
        }

        [Fact]
        public void CustomMenuTheme_RunsTheModsDrawMenuAndUpdateMenu()
        {
            // Loads the menu only when it is not already current.
            game.Do(e => { if (e.CurrentSystem is not MenuWorld) e.LoadMenu(); });
            var theme = typeof(MenuWorld).GetField("theme", BindingFlags.Instance | BindingFlags.NonPublic);
            // The theme must be a ModMenu and the mod's drawMenu and updateMenu counters must each
            // pass 2.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld m && theme.GetValue(m) is ModMenu
                && (double)Global(e.lua, "drawn") > 2 && (double)Global(e.lua, "updated") > 2, 60000));
        }

        /// <summary>The level's sequence object, found through its object system (a loaded one has no name in the level).</summary>
        static SequenceCode Script(EngineSystem e)
        {
            // Both the object system holder and its map are private fields, read by reflection.
            var systems = (Dictionary<ObjectTypeDescriptor, ObjectSystem>)Field(Field(e.CurrentSystem.Level, "globalObjectSystems"), "systemsMap");
            foreach (var system in systems.Values)
                if (system is SequenceCodeSystem sequences && ((List<SequenceCode>)Field(sequences, "entities")).Count > 0)
                    return ((List<SequenceCode>)Field(sequences, "entities"))[0];
            return null;
        }

        /// <summary>Waits for the level's script to have run each per-frame hook, and gives its log.</summary>
        string RunLevel(Action<EngineSystem> start)
        {
            var old = game.Do(e => e.CurrentSystem);
            game.Do(start);
            // Needs a new GameWorld with no pending mode change and with its sequence object
            // present.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld w && w != old && !e.IsNewGameModeScheduled && Script(e) != null, 60000));
            // The Lua state the sequence object's script runs in.
            var api = game.Do(e => (LuaApi)Field(Script(e).Context, "luaApi"));
            // update, draw and drawUI must each have run more than twice before the log is read.
            Assert.True(game.WaitUntil(e => (double)Global(api, "frames") > 2 && (double)Global(api, "draws") > 2 && (double)Global(api, "uis") > 2, 30000));
            return game.Do(e => (string)Global(api, "log"));
        }

        [Fact]
        public void Bindings_SetAStoredValuesField_AndCreateAJaggedArrayWithItsRows()
        {
            game.Do(e =>
            {
                using var api = new LuaApi(e);
                Assert.True(api.Init(@"
local r = RenderTargetPool_RenderResolution.reserve() r:create(320, 180) r:set_width(640) width = r:get_width()
local rows = UInt32_Arr_Arr.reserve() rows:create_0(2, 3) local row = UInt32_Arr.reserve() rows:Get(1, row) cell = row:Get(2)", "bindings"));
                // Both globals are numbers, so Global gives doubles: the width after set_width,
                // and 0 from row 1, column 2 of the new 2-by-3 jagged array.
                Assert.Equal((640.0, (object)0.0), ((double)Global(api, "width"), Global(api, "cell")));
            });
        }

        [Fact]
        public void Vector4Transform0_WritesTheTransformedVectorIntoTheResultSlot()
        {
            game.Do(e =>
            {
                using var api = new LuaApi(e);
                Assert.True(api.Init(@"
local v = Vector4.reserve() v:create_0(2) local r = Vector4.reserve() r:create_0(5) Vector4.Transform_0(v, nil, r) x = r:get_X()", "transform"));
                // The global read back must be the number 0.
                Assert.Equal(0.0, Global(api, "x"));
            });
        }

        [Fact]
        public void ScriptedSequence_RunsItsLuaHooks_WithTheGameObjects_FreshAndFromItsCheckpoint()
        {
            var errors = game.Do(e => (List<(string, Color)>)Field(e, "scriptErrorsToDisplay"));
            game.Do(e => { e.isDebugInfo = true; errors.Clear(); });
            try
            {
                // On a fresh load, postLevelLoad gets loading false and IsLoadingFromSave is
                // false, giving post false lualab false false.
                Assert.Equal("create true true post false lualab false false", RunLevel(e => e.LoadLevel("lualab")));
                // The sequence asks for a checkpoint on its first update; loading it runs the script again.
                Assert.True(game.WaitUntil(e => e.Save.SaveExists(SaveStateType.CHECKPOINT) && e.Save.CanLoadGame, 30000));
                // From the checkpoint both loading and IsLoadingFromSave are true, so the log ends
                // in post true lualab false true.
                Assert.Equal("create true true post true lualab false true", RunLevel(e => Assert.True(e.Save.LoadCheckpointIfExistsSync())));
                // Neither run may have shown a script error.
                Assert.Empty(game.Do(e => errors.ToArray()));
            }
            finally
            {
                game.Do(e => e.isDebugInfo = false);
            }
        }
    }
}
