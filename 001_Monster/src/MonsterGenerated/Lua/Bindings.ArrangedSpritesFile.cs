/*
 * Exposes graphics and engine types to Lua scripts. Each Generate_ method builds a table of named
 * callbacks, hands it with the CLR type and metaName to api.AddGenType, passes shortName to
 * SetGlobal on the resulting LuaMeta and returns that LuaMeta. Each callback reads its arguments
 * from fixed Lua stack slots, checking objects with api.CheckObj and primitives with the lua Check
 * methods, then calls the wrapped member. A result reaches Lua in one of two ways: a Push call
 * with the callback returning 1, or api.SetObj into the slot after the arguments with the callback
 * returning 0. Exceptions from a callback are caught and passed to HandleError, and the genMeta,
 * elementMeta and elementArrMeta parameters are not read by any method here.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the ArrangedSpritesFile binding: a Rename method, a create constructor and a
        /// get_/set_ pair for each exposed field, plus the shared reserve, isType and lifetime
        /// entries.
        /// </summary>
        private LuaMeta Generate_Monster_Graphics_ArrangedSpritesFile(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null while the methods array below is built and gets its value only from
            // AddGenType near the end of this method.
            LuaMeta metaObj = null;
            // The CLR type handed to AddGenType along with metaName and the callback table.
            var originalType = typeof(Monster.Graphics.ArrangedSpritesFile);
            // CreateReserve receives this accessor instead of metaObj, which is still null at this
            // point; because the lambda captures the variable, later reserve calls see the LuaMeta
            // assigned by AddGenType.
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            // Each entry pairs a Lua-visible name with a callback, and the list ends with a
            // default LuaRegister, the empty entry that terminates a register list under the Lua C
            // API convention KeraLua follows; removing it would leave the list without its end
            // marker.
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics.ArrangedSpritesFile>() },
                    new LuaRegister() { name = "Rename", function = (state) =>
                    {
                        // Slot 1 must be the ArrangedSpritesFile and slot 2 the new name;
                        // Tuple.Create evaluates its arguments left to right, so a wrong receiver
                        // is reported before the string is checked.
                        try
                        {
                            // CheckString accepts a string in slot 2, or a number, which Lua
                            // converts to its string form, e.g. 42 arrives as "42".
                            var p0 = Tuple.Create(api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1), lua.CheckString(2));
                            p0.Item1.Rename(p0.Item2);
                        }
                        catch(Exception e) { HandleError(e); }
                        // Rename yields nothing, so no values go back to the script.
                        return 0;
                    } },
                    new LuaRegister() { name = "create", function = (state) =>
                    {
                        try
                        {
                            // Slot 1 must hold a meta object; CheckMeta returns it and reports
                            // through resultMetaIndex where the new parameterless instance is
                            // stored, so the caller gets the object through that slot rather than
                            // as a return value.
                            int resultMetaIndex;
                            // New
                            api.CheckMeta(lua, 1, out resultMetaIndex).SetObj(resultMetaIndex, new Monster.Graphics.ArrangedSpritesFile());
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_parent", function = (state) =>
                    {
                        try
                        {
                            // The receiver in slot 1 is checked before the SpritesheetFile in slot
                            // 2, because C# evaluates the object of a member assignment before the
                            // value assigned to it.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).parent = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_parent", function = (state) =>
                    {
                        try
                        {
                            // Getter pattern shared by all SetObj-based getters below: slot 1 is
                            // the object, and the field value is written to slot 2 instead of
                            // being pushed.
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Passes the parent to api.SetObj for slot 2, the first slot after the
                            // single argument.
                            api.SetObj(lua, 2, obj.parent);
                        }
                        catch(Exception e) { HandleError(e); }
                        // Returns 0 because nothing was pushed; the only output is what SetObj
                        // wrote to slot 2.
                        return 0;
                    } },
                    new LuaRegister() { name = "set_name", function = (state) =>
                    {
                        try
                        {
                            // Same string rule as Rename: a number in slot 2 is stored as its
                            // string form.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).name = lua.CheckString(2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_name", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Unlike the object getters, a string can be pushed directly, so this
                            // getter returns 1 and the script receives the name as an ordinary
                            // return value.
                            lua.PushString(obj.name);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "set_duration", function = (state) =>
                    {
                        try
                        {
                            // CheckNumber yields a double, and the cast to float keeps about seven
                            // significant digits, so 0.1 set from Lua is stored as the float
                            // nearest to it and reads back as 0.100000001490116.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).duration = (float)lua.CheckNumber(2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_duration", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // The float widens to double exactly, so get_duration returns
                            // precisely the narrowed value that set_duration stored.
                            lua.PushNumber(obj.duration);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "set_material", function = (state) =>
                    {
                        try
                        {
                            // Slot 2 must pass CheckObj as a MaterialType; the MaterialType
                            // binding further down exposes its constants only as plain integers.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).material = api.CheckObj<Monster.Engine.Materials.MaterialType>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_material", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // The material goes to slot 2 through SetObj, and no value is pushed.
                            api.SetObj(lua, 2, obj.material);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_trimStart", function = (state) =>
                    {
                        try
                        {
                            // CheckInteger returns a long and, in the default unchecked context,
                            // the cast to uint keeps only the low 32 bits, so -1 is stored as
                            // 4294967295 and 4294967296 as 0.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).trimStart = (uint)lua.CheckInteger(2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_trimStart", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Widening the uint to long is lossless, so the script reads back a
                            // value in 0..4294967295, never a negative number.
                            lua.PushInteger((long)obj.trimStart);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "set_trimEnd", function = (state) =>
                    {
                        try
                        {
                            // Same narrowing as trimStart: a long outside 0..4294967295 wraps
                            // modulo 2^32, e.g. 4294967301 is stored as 5.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).trimEnd = (uint)lua.CheckInteger(2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_trimEnd", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Pushed as a non-negative long, mirroring get_trimStart.
                            lua.PushInteger((long)obj.trimEnd);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "set_rect", function = (state) =>
                    {
                        try
                        {
                            // Slot 2 must pass CheckObj as a SerializedRectangle, and the result
                            // is assigned to rect as returned.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).rect = api.CheckObj<Monster.Assets.SerializedRectangle>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_rect", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // The rectangle is handed to SetObj for slot 2 rather than pushed, so
                            // the getter returns 0.
                            api.SetObj(lua, 2, obj.rect);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_colsRows", function = (state) =>
                    {
                        try
                        {
                            // colsRows, pivotPixels and pivot all take a SerializedVector2 from
                            // slot 2 with the same CheckObj pattern and differ only in the field
                            // they assign.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).colsRows = api.CheckObj<Monster.Assets.SerializedVector2>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_colsRows", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Written to slot 2 through SetObj like the other vector getters.
                            api.SetObj(lua, 2, obj.colsRows);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_pivotPixels", function = (state) =>
                    {
                        try
                        {
                            // Assigns pivotPixels; the field isPivotInPixels below is set through
                            // its own entry and is not changed here.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).pivotPixels = api.CheckObj<Monster.Assets.SerializedVector2>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_pivotPixels", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            api.SetObj(lua, 2, obj.pivotPixels);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_pivot", function = (state) =>
                    {
                        try
                        {
                            // Assigns pivot; setting it leaves pivotPixels and isPivotInPixels as
                            // they were in this callback.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).pivot = api.CheckObj<Monster.Assets.SerializedVector2>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_pivot", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Same slot-2 output as get_pivotPixels.
                            api.SetObj(lua, 2, obj.pivot);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_isPivotInPixels", function = (state) =>
                    {
                        try
                        {
                            // ToBoolean applies Lua truthiness rather than a type check: nil,
                            // false or a missing slot 2 store false, and any other value,
                            // including the number 0, stores true.
                            api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1).isPivotInPixels = lua.ToBoolean(2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_isPivotInPixels", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
                            // Pushes a Lua boolean and returns 1, so the script gets true or false
                            // directly.
                            lua.PushBoolean(obj.isPivotInPixels);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Assigning here is what makes the captured metaObj non-null for any reserve call made
            // after registration.
            metaObj = api.AddGenType(originalType, metaName, methods);
            // SetGlobal receives shortName, while AddGenType received metaName, so the two names
            // are supplied separately by the caller.
            metaObj.SetGlobal(shortName);
            // The same LuaMeta that the reserve closure now returns.
            return metaObj;
        }
        /// <summary>
        /// Builds the SpritesheetFile binding: instance methods for adding, removing and saving,
        /// static loaders that take no receiver, a name helper, a constructor and accessors for two
        /// lists and FileName.
        /// </summary>
        private LuaMeta Generate_Monster_Graphics_SpritesheetFile(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Null until AddGenType returns; read later only through the accessor below.
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Graphics.SpritesheetFile);
            // Lets CreateReserve reach the LuaMeta that does not exist yet while the table is
            // being filled.
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics.SpritesheetFile>() },
                    new LuaRegister() { name = "AddArrangedSprites", function = (state) =>
                    {
                        try
                        {
                            // Slot 1 is the sheet and slot 2 the ArrangedSpritesFile to add; both
                            // are checked in that order before AddArrangedSprites runs, and
                            // nothing is returned to Lua.
                            var p0 = Tuple.Create(api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1), api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 2));
                            p0.Item1.AddArrangedSprites(p0.Item2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "RemoveArrangedSprites", function = (state) =>
                    {
                        try
                        {
                            var p0 = Tuple.Create(api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1), api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 2));
                            // Mirrors AddArrangedSprites with the same slots, calling
                            // RemoveArrangedSprites instead.
                            p0.Item1.RemoveArrangedSprites(p0.Item2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Save", function = (state) =>
                    {
                        try
                        {
                            // Slot 2 is the path string given to Save; any exception Save throws
                            // is caught below and passed to HandleError, and the callback still
                            // returns 0.
                            var p0 = Tuple.Create(api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1), lua.CheckString(2));
                            p0.Item1.Save(p0.Item2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "SaveToMemory", function = (state) =>
                    {
                        try
                        {
                            // The sheet in slot 1 is the only argument, so the SaveToMemory result
                            // goes to slot 2 through SetObj.
                            var result = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1).SaveToMemory();
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Load", function = (state) =>
                    {
                        try
                        {
                            // Static loader with no receiver: slot 1 is the path, so the loaded
                            // sheet goes to slot 2.
                            var p0 = lua.CheckString(1);
                            var result = Monster.Graphics.SpritesheetFile.Load(p0);
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Load_0", function = (state) =>
                    {
                        try
                        {
                            // Load_0 is the Lua name for the Load overload that takes two strings;
                            // with arguments in slots 1 and 2, the result moves to slot 3.
                            var p0 = Tuple.Create(lua.CheckString(1), lua.CheckString(2));
                            var result = Monster.Graphics.SpritesheetFile.Load(p0.Item1, p0.Item2);
                            api.SetObj(lua, 3, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "LoadFromMemory", function = (state) =>
                    {
                        try
                        {
                            // The bytes are taken from slot 1 with CheckObj<byte[]>, the check
                            // used for object arguments, not with CheckString.
                            var p0 = api.CheckObj<byte[]>(lua, 1);
                            var result = Monster.Graphics.SpritesheetFile.LoadFromMemory(p0);
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "EnsureUniqueName", function = (state) =>
                    {
                        try
                        {
                            var p0 = Tuple.Create(api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1), lua.CheckString(2));
                            // The returned string is pushed, so this callback returns 1 and the
                            // script receives the name directly instead of through an output slot.
                            var result = p0.Item1.EnsureUniqueName(p0.Item2);
                            lua.PushString(result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "create", function = (state) =>
                    {
                        try
                        {
                            // Same constructor pattern as ArrangedSpritesFile: slot 1 is the meta
                            // and the parameterless instance is stored at resultMetaIndex.
                            int resultMetaIndex;
                            // New
                            api.CheckMeta(lua, 1, out resultMetaIndex).SetObj(resultMetaIndex, new Monster.Graphics.SpritesheetFile());
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_FileName", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1);
                            // Only a getter is registered for FileName, so scripts can read it but
                            // this binding offers no set_FileName.
                            lua.PushString(obj.FileName);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "set_sprites", function = (state) =>
                    {
                        try
                        {
                            // Replaces the whole list with the List<ArrangedSpritesFile> checked
                            // in slot 2, without calling AddArrangedSprites or
                            // RemoveArrangedSprites.
                            api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1).sprites = api.CheckObj<System.Collections.Generic.List<Monster.Graphics.ArrangedSpritesFile>>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_sprites", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1);
                            api.SetObj(lua, 2, obj.sprites);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "set_irregularSprites", function = (state) =>
                    {
                        try
                        {
                            // irregularSprites holds SpritesFile elements, a different element
                            // type from the sprites list, so slot 2 must pass CheckObj as
                            // List<SpritesFile>.
                            api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1).irregularSprites = api.CheckObj<System.Collections.Generic.List<Monster.Graphics.SpritesFile>>(lua, 2);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_irregularSprites", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 1);
                            // The list object goes to slot 2 through SetObj, like get_sprites.
                            api.SetObj(lua, 2, obj.irregularSprites);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Gives metaObj its value, which the reserve accessor returns from now on.
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes only members read through the type name, so no entry takes an instance and the
        /// table has no reserve, isType, __close, __gc or free entries.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_EmptyArrays(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Needs no accessor closure, since no entry in this table reads metaObj before
            // AddGenType assigns it.
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.EmptyArrays);
            LuaRegister[] methods =
            {
                    new LuaRegister() { name = "get_emptyString", function = (state) =>
                    {
                        try
                        {
                            // With no receiver argument, slot 1 is already the first slot after
                            // the arguments, so each array is written there and nothing is pushed.
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyString);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptySbyte", function = (state) =>
                    {
                        try
                        {
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptySbyte);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptyByte", function = (state) =>
                    {
                        try
                        {
                            // Each of these getters differs only in which member it hands over;
                            // every one uses slot 1 and returns 0.
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyByte);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptyInt", function = (state) =>
                    {
                        try
                        {
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyInt);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptyUint", function = (state) =>
                    {
                        try
                        {
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyUint);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptyLong", function = (state) =>
                    {
                        try
                        {
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyLong);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "get_emptyUlong", function = (state) =>
                    {
                        try
                        {
                            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyUlong);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                new LuaRegister(),
            };
            // Called with a table holding seven getters and the terminator.
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the GarbageFreeString binding: Clear, Append in three forms, AppendBytes,
        /// ToString and a constructor taking one integer.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_GarbageFreeString(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.GarbageFreeString);
            // Same deferred lookup as the other bindings, since the reserve entry is built before
            // metaObj is assigned.
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.GarbageFreeString>() },
                    new LuaRegister() { name = "Clear", function = (state) =>
                    {
                        try
                        {
                            // Clear's return value goes to slot 2 through SetObj, the first slot
                            // after the receiver, rather than being pushed.
                            var result = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1).Clear();
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Append", function = (state) =>
                    {
                        try
                        {
                            // Slot 1 is the receiver and slot 2 the text, read in that order
                            // before Append runs.
                            var p0 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1);
                            var p1 = lua.CheckString(2);
                            var result = p0.Append(p1);
                            // With two arguments, the result slot is 3, one past the last
                            // argument.
                            api.SetObj(lua, 3, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Append_0", function = (state) =>
                    {
                        try
                        {
                            // Append_0 is the Lua name for the Append overload taking a long from
                            // slot 2 and an int from slot 3; its result goes to slot 4.
                            var p0 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1);
                            var p1 = lua.CheckInteger(2);
                            // The unchecked cast keeps only the low 32 bits of the long, e.g.
                            // 4294967298 becomes 2.
                            var p2 = (int)lua.CheckInteger(3);
                            var result = p0.Append(p1, p2);
                            api.SetObj(lua, 4, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Append_1", function = (state) =>
                    {
                        try
                        {
                            // Same shape as Append_0 but slot 2 is read with CheckNumber as a
                            // double, so a Lua float such as 2.5 reaches the double overload,
                            // while Append_0 needs a value CheckInteger accepts.
                            var p0 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1);
                            var p1 = lua.CheckNumber(2);
                            var p2 = (int)lua.CheckInteger(3);
                            var result = p0.Append(p1, p2);
                            api.SetObj(lua, 4, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "AppendBytes", function = (state) =>
                    {
                        try
                        {
                            // One long from slot 2 is passed to AppendBytes, and the result goes
                            // to slot 3.
                            var p0 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1);
                            var p1 = lua.CheckInteger(2);
                            var result = p0.AppendBytes(p1);
                            api.SetObj(lua, 3, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "ToString", function = (state) =>
                    {
                        try
                        {
                            // Pushes the ToString result and returns 1, so scripts receive the
                            // text as a Lua string.
                            var result = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 1).ToString();
                            lua.PushString(result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "create", function = (state) =>
                    {
                        try
                        {
                            int resultMetaIndex;
                            // CheckMeta on slot 1 runs before the integer is read, so a missing
                            // meta is reported before slot 2 is looked at.
                            var resultMeta = api.CheckMeta(lua, 1, out resultMetaIndex);
                            // The long from CheckInteger is narrowed to int for the constructor,
                            // keeping only its low 32 bits.
                            var p0 = (int)lua.CheckInteger(2);
                            // New
                            resultMeta.SetObj(resultMetaIndex, new Monster.Engine.GarbageFreeString(p0));
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Registers the table with its seven callbacks plus the shared entries.
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes Dispose alongside the shared reserve, isType, __close, __gc and free entries.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_InternalDisposableResource(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.InternalDisposableResource);
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.InternalDisposableResource>() },
                    new LuaRegister() { name = "Dispose", function = (state) =>
                    {
                        try
                        {
                            // Lets a script call Dispose explicitly; the __close and free entries
                            // below run closeFunc and __gc runs gcFunc, not this callback.
                            api.CheckObj<Monster.Engine.InternalDisposableResource>(lua, 1).Dispose();
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Same registration steps as the other bindings.
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers a lookup and three integer getters, with no reserve, isType or lifetime
        /// entries.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_LocalizationTokens(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // No accessor closure, since no entry here reads metaObj.
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.LocalizationTokens);
            LuaRegister[] methods =
            {
                    new LuaRegister() { name = "TokenToIndex", function = (state) =>
                    {
                        try
                        {
                            // TokenToIndex is static, so the instance is passed explicitly: slot 1
                            // the LocalizationTokens, slot 2 the LocToken, checked in that order.
                            var p0 = Tuple.Create(api.CheckObj<Monster.Engine.LocalizationTokens>(lua, 1), api.CheckObj<Monster.Engine.LocToken>(lua, 2));
                            var result = Monster.Engine.LocalizationTokens.TokenToIndex(p0.Item1, p0.Item2);
                            // The index is widened to long and pushed, so the callback returns 1
                            // and the script gets an integer.
                            lua.PushInteger((long)result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_TotalTokens", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Engine.LocalizationTokens>(lua, 1);
                            // TotalTokens is read from the instance in slot 1.
                            lua.PushInteger((long)obj.TotalTokens);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_FirstFontIndex", function = (state) =>
                    {
                        try
                        {
                            // FirstFontIndex is read through the type name, so no slot is checked
                            // and any arguments the script passes are ignored.
                            lua.PushInteger((long)Monster.Engine.LocalizationTokens.FirstFontIndex);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_FontsCount", function = (state) =>
                    {
                        try
                        {
                            // FontsCount, unlike FirstFontIndex, is read from the instance in slot
                            // 1.
                            var obj = api.CheckObj<Monster.Engine.LocalizationTokens>(lua, 1);
                            lua.PushInteger((long)obj.FontsCount);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                new LuaRegister(),
            };
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the LocToken binding: two static factories, Equals, read-only getters for index
        /// and token, and the EMPTY value.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_LocToken(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.LocToken);
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.LocToken>() },
                    new LuaRegister() { name = "CreateLiteral", function = (state) =>
                    {
                        try
                        {
                            // Static factory: the string is in slot 1 and there is no receiver, so
                            // the resulting LocToken goes to slot 2.
                            var p0 = lua.CheckString(1);
                            var result = Monster.Engine.LocToken.CreateLiteral(p0);
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Create", function = (state) =>
                    {
                        try
                        {
                            // Same slots as CreateLiteral; the two entries differ only in which
                            // static factory is called.
                            var p0 = lua.CheckString(1);
                            var result = Monster.Engine.LocToken.Create(p0);
                            api.SetObj(lua, 2, result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                    new LuaRegister() { name = "Equals", function = (state) =>
                    {
                        try
                        {
                            // Both operands must pass CheckObj as LocToken; the bool from Equals
                            // is pushed, so the script gets true or false directly.
                            var p0 = Tuple.Create(api.CheckObj<Monster.Engine.LocToken>(lua, 1), api.CheckObj<Monster.Engine.LocToken>(lua, 2));
                            var result = p0.Item1.Equals(p0.Item2);
                            lua.PushBoolean(result);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_index", function = (state) =>
                    {
                        try
                        {
                            // Only getters exist for index and token, so this binding offers
                            // scripts no way to change them.
                            var obj = api.CheckObj<Monster.Engine.LocToken>(lua, 1);
                            lua.PushInteger((long)obj.index);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_token", function = (state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Engine.LocToken>(lua, 1);
                            lua.PushString(obj.token);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_EMPTY", function = (state) =>
                    {
                        try
                        {
                            // EMPTY is read through the type name with no receiver, so it goes to
                            // slot 1 through SetObj.
                            api.SetObj(lua, 1, Monster.Engine.LocToken.EMPTY);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 0;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers the type with a table holding only the terminating entry, so no callback of
        /// its own is attached.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_LowLevelText(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.LowLevelText);
            // The default LuaRegister alone marks an empty list.
            LuaRegister[] methods =
            {
                new LuaRegister(),
            };
            // Still publishes a meta under shortName even though the table is empty.
            metaObj = api.AddGenType(originalType, metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes each MaterialType constant as a get_ entry that pushes an integer, plus reserve
        /// and the lifetime entries but no isType.
        /// </summary>
        private LuaMeta Generate_Monster_Engine_Materials_MaterialType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            var originalType = typeof(Monster.Engine.Materials.MaterialType);
            // Deferred lookup used by the reserve entry, as in the other bindings.
            Func<LuaMeta> retrieveMethodBeingGenerated = () => metaObj; // closures
            LuaRegister[] methods =
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(retrieveMethodBeingGenerated) },
                    new LuaRegister() { name = "get_CONCRETE", function = (state) =>
                    {
                        try
                        {
                            // Each constant is converted to long and pushed, so scripts see plain
                            // integers; no entry here converts an integer back to a MaterialType.
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.CONCRETE);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_DIRT", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.DIRT);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_METAL", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.METAL);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_WET", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.WET);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_BUSH_DRY", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.BUSH_DRY);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_BUSH_WET", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.BUSH_WET);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_WOOD", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.WOOD);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_BLOOD", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.BLOOD);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_BLOOD_MONSTER", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.BLOOD_MONSTER);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_GLASS", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.GLASS);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_COUNT", function = (state) =>
                    {
                        try
                        {
                            // COUNT is pushed the same way as the material constants around it.
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.COUNT);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_MULTICHANNEL_B", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.MULTICHANNEL_B);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_MULTICHANNEL_G", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.MULTICHANNEL_G);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                    new LuaRegister() { name = "get_MULTICHANNEL_R", function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Engine.Materials.MaterialType.MULTICHANNEL_R);
                        }
                        catch(Exception e) { HandleError(e); }
                        return 1;
                    } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            // Unlike every other binding here, AddGenType gets a fourth argument, 1, for this
            // type.
            metaObj = api.AddGenType(originalType, metaName, methods, 1);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
