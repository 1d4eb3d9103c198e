/*
 * Builds the Lua method tables for three physics types: a wall collision record, a fluid-kind
 * enumeration and a water body. Scripts use them to create these objects, call their methods and
 * read or write their fields. Each Generate_ method fills an array of LuaRegister entries whose
 * closures read arguments from fixed slots of the shared lua stack, act on the C# object at slot
 * 1, push any result and return how many values they pushed. The array goes to api.AddGenType with
 * the CLR type, and the returned LuaMeta is published as a global under the short name. Vector2
 * values move through raw pointers from api.CheckVal, so struct getters write into a destination
 * value the script passes instead of pushing a new one.
 */
using System;
using KeraLua;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Exposes WallCollision to scripts: two comparisons and Equals, construction, and a
        /// getter/setter pair for each of its seven fields. genMeta, elementMeta and elementArrMeta
        /// are never read here; only metaName and shortName shape the result.
        /// </summary>
        LuaMeta Generate_Monster_Physics_Bodies_WallCollision(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Starts as null and is assigned only after AddGenType returns. Any closure that needs
            // it must therefore read it through metaObjFunc when it runs, not capture its value
            // now.
            LuaMeta metaObj = null;
            // Deferred accessor handed to CreateReserve. The lambda captures the variable rather
            // than its current null value, so reserve sees the finished LuaMeta once registration
            // at the end of this method completes.
            Func<LuaMeta> metaObjFunc = () => metaObj;

            // Each entry binds a Lua-visible name to a closure. Names with set_ or get_ prefixes
            // map to a single field, and the last three entries hook into object lifetime.
            var funcs = new[] {
                new LuaRegister() {name="reserve", function=CreateReserve(metaObjFunc)},
                new LuaRegister() {name="isType", function=CreateIsType<WallCollision>()},
                new LuaRegister() {name="DoComparison", function=new LuaFunction((IntPtr state) =>
                {
                    // Every closure wraps its work the same way. Any exception from reading
                    // arguments or from the engine call is passed to HandleError instead of
                    // propagating out of the callback.
                    try
                    {
                        // Slot 1 is the receiver and slot 2 the other operand, so both arguments
                        // must be WallCollision objects.
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        var other = api.CheckObj<WallCollision>(lua, 2);
                        // The static form and the instance CompareTo below read the same two
                        // slots. The integer result is pushed unchanged, so a script reads the
                        // ordering from its sign exactly as C# returns it.
                        var result = WallCollision.DoComparison(egType, other);
                        lua.PushInteger(result);
                    }
                    catch (Exception e) {HandleError(e);}
                    // Returns 1 because the comparison integer is the one value left on the stack
                    // for the script.
                    return 1;
                })},
                new LuaRegister() {name="CompareTo", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        var other = api.CheckObj<WallCollision>(lua, 2);
                        // Instance counterpart of DoComparison: the object at slot 1 compares
                        // itself with the one at slot 2.
                        var result = egType.CompareTo(other);
                        lua.PushInteger(result);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="Equals", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        var other = api.CheckObj<WallCollision>(lua, 2);
                        // The bool result becomes a Lua boolean and is the only value returned.
                        var result = egType.Equals(other);
                        lua.PushBoolean(result);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="create", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        int i;
                        // Slot 1 holds the metatable-owned storage the new object goes into, and i
                        // receives the index within it that SetObj fills below. Constructor
                        // arguments therefore start at slot 2.
                        var metaObjCtor = api.CheckMeta(lua, 1, out i);
                        var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                        unsafe
                        {
                            // Dereferencing copies each Vector2 out of the pointed-to storage, so
                            // the new collision holds its own values and later edits to the
                            // script's vectors do not reach it. Slots 3 to 6 are point, normal,
                            // reflection and velocity, in the constructor's order.
                            var point = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                            var normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                            var reflection = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                            var velocity = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
                            // Lua numbers arrive as double and are narrowed to float for the
                            // constructor. Magnitudes beyond float range become infinity, and
                            // extra digits are rounded away.
                            double distance = lua.CheckNumber(7);
                            // The new object is stored into the slot-1 storage rather than pushed,
                            // which is why create returns 0.
                            metaObjCtor.SetObj(i, new WallCollision(body, point, normal, reflection, velocity, (float)distance));
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_body", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        // Stores the Body read from slot 2 into the collision's body field. Like
                        // every setter here it leaves nothing on the stack.
                        egType.body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_body", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        // Object getters do not push a value. SetObj writes the field into the
                        // holder the script supplies at slot 2, so the call returns 0 and the
                        // caller reads the result from that holder.
                        api.SetObj(lua, 2, egType.body);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_offset", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            // Slot 2 must hold a Vector2 value; the pointer from CheckVal is
                            // reinterpreted as one.
                            var ptr = api.CheckVal(lua, 2);
                            // Assigning from the dereferenced pointer is a struct copy, so offset
                            // keeps the value as it was at this call.
                            egType.offset = *(Microsoft.Xna.Framework.Vector2*)ptr;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_offset", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            // The getter runs in the opposite direction: the field is copied into
                            // the Vector2 the script passed at slot 2, overwriting its contents,
                            // and nothing is pushed.
                            var ptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)ptr = egType.offset;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_point", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // Same copy-in pattern as set_offset, applied to point.
                            egType.point = *(Microsoft.Xna.Framework.Vector2*)ptr;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_point", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            // Same copy-out pattern as get_offset. The script must pass a Vector2
                            // at slot 2 to receive point.
                            var ptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)ptr = egType.point;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_normal", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            egType.normal = *(Microsoft.Xna.Framework.Vector2*)ptr;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_normal", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)ptr = egType.normal;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_reflection", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            egType.reflection = *(Microsoft.Xna.Framework.Vector2*)ptr;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_reflection", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)ptr = egType.reflection;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_velocity", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            egType.velocity = *(Microsoft.Xna.Framework.Vector2*)ptr;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_velocity", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            *(Microsoft.Xna.Framework.Vector2*)ptr = egType.velocity;
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_distance", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        // Narrows the Lua number to float. For example, 0.1 is stored as the
                        // nearest float, so get_distance later returns about 0.100000001490116
                        // rather than 0.1.
                        egType.distance = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_distance", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WallCollision>(lua, 1);
                        // The float widens to double exactly, so the pushed number is precisely
                        // the stored float value.
                        lua.PushNumber(egType.distance);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="__close", function=closeFunc},
                new LuaRegister() {name="__gc", function=gcFunc},
                new LuaRegister() {name="free", function=closeFunc},
            };

            // Registers the entries against the WallCollision CLR type under metaName. The last
            // argument is 0 here and for WaterBody, and 1 for FluidType. From this line on,
            // metaObjFunc returns a non-null value.
            metaObj = api.AddGenType(typeof(WallCollision), metaName, funcs, 0);
            // Also exposes the table as a Lua global named shortName, which is how scripts reach
            // create and the other entries.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Exposes FluidType as three read-only integer getters for its named values. There is no
        /// isType, create or setter entry, so scripts handle fluid kinds as plain numbers.
        /// </summary>
        LuaMeta Generate_Monster_Physics_Bodies_FluidType(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> metaObjFunc = () => metaObj;

            var funcs = new[] {
                new LuaRegister() {name="reserve", function=CreateReserve(metaObjFunc)},
                new LuaRegister() {name="get_NONE", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        // The enum is widened to long to fit PushInteger. A number read here can
                        // be passed to WaterBody's set_fluidType, which converts it back through
                        // byte.
                        var value = (long)FluidType.NONE;
                        lua.PushInteger(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_WATER", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var value = (long)FluidType.WATER;
                        lua.PushInteger(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_GOO", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var value = (long)FluidType.GOO;
                        lua.PushInteger(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="__close", function=closeFunc},
                new LuaRegister() {name="__gc", function=gcFunc},
                new LuaRegister() {name="free", function=closeFunc},
            };

            // Registers FluidType with a last argument of 1, where the two class bindings in this
            // file pass 0.
            metaObj = api.AddGenType(typeof(FluidType), metaName, funcs, 1);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Exposes WaterBody to scripts: its simulation steps, wave queries, construction, tunable
        /// fields, and read-only wave buffers and constants. Method entries forward straight to the
        /// C# methods. Any order the simulation needs among Prepare, UpdateWaves, Update and the
        /// threading pair must be kept by the caller, since nothing here enforces it.
        /// </summary>
        LuaMeta Generate_Monster_Physics_Bodies_WaterBody(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> metaObjFunc = () => metaObj;

            var funcs = new[] {
                new LuaRegister() {name="reserve", function=CreateReserve(metaObjFunc)},
                new LuaRegister() {name="isType", function=CreateIsType<WaterBody>()},
                new LuaRegister() {name="AddForce", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // The force vector is copied out of slot 2 as the call's argument, so
                            // AddForce receives its own Vector2 value.
                            egType.AddForce(*(Microsoft.Xna.Framework.Vector2*)ptr);
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="Reset", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // Methods that take only the receiver, such as Reset, simply forward and
                        // return 0, leaving nothing on the stack.
                        egType.Reset();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="UpdateAABB", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.UpdateAABB();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="ThreadUpdateAABB", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // The threaded and plain AABB updates are bound separately, and the
                        // binding adds no locking. Choosing the right one for the calling context
                        // is left to the caller.
                        egType.ThreadUpdateAABB();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="Prepare", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // Prepare, ClearWaves and UpdateWaves forward with no arguments, so
                        // whatever state they change lives entirely inside WaterBody.
                        egType.Prepare();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="ClearWaves", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.ClearWaves();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="UpdateWaves", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.UpdateWaves();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="Splash", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // xPosition and volume come from slots 3 and 4 as doubles narrowed to
                            // float. The Vector2 at slot 2 is read through the pointer taken just
                            // above.
                            float xPosition = (float)lua.CheckNumber(3);
                            float volume = (float)lua.CheckNumber(4);
                            // The vector is dereferenced at the call, so Splash receives a copy of
                            // the script's Vector2.
                            egType.Splash(*(Microsoft.Xna.Framework.Vector2*)ptr, (float)xPosition, (float)volume);
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="GetWave", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // GetWave reads its input vector from slot 2 and returns a Vector2.
                            // That result is written into the script's Vector2 at slot 3 rather
                            // than pushed, so both slots must hold Vector2 values.
                            var result = egType.GetWave(*(Microsoft.Xna.Framework.Vector2*)ptr);
                            {
                                // The output pointer is read only after the input was copied and
                                // GetWave returned. If slot 3 refers to the same value as slot 2,
                                // the result simply replaces the input.
                                var ptr2 = api.CheckVal(lua, 3);
                                (*(Microsoft.Xna.Framework.Vector2*)ptr2) = result;
                            }
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    // Returns 0 because the result travels back through slot 3, not the stack top.
                    return 0;
                })},
                new LuaRegister() {name="PrepareForThreading", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // PrepareForThreading and SynchronizeWithMainThread are bound as
                        // independent calls, and nothing here checks how they pair up or how they
                        // order with Update.
                        egType.PrepareForThreading();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="SynchronizeWithMainThread", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.SynchronizeWithMainThread();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="Update", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // Forwards one Update step. Calling it repeatedly from a script advances
                        // the body once per call.
                        egType.Update();
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="TeleportTo", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // TeleportTo and MoveTo read the same Vector2 target from slot 2 and
                            // forward it in the same way. Any difference between them lies inside
                            // WaterBody.
                            egType.TeleportTo(*(Microsoft.Xna.Framework.Vector2*)ptr);
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="MoveTo", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            egType.MoveTo(*(Microsoft.Xna.Framework.Vector2*)ptr);
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="DrawDebug", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // offsetY arrives as double and is narrowed to float at the call, and the
                        // object at slot 3 must be a PixelBatch.
                        double offsetY = lua.CheckNumber(2);
                        var batch = api.CheckObj<PixelBatch>(lua, 3);
                        egType.DrawDebug((float)offsetY, batch);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="ContainsPoint", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        unsafe
                        {
                            var ptr = api.CheckVal(lua, 2);
                            // Unlike the Vector2 getters, this bool is pushed onto the stack,
                            // hence the return of 1.
                            var result = egType.ContainsPoint(*(Microsoft.Xna.Framework.Vector2*)ptr);
                            lua.PushBoolean(result);
                        }
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="create", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        int i;
                        var metaObjCtor = api.CheckMeta(lua, 1, out i);
                        // Constructor arguments follow the storage slot: a PhysicsSystem, a
                        // PhysicalPoint, then width and height as numbers.
                        var system = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 2);
                        var point = api.CheckObj<Monster.Physics.PhysicalPoint>(lua, 3);
                        float width = (float)lua.CheckNumber(4);
                        float height = (float)lua.CheckNumber(5);
                        // Width and height are narrowed to float. Lua values 64 and 32 become
                        // exactly 64f and 32f, because float holds every integer up to 2^24
                        // without loss.
                        metaObjCtor.SetObj(i, new WaterBody(system, point, (float)width, (float)height));
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_Width", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // The value is assigned straight through without a range check, so zero or
                        // negative sizes reach WaterBody unchanged.
                        egType.Width = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_Width", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.Width);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_Height", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.Height = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_Height", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.Height);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_Point", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // Point has only a getter here, so scripts can read the body's
                        // PhysicalPoint but cannot replace it. It is written into the holder at
                        // slot 2.
                        api.SetObj(lua, 2, egType.Point);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="set_floorCollisionDecay", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // floorCollisionDecay, waveDissipation, waveSpeed and viscosity share one
                        // pattern. The setter narrows a Lua number to float, and the getter widens
                        // it back to double and pushes it as the single result.
                        egType.floorCollisionDecay = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_floorCollisionDecay", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.floorCollisionDecay);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_fluidType", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // The Lua integer is cut to a byte before becoming a FluidType. Under the
                        // usual unchecked conversion, 257 keeps its low eight bits and arrives as
                        // 1, and -1 becomes 255. Neither result is checked against the three named
                        // values.
                        egType.fluidType = (FluidType)(byte)lua.CheckInteger(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_fluidType", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // Reverses the conversion through byte, so the script always receives a
                        // number from 0 to 255.
                        lua.PushInteger((byte)egType.fluidType);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_reportCollisionEvents", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // ToBoolean follows Lua truthiness. nil, false or a missing argument store
                        // false, and any other value, including 0, stores true.
                        egType.reportCollisionEvents = lua.ToBoolean(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_reportCollisionEvents", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushBoolean(egType.reportCollisionEvents);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_waveDissipation", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.waveDissipation = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_waveDissipation", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.waveDissipation);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_waveSpeed", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.waveSpeed = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_waveSpeed", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.waveSpeed);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="set_viscosity", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        egType.viscosity = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_viscosity", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        lua.PushNumber(egType.viscosity);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_oldWavePoints", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        // The three wave buffers have getters only. Each is handed to the holder
                        // at slot 2 through SetObj, and no setter exists to replace it from a
                        // script.
                        api.SetObj(lua, 2, egType.oldWavePoints);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_wavePoints", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        api.SetObj(lua, 2, egType.wavePoints);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_waveVelocities", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var egType = api.CheckObj<WaterBody>(lua, 1);
                        api.SetObj(lua, 2, egType.waveVelocities);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 0;
                })},
                new LuaRegister() {name="get_maxPoints", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        // maxPoints is static, so no receiver is read from slot 1. It is widened
                        // to long for PushInteger.
                        var value = (long)WaterBody.maxPoints;
                        lua.PushInteger(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_wavePointSeparation", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        // wavePointSeparation and its inverse are static and are pushed as doubles
                        // without reading a receiver.
                        var value = (double)WaterBody.wavePointSeparation;
                        lua.PushNumber(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="get_invWavePointSeparation", function=new LuaFunction((IntPtr state) =>
                {
                    try
                    {
                        var value = (double)WaterBody.invWavePointSeparation;
                        lua.PushNumber(value);
                    }
                    catch (Exception e) {HandleError(e);}
                    return 1;
                })},
                new LuaRegister() {name="__close", function=closeFunc},
                new LuaRegister() {name="__gc", function=gcFunc},
                new LuaRegister() {name="free", function=closeFunc},
            };

            // Registered like WallCollision, with a last argument of 0. Once metaObj is assigned
            // here, reserve for WaterBody sees the finished LuaMeta.
            metaObj = api.AddGenType(typeof(WaterBody), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

    }
}
