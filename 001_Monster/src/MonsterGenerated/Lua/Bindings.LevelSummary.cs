/*
 * Builds Lua bindings for five gameplay object types so that scripts can construct instances, call
 * their methods and read a few properties. Each generator method fills a table of named Lua
 * functions. Each wrapper reads the target object from stack slot 1 and its arguments from the
 * slots that follow, forwards the call to the C# object, and routes any exception to HandleError
 * so that it does not propagate into Lua. The table is handed to api.AddGenType, which yields the
 * LuaMeta, and that LuaMeta is then published under shortName with SetGlobal. The only state the
 * table entries and the registration share is the metaObj local. The entries reach it through a
 * closure because it gets its value only after registration.
 */
using System;
using Microsoft.Xna.Framework;
using KeraLua;
using Monster.Engine;
using static Monster.Engine.LuaApi;
namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds the LevelSummary table. The method is unsafe because Initialize copies a Vector2
		/// out of slot 3 by dereferencing the pointer returned by api.CheckVal. Object results are
		/// not pushed. Instead they go to api.SetObj at the slot just past the last argument, and
		/// the wrapper reports 0 results to Lua. For example, Initialize(summary, system, position,
		/// s1, s2) uses slots 1 to 5 and its result goes to slot 6, while
		/// CreateParentObjectSystem(summary, system, n) sends its result to slot 4. The Lua integer
		/// n becomes a uint by a plain cast, which keeps only the low 32 bits when unchecked, so -1
		/// arrives as 4294967295.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_LevelSummary(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			// Stays null until AddGenType returns, so no entry built below can use it directly
			// while the table is being constructed.
			LuaMeta metaObj = null;
			// The lambda captures the variable rather than its current null value. As a result,
			// the reserve function built from it sees the metatable assigned after registration.
			// Passing metaObj itself at this point would fix null into reserve.
			var metaObjFunc = new Func<LuaMeta>(() => { return metaObj; });
			
			// Each entry pairs a Lua name with a function. The trailing default LuaRegister, whose
			// name is null, ends the list as Lua's function-registration convention requires, and
			// dropping it would let registration run past the array. "free" and "__close" share
			// closeFunc, so an explicit free from a script runs the same release as a to-be-closed
			// variable leaving scope, while "__gc" uses gcFunc when Lua collects the value.
			// "create" takes the meta found at slot 1 and stores a new instance at the index
			// CheckMeta reports through tabInd.
			KeraLua.LuaRegister[] funcs = new KeraLua.LuaRegister[]
			    {
            new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObjFunc) },
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.LevelSummary>() },
            new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var arg2 = (uint)lua.CheckInteger(3);var ret = arg0.CreateParentObjectSystem(arg1,arg2);api.SetObj(lua,4, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeForLoad(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var arg2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3);var arg3 = lua.CheckString(4);var arg4 = lua.CheckString(5);var ret = arg0.Initialize(arg1,arg2,arg3,arg4);api.SetObj(lua,6, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "PostLevelLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);arg0.PostLevelLoad();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);arg0.Update();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.Draw(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawOverlay", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawOverlay(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawText", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.LevelSummary>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawText(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction(state=>{ try{Int32 tabInd;var meta=api.CheckMeta(lua,1, out tabInd);meta.SetObj(tabInd,new Monster.Gameplay.Objects.LevelSummary());}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister() { name = "free", function = closeFunc },
            new KeraLua.LuaRegister()
			    };
			// Registers the CLR type under metaName together with the table. From here on,
			// metaObjFunc returns this LuaMeta to reserve.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LevelSummary), metaName, funcs, 0);
			// Publishing has to follow AddGenType because metaObj is null before it.
			metaObj.SetGlobal(shortName);
		return metaObj;
		}
		/// <summary>
		/// No wrapper here reads a Vector2, so this generator needs no unsafe context. All four
		/// exposed methods return nothing. Each wrapper reads the MinecartSystem from slot 1 and,
		/// for Add, the Minecart from slot 2, then returns 0 results. If CheckObj rejects an
		/// argument or the call throws, HandleError receives the exception and the wrapper still
		/// returns 0.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_MinecartSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			// Null until registration, for the same reason as in the other generators.
			LuaMeta metaObj = null;
			// This deferred lookup lets reserve see the metatable that AddGenType assigns below.
			var metaObjFunc = new Func<LuaMeta>(() => { return metaObj; });
			
			// Add expects a Minecart in slot 2. The three draw and update entries take only the
			// system, plus a BatchManager in slot 2 for DrawBackground1. The trailing empty entry
			// terminates the list.
			KeraLua.LuaRegister[] funcs = new KeraLua.LuaRegister[]
			    {
            new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObjFunc) },
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MinecartSystem>() },
            new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.MinecartSystem>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,2);arg0.Add(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.MinecartSystem>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeForLoad(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.MinecartSystem>(lua,1);arg0.Update();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.MinecartSystem>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawBackground1(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction(state=>{ try{Int32 tabInd;var meta=api.CheckMeta(lua,1, out tabInd);meta.SetObj(tabInd,new Monster.Gameplay.Objects.MinecartSystem());}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister() { name = "free", function = closeFunc },
            new KeraLua.LuaRegister()
			    };
			// Binds MinecartSystem to metaName; the LuaMeta returned here is what the reserve
			// closure reads.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MinecartSystem), metaName, funcs, 0);
			// Exposes the registered table under shortName after metaObj has been assigned.
			metaObj.SetGlobal(shortName);
		return metaObj;
		}
		/// <summary>
		/// Builds the Minecart table. Initialize takes only the GameSystem in slot 2 and hands its
		/// result to api.SetObj at slot 3. CreateParentObjectSystem follows the LevelSummary
		/// pattern and sends its result to slot 4, with the same uint cast on slot 3. The method is
		/// not unsafe because none of its wrappers reads a Vector2.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_Minecart(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			// The reserve entry is built from this closure so that it reads metaObj after
			// AddGenType has set it, not the null present now.
			var metaObjFunc = new Func<LuaMeta>(() => { return metaObj; });
			
			// Apart from the Initialize signature, these entries follow the LevelSummary layout:
			// reserve, isType, the lifecycle and draw wrappers, then create, the shared close and
			// free functions, __gc, and the null-named terminator.
			KeraLua.LuaRegister[] funcs = new KeraLua.LuaRegister[]
			    {
            new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObjFunc) },
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Minecart>() },
            new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var arg2 = (uint)lua.CheckInteger(3);var ret = arg0.CreateParentObjectSystem(arg1,arg2);api.SetObj(lua,4, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeForLoad(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var ret = arg0.Initialize(arg1);api.SetObj(lua,3, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,1);arg0.Update();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.Minecart>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.Draw(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction(state=>{ try{Int32 tabInd;var meta=api.CheckMeta(lua,1, out tabInd);meta.SetObj(tabInd,new Monster.Gameplay.Objects.Minecart());}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister() { name = "free", function = closeFunc },
            new KeraLua.LuaRegister()
			    };
			// Registration produces the LuaMeta that both the reserve closure and the SetGlobal
			// call below rely on.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Minecart), metaName, funcs, 0);
			// Done only after metaObj is non-null.
			metaObj.SetGlobal(shortName);
		return metaObj;
		}
		/// <summary>
		/// Builds the NuclearCoreSystem table. Add and RemoveImmediately both take the system in
		/// slot 1 and a NuclearCore in slot 2. DrawBackground2 and DrawAdditive take a BatchManager
		/// in slot 2. No entry returns a value to Lua, so every wrapper returns 0.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_NuclearCoreSystem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			// Deferred access to the LuaMeta assigned after registration, used only by reserve.
			var metaObjFunc = new Func<LuaMeta>(() => { return metaObj; });
			
			// Like the other tables, this one ends with a default LuaRegister that marks the end
			// of the list, and it maps both "__close" and "free" to closeFunc.
			KeraLua.LuaRegister[] funcs = new KeraLua.LuaRegister[]
			    {
            new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObjFunc) },
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearCoreSystem>() },
            new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeForLoad(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);arg0.Update();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawBackground2", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawBackground2(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawAdditive", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawAdditive(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "RemoveImmediately", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,2);arg0.RemoveImmediately(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreSystem>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,2);arg0.Add(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction(state=>{ try{Int32 tabInd;var meta=api.CheckMeta(lua,1, out tabInd);meta.SetObj(tabInd,new Monster.Gameplay.Objects.NuclearCoreSystem());}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister() { name = "free", function = closeFunc },
            new KeraLua.LuaRegister()
			    };
			// Binds NuclearCoreSystem to metaName; the returned LuaMeta is published and returned
			// below.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCoreSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
		return metaObj;
		}
		/// <summary>
		/// Builds the NuclearCore table, the largest of the five. The method is unsafe because
		/// several wrappers copy a Vector2 out of the pointer that api.CheckVal returns: Initialize
		/// at slot 3, Revive and Radiate at slot 2, and BeThrownUp at slots 3 and 4. Initialize
		/// reads slot 4 with ToBoolean, so nil, false or an absent argument give false, and any
		/// other value, including 0 or an empty string, gives true. Its result goes to api.SetObj
		/// at slot 5, just past its four arguments.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_NuclearCore(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			// Captured by reference so that the reserve wrapper resolves the metatable after
			// AddGenType returns.
			var metaObjFunc = new Func<LuaMeta>(() => { return metaObj; });
			
			// Equals and the three bool getters push a boolean and return 1. Of all the entries in
			// this file, only these give Lua an ordinary return value. Equals checks that slot 2
			// holds a NuclearCore before comparing. get__HasBody_OwnBody instead writes the
			// property with api.SetObj into slot 2 and returns 0, matching how the other object
			// results travel. DrawInMonster reads a BatchManager from slot 2 and a Monster from
			// slot 3, while BeEaten and UpdateInMonster take the Monster in slot 2.
			KeraLua.LuaRegister[] funcs = new KeraLua.LuaRegister[]
			    {
            new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObjFunc) },
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearCore>() },
            new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var arg2 = (uint)lua.CheckInteger(3);var ret = arg0.CreateParentObjectSystem(arg1,arg2);api.SetObj(lua,4, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);var arg2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3);var arg3 = lua.ToBoolean(4);var ret = arg0.Initialize(arg1,arg2,arg3);api.SetObj(lua,5, ret); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeForLoad(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "InitializeCore", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua,2);arg0.InitializeCore(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Revive", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);arg0.Revive(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Consume", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);arg0.Consume();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);arg0.Update();}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Radiate", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2);arg0.Radiate(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.Draw(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawAdditive", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);arg0.DrawAdditive(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "Equals", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,2);var ret = arg0.Equals(arg1);lua.PushBoolean(ret); }catch (Exception ex) { HandleError(ex); } return 1; }
            )},new KeraLua.LuaRegister() { name = "BeEaten", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua,2);arg0.BeEaten(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "BeThrownUp", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua,2);var arg2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3);var arg3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,4);arg0.BeThrownUp(arg1,arg2,arg3);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "UpdateInMonster", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua,2);arg0.UpdateInMonster(arg1);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "DrawInMonster", function = new KeraLua.LuaFunction(state=>{ try{var arg0 = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1);var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua,2);var arg2 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua,3);arg0.DrawInMonster(arg1,arg2);}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction(state=>{ try{Int32 tabInd;var meta=api.CheckMeta(lua,1, out tabInd);meta.SetObj(tabInd,new Monster.Gameplay.Objects.NuclearCore());}catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "get_IsDrawn", function = new KeraLua.LuaFunction(state=>{ try{var obj = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1); lua.PushBoolean(obj.IsDrawn); }catch (Exception ex) { HandleError(ex); } return 1; }
            )},new KeraLua.LuaRegister() { name = "get_IsConsumed", function = new KeraLua.LuaFunction(state=>{ try{var obj = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1); lua.PushBoolean(obj.IsConsumed); }catch (Exception ex) { HandleError(ex); } return 1; }
            )},new KeraLua.LuaRegister() { name = "get_DisablesCloak", function = new KeraLua.LuaFunction(state=>{ try{var obj = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1); lua.PushBoolean(obj.DisablesCloak); }catch (Exception ex) { HandleError(ex); } return 1; }
            )},new KeraLua.LuaRegister() { name = "get__HasBody_OwnBody", function = new KeraLua.LuaFunction(state=>{ try{var obj = api.CheckObj<Monster.Gameplay.Objects.NuclearCore>(lua,1); api.SetObj(lua,2, obj._HasBody_OwnBody); }catch (Exception ex) { HandleError(ex); } return 0; }
            )},new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister() { name = "free", function = closeFunc },
            new KeraLua.LuaRegister()
			    };
			// Registers NuclearCore. From here on, the reserve closure built at the top of the
			// table returns this LuaMeta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCore), metaName, funcs, 0);
			// Exposes the table under shortName once registration has produced it.
			metaObj.SetGlobal(shortName);
		// Returns the registered LuaMeta to the caller of this generator.
		return metaObj;
		}
	}
}
