/*
 * Builds the Lua metatable for Monster.Physics.Bodies.Body by pairing Lua names with native
 * callbacks and handing the array to api.AddGenType. Each inline callback takes its receiver from
 * stack slot 1 through api.CheckObj and its other arguments from later slots. It then calls the
 * matching Body member and either pushes a result or writes it into a slot the caller supplied.
 * Struct values such as Vector2, FluidSubmergence, AABB and BucketSpan cross the boundary through
 * raw pointers from api.CheckVal, so they are copied rather than wrapped. The array must be
 * complete before AddGenType runs, and the resulting meta object is published with SetGlobal and
 * also returned.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua {
    internal partial class Bindings {
        /// <summary>
        /// Registers Body under metaName and publishes it as shortName. The unsafe modifier is
        /// needed because many callbacks dereference the pointers that api.CheckVal returns.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_Body(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Stays null until AddGenType returns, so anything that needs the meta object earlier
            // must read it through objFunc.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            // The lambda captures the variable, not its current value, so a call made after
            // registration finishes sees the assigned meta object instead of the null held here.
            var objFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });

            // The array ends with a default LuaRegister whose name is null, the sentinel Lua's
            // register lists use to mark the end. __close and free both map to closeFunc, so
            // closing and explicit freeing run the same code, while __gc uses gcFunc.
            var functions = new LuaRegister[] {
                    new LuaRegister() {
                        // reserve gets the objFunc accessor rather than metaObj because metaObj is
                        // still null while this array is being built.
                        name = "reserve",
                        function = CreateReserve(objFunc)
                    },
                    new LuaRegister() {
                        name = "isType",
                        function = CreateIsType<Monster.Physics.Bodies.Body>()
                    },
                    new LuaRegister() {
                        name = "CreateBounceTestParams",
                        function = new LuaFunction((state) => {
                        // Stack layout for this static factory: slots 1 and 2 hold Vector2 values,
                        // slots 3 to 5 numbers, slot 6 an integer, and slot 7 takes the result. No
                        // receiver is read.
                        try {
                            // The pointer from CheckVal is dereferenced into a local Vector2,
                            // which copies both components, so later changes to the Lua value
                            // cannot affect this call.
                            var t0 = *(Vector2*)api.CheckVal(lua, 1);
                            var t1 = *(Vector2*)api.CheckVal(lua, 2);
                            // CheckNumber yields a double, and narrowing it to float loses
                            // precision: 0.1 arrives as about 0.100000001.
                            var t2 = (float)lua.CheckNumber(3);
                            var t3 = (float)lua.CheckNumber(4);
                            var t4 = (float)lua.CheckNumber(5);
                            // CheckInteger yields a 64-bit value. In an unchecked context the int
                            // cast keeps only the low 32 bits, so 4294967301 (2^32 + 5) would
                            // arrive as 5.
                            var t5 = (int)lua.CheckInteger(6);

                            // The result is typed as SinglePointBody, the concrete type the
                            // factory returns, even though the factory lives on Body. The casts
                            // repeat types fixed above and change nothing.
                            Monster.Physics.Bodies.SinglePointBody ret = Monster.Physics.Bodies.Body.CreateBounceTestParams((Vector2)t0, (Vector2)t1, (float)t2, (float)t3, (float)t4, (int)t5);
                            // The new body goes to SetObj for slot 7, the position after the six
                            // inputs, instead of being pushed. That is why this callback reports
                            // zero results.
                            api.SetObj(lua, 7, ret);
                        }
                        catch (Exception err) {
                            // Any exception from reading arguments or from the factory lands here.
                            // Whether Lua then sees an error depends on HandleError.
                            HandleError(err);
                        }
                        // Zero results, matching the slot-7 output convention used above.
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "EmitCollisionEvent",
                        function = new LuaFunction((state) => {
                        try {
                            // Slot 1 carries the receiver in every instance binding below, and
                            // each binding asks CheckObj for it as a Body before touching any
                            // member.
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The collision argument is taken from slot 2 as a BodyCollision
                            // object, so it is passed by reference and not copied.
                            var t0 = api.CheckObj<Monster.Physics.Bodies.BodyCollision>(lua, 2);

                            // The receiver raises the event with exactly the object the script
                            // passed; this wrapper adds no filtering.
                            ud.EmitCollisionEvent((Monster.Physics.Bodies.BodyCollision)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "EmitWallCollisionEvent",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Same two-slot layout as EmitCollisionEvent, but slot 2 must be a
                            // WallCollision.
                            var t0 = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 2);

                            ud.EmitWallCollisionEvent((Monster.Physics.Bodies.WallCollision)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Activate",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Parameterless members such as Activate read only slot 1. Any extra
                            // Lua arguments stay on the stack unread.
                            ud.Activate();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Deactivate",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            ud.Deactivate();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "RemoveReferences",
                        function = new LuaFunction((state) => {
                        try {
                            // RemoveReferences takes no arguments beyond the receiver, so a call
                            // needs only the Body itself.
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            ud.RemoveReferences();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "RemoveFromDynamic",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The second Body comes from slot 2. Nothing here compares it with the
                            // receiver, so both slots may hold the same object.
                            var t0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);

                            ud.RemoveFromDynamic((Monster.Physics.Bodies.Body)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Prepare",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // This wrapper adds no ordering or thread checks. Lua callers get
                            // whatever sequencing Body itself needs between Prepare,
                            // PrepareForThreading, SynchronizeWithMainThread and Update.
                            ud.Prepare();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "PrepareForThreading",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Runs on whichever thread invoked the Lua callback; the binding does
                            // not switch threads.
                            ud.PrepareForThreading();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "SynchronizeWithMainThread",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Like the other lifecycle wrappers, this returns nothing to Lua, so a
                            // script cannot tell from the call whether synchronization did
                            // anything.
                            ud.SynchronizeWithMainThread();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Update",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Update is exposed like any other method, so a script can step a
                            // single body outside whatever loop normally drives it.
                            ud.Update();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "UpdateAABB",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // UpdateAABB and ThreadUpdateAABB are bound separately. The binding
                            // calls the one the script names and does not check which thread it
                            // runs on.
                            ud.UpdateAABB();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "ContainsPoint",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The query point is copied from slot 2 through its pointer, as with
                            // the other Vector2 arguments.
                            var t0 = *(Vector2*)api.CheckVal(lua, 2);

                            bool ret = ud.ContainsPoint((Vector2)t0);
                            // The boolean is pushed onto the stack, unlike object results, which
                            // go to a caller slot.
                            lua.PushBoolean(ret);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        // One result: the boolean pushed above.
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "ThreadUpdateAABB",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            ud.ThreadUpdateAABB();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "DrawDebug",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Slot 2 is narrowed from double to float before it reaches DrawDebug.
                            var t0 = (float)lua.CheckNumber(2);
                            // Slot 3 must be a PixelBatch object, which DrawDebug receives by
                            // reference.
                            var t1 = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 3);

                            ud.DrawDebug((float)t0, (Monster.Graphics.PixelBatch)t1);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "AddForce",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The force vector is copied from slot 2, so the script's Vector2 is
                            // not changed by AddForce.
                            var t0 = *(Vector2*)api.CheckVal(lua, 2);

                            ud.AddForce((Vector2)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Reset",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Reset takes only the receiver, and nothing is returned to Lua.
                            ud.Reset();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "TeleportTo",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // TeleportTo and MoveTo take the same single Vector2 from slot 2. The
                            // binding tells them apart only by which member it calls.
                            var t0 = *(Vector2*)api.CheckVal(lua, 2);

                            ud.TeleportTo((Vector2)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "MoveTo",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            var t0 = *(Vector2*)api.CheckVal(lua, 2);

                            ud.MoveTo((Vector2)t0);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Hold",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            var t0 = *(Vector2*)api.CheckVal(lua, 2);
                            // Hold takes a target point in slot 2 and a number in slot 3, narrowed
                            // to float.
                            var t1 = (float)lua.CheckNumber(3);

                            ud.Hold((Vector2)t0, (float)t1);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "UpdateBucketIfActive",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Any check of whether the body is active happens inside Body, not in
                            // this wrapper.
                            ud.UpdateBucketIfActive();
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "Equals",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            var t0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);

                            // Because t0 is declared as Body, the compiler binds the Body-typed
                            // Equals overload, not object.Equals. The result goes back to Lua as a
                            // boolean.
                            bool ret = ud.Equals((Monster.Physics.Bodies.Body)t0);
                            lua.PushBoolean(ret);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_DynamicIndex",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // DynamicIndex is widened to long, because Lua integers are 64-bit.
                            lua.PushInteger((long)ud.DynamicIndex);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_CanSimulate",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // CanSimulate has only a getter in this table; scripts can read it but
                            // not assign it.
                            lua.PushBoolean(ud.CanSimulate);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_BuoyancyCoef",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The number from slot 2 is narrowed to float when stored.
                            ud.BuoyancyCoef = (float)lua.CheckNumber(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_BuoyancyCoef",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // The stored float is widened back to a double for Lua. A value set as
                            // 0.1 therefore reads back as about 0.100000001, not 0.1.
                            lua.PushNumber((float)ud.BuoyancyCoef);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_FluidSubmergence",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The pointer from slot 2 refers to FluidSubmergence storage, and the
                            // whole struct is copied into the property in one assignment.
                            var t0 = api.CheckVal(lua, 2);
                            ud.FluidSubmergence = *(Monster.Physics.Bodies.FluidSubmergence*)t0;
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_FluidSubmergence",
                        function = new LuaFunction((state) => {
                        try {
                            // The getter runs the other way: slot 2 must already hold
                            // FluidSubmergence storage, which the next statement overwrites with
                            // the body's current value. Nothing is pushed, so the result count is
                            // zero.
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            *(Monster.Physics.Bodies.FluidSubmergence*)api.CheckVal(lua, 2) = ud.FluidSubmergence;
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "set_LastTimeSubmerged",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Assigned without a cast and read back through PushInteger without
                            // one, so the value passes as a 64-bit Lua integer in both directions.
                            ud.LastTimeSubmerged = lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_LastTimeSubmerged",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushInteger(ud.LastTimeSubmerged);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_IsPendingStatic",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // Read-only like IsActive below; no setter for either flag is
                            // registered.
                            lua.PushBoolean(ud.IsPendingStatic);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_IsActive",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushBoolean(ud.IsActive);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_IsDynamic",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // ToBoolean follows Lua truthiness. nil and false give false, and any
                            // other value, including the number 0, gives true. A missing argument
                            // reads as nil, so it clears the flag.
                            ud.IsDynamic = lua.ToBoolean(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_IsDynamic",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushBoolean(ud.IsDynamic);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_BucketSpan",
                        function = new LuaFunction((state) => {
                        try {
                            // BucketSpan and AABB use the same out-slot pattern as
                            // get_FluidSubmergence: the struct is written into the storage at slot
                            // 2, and there are no setters.
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2) = ud.BucketSpan;
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_AABB",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = ud.AABB;
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "set_collisionFlags",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The long-to-ulong cast reinterprets the bits, so -1 sets all 64 mask
                            // bits. Any bit pattern can be stored, whether or not CollisionMask
                            // names it.
                            ud.collisionFlags = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_collisionFlags",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // The reverse conversion restores the signed pattern. A mask with only
                            // bit 63 set reads back in Lua as -9223372036854775808, and a full
                            // mask reads back as -1.
                            lua.PushInteger((long)(ulong)ud.collisionFlags);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_collideWith",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // collideWith uses the same 64-bit mask encoding as collisionFlags, so
                            // the two values can be compared bit for bit from Lua.
                            ud.collideWith = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_collideWith",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushInteger((long)(ulong)ud.collideWith);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_isProcessed",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Same truthiness rule as set_IsDynamic: only nil and false clear the
                            // flag.
                            ud.isProcessed = lua.ToBoolean(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_isProcessed",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushBoolean(ud.isProcessed);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_queryNumber",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // In an unchecked context the uint cast keeps the low 32 bits:
                            // 4294967296 stores 0, and -1 stores 4294967295.
                            ud.queryNumber = (uint)lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_queryNumber",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // Widened to long, so Lua always sees a value from 0 to 4294967295.
                            lua.PushInteger((long)ud.queryNumber);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_uniqueID",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // uniqueID wraps the same way as queryNumber, so two different Lua
                            // integers can store the same ID.
                            ud.uniqueID = (uint)lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_uniqueID",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushInteger((long)ud.uniqueID);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_collisionTypeA",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // The value goes through byte and then int, so Lua sees 0 to 255.
                            // Neither collisionTypeA nor collisionTypeB has a setter here.
                            lua.PushInteger((int)(byte)ud.collisionTypeA);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "get_collisionTypeB",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushInteger((int)(byte)ud.collisionTypeB);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_noCollisionIfSameUserData",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // A truthy value, including 0, sets the flag, as with the other
                            // boolean setters.
                            ud.noCollisionIfSameUserData = lua.ToBoolean(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_noCollisionIfSameUserData",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushBoolean(ud.noCollisionIfSameUserData);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_canBeHeld",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Stored with Lua truthiness, as with the other boolean setters.
                            ud.canBeHeld = lua.ToBoolean(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_canBeHeld",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            lua.PushBoolean(ud.canBeHeld);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_grabImportance",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The integer is narrowed to int and cast to GrabPriority. An enum
                            // cast accepts any int, so values outside the named members are stored
                            // unchanged.
                            ud.grabImportance = (Monster.Physics.Bodies.GrabPriority)(int)lua.CheckInteger(2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_grabImportance",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);

                            // Read back as its underlying int, so a value stored by the setter
                            // round-trips exactly.
                            lua.PushInteger((int)ud.grabImportance);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 1; })
                    },
                    new LuaRegister() {
                        name = "set_userData",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Slot 2 must be a GameObject object, and the body keeps a reference
                            // to it, not a copy.
                            ud.userData = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_userData",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // The getter hands userData to SetObj for slot 2 instead of pushing
                            // it, so it reports zero results.
                            api.SetObj(lua, 2, ud.userData);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "set_center",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // center is replaced by the PhysicalPoint object from slot 2; the
                            // previous point is not modified.
                            ud.center = api.CheckObj<Monster.Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "get_center",
                        function = new LuaFunction((state) => {
                        try {
                            var ud = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 1);
                            // Same SetObj out-slot pattern as get_userData, writing the current
                            // PhysicalPoint to slot 2.
                            api.SetObj(lua, 2, ud.center);
                        }
                        catch (Exception err) {
                            HandleError(err);
                        }
                        return 0; })
                    },
                    new LuaRegister() {
                        name = "__close",
                        function = closeFunc
                    },
                    new LuaRegister() {
                        name = "__gc",
                        function = gcFunc
                    },
                    new LuaRegister() {
                        name = "free",
                        function = closeFunc
                    },
                    new LuaRegister()
                };

            // AddGenType receives the runtime Type, the meta name and the finished array.
            // Assigning its result here is what makes objFunc return a non-null value from then
            // on.
            metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.Body), metaName, functions, 0);

            // shortName is used only here, and metaName only in AddGenType, so the meta object
            // reaches both names.
            metaObj.SetGlobal(shortName);
            // The same meta object that SetGlobal received is returned to the caller.
            return metaObj;
        }

    }
}
