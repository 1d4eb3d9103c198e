/*
 * Builds the Lua bindings for four animation types, the classes AnimationSkin, AnimationProcess
 * and AnimationNode and the enum AnimationTimeRepeatMode. Each generator fills a
 * KeraLua.LuaRegister array with closures and passes it to api.AddGenType, which returns the
 * metadata object. It then publishes that object as a Lua global under shortName and returns it.
 * Inside each closure, argument 1 is the C# instance. Objects are read and written with
 * api.CheckObj and api.SetObj, structs through pointers from api.CheckVal, and scalars with the
 * Lua stack functions. Every closure routes exceptions to HandleError.
 */
using Microsoft.Xna.Framework;
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    // Bindings for Monster
    internal partial class Bindings
    {

        /// <summary>
        /// The method is marked unsafe because the Vector2 accessors dereference the raw pointers
        /// that api.CheckVal returns.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationSkin(String metaName, String shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // It stays null while the closures are built and is assigned only when AddGenType
            // returns.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current null value, so the reserve
            // function built from it sees the metadata assigned later by AddGenType.
            Func<LuaApi.LuaMeta> metaObjGetter = () => metaObj;
            // Each name becomes the Lua key for its function. The final entry, with a null name
            // and a null function, ends the list, as Lua's registration arrays require.
            KeraLua.LuaRegister[] methods = {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaObjGetter) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationSkin>() },
                new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    // The try block keeps a managed exception from leaving the callback into Lua's
                    // native caller. What happens after that is up to HandleError.
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var param1 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 2);
                        var param2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                        var param3 = api.CheckObj<Monster.Animation.AnimationData>(lua, 4);
                        // ToBoolean does no type check. Under Lua's truth rules, nil, false or a
                        // missing argument give false, and every other value gives true, including
                        // 0 and the empty string.
                        var param4 = lua.ToBoolean(5);
                        param0.Draw(param1, param2, param3, param4);
                    } catch(Exception e) {  HandleError(e);  }
                    // The return value is the number of results left for Lua. Draw returns
                    // nothing, so the count is 0.
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "DrawScissored", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var param1 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 2);
                        var param2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
                        var param3 = api.CheckObj<Monster.Animation.AnimationData>(lua, 4);
                        // FloatRect is read with CheckObj like the class arguments, not through a
                        // CheckVal pointer like the Vector2 values, so Lua must pass it as an
                        // object.
                        var param4 = api.CheckObj<Monster.Engine.FloatRect>(lua, 5);
                        var param5 = lua.ToBoolean(6);
                        // The arguments are the same as Draw's, with the rectangle added in slot
                        // 5, so the trailing flag moves to slot 6.
                        param0.DrawScissored(param1, param2, param3, param4, param5);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        int genId;
                        // CheckMeta reads argument 1 and gives back, through genId, the slot that
                        // SetObj fills with the new object.
                        var meta = api.CheckMeta(lua, 1, out genId);
                        // The object is stored through meta.SetObj and not pushed, so create
                        // returns no results even on success.
                        meta.SetObj(genId, new Monster.Animation.AnimationSkin());
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new LuaRegister{name = "set_areSpritesBackwards", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // The flag uses truthiness, not CheckBoolean, so calling
                        // set_areSpritesBackwards with no value sets it to false.
                        var newValue = lua.ToBoolean(2);
                        self.areSpritesBackwards = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_areSpritesBackwards", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // This boolean getter pushes its value and returns 1.
                        var ret = self.areSpritesBackwards;
                        lua.PushBoolean(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "set_sprites", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // A wrong or missing argument makes CheckObj throw, and the catch sends
                        // that to HandleError before the field is assigned.
                        var newValue = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                        self.sprites = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_sprites", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var ret = self.sprites;
                        // Object getters push nothing. They hand the value to api.SetObj for
                        // argument slot 2, which the caller supplies, and return 0.
                        api.SetObj(lua, 2, ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "set_singleSprite", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var newValue = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                        self.singleSprite = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_singleSprite", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var ret = self.singleSprite;
                        // It follows the same pattern as get_sprites, returning the sprite through
                        // argument 2.
                        api.SetObj(lua, 2, ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "set_currentOffset", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // Dereferencing copies the Vector2 into the field. Later changes to the
                        // Lua value at argument 2 do not reach currentOffset.
                        var newValue = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        self.currentOffset = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_currentOffset", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // The field is copied into the memory that CheckVal exposes for argument
                        // 2. The caller's Vector2 holder is overwritten in place and nothing is
                        // pushed.
                        var ret = self.currentOffset;
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = ret;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "set_currentScale", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // It copies the value the same way set_currentOffset does.
                        var newValue = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        self.currentScale = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_currentScale", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        // As in get_currentOffset, the result goes into the caller's holder at
                        // argument 2.
                        var ret = self.currentScale;
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = ret;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "set_currentSprite", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var newValue = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
                        // currentSprite is set from a Sprite object passed as argument 2.
                        self.currentSprite = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_currentSprite", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 1);
                        var ret = self.currentSprite;
                        // currentSprite is returned through argument 2, like the other object
                        // getters.
                        api.SetObj(lua, 2, ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc},
                new LuaRegister{name = null, function = null},
            };
            // The array includes __close, __gc and free. __close and free share closeFunc, so
            // releasing an object by hand and leaving a to-be-closed variable have the same
            // effect. __gc uses gcFunc when the collector runs.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationSkin), metaName, methods, 0);
            // SetGlobal makes the type reachable from scripts under shortName. The returned
            // metadata lets the caller keep its own reference.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// No struct pointers are used here, so this generator is not marked unsafe.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationProcess(String metaName, String shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaObjGetter = () => metaObj;
            KeraLua.LuaRegister[] methods = {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaObjGetter) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationProcess>() },
                new KeraLua.LuaRegister { name = "Invoke", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationProcess>(lua, 1);
                        var param1 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 2);
                        // Invoke takes the node at argument 2 and returns nothing to Lua.
                        param0.Invoke(param1);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc},
                new LuaRegister{name = null, function = null},
            };
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationProcess), metaName, methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// It is unsafe for the Vector2 and Color pointer reads in Draw, Draw_0, DrawScissored,
        /// create and get_CurrentPivot.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationNode(String metaName, String shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaObjGetter = () => metaObj;
            KeraLua.LuaRegister[] methods = {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaObjGetter) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationNode>() },
                new KeraLua.LuaRegister { name = "ComputeFadeProgress", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // CheckNumber gives a double that is passed straight through. The result
                        // is pushed and the function returns 1.
                        var param1 = lua.CheckNumber(2);
                        var result = param0.ComputeFadeProgress(param1);
                        lua.PushNumber(result);
                    } catch(Exception e) {  HandleError(e);  }
                    return 1;
                })},
                new KeraLua.LuaRegister { name = "SetProcess", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = api.CheckObj<Monster.Animation.AnimationProcess>(lua, 2);
                        var result = param0.SetProcess(param1);
                        // SetProcess's return value is handed to api.SetObj for slot 3, the one
                        // after its two inputs, and no result count is returned.
                        api.SetObj(lua, 3, result);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "SetSkinFrames", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // CheckInteger returns a long, and the (int) cast on the next line wraps
                        // silently in C#'s default unchecked context. For example, 2147483648
                        // becomes -2147483648.
                        var param1 = lua.CheckInteger(2);
                        var param2 = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 3);
                        var result = param0.SetSkinFrames((int)param1, param2);
                        api.SetObj(lua, 4, result);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "GetSkinData", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = lua.CheckInteger(2);
                        // The result goes to slot 3 after the node and the index.
                        var result = param0.GetSkinData((int)param1);
                        api.SetObj(lua, 3, result);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "Reset", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = lua.CheckInteger(2);
                        // Reset gets the same truncated int index as SetSkinFrames and
                        // GetSkinData.
                        param0.Reset((int)param1);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "CleanUp", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // CleanUp takes only the node and returns nothing to Lua.
                        param0.CleanUp();
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // Update takes only the node and returns nothing to Lua.
                        param0.Update();
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        var param2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        var param3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        // The double is narrowed to the nearest float, so a Lua 0.1 arrives as
                        // about 0.100000001.
                        float param4 = (float)lua.CheckNumber(5);
                        float param5 = (float)lua.CheckNumber(6);
                        param0.Draw(param1, param2, param3, (float)param4, (float)param5);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "Draw_0", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        var param2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        var param3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        // Color is copied out through a CheckVal pointer, the same way as the
                        // Vector2 arguments.
                        var param4 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
                        float param5 = (float)lua.CheckNumber(6);
                        float param6 = (float)lua.CheckNumber(7);
                        param0.Draw(param1, param2, param3, param4, (float)param5, (float)param6);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "DrawScissored", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        var param0 = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var param1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        var param2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        var param3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        var param4 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
                        // The rectangle sits in slot 6, after the Color, so the two floats move to
                        // slots 7 and 8.
                        var param5 = api.CheckObj<Monster.Engine.FloatRect>(lua, 6);
                        float param6 = (float)lua.CheckNumber(7);
                        float param7 = (float)lua.CheckNumber(8);
                        param0.DrawScissored(param1, param2, param3, param4, param5, (float)param6, (float)param7);
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try{
                        int genId;
                        // Argument 1 is the metadata target, so the constructor arguments start at
                        // slot 2.
                        var meta = api.CheckMeta(lua, 1, out genId);
                        var param0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var param1 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
                        float param2 = (float)lua.CheckNumber(4);
                        // Casting the long to uint wraps negative input, so -1 becomes 4294967295.
                        uint param3 = (uint)lua.CheckInteger(5);
                        var param4 = lua.ToBoolean(6);
                        // Both trailing flags use truthiness, so omitting them passes false to the
                        // constructor.
                        var param5 = lua.ToBoolean(7);
                        // The new node is stored in the genId slot and is not pushed, so create
                        // returns 0 results.
                        meta.SetObj(genId, new Monster.Animation.AnimationNode(param0, param1, param2, param3, param4, param5));
                    } catch(Exception e) {  HandleError(e);  }
                    return 0;
                })},
                new LuaRegister{name = "get_MaxSkins", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.MaxSkins;
                        // Only a getter is registered for MaxSkins, so Lua can read it but cannot
                        // set it.
                        lua.PushInteger(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "set_Skin", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // CheckInteger rejects non-integer values, and the (int) cast wraps values
                        // outside the int range before Skin is assigned.
                        var newValue = (int)lua.CheckInteger(2);
                        self.Skin = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_Skin", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.Skin;
                        lua.PushInteger(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "get_CurrentPivot", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // No set_CurrentPivot entry exists, so the pivot is read-only from Lua.
                        // Its value is copied into the holder at argument 2.
                        var ret = self.CurrentPivot;
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = ret;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_CurrentAttachment", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.CurrentAttachment;
                        // CurrentAttachment is passed to SetObj as an object and written to
                        // argument 2. No setter is registered.
                        api.SetObj(lua, 2, (object)ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "set_scaleOffsets", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // The value uses truthiness, so a missing argument clears scaleOffsets.
                        var newValue = lua.ToBoolean(2);
                        self.scaleOffsets = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_scaleOffsets", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.scaleOffsets;
                        lua.PushBoolean(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "set_randomizeOnLoop", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var newValue = lua.ToBoolean(2);
                        // randomizeOnLoop follows the same truthiness rule as the other boolean
                        // setters.
                        self.randomizeOnLoop = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_randomizeOnLoop", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.randomizeOnLoop;
                        lua.PushBoolean(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "set_isMultichannel", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var newValue = lua.ToBoolean(2);
                        // isMultichannel follows the same truthiness rule as the other boolean
                        // setters.
                        self.isMultichannel = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_isMultichannel", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.isMultichannel;
                        lua.PushBoolean(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "set_fadeTime", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        // The Lua number is narrowed to float before it is stored, so precision
                        // beyond single precision is lost.
                        var newValue = (float)lua.CheckNumber(2);
                        self.fadeTime = newValue;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                })},
                new LuaRegister{name = "get_fadeTime", function = new LuaFunction((IntPtr state) => {
                    try {
                        var self = api.CheckObj<Monster.Animation.AnimationNode>(lua, 1);
                        var ret = self.fadeTime;
                        // The float is widened to a double when pushed, and the function returns
                        // 1.
                        lua.PushNumber(ret);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc},
                new LuaRegister{name = null, function = null},
            };
            // The node type is registered with the full method table and then published under
            // shortName, like the other types.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationNode), metaName, methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationTimeRepeatMode(String metaName, String shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaObjGetter = () => metaObj;
            KeraLua.LuaRegister[] methods = {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaObjGetter) },
                new KeraLua.LuaRegister {name="get_REPEAT", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try {
                        // The enum value is cast to long because PushInteger takes a long, and Lua
                        // receives the plain integer value.
                        lua.PushInteger((long)Monster.Animation.AnimationTimeRepeatMode.REPEAT);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new KeraLua.LuaRegister {name="get_CLAMP", function = new KeraLua.LuaFunction((System.IntPtr state) => {
                    try {
                        lua.PushInteger((long)Monster.Animation.AnimationTimeRepeatMode.CLAMP);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                })},
                new LuaRegister{name = "__close", function = closeFunc},
                new LuaRegister{name = "__gc", function = gcFunc},
                new LuaRegister{name = "free", function = closeFunc},
                new LuaRegister{name = null, function = null},
            };
            // This registration passes 4 as the last argument, while the three class types pass 0.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationTimeRepeatMode), metaName, methods, 4);
            metaObj.SetGlobal(shortName);
            // The caller gets the enum's metadata back, the same way as for the class types.
            return metaObj;
        }
    }
}
