// WARNING : This file is generated
using System;
using KeraLua;
using Monster;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{

		/// <summary>
		/// Exposes six engine types to Lua scripts by building a table of named native functions
		/// for each one and registering it as a metatable under a Lua global. Each Generate_ method
		/// follows the same path: it declares a null metaObj, captures it in a closure for reserve,
		/// fills a LuaRegister array, passes the array to api.AddGenType, publishes the result with
		/// SetGlobal and returns it. Wrapped members read their receiver from stack slot 1 through
		/// api.CheckObj and their arguments from later slots, and send every exception to
		/// HandleError. Object-valued results are written with api.SetObj into a caller-supplied
		/// slot rather than pushed.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_GeneratorTextureFile(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts null because the register array must exist before AddGenType can produce the
			// metatable, and the real value is assigned only after the array is built.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable rather than its current null value, so
			// CreateReserve can read the metatable that is assigned later; passing metaObj itself
			// here would hand it null.
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// Each entry maps a Lua-visible name to a native function whose integer return is the
			// number of results it leaves for Lua. Get writes its LookGeneratorCacheEntry into
			// slot 4 with api.SetObj and returns 0, so the caller passes a target as the fourth
			// argument. create reads a metatable from slot 1 and stores a new GeneratorTextureFile
			// through it, and EstimateSize pushes one integer. free and __close share closeFunc,
			// and the final null entry ends the list.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.GeneratorTextureFile>() },
				new LuaRegister { name = "EstimateSize", function = new LuaFunction(state => { try { var self = api.CheckObj<Monster.Scene.GeneratorTextureFile>(lua, 1); var ret = self.EstimateSize(); lua.PushInteger(ret); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "Get", function = new LuaFunction(state => { try { Monster.Scene.GeneratorTextureFile self = api.CheckObj<Monster.Scene.GeneratorTextureFile>(lua, 1); string name = lua.CheckString(2); string action = lua.CheckString(3); Monster.Scene.LookGeneratorCacheEntry result = self.Get(name, action); api.SetObj(lua, 4, result); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "AddTexture", function = new LuaFunction(state => { try { Monster.Scene.GeneratorTextureFile self = api.CheckObj<Monster.Scene.GeneratorTextureFile>(lua, 1); Monster.Scene.RawGeneratorTexture raw = api.CheckObj<Monster.Scene.RawGeneratorTexture>(lua, 2); Monster.Graphics.SpritesheetFile info = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 3); string action = lua.CheckString(4); self.AddTexture(raw, info, action); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "create", function = new LuaFunction(state => { try { int _meta_idx; api.CheckMeta(lua, 1, out _meta_idx).SetObj(_meta_idx, new Monster.Scene.GeneratorTextureFile()); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Ties the finished array to the CLR type under metaName; from this assignment on, the
			// createMeta closure returns this metatable instead of null.
			metaObj = api.AddGenType(typeof(Monster.Scene.GeneratorTextureFile), metaName, register, 0);
			// Publishes the metatable as a Lua global named shortName, which is how scripts reach
			// create, reserve and isType before they hold any instance.
			metaObj.SetGlobal(shortName);

			// The caller receives the same object that was just set as the global.
			return metaObj;
		}
		
		/// <summary>
		/// Binds the three fields of AnimationSuiteEntry as get_/set_ pairs; each setter takes the
		/// new value from slot 2 and returns 0, and each getter pushes the field and returns 1.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics_AnimationSuiteEntry(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// Same deferred lookup as in the other Generate_ methods: reserve reads metaObj
			// through this closure only when it runs.
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// set_framerate reads a Lua integer and narrows it to int with a cast.
			// set_isTransition uses ToBoolean rather than a Check call, so slot 2 may hold any Lua
			// value and only nil or false store false. There is no create entry, so scripts only
			// work with entries that reach them from elsewhere.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics.AnimationSuiteEntry>() },
				new LuaRegister { name = "set_name", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); self.name = lua.CheckString(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_name", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); lua.PushString(self.name); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "set_framerate", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); self.framerate = (int) lua.CheckInteger(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_framerate", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); lua.PushInteger(self.framerate); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "set_isTransition", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); self.isTransition = lua.ToBoolean(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_isTransition", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuiteEntry self = api.CheckObj<Monster.Graphics.AnimationSuiteEntry>(lua, 1); lua.PushBoolean(self.isTransition); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Registers the entry table under metaName for the AnimationSuiteEntry type.
			metaObj = api.AddGenType(typeof(Monster.Graphics.AnimationSuiteEntry), metaName, register, 0);
			// Makes the table reachable from scripts as the global shortName.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		
		/// <summary>
		/// Exposes AnimationSuite for reading only: it has get_spritesheet and get_entries but no
		/// setters and no create.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics_AnimationSuite(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// Both getters pass the field's object reference to api.SetObj with slot 2 as the
			// target and return 0, so the second argument must be the place that receives the
			// result.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics.AnimationSuite>() },
				new LuaRegister { name = "get_spritesheet", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuite self = api.CheckObj<Monster.Graphics.AnimationSuite>(lua, 1); api.SetObj(lua, 2, self.spritesheet); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_entries", function = new LuaFunction(state => { try { Monster.Graphics.AnimationSuite self = api.CheckObj<Monster.Graphics.AnimationSuite>(lua, 1); api.SetObj(lua, 2, self.entries); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Only after this call does the reserve closure built above see a non-null metatable.
			metaObj = api.AddGenType(typeof(Monster.Graphics.AnimationSuite), metaName, register, 0);
			// Publishes the suite metatable under shortName.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		
		/// <summary>
		/// Binds AnimatedModel with a parameterless create and two object getters, model and
		/// skeletalAnimation, which use the same slot-2 SetObj pattern as the suite getters.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimatedModel(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// The closure reads metaObj when reserve runs, which is after the assignment below.
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// create reads a metatable from slot 1, gets its index through the out parameter, and
			// stores a new AnimatedModel at that index. It returns 0 because the object goes into
			// that slot rather than onto the stack.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics3D.AnimatedModel>() },
				new LuaRegister { name = "create", function = new LuaFunction(state => { try { int _meta_idx; api.CheckMeta(lua, 1, out _meta_idx).SetObj(_meta_idx, new Monster.Graphics3D.AnimatedModel()); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_model", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedModel self = api.CheckObj<Monster.Graphics3D.AnimatedModel>(lua, 1); api.SetObj(lua, 2, self.model); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_skeletalAnimation", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedModel self = api.CheckObj<Monster.Graphics3D.AnimatedModel>(lua, 1); api.SetObj(lua, 2, self.skeletalAnimation); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Registers the AnimatedModel table with AddGenType, passing 0 as the final argument
			// like the other types here.
			metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimatedModel), metaName, register, 0);
			// Publishes the model metatable as the global shortName.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		
		/// <summary>
		/// Binds the largest surface here, AnimatedSkeleton, with playback control, bone queries
		/// and a constructor that needs a rigged model.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimatedSkeleton(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// create passes the RiggedModel from slot 2 to the constructor. PlayNewAnimation takes
			// a clip from slot 2, a double start time from slot 3 and a speed from slot 4 narrowed
			// to float. ComputeAnimation takes a frame start time and a frame time as doubles.
			// GetMeshIndex pushes the int it gets back. get_ALL_MESHES_INDEX pushes -1 without
			// reading slot 1, so it can be called without an instance.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics3D.AnimatedSkeleton>() },
				new LuaRegister { name = "GetMeshIndex", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); string meshName = lua.CheckString(2); int result = self.GetMeshIndex(meshName); lua.PushInteger(result); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "TurnBoneOff", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); string boneName = lua.CheckString(2); self.TurnBoneOff(boneName); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "PlayNewAnimation", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); Monster.Graphics3D.AnimationClipData animation = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 2); double animationStartTime = lua.CheckNumber(3); float animationSpeed = (float) lua.CheckNumber(4); self.PlayNewAnimation(animation, animationStartTime, animationSpeed); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "ComputeAnimation", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); double frameStartTime = lua.CheckNumber(2); double frameTime = lua.CheckNumber(3); self.ComputeAnimation(frameStartTime, frameTime); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "ResetBones", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); self.ResetBones(); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "create", function = new LuaFunction(state => { try { int _meta_idx; LuaApi.LuaMeta meta_idx = api.CheckMeta(lua, 1, out _meta_idx); Monster.Graphics3D.RiggedModel riggedModel = api.CheckObj<Monster.Graphics3D.RiggedModel>(lua, 2); meta_idx.SetObj(_meta_idx, new Monster.Graphics3D.AnimatedSkeleton(riggedModel)); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_skeleton", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); api.SetObj(lua, 2, self.skeleton); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_bones", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); api.SetObj(lua, 2, self.bones); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "set_animationStartTime", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); self.animationStartTime = lua.CheckNumber(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_animationStartTime", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimatedSkeleton self = api.CheckObj<Monster.Graphics3D.AnimatedSkeleton>(lua, 1); lua.PushNumber(self.animationStartTime); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "get_ALL_MESHES_INDEX", function = new LuaFunction(state => { try { lua.PushInteger(-1); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Registers the skeleton table for AnimatedSkeleton; its reserve entry depends on this
			// assignment to resolve the metatable.
			metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimatedSkeleton), metaName, register, 0);
			// Publishes the skeleton metatable under shortName.
			metaObj.SetGlobal(shortName);

			// Returns the registered skeleton metatable.
			return metaObj;
		}
		
		/// <summary>
		/// Binds AnimationClipData: a parameterless create, a bones getter that writes into slot 2,
		/// and get/set pairs for name and duration.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> createMeta = () => metaObj;
			
			// duration goes through CheckNumber and PushNumber as a double, and name goes through
			// CheckString and PushString. Together with create, these setters let a script build a
			// clip to pass to the skeleton's PlayNewAnimation.
			LuaRegister[] register = new LuaRegister[] {
				
				new LuaRegister { name = "reserve", function = CreateReserve(createMeta) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics3D.AnimationClipData>() },
				new LuaRegister { name = "create", function = new LuaFunction(state => { try { int _meta_idx; api.CheckMeta(lua, 1, out _meta_idx).SetObj(_meta_idx, new Monster.Graphics3D.AnimationClipData()); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_bones", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimationClipData self = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 1); api.SetObj(lua, 2, self.bones); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "set_name", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimationClipData self = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 1); self.name = lua.CheckString(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_name", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimationClipData self = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 1); lua.PushString(self.name); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				new LuaRegister { name = "set_duration", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimationClipData self = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 1); self.duration = lua.CheckNumber(2); } catch(Exception exp) { HandleError(exp); } return 0; }) },
				new LuaRegister { name = "get_duration", function = new LuaFunction(state => { try { Monster.Graphics3D.AnimationClipData self = api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua, 1); lua.PushNumber(self.duration); } catch(Exception exp) { HandleError(exp); } return 1; }) },
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null }
			};

			// Registers the clip table for AnimationClipData under metaName.
			metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimationClipData), metaName, register, 0);
			// Publishes the clip metatable as the global shortName.
			metaObj.SetGlobal(shortName);

			// Returns the clip metatable to the caller.
			return metaObj;
		}
		
	}
}
