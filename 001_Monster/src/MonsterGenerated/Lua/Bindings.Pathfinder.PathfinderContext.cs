/*
 * Registers Lua metatables for several engine types so scripts can construct them, read and write
 * their fields, and call their methods. Each Generate_ method fills a LuaRegister table of
 * callbacks, passes it to api.AddGenType under metaName, and also publishes the resulting
 * metatable as the global shortName. Every instance callback takes its receiver from Lua stack
 * slot 1 through api.CheckObj, reads any further arguments from later slots, and passes exceptions
 * to HandleError. Results reach Lua in one of two ways: a primitive is pushed and the callback
 * returns 1, or the value is written into a destination the caller placed at slot 2 and the
 * callback returns 0.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;
using static Monster.Scene.Pathfinder;
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the PathfinderContext metatable, which exposes the NewComputation and Done calls,
        /// a constructor, read access to IsDone, Current, Colliding, queueMode and weights, and
        /// read/write access to neighborQueryMode.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Pathfinder_PathfinderContext(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            // Stays null while the table is built and is assigned only when AddGenType returns, so
            // nothing in the table may read it directly during construction.
            LuaApi.LuaMeta? metaObj = null;
            // CreateReserve receives this closure rather than metaObj itself because metaObj is
            // still null here; capturing the variable delays the lookup until a script calls
            // reserve, by which time it holds the finished metatable.
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            // reserve and isType lead every instance table in this class, and each table ends with
            // an empty LuaRegister, which terminates the array in the same way Lua's registration
            // lists end with a null name.
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<PathfinderContext>() },
            new LuaRegister { name = "NewComputation", function = delegate(IntPtr state) 
                {
                // NewComputation and Done give nothing back to Lua, so both callbacks report zero
                // results; an exception from the slot-1 lookup or from the call itself goes to
                // HandleError.
                try { api.CheckObj<PathfinderContext>(lua, 1).NewComputation(); }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "Done", function = delegate(IntPtr state) 
                {
                try { api.CheckObj<PathfinderContext>(lua, 1).Done(); }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "create", function = delegate(IntPtr state) 
                {
                try { 
                    // CheckMeta reads the metatable at slot 1 and reports a target position in
                    // pos, and the new instance is stored there through meta.SetObj instead of
                    // being pushed, which is why create returns 0.
                    var meta = api.CheckMeta(lua, 1, out var pos); 
                    var pathfinder = api.CheckObj<Pathfinder>(lua, 2);
                    // The Lua integer is narrowed to byte before the enum cast, so only its low
                    // eight bits count: 3 stays 3, and 259 also becomes 3. get_queueMode undoes
                    // this by pushing the byte value.
                    var queueMode = (PathfinderQueueMode)(byte)lua.CheckInteger(3);
                    meta.SetObj(pos, new PathfinderContext(pathfinder, queueMode));
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_IsDone", function = delegate(IntPtr state) 
                { try
                {
                    // IsDone is pushed as a Lua boolean, which is the single result counted by the
                    // return below.
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    lua.PushBoolean(obj.IsDone);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "get_Current", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    // Current is not pushed; SetObj writes it into the object the caller placed at
                    // slot 2, so a script passes a holder and reads it afterward, and the callback
                    // returns no results.
                    api.SetObj(lua, 2, obj.Current);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_Colliding", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    // Colliding follows the same destination-slot pattern as get_Current: the
                    // caller supplies the holder at slot 2.
                    api.SetObj(lua, 2, obj.Colliding);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_queueMode", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    // Going through byte keeps the pushed integer in the range create accepts, so
                    // a value read here can be passed straight back to create.
                    lua.PushInteger((byte)obj.queueMode);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "set_neighborQueryMode", function = delegate(IntPtr state) 
                { try
                { api.CheckObj<PathfinderContext>(lua, 1).neighborQueryMode = (int)lua.CheckInteger(2); }
                catch (Exception ex) { HandleError(ex); }
                // The setter above assigns neighborQueryMode with a plain (int) cast of the Lua
                // integer and no range check, so the script is responsible for passing a
                // meaningful mode value.
                return 0; } },
            new LuaRegister { name = "get_neighborQueryMode", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    // The int is pushed as a Lua integer, which gives one result.
                    lua.PushInteger(obj.neighborQueryMode);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "get_weights", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PathfinderContext>(lua, 1);
                    // weights is handed back through the caller's slot-2 holder rather than
                    // pushed, the same way Current and Colliding are.
                    api.SetObj(lua, 2, obj.weights);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },

            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            // The trailing __close, __gc and free entries are shared by every type: free and
            // __close both use closeFunc, so an explicit free does the same work as leaving a
            // to-be-closed scope, while collection uses gcFunc. From this assignment on,
            // funcSelfMeta returns a non-null metatable.
            metaObj = api.AddGenType(typeof(PathfinderContext), metaName, metaTable, 0);
            // The global named shortName is how scripts reach create and isType without holding
            // the metatable themselves.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// OnNeighborsRequest receives only the shared entries (reserve, isType and the lifecycle
        /// hooks), so scripts can hold and type-check such values but get no callable member from
        /// this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Pathfinder_OnNeighborsRequest(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<OnNeighborsRequest>() },
            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            metaObj = api.AddGenType(typeof(OnNeighborsRequest), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Builds the CollisionBucket.Edge metatable with CompareTo, Equals and field accessors.
        /// The method is unsafe because Vector2 fields move through raw pointers into value storage
        /// that the Lua side holds.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Physics_CollisionBucket_Edge(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<CollisionBucket.Edge>() },
            new LuaRegister { name = "CompareTo", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    CollisionBucket.Edge o;
                    o = api.CheckObj<CollisionBucket.Edge>(lua, 2);
                    // The int from CompareTo is pushed unchanged as a Lua integer, so the script
                    // sees exactly the value the .NET comparison produced.
                    var retVal = obj.CompareTo(o);
                    lua.PushInteger(retVal);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "Equals", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    CollisionBucket.Edge obj2;
                    obj2 = api.CheckObj<CollisionBucket.Edge>(lua, 2);
                    // Both operands are fetched with CheckObj, so a non-Edge value at slot 2
                    // raises an error through HandleError instead of simply comparing unequal.
                    var retVal = obj.Equals(obj2);
                    lua.PushBoolean(retVal);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "set_sortKey", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    // CheckNumber yields a double and the float cast drops precision, so storing
                    // 0.1 and reading it back through get_sortKey gives about 0.100000001.
                    obj.sortKey = (float)lua.CheckNumber(2);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_sortKey", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    lua.PushNumber(obj.sortKey);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "set_leftSidePosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    // CheckVal returns the address of the value stored at slot 2, and the Vector2
                    // is copied out by dereference, so that slot must hold data laid out as a
                    // Vector2.
                    var ptr = api.CheckVal(lua, 2);
                    obj.leftSidePosition = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_leftSidePosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    // For getters the direction reverses: the caller supplies Vector2 storage at
                    // slot 2 and the field is copied into it, so nothing is pushed and the
                    // callback returns 0.
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.leftSidePosition;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_rightSidePosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    // rightSidePosition is copied in from slot 2 in the same pointer-dereference
                    // way as leftSidePosition.
                    obj.rightSidePosition = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_rightSidePosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.rightSidePosition;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_normalizedPosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    // normalizedPosition is set by the same copy from the slot-2 pointer; no
                    // normalization is applied here.
                    obj.normalizedPosition = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_normalizedPosition", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.normalizedPosition;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_normal", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    // normal is copied as given, so its length and direction are whatever the
                    // script supplies.
                    obj.normal = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_normal", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.normal;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_isConvex", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    // ToBoolean follows Lua truthiness and does not check the type: only nil and
                    // false give false, so passing 0 sets isConvex to true.
                    obj.isConvex = lua.ToBoolean(2);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_isConvex", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<CollisionBucket.Edge>(lua, 1);
                    lua.PushBoolean(obj.isConvex);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },

            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            metaObj = api.AddGenType(typeof(CollisionBucket.Edge), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Builds the metatable for the PhysicsSystem.OnExplosion delegate, which exposes only
        /// Invoke, so scripts can run a delegate value they hold.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Physics_PhysicsSystem_OnExplosion(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<PhysicsSystem.OnExplosion>() },
            new LuaRegister { name = "Invoke", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PhysicsSystem.OnExplosion>(lua, 1);
                    Body body;
                    // The arguments occupy slots 2 to 6 in the delegate's parameter order: body,
                    // isShared, force magnitude, explosive center and center.
                    body = api.CheckObj<Body>(lua, 2);
                    // isShared uses Lua truthiness like isConvex, so a missing argument (nil) is
                    // read as false rather than rejected.
                    var isShared = lua.ToBoolean(3);
                    var ForceMagnitude = (float)lua.CheckNumber(4);
                    Vector2 ExplosiveCenter;
                    var ptr = api.CheckVal(lua, 5);
                    // Both Vector2 arguments are copied out of their slots through CheckVal
                    // pointers before the call, so later changes to the Lua values do not affect
                    // this invocation.
                    ExplosiveCenter = *(Vector2* )ptr;
                    Vector2 center;
                    var ptr2 = api.CheckVal(lua, 6);
                    center = *(Vector2* )ptr2;
                    // Invoke runs whatever method the delegate wraps, and its bool result is the
                    // single value returned to Lua.
                    var retVal = obj.Invoke(body, isShared, (float)ForceMagnitude, ExplosiveCenter, center);
                    lua.PushBoolean(retVal);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },

            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            metaObj = api.AddGenType(typeof(PhysicsSystem.OnExplosion), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Builds the CollisionPair metatable: a two-body constructor, read access to a and b, and
        /// read/write access to sqrDistance.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Physics_PhysicsSystem_CollisionPair(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<PhysicsSystem.CollisionPair>() },
            new LuaRegister { name = "create", function = delegate(IntPtr state) 
                {
                try { 
                    var meta = api.CheckMeta(lua, 1, out var pos); 
                    Body a;
                    a = api.CheckObj<Body>(lua, 2);
                    Body b;
                    b = api.CheckObj<Body>(lua, 3);
                    // a and b come from slots 2 and 3 in that order, so swapping them in the
                    // script swaps them in the pair.
                    meta.SetObj(pos, new PhysicsSystem.CollisionPair(a, b));
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_a", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PhysicsSystem.CollisionPair>(lua, 1);
                    // The bodies are returned through the caller's slot-2 holder, the same as the
                    // other object-valued getters here.
                    api.SetObj(lua, 2, obj.a);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_b", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PhysicsSystem.CollisionPair>(lua, 1);
                    api.SetObj(lua, 2, obj.b);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_sqrDistance", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PhysicsSystem.CollisionPair>(lua, 1);
                    // sqrDistance is stored as given after narrowing to float; nothing here ties
                    // it to the positions of a and b.
                    obj.sqrDistance = (float)lua.CheckNumber(2);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_sqrDistance", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<PhysicsSystem.CollisionPair>(lua, 1);
                    lua.PushNumber(obj.sqrDistance);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },

            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            metaObj = api.AddGenType(typeof(PhysicsSystem.CollisionPair), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Builds the StretchableJoint.MidPoint metatable with Equals, a three-argument constructor
        /// and accessors for position, normal and crossProduct.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Physics_Constraints_StretchableJoint_MidPoint(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            LuaApi.LuaMeta? metaObj = null;
            Func<LuaApi.LuaMeta?> funcSelfMeta = () => metaObj;
            LuaRegister[] metaTable = { new LuaRegister { name = "reserve", function = CreateReserve(funcSelfMeta)}, new LuaRegister { name = "isType", function = CreateIsType<StretchableJoint.MidPoint>() },
            new LuaRegister { name = "Equals", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    StretchableJoint.MidPoint obj2;
                    obj2 = api.CheckObj<StretchableJoint.MidPoint>(lua, 2);
                    var retVal = obj.Equals(obj2);
                    lua.PushBoolean(retVal);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },
            new LuaRegister { name = "create", function = delegate(IntPtr state) 
                {
                try { 
                    var meta = api.CheckMeta(lua, 1, out var pos); 
                    Vector2 position;
                    var ptr = api.CheckVal(lua, 2);
                    position = *(Vector2* )ptr;
                    Vector2 normal;
                    var ptr2 = api.CheckVal(lua, 3);
                    normal = *(Vector2* )ptr2;
                    var crossProduct = (float)lua.CheckNumber(4);
                    // position and normal are copied from their pointer slots before construction;
                    // the extra (float) on crossProduct does nothing because the value is already
                    // a float.
                    meta.SetObj(pos, new StretchableJoint.MidPoint(position, normal, (float)crossProduct));
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_position", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    // The setter copies a whole Vector2 from slot 2, so both components are
                    // replaced together.
                    obj.position = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_position", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.position;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_normal", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    obj.normal = *(Vector2* )ptr;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_normal", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    var ptr = api.CheckVal(lua, 2);
                    *(Vector2* )ptr = obj.normal;
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "set_crossProduct", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    // crossProduct is narrowed from double to float just as in create, so values
                    // set here and values passed to the constructor lose the same precision.
                    obj.crossProduct = (float)lua.CheckNumber(2);
                }
                catch (Exception ex) { HandleError(ex); }
                return 0; } },
            new LuaRegister { name = "get_crossProduct", function = delegate(IntPtr state) 
                { try
                {
                    var obj = api.CheckObj<StretchableJoint.MidPoint>(lua, 1);
                    lua.PushNumber(obj.crossProduct);
                }
                catch (Exception ex) { HandleError(ex); }
                return 1; } },

            new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc }, new LuaRegister()};
            metaObj = api.AddGenType(typeof(StretchableJoint.MidPoint), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Builds a table for Body.CollisionRoutines that exposes only the static
        /// ProcessWallCollision, with no receiver in slot 1 and no constructor.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Physics_Bodies_Body_CollisionRoutines(string metaName, string shortName,
            LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null)
        {
            
            // This table has no funcSelfMeta, reserve, isType or lifecycle entries, because it is
            // never instantiated, so metaObj is needed only for the return value.
            LuaApi.LuaMeta? metaObj = null;
            LuaRegister[] metaTable = {
            new LuaRegister { name = "ProcessWallCollision", function = delegate(IntPtr state)
            {
            // The arguments map to slots 1 to 4: the body, a list of StaticWallCollider, and two
            // lists of WallCollision, in that order. The bool result is pushed and counted as one
            // return.
            try { var retVal = Body.CollisionRoutines.ProcessWallCollision(api.CheckObj<Body>(lua, 1), api.CheckObj<System.Collections.Generic.List<Monster.Physics.StaticWallCollider>>(lua, 2), api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(lua, 3), api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(lua, 4)); lua.PushBoolean(retVal); } catch (Exception ex) { HandleError(ex); }
            return 1;
            } },
            new LuaRegister()};
            // The type is registered like the instance types so that the global named shortName
            // gives scripts access to the static call.
            metaObj = api.AddGenType(typeof(Body.CollisionRoutines), metaName, metaTable, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
