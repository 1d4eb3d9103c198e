/*
 * Exposes the Cocoon, DoorSystem, ElevatorSystem and Elevator classes and the DoorMode and
 * ElevatorConfig enums to Lua through the shared api and lua members. Each Generate_ method builds
 * an array of named native callbacks, passes it with the CLR type and metaName to api.AddGenType,
 * registers the resulting meta under shortName with SetGlobal and returns it. Every callback reads
 * its arguments from the lua stack, resolves the receiver at slot 1 with api.CheckObj, calls the
 * matching C# member, and sends any exception to HandleError instead of letting it leave the
 * callback. Results come back in one of two ways: a pushed value with a return of 1, or a write
 * into a slot the caller supplies after the inputs, with a return of 0. Class tables add reserve,
 * isType, create and the shared close and gc entries, while enum tables only get reserve, constant
 * getters and the close and gc entries.
 */
using System;

using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Scene;
using System.Runtime.CompilerServices;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the Lua meta for Cocoon; the method is unsafe because the Position and Initialize
        /// bindings move Vector2 values through raw pointers.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Cocoon(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj starts null and is then assigned from AddGenType. The reserve closure
            // captures the variable, not its value at that moment, so a later reserve call from
            // Lua sees the finished meta instead of null.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Each LuaRegister pairs a Lua-visible name with a callback. The array ends with a
            // default LuaRegister, the empty sentinel that marks the end of a Lua registration
            // list. The body reads arguments through the shared lua field; the state argument is
            // not consulted.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Cocoon), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister{name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Cocoon>()},new LuaRegister { name="InitializeForLoad", function = (IntPtr state) =>
{
    try
    {
        // Slot 1 is always the receiver. If resolving either slot throws, control jumps to the
        // catch and InitializeForLoad is never called.
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        this_cs.InitializeForLoad(system_cs);
    }
    catch(Exception ex)
    {
        // The exception is reported and not rethrown, so no C# exception unwinds through the
        // native Lua call; the callback then returns normally.
        HandleError(ex);
    }
    // Zero results, because InitializeForLoad returns nothing to hand back.
    return 0;
}
}
,new LuaRegister { name="Initialize", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // The position arrives as a pointer taken from slot 3. Unsafe.Read returns the Vector2 by
        // value, so position_cs is a copy of the pointed-to memory at this moment.
        Microsoft.Xna.Framework.Vector2 position_cs = Unsafe.Read<Microsoft.Xna.Framework.Vector2>((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
        Monster.Gameplay.Objects.CocoonManager manager_cs = api.CheckObj<Monster.Gameplay.Objects.CocoonManager>(lua, 4);
        Monster.Gameplay.Objects.Cocoon result_cs = this_cs.Initialize(system_cs, position_cs, manager_cs);
        // The returned Cocoon is not pushed. It is stored into slot 5 with SetObj, so the caller
        // supplies that slot to receive it and the function still reports 0 results.
        api.SetObj(lua, 5, result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Impersonate", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // Impersonate takes no arguments beyond the receiver, so only slot 1 is checked.
        this_cs.Impersonate();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="OnRevive", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        this_cs.OnRevive();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="OnReturnToPool", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // The second argument is resolved with the same CheckObj<Cocoon> as the receiver, so it
        // must also be a Cocoon object.
        Monster.Gameplay.Objects.Cocoon original_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 2);
        this_cs.OnReturnToPool(original_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Update", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // Update's bool is the only value in the Cocoon table that travels as a pushed stack
        // result instead of through an output slot.
        bool result_cs = this_cs.Update();
        lua.PushBoolean(result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    // One result, so Lua receives the pushed boolean as the call's return value.
    return 1;
}
}
,new LuaRegister { name="Draw", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        // Draw receives the BatchManager from slot 2 and returns nothing to Lua.
        this_cs.Draw(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Eat", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        Monster.Gameplay.Objects.MonsterNode monster_cs = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
        this_cs.Eat(monster_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="create", function = (IntPtr state) =>
{
    try
    {
        int index = 0;
        // create receives the meta at slot 1, not an instance. CheckMeta also reports through
        // index where the new object belongs, and SetObj places a freshly constructed Cocoon
        // there.
        Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,1, out index);
        meta.SetObj(index, new Monster.Gameplay.Objects.Cocoon());
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="set_Position", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // The setter copies the Vector2 from the slot 2 pointer into Position; the Lua-side
        // storage stays separate afterwards.
        Microsoft.Xna.Framework.Vector2 value_cs = Unsafe.Read<Microsoft.Xna.Framework.Vector2>((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
        this_cs.Position = value_cs;
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get_Position", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // get_Position writes Position through the pointer held in slot 2 instead of pushing it,
        // which is why the function returns 0; the caller owns that Vector2 storage.
        Unsafe.Write((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2), this_cs.Position);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get__HasBrain_AI", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // _HasBrain_AI is handed back through slot 2 with SetObj, the same output-slot pattern
        // used for object results elsewhere in this file.
        api.SetObj(lua,2, this_cs._HasBrain_AI);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get__HasBrain_Brain", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // Same output-slot pattern as the AI getter, for the _HasBrain_Brain field.
        api.SetObj(lua,2, this_cs._HasBrain_Brain);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="set_poolIndex", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // CheckInteger yields a 64-bit value, and in the default unchecked context the cast keeps
        // only the low 32 bits, so 4294967301 becomes 5.
        System.Int32 value_cs = (System.Int32) lua.CheckInteger(2);
        this_cs.poolIndex = value_cs;
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get_poolIndex", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Cocoon this_cs = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 1);
        // Any int fits in a Lua integer, so reading poolIndex loses no range, and the pushed value
        // is the single result.
        lua.PushInteger(this_cs.poolIndex);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 1;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},0);
            // The meta is registered under shortName before being returned to the caller.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for the DoorMode enum. It has no isType or create entry; each
        /// constant is exposed as a get_ callback, and the trailing argument to AddGenType is 4
        /// instead of the 0 the class tables pass.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DoorMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DoorMode), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister { name="get_CLOSE_TO_CEILING", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorMode result_cs = Monster.Gameplay.Objects.DoorMode.CLOSE_TO_CEILING;
        // The constant is pushed as its underlying int, so scripts compare and pass DoorMode
        // values as plain integers.
        lua.PushInteger((int)result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    // One result: the integer form of the constant.
    return 1;
}
}
,new LuaRegister { name="get_CLOSE_TO_FLOOR", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorMode result_cs = Monster.Gameplay.Objects.DoorMode.CLOSE_TO_FLOOR;
        // Same pattern as CLOSE_TO_CEILING; the int cast keeps the enum's numeric value unchanged.
        lua.PushInteger((int)result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 1;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for DoorSystem, a class table with isType and create, whose
        /// callbacks each forward to one DoorSystem member.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DoorSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DoorSystem), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister{name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DoorSystem>()},new LuaRegister { name="Add", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        Monster.Gameplay.Objects.Door object_cs = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 2);
        // The Door in slot 2 is resolved with CheckObj<Door> before Add runs, so an argument of
        // another type goes to HandleError and Add is not called.
        this_cs.Add(object_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="InitializeForLoad", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // InitializeForLoad receives the GameSystem from slot 2, matching the Cocoon binding's
        // argument order.
        this_cs.InitializeForLoad(system_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Update", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        // Update here returns void, unlike Cocoon.Update, so nothing is pushed and the callback
        // returns 0.
        this_cs.Update();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawBackground1", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        // DrawBackground1 and DrawForeground2 each get the BatchManager from slot 2; the order of
        // the two draw calls is left to the Lua caller.
        this_cs.DrawBackground1(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawForeground2", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        this_cs.DrawForeground2(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="OnChamberActivate", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        // OnChamberActivate and OnChamberDeactivate take only the receiver and return nothing to
        // Lua.
        this_cs.OnChamberActivate();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="OnChamberDeactivate", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.DoorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.DoorSystem>(lua, 1);
        this_cs.OnChamberDeactivate();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="create", function = (IntPtr state) =>
{
    try
    {
        int index = 0;
        Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,1, out index);
        // A new DoorSystem is built with its parameterless constructor and stored at the index
        // reported by CheckMeta.
        meta.SetObj(index, new Monster.Gameplay.Objects.DoorSystem());
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},0);
            // Registered under shortName and returned, like the other class tables.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for ElevatorSystem; it mirrors DoorSystem but adds Elevator objects
        /// and exposes three draw passes.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ElevatorSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ElevatorSystem), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister{name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ElevatorSystem>()},new LuaRegister { name="Add", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        Monster.Gameplay.Objects.Elevator object_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 2);
        // Only an Elevator resolved from slot 2 reaches Add; any failure is reported through
        // HandleError.
        this_cs.Add(object_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="InitializeForLoad", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        this_cs.InitializeForLoad(system_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Update", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        this_cs.Update();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawBackground1", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        // The three draw callbacks differ only in the ElevatorSystem method they call, each with
        // the BatchManager from slot 2.
        this_cs.DrawBackground1(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawBackground2", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        this_cs.DrawBackground2(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawAdditive", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorSystem this_cs = api.CheckObj<Monster.Gameplay.Objects.ElevatorSystem>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        this_cs.DrawAdditive(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="create", function = (IntPtr state) =>
{
    try
    {
        int index = 0;
        Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,1, out index);
        // A new ElevatorSystem is built with its parameterless constructor and stored at the slot
        // CheckMeta reports.
        meta.SetObj(index, new Monster.Gameplay.Objects.ElevatorSystem());
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for the ElevatorConfig enum, exposing its three constants as integer
        /// getters, with the same trailing argument 4 as DoorMode.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ElevatorConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ElevatorConfig), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister { name="get_LEFT_CLOSED", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorConfig result_cs = Monster.Gameplay.Objects.ElevatorConfig.LEFT_CLOSED;
        // Pushed as an int; Elevator.Initialize below reads this type back from a Lua integer, so
        // scripts can pass these getter results straight in.
        lua.PushInteger((int)result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 1;
}
}
,new LuaRegister { name="get_RIGHT_CLOSED", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.ElevatorConfig result_cs = Monster.Gameplay.Objects.ElevatorConfig.RIGHT_CLOSED;
        lua.PushInteger((int)result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 1;
}
}
,new LuaRegister { name="get_FULLY_OPEN", function = (IntPtr state) =>
{
    try
    {
        // FULLY_OPEN uses the same int conversion as the other two constants.
        Monster.Gameplay.Objects.ElevatorConfig result_cs = Monster.Gameplay.Objects.ElevatorConfig.FULLY_OPEN;
        lua.PushInteger((int)result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 1;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for Elevator; the method is unsafe because get_CurrentPosition
        /// writes a Vector2 through a raw pointer.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Elevator(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Elevator), metaName,  new KeraLua.LuaRegister[]{new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(()=>metaObj) }, new LuaRegister{name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Elevator>()},new LuaRegister { name="CreateParentObjectSystem", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Engine.GameSystem root_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // The cast to UInt32 wraps negative input in the default unchecked context, so a Lua value
        // of -1 becomes 4294967295.
        System.UInt32 size_cs = (System.UInt32) lua.CheckInteger(3);
        Monster.Scene.ObjectSystem result_cs = this_cs.CreateParentObjectSystem(root_cs, size_cs);
        // The created ObjectSystem is returned through slot 4, just after the two inputs, and not
        // pushed.
        api.SetObj(lua, 4, result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="InitializeForLoad", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        this_cs.InitializeForLoad(system_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Initialize", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Engine.GameSystem system_cs = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // circuitId is truncated to 32 bits the same way poolIndex is on the Cocoon table.
        System.Int32 circuitId_cs = (System.Int32) lua.CheckInteger(3);
        // An enum cast does not check range, so any integer is accepted here, including one that
        // matches none of the three ElevatorConfig constants.
        Monster.Gameplay.Objects.ElevatorConfig cfg_cs = (Monster.Gameplay.Objects.ElevatorConfig) lua.CheckInteger(4);
        // The positions array is resolved as an object reference with CheckObj, unlike a single
        // Vector2, which is read through a pointer.
        Microsoft.Xna.Framework.Vector2[] positions_cs = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 5);
        Monster.Gameplay.Objects.Elevator result_cs = this_cs.Initialize(system_cs, circuitId_cs, cfg_cs, positions_cs);
        // Slot 6 follows the four inputs after the receiver and receives the Elevator returned by
        // Initialize.
        api.SetObj(lua, 6, result_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Update", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        // Elevator.Update returns void, so this callback reports no results.
        this_cs.Update();
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="Draw", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        this_cs.Draw(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawRails", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        // DrawRails, Draw and DrawAdditive each take the BatchManager from slot 2 and return
        // nothing to Lua.
        this_cs.DrawRails(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="DrawAdditive", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        Monster.Graphics.BatchManager batch_cs = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
        this_cs.DrawAdditive(batch_cs);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="create", function = (IntPtr state) =>
{
    try
    {
        int index = 0;
        Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,1, out index);
        // A new Elevator is built with its parameterless constructor and stored at the slot
        // CheckMeta reports.
        meta.SetObj(index, new Monster.Gameplay.Objects.Elevator());
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get_CurrentPosition", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        // CurrentPosition has no setter binding; it is read-only from Lua and written through the
        // caller's Vector2 pointer in slot 2.
        Unsafe.Write((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2), this_cs.CurrentPosition);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
,new LuaRegister { name="get_CircuitNode", function = (IntPtr state) =>
{
    try
    {
        Monster.Gameplay.Objects.Elevator this_cs = api.CheckObj<Monster.Gameplay.Objects.Elevator>(lua, 1);
        // CircuitNode is returned through slot 2 with SetObj, following the output-slot pattern
        // for objects.
        api.SetObj(lua,2, this_cs.CircuitNode);
    }
    catch(Exception ex)
    {
        HandleError(ex);
    }
    return 0;
}
}
, new LuaRegister { name = "__close", function = closeFunc } , new LuaRegister { name = "__gc", function = gcFunc } , new LuaRegister { name = "free", function = closeFunc } , new LuaRegister()},0);
            // Registered under shortName and returned, completing the Elevator table.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
