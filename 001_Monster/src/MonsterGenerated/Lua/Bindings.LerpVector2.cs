/*
 * Builds the Lua metatables for several engine types: animation curves, a sprite curve mode enum,
 * the game mode flow, level hot reload, a music event, a sound muffle test and the fog renderer.
 * Each Generate_ method fills a LuaRegister table with native callbacks and hands it, with the CLR
 * type and metaName, to api.AddGenType. It then publishes the returned meta as a Lua global under
 * shortName. Each callback wraps its work in try/catch, sends exceptions to HandleError, and
 * returns a fixed count of Lua results whether or not it failed.
 */
using System;
using KeraLua;
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using static Monster.Scene.EternalFogEffect;
using static Monster.Sounds.SoundSystem;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Marked unsafe because the Vector2 arguments are read by dereferencing the raw pointers
        /// that api.CheckVal returns.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_Curves_LerpVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null and is only filled once AddGenType returns, after the function table
            // has been built.
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current value. When CreateReserve later
            // calls it, it therefore returns the meta assigned from AddGenType below rather than
            // the null seen here.
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            // The table ends with a default LuaRegister, the empty terminating entry that Lua
            // function registration expects. Keep it last when adding entries.
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<LerpVector2>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				// Slot 1 of the Lua stack must hold the meta, so create is called with the type as
				// its first argument. CheckMeta also yields argBase, the slot that SetObj fills
				// with the new object. Constructor arguments therefore start at slot 2.
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// Dereferencing the pointer copies the Vector2 into a local, so the curve gets its
				// own value rather than a reference to Lua-held memory.
				var arg0=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
				var arg1=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3));
				// Start and end points come from stack slots 2 and 3 in that order, so swapping
				// them in a script reverses the interpolation.
				meta.SetObj(argBase,new LerpVector2((Microsoft.Xna.Framework.Vector2)arg0, (Microsoft.Xna.Framework.Vector2)arg1));
				// Reports zero results to Lua; the constructed object is handed over through
				// SetObj instead of being returned.
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				// Reached only after HandleError has dealt with an exception; it also reports zero
				// results.
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            // Registers the callback table for the LerpVector2 CLR type under metaName. The meta
            // it returns is what the reserve closure will yield from now on.
            metaObj = api.AddGenType(typeof(LerpVector2), metaName, funcs);
            // Makes the meta reachable from scripts as a global named shortName, which is how
            // scripts call create, reserve and isType.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_LerpFloat(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<LerpFloat>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// CheckNumber yields a double, and the cast narrows it to float. For example, 0.1
				// from Lua becomes the nearest float, about 0.100000001.
				var arg0=(float)lua.CheckNumber(2);
				var arg1=(float)lua.CheckNumber(3);
				meta.SetObj(argBase,new LerpFloat((float)arg0, (float)arg1));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(LerpFloat), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_SpriteAnimation(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<SpriteAnimation>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// Fetches the SpriteCollection wrapped at slot 2; a wrong type there is rejected
				// by CheckObj before the constructor runs.
				var arg0=api.CheckObj<SpriteCollection>(lua,2);
				meta.SetObj(argBase,new SpriteAnimation((Monster.Graphics.SpriteCollection)arg0));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(SpriteAnimation), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_SpriteAnimationLimited(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<SpriteAnimationLimited>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				var arg0=api.CheckObj<SpriteCollection>(lua,2);
				// The two numbers at slots 3 and 4 are narrowed to float and passed after the
				// collection, in stack order.
				var arg1=(float)lua.CheckNumber(3);
				var arg2=(float)lua.CheckNumber(4);
				meta.SetObj(argBase,new SpriteAnimationLimited((Monster.Graphics.SpriteCollection)arg0, (float)arg1, (float)arg2));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(SpriteAnimationLimited), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_SpriteVariants(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<SpriteVariants>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				var arg0=api.CheckObj<SpriteCollection>(lua,2);
				meta.SetObj(argBase,new SpriteVariants((Monster.Graphics.SpriteCollection)arg0));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(SpriteVariants), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// This table has no create entry, so scripts cannot construct SpriteAnimationVariants
        /// through this meta. They can only reserve, type-check and release instances obtained
        /// elsewhere.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_SpriteAnimationVariants(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<SpriteAnimationVariants>()},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(SpriteAnimationVariants), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_Curves_QuadraticBezierVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<QuadraticBezierVector2>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// Three control points are read from slots 2, 3 and 4, each copied out of the
				// pointer CheckVal returns.
				var arg0=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
				var arg1=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3));
				var arg2=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,4));
				meta.SetObj(argBase,new QuadraticBezierVector2((Microsoft.Xna.Framework.Vector2)arg0, (Microsoft.Xna.Framework.Vector2)arg1, (Microsoft.Xna.Framework.Vector2)arg2));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(QuadraticBezierVector2), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_Curves_CubicBezierVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<CubicBezierVector2>()},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// Four control points are read from slots 2 to 5 and passed to the constructor in
				// that same order.
				var arg0=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
				var arg1=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3));
				var arg2=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,4));
				var arg3=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,5));
				meta.SetObj(argBase,new CubicBezierVector2((Microsoft.Xna.Framework.Vector2)arg0, (Microsoft.Xna.Framework.Vector2)arg1, (Microsoft.Xna.Framework.Vector2)arg2, (Microsoft.Xna.Framework.Vector2)arg3));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(CubicBezierVector2), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// SpriteCurveMode is an enum, so its table has no isType or create entries. Each member is
        /// instead exposed as a get_ function that pushes the member's value.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_Curves_SpriteCurveMode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="get_FORWARD", function=new LuaFunction((state) =>
			{
				try
				{
					// The enum is cast to int before pushing, so scripts see and compare plain
					// integers rather than wrapped enum objects.
					lua.PushInteger((int)(Monster.Animation.Curves.SpriteCurveMode.FORWARD));
				}
				catch(Exception e)
				{HandleError(e);}
				// Reports one result, the integer just pushed.
				return 1;
			})},
			new LuaRegister{name="get_BACKWARD", function=new LuaFunction((state) =>
			{
				try
				{
					lua.PushInteger((int)(Monster.Animation.Curves.SpriteCurveMode.BACKWARD));
				}
				catch(Exception e)
				{HandleError(e);}
				return 1;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(SpriteCurveMode), metaName, funcs, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_EngineSystem_GameModeFlow(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<Monster.EngineSystem.GameModeFlow>()},
			new LuaRegister{name="Update",function=new LuaFunction((state) =>
			{
				try
				{
				// Update is invoked on the GameModeFlow at slot 1, so scripts call it with method
				// syntax on an existing instance.
				api.CheckObj<Monster.EngineSystem.GameModeFlow>(lua,1).Update();
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				int argBase;var meta=api.CheckMeta(lua,1,out argBase);
				// The new GameModeFlow is built around the EngineSystem object passed at slot 2.
				var arg0=api.CheckObj<Monster.EngineSystem>(lua,2);
				meta.SetObj(argBase,new Monster.EngineSystem.GameModeFlow((Monster.EngineSystem)arg0));
				return 0;
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="get_IsNewGameModeScheduled", function=new LuaFunction((state) =>
			{
				try
				{
					// Property getters take the instance at slot 1 and push exactly one value,
					// which is why they return 1.
					var tmp = api.CheckObj<Monster.EngineSystem.GameModeFlow>(lua,1);
				lua.PushBoolean((System.Boolean)(tmp.IsNewGameModeScheduled));
				}
				catch(Exception e)
				{HandleError(e);}
				return 1;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(Monster.EngineSystem.GameModeFlow), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_EngineSystem_LevelHotReload(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<Monster.EngineSystem.LevelHotReload>()},
			new LuaRegister{name="GetAssetFileName", function=new LuaFunction((state) =>
			{
				try
				{
					// The file name returned by GetAssetFileName is pushed as a Lua string and
					// counted as one result.
					var result = ((api.CheckObj<Monster.EngineSystem.LevelHotReload>(lua,1)).GetAssetFileName());
					lua.PushString((System.String)(result));
				}
				catch(Exception e)
				{HandleError(e);}
				return 1;
			})},
			new LuaRegister{name="Reload",function=new LuaFunction((state) =>
			{
				try
				{
				// Instance form of Reload: it needs only the LevelHotReload at slot 1 and reports
				// no results.
				api.CheckObj<Monster.EngineSystem.LevelHotReload>(lua,1).Reload();
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="Reload_0",function=new LuaFunction((state) =>
			{
				try
				{
				// Reload_0 wraps the static Reload overload, so no instance is read. The
				// EngineSystem is at slot 1 and the string at slot 2. The suffix keeps its name
				// distinct from the instance Reload in the same table.
				var arg0=api.CheckObj<Monster.EngineSystem>(lua,1);
				var arg1=(System.String)lua.CheckString(2);
				Monster.EngineSystem.LevelHotReload.Reload((Monster.EngineSystem)arg0, (string)arg1);
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(Monster.EngineSystem.LevelHotReload), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_MusicLayer_MusicEvent(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<Monster.MusicLayer.MusicEvent>()},
			new LuaRegister{name="Invoke",function=new LuaFunction((state) =>
			{
				try
				{
				// The MusicEvent to invoke is at slot 1 and its MusicLayer argument at slot 2;
				// nothing is returned to Lua.
				var tmp = api.CheckObj<Monster.MusicLayer.MusicEvent>(lua,1);
				var arg0=api.CheckObj<Monster.MusicLayer>(lua,2);
				tmp.Invoke((Monster.MusicLayer)arg0);
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(Monster.MusicLayer.MusicEvent), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private unsafe LuaApi.LuaMeta Generate_Monster_Sounds_SoundSystem_MuffleTest(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<MuffleTest>()},
			new LuaRegister{name="Invoke", function=new LuaFunction((state) =>
			{
				try
				{
					var tmp = api.CheckObj<MuffleTest>(lua,1);
					// Both Vector2 arguments, from slots 2 and 3, are copied out of CheckVal
					// pointers before Invoke is called.
					var arg0=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,2));
				var arg1=*(Microsoft.Xna.Framework.Vector2*)(api.CheckVal(lua,3));
				// Invoke's result is converted to double and pushed as a Lua number, so one result
				// is reported.
				var result = (tmp.Invoke((Microsoft.Xna.Framework.Vector2)arg0, (Microsoft.Xna.Framework.Vector2)arg1));
					lua.PushNumber((System.Double)(result));
				}
				catch(Exception e)
				{HandleError(e);}
				return 1;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            metaObj = api.AddGenType(typeof(MuffleTest), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        private LuaApi.LuaMeta Generate_Monster_Scene_EternalFogEffect_EternalFogRenderer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> meta = () => metaObj;
            LuaRegister[] funcs = {
			new LuaRegister{name="reserve",function=CreateReserve(meta)},
			new LuaRegister{name="isType",function=CreateIsType<EternalFogRenderer>()},
			new LuaRegister{name="Add",function=new LuaFunction((state) =>
			{
				try
				{
				var tmp = api.CheckObj<EternalFogRenderer>(lua,1);
				// The EternalFog at slot 2 is checked and then passed to Add on the renderer at
				// slot 1.
				var arg0=api.CheckObj<EternalFog>(lua,2);
				tmp.Add((Monster.Scene.EternalFog)arg0);
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="create",function=new LuaFunction((state) =>
			{
				try
				{
				// The renderer has a parameterless constructor, so CheckMeta and SetObj are
				// chained in one statement without reading any further arguments.
				int argBase;(api.CheckMeta(lua,1,out argBase)).SetObj(argBase,new EternalFogRenderer()); 
				}
				catch(Exception e)
				{HandleError(e);}
				return 0;
			})},
			new LuaRegister{name="get_IsOccupied", function=new LuaFunction((state) =>
			{
				try
				{
					var tmp = api.CheckObj<EternalFogRenderer>(lua,1);
				// IsOccupied is pushed as a Lua boolean from the renderer at slot 1.
				lua.PushBoolean((System.Boolean)(tmp.IsOccupied));
				}
				catch(Exception e)
				{HandleError(e);}
				return 1;
			})},
			new LuaRegister{name="__close",function=closeFunc},
			new LuaRegister{name="__gc",function=gcFunc},
			new LuaRegister{name="free",function=closeFunc},
			new LuaRegister()
		};
            // Registers the EternalFogRenderer table; SetGlobal below then exposes it under
            // shortName like every other type here.
            metaObj = api.AddGenType(typeof(EternalFogRenderer), metaName, funcs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
