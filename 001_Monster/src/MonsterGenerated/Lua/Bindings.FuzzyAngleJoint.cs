/*
 * Exposes three physics constraint classes to Lua by building, for each, a table of named native
 * functions and registering it as a metatable under a Lua global. Each generator method follows
 * the same path: it lists wrappers that read arguments from the Lua stack by position, call a
 * constructor, method, field or property on the C# object, and report how many results they left
 * for Lua. Instance wrappers take the target object as argument 1. Constructors write the new
 * object into a destination slot passed as argument 1, and object or vector getters fill a slot
 * passed as argument 2 instead of pushing. The metatable reference that the reserve entry depends
 * on is only bound after registration completes.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Physics = Monster.Physics;
using Graphics = Monster.Graphics;

namespace MonsterGenerated.Lua
{
    /// <summary>
    /// Registration and binding of entities to the Lua interface
    /// </summary>
    unsafe partial class Bindings
    {

        /// <summary>
        /// Builds the Lua metatable for FuzzyAngleJoint, registers it under metaName, exposes it as
        /// the Lua global shortName and returns it; scripts then reach the joint's methods,
        /// constructors and get_/set_ accessors through the names listed in the array.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Physics_Constraints_FuzzyAngleJoint(string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            // define some forward declaration
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable metaObj rather than its current null value, so
            // CreateReserve can be handed a way to reach the metatable before AddGenType has
            // produced it; calling metaObject() before the assignment further down would still
            // yield null.
            Func<LuaApi.LuaMeta> metaObject = () => metaObj;
            // Each entry pairs the name Lua indexes with a native function, and accessors use get_
            // and set_ prefixes. The default entry closing the array must stay last, because Lua
            // registration lists end at an entry with a null name and function.
            var funcs = new []
            {
                new LuaRegister
                {
                    // reserve receives the deferred metaObject accessor instead of metaObj itself,
                    // because metaObj is still null while this array is being built.
                    name = "reserve",
                    function = CreateReserve(metaObject)
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Physics.Constraints.FuzzyAngleJoint>()
                },
                new LuaRegister
                {
                    name = "ComputeConstraint",
                    function = (state) =>
                    {
                        // Arguments are read by stack position, 1 being the first value Lua passed
                        // to the call; a Lua call written as obj:ComputeConstraint() passes obj as
                        // that first argument.
                        try
                        {
                            // ComputeConstraint is only invoked if argument 1 resolves to a
                            // FuzzyAngleJoint; if the lookup throws, the method is never reached.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            self.ComputeConstraint();
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the argument lookup or from the C# call end here and
                            // are handed to HandleError, so they do not propagate out of the
                            // native function into the Lua runtime.
                            HandleError(e);
                        }
                        // Returning 0 tells Lua the call produced no results, so a script reading
                        // the return value gets nil.
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "Update",
                    function = (state) =>
                    {
                        try
                        {
                            // Update has the same shape as ComputeConstraint: only argument 1 is
                            // read, and nothing is returned to Lua.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            self.Update();
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "DrawDebug",
                    function = (state) =>
                    {
                        try
                        {
                            // DrawDebug takes three arguments in fixed order: the joint at
                            // position 1, a numeric offset at position 2 and a PixelBatch at
                            // position 3.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // Lua numbers arrive as double and are narrowed to float here, so
                            // precision beyond float is lost; for example 0.1 becomes the nearest
                            // float, about 0.100000001.
                            var offset = (float)lua.CheckNumber(2);
                            var batch = api.CheckObj<Graphics.PixelBatch>(lua, 3);
                            self.DrawDebug((float)offset, batch);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create",
                    function = (state) =>
                    {
                        try
                        {
                            // Argument 1 is a destination, not the object itself: CheckMeta yields
                            // the metatable that handles that slot along with its location in
                            // fieldLoc. The new joint is stored there through SetObj rather than
                            // pushed, which is why the function returns 0.
                            var fieldMeta = api.CheckMeta(lua, 1, out var fieldLoc);
                            // Lua tables hold one function per name, so the two constructor
                            // overloads are exposed separately: create takes only the
                            // PhysicsSystem, and create_0 also takes the three points.
                            var system = api.CheckObj<Physics.PhysicsSystem>(lua, 2);
                            fieldMeta.SetObj(
                                fieldLoc,
                                new Physics.Constraints.FuzzyAngleJoint(system));
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create_0",
                    function = (state) =>
                    {
                        try
                        {
                            // create_0 uses the same destination convention as create. Arguments 2
                            // to 5 are the system and then points a, b and c in order, so swapping
                            // points in the Lua call swaps them in the constructor.
                            var fieldMeta = api.CheckMeta(lua, 1, out var fieldLoc);
                            var system = api.CheckObj<Physics.PhysicsSystem>(lua, 2);
                            var pointA = api.CheckObj<Physics.PhysicalPoint>(lua, 3);
                            var pointB = api.CheckObj<Physics.PhysicalPoint>(lua, 4);
                            var pointC = api.CheckObj<Physics.PhysicalPoint>(lua, 5);
                            fieldMeta.SetObj(
                                fieldLoc,
                                new Physics.Constraints.FuzzyAngleJoint(system, pointA, pointB, pointC));
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_Distance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // Distance is assigned the float narrowed from the Lua double in
                            // argument 2; no range check is made here.
                            self.Distance = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_Distance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // PushNumber widens the float back to double, and returning 1 hands
                            // that single value to the caller. A value set through set_Distance
                            // therefore reads back as its float approximation; for example, 0.1
                            // reads back as 0.10000000149011612.
                            lua.PushNumber(self.Distance);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "get_Normal",
                    function = (state) =>
                    {
                        try
                        {
                            // Vector results are not pushed. CheckVal returns a pointer to the
                            // value storage passed as argument 2, and Normal is copied into that
                            // memory, so the caller must supply Vector2-sized storage there and
                            // reads the result from it; the 0 return reflects an unchanged stack.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.Normal;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_NormalAB",
                    function = (state) =>
                    {
                        try
                        {
                            // NormalAB is delivered the same way as Normal, by writing into the
                            // caller's Vector2 storage at argument 2.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.NormalAB;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_NormalBC",
                    function = (state) =>
                    {
                        try
                        {
                            // NormalBC uses the same out-slot convention. None of the three
                            // normals has a set_ entry in this table, so Lua can read them but not
                            // assign them.
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.NormalBC;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_a",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // The assignment only happens once CheckObj has returned a
                            // PhysicalPoint for argument 2; if the lookup throws, a keeps its
                            // previous value.
                            self.a = api.CheckObj<Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_a",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // Object getters also write to a destination. SetObj stores the
                            // current a into the slot given as argument 2, and nothing is pushed,
                            // hence the 0 return.
                            api.SetObj(lua, 2, self.a);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_b",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // b follows the same rule as a: the field is overwritten only after
                            // argument 2 has been resolved to a PhysicalPoint.
                            self.b = api.CheckObj<Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_b",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // Like get_a, the result goes into the slot at argument 2, not onto
                            // the stack.
                            api.SetObj(lua, 2, self.b);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_c",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // c is the third point, the same member that receives pointC in
                            // create_0.
                            self.c = api.CheckObj<Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_c",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            api.SetObj(lua, 2, self.c);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_hardness",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // hardness is narrowed from Lua's double with no range check in this
                            // wrapper. A value beyond float range becomes infinity; for example,
                            // 1e40 is stored as float positive infinity.
                            self.hardness = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_hardness",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // The function returns 1 because exactly one number has been pushed.
                            lua.PushNumber(self.hardness);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_spring",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // spring is narrowed to float the same way as hardness, with the same
                            // overflow-to-infinity behavior for out-of-range values.
                            self.spring = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_spring",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            lua.PushNumber(self.spring);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_isBroken",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // ToBoolean follows Lua truthiness instead of checking the type: only
                            // nil and false give false. Passing 0 or a table therefore sets
                            // isBroken to true, while omitting the argument sets it to false.
                            self.isBroken = lua.ToBoolean(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_isBroken",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // PushBoolean yields a real Lua boolean, so a joint updated with
                            // set_isBroken(j, 0) reads back as true, not 0.
                            lua.PushBoolean(self.isBroken);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_breakLimit",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            // breakLimit is taken as a float narrowed from the Lua double, with no
                            // check here on its sign or range.
                            self.breakLimit = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_breakLimit",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.FuzzyAngleJoint>(lua, 1);
                            lua.PushNumber(self.breakLimit);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                default(LuaRegister),
            };
            // add metatable to lua engine
            metaObj = api.AddGenType(
                typeof(Physics.Constraints.FuzzyAngleJoint),
                metaName,
                funcs, 0);
            // "Global" refers to the variable name in Lua
            metaObj.SetGlobal(shortName);
            // free and __close both map to closeFunc, so an explicit free call and a to-be-closed
            // variable leaving scope take the same release path, while garbage collection goes
            // through gcFunc. The returned metatable is the same object the reserve closure will
            // reach through metaObject.
            return metaObj;
        }

        /// <summary>
        /// Registers MalleableDistanceJoint with a short table: apart from reserve, isType and the
        /// lifetime entries, it exposes only Update and one constructor, so none of the joint's
        /// fields or properties can be read or written through this metatable.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Physics_Constraints_MalleableDistanceJoint(string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            // define some forward declaration
            LuaApi.LuaMeta metaObj = null;
            // The capture works as in the FuzzyAngleJoint generator: the lambda reads metaObj when
            // reserve runs, after AddGenType has assigned it.
            Func<LuaApi.LuaMeta> metaObject = () => metaObj;
            var funcs = new []
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(metaObject)
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Physics.Constraints.MalleableDistanceJoint>()
                },
                new LuaRegister
                {
                    name = "Update",
                    function = (state) =>
                    {
                        try
                        {
                            // Argument 1 must resolve to a MalleableDistanceJoint, and Update is
                            // the only instance method this table exposes.
                            var self = api.CheckObj<Physics.Constraints.MalleableDistanceJoint>(lua, 1);
                            self.Update();
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create",
                    function = (state) =>
                    {
                        try
                        {
                            // Only one constructor is bound, so it uses the plain name create with
                            // no numbered variant, and it follows the same destination-slot
                            // convention as the other create functions.
                            var fieldMeta = api.CheckMeta(lua, 1, out var fieldLoc);
                            var system = api.CheckObj<Physics.PhysicsSystem>(lua, 2);
                            var pointA = api.CheckObj<Physics.PhysicalPoint>(lua, 3);
                            var pointB = api.CheckObj<Physics.PhysicalPoint>(lua, 4);
                            // distance and maxDeviation come from arguments 5 and 6 and are
                            // narrowed to float. A value such as 2.5 passes through exactly
                            // because it is representable as a float, while 0.1 does not.
                            var distance = (float)lua.CheckNumber(5);
                            var maxDeviation = (float)lua.CheckNumber(6);
                            // The joint is stored in the slot resolved from argument 1, so the
                            // function leaves nothing on the stack and returns 0.
                            fieldMeta.SetObj(
                                fieldLoc,
                                new Physics.Constraints.MalleableDistanceJoint(system, pointA, pointB, (float)distance, (float)maxDeviation));
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                default(LuaRegister),
            };
            // add metatable to lua engine
            metaObj = api.AddGenType(
                typeof(Physics.Constraints.MalleableDistanceJoint),
                metaName,
                funcs, 0);
            // "Global" refers to the variable name in Lua
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers StretchableJoint, the largest table of the three: instance methods, two
        /// constructors, read-only properties, read-write fields, and two static values that are
        /// read without an instance.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Physics_Constraints_StretchableJoint(string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            // define some forward declaration
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaObject = () => metaObj;
            var funcs = new []
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(metaObject)
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Physics.Constraints.StretchableJoint>()
                },
                new LuaRegister
                {
                    name = "ComputeDistance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // ComputeDistance and Reset read only the joint at argument 1, and
                            // both return 0, so nothing they compute is handed back to Lua
                            // directly.
                            self.ComputeDistance();
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "Reset",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            self.Reset();
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "Update",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // Update is bound with the same single-argument shape as in the other
                            // two joint types.
                            self.Update();
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "DrawDebug",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // offset and batch are read from positions 2 and 3, as in
                            // FuzzyAngleJoint's DrawDebug, so both joint types are drawn with the
                            // same Lua call shape.
                            var offset = (float)lua.CheckNumber(2);
                            var batch = api.CheckObj<Graphics.PixelBatch>(lua, 3);
                            self.DrawDebug((float)offset, batch);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create",
                    function = (state) =>
                    {
                        try
                        {
                            // The system-only constructor is exposed as create; the fuller
                            // overload follows as create_0.
                            var fieldMeta = api.CheckMeta(lua, 1, out var fieldLoc);
                            var system = api.CheckObj<Physics.PhysicsSystem>(lua, 2);
                            fieldMeta.SetObj(
                                fieldLoc,
                                new Physics.Constraints.StretchableJoint(system));
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "create_0",
                    function = (state) =>
                    {
                        try
                        {
                            var fieldMeta = api.CheckMeta(lua, 1, out var fieldLoc);
                            var system = api.CheckObj<Physics.PhysicsSystem>(lua, 2);
                            var pointA = api.CheckObj<Physics.PhysicalPoint>(lua, 3);
                            var pointB = api.CheckObj<Physics.PhysicalPoint>(lua, 4);
                            var distance = (float)lua.CheckNumber(5);
                            // The Lua integer is cast straight to CollisionMask, so any 64-bit
                            // value is accepted, including ones that match no declared member;
                            // this wrapper performs no validation.
                            var mask = (Physics.Bodies.CollisionMask)lua.CheckInteger(6);
                            // The joint is built from the system, both points, the float-narrowed
                            // distance and the cast mask, then stored in the slot from argument 1.
                            fieldMeta.SetObj(
                                fieldLoc,
                                new Physics.Constraints.StretchableJoint(system, pointA, pointB, (float)distance, mask));
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_IsBreakable",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // IsBreakable has only a getter in this table, so Lua can observe it
                            // but cannot set it directly.
                            lua.PushBoolean(self.IsBreakable);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "get_Normal",
                    function = (state) =>
                    {
                        try
                        {
                            // Normal is written into the Vector2 storage at argument 2, the same
                            // out-slot convention as FuzzyAngleJoint's normals.
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.Normal;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_CurrentOffset",
                    function = (state) =>
                    {
                        try
                        {
                            // CurrentOffset uses the same pointer write: the caller's Vector2 is
                            // overwritten in place, and the 0 return means no stack value.
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.CurrentOffset;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_CurrentDistance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // CurrentDistance is read-only here. It is a separate member from the
                            // lower-case distance field further down, which does have a setter.
                            lua.PushNumber(self.CurrentDistance);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_a",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // a and b replace the joint's endpoints; as with the other setters, a
                            // field changes only after argument 2 has been resolved.
                            self.a = api.CheckObj<Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_a",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // Endpoint getters write into the slot at argument 2 rather than
                            // pushing, so both return 0.
                            api.SetObj(lua, 2, self.a);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_b",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            self.b = api.CheckObj<Physics.PhysicalPoint>(lua, 2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_b",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            api.SetObj(lua, 2, self.b);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "set_springCoef",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // springCoef is narrowed to float; a Lua value outside float range,
                            // such as 1e40, arrives as float infinity.
                            self.springCoef = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_springCoef",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            lua.PushNumber(self.springCoef);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_unbreakableUntil",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // Unlike the other numeric setters, unbreakableUntil receives the Lua
                            // double without a float cast, so it is not narrowed on the way in.
                            self.unbreakableUntil = lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_unbreakableUntil",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // The getter pushes the same member back without any narrowing step,
                            // so a value written through set_unbreakableUntil reads back as it was
                            // written, with no float rounding.
                            lua.PushNumber(self.unbreakableUntil);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_isBroken",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // isBroken uses Lua truthiness here as well: 0 counts as true, and
                            // only nil, false or a missing argument give false.
                            self.isBroken = lua.ToBoolean(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_isBroken",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            lua.PushBoolean(self.isBroken);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_stressFrames",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // stressFrames takes a Lua 64-bit integer narrowed to int, and
                            // CheckInteger is given non-integral numbers such as 1.5 as well. A
                            // value that does not fit, such as 4294967301 (2^32 + 5), arrives as 5
                            // in an unchecked context.
                            self.stressFrames = (int)lua.CheckInteger(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_stressFrames",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // PushInteger widens the int back to a Lua integer, so the value read
                            // back is whatever survived the narrowing in set_stressFrames.
                            lua.PushInteger(self.stressFrames);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_computeForce",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // computeForce is set by truthiness, so any argument except nil or
                            // false turns it on.
                            self.computeForce = lua.ToBoolean(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_computeForce",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            lua.PushBoolean(self.computeForce);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_distance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // distance is the writable float member, distinct from the read-only
                            // CurrentDistance exposed above.
                            self.distance = (float)lua.CheckNumber(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_distance",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            lua.PushNumber(self.distance);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "set_mask",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // Setting mask goes through the same unvalidated enum cast as
                            // create_0.
                            self.mask = (Physics.Bodies.CollisionMask)lua.CheckInteger(2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister
                {
                    name = "get_mask",
                    function = (state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<Physics.Constraints.StretchableJoint>(lua, 1);
                            // The enum is widened to long for Lua, so a mask set within the enum's
                            // underlying range reads back as the same integer, whether or not it
                            // names a declared member.
                            lua.PushInteger((long)self.mask);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "get_maxBreakDistance",
                    function = (state) =>
                    {
                        try
                        {
                            // maxBreakDistance is a static member of StretchableJoint, so this
                            // getter reads no arguments and needs no joint instance.
                            lua.PushNumber(Physics.Constraints.StretchableJoint.maxBreakDistance);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "get_maxBreakDistanceThroughCollision",
                    function = (state) =>
                    {
                        try
                        {
                            // This getter is also static and reads no arguments. Neither static
                            // value has a set_ entry, so Lua can read them but not change them.
                            lua.PushNumber(Physics.Constraints.StretchableJoint.maxBreakDistanceThroughCollision);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    }
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                default(LuaRegister),
            };
            // add metatable to lua engine
            metaObj = api.AddGenType(
                typeof(Physics.Constraints.StretchableJoint),
                metaName,
                funcs, 0);
            // "Global" refers to the variable name in Lua
            metaObj.SetGlobal(shortName);
            // The caller receives the same metatable that scripts reach through the global
            // shortName.
            return metaObj;
        }
    }
}
