/*
 * Exposes four gameplay object types (Turbine, UpgradeContainerSystem, UpgradeContainer and Water)
 * to Lua scripts by building one method table per type and registering it through the shared api
 * and lua members of this partial class. Each Generate_ method fills a KeraLua.LuaRegister array
 * with named lambdas. Each lambda reads the receiver from stack slot 1 and the arguments from the
 * slots after it, then calls the C# member of the same name. Object and struct results are written
 * into a caller-supplied slot through api.SetObj or a CheckVal pointer, while booleans are pushed
 * as real Lua return values. Every lambda sends exceptions to HandleError. After the table is
 * built, AddGenType registers it and SetGlobal publishes it under the short name, and the meta
 * object is captured so the reserve helper can reach it later.
 */
namespace MonsterGenerated.Lua
{
    internal unsafe partial class Bindings
    {
        /// <summary>
        /// Builds the Lua method table for Turbine, registers it under metaName, publishes it
        /// globally as shortName, and returns the resulting meta object. The same meta object is
        /// also returned later by the captured typeGetter.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Turbine(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null and is assigned only after AddGenType returns, so anything that needs
            // the finished meta must read it later through typeGetter rather than take this value
            // now.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current value. So the reserve function,
            // which is created before registration, sees the meta object assigned at the end of
            // this method. Passing metaObj directly here would hand CreateReserve a null.
            System.Func<Monster.Engine.LuaApi.LuaMeta> typeGetter = () => metaObj;
            // Each entry pairs a Lua-visible name with a native function. The closing entry with a
            // null name and null function marks the end of the list, as Lua register arrays
            // require, so new entries must go above it.
            var metaTable = new KeraLua.LuaRegister[] {
                new() { name = "reserve", function = CreateReserve(typeGetter) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Turbine>() },
                new() { name = "CreateParentObjectSystem", function = (System.IntPtr state) => {
                    // Calling convention for the bound methods: slot 1 holds the receiver and the
                    // following slots hold the parameters in C# order. When the method returns an
                    // object, the slot after the last parameter receives it.
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // CheckInteger yields a 64-bit Lua integer, and the cast to uint wraps in
                        // the default unchecked context. For example, -1 becomes 4294967295 and
                        // 4294967296 becomes 0.
                        uint id = (uint)(lua.CheckInteger(3));
                        Monster.Scene.ObjectSystem __ret_val__ = self.CreateParentObjectSystem(parent, id);
                        // The returned ObjectSystem is not pushed. It is stored through api.SetObj
                        // into slot 4, so the Lua caller must place a destination there, and the
                        // function still reports zero results.
                        api.SetObj(lua, 4, __ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    // Zero tells Lua that nothing was pushed. The caught-exception path reaches
                    // the same return, so a failure handled by HandleError also yields no values.
                    return 0;
                }},
                new() { name = "Initialize", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // CheckVal returns a pointer into the value held at slot 3, and
                        // dereferencing it copies the Vector2 into a local. Changes that
                        // Initialize makes to its parameter therefore never reach the Lua-side
                        // value.
                        Microsoft.Xna.Framework.Vector2 centerA = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        Microsoft.Xna.Framework.Vector2 centerB = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        Microsoft.Xna.Framework.Vector2 axis = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                        // ToBoolean uses Lua truthiness rather than checking the type. Nil, false
                        // or a missing argument give false, and every other value, including the
                        // number 0, gives true.
                        System.Boolean clockwise = lua.ToBoolean(6);
                        Monster.Gameplay.Objects.Turbine __ret_val__ = self.Initialize(system, centerA, centerB, axis, clockwise);
                        // Initialize returns a Turbine, which is written into slot 7, the slot
                        // just past the five parameters.
                        api.SetObj(lua, 7, __ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "InitializeForLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Takes only the parent GameSystem from slot 2 and produces no result, so
                        // nothing is written back and the stack is left unchanged.
                        self.InitializeForLoad(parent);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "OnChamberDeactivate", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        // Receives only the receiver in slot 1. Any further arguments the Lua
                        // caller supplies are ignored.
                        self.OnChamberDeactivate();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "OnChamberActivate", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        // Mirrors the deactivate binding: receiver only, no arguments and no
                        // result.
                        self.OnChamberActivate();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Update", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        // Per-frame logic takes no arguments here, so a script calling it passes
                        // just the Turbine.
                        self.Update();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Draw", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        Monster.Graphics.BatchManager batches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // The BatchManager in slot 2 is passed straight through. Draw and
                        // DrawForeground share this exact shape and differ only in which Turbine
                        // method they reach.
                        self.Draw(batches);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "DrawForeground", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        Monster.Graphics.BatchManager batches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // The same argument layout as Draw, bound to the foreground drawing pass.
                        self.DrawForeground(batches);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "create", function = (System.IntPtr state) => {
                    try {
                        System.Int32 tindex;
                        // Slot 1 must hold the registered meta. CheckMeta returns it together with
                        // an index through tindex, and a Turbine built with the parameterless
                        // constructor is stored at that index. Nothing is pushed, so Lua reads the
                        // new object from that slot.
                        api.CheckMeta(lua, 1, out tindex).SetObj(tindex, new Monster.Gameplay.Objects.Turbine());
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_CircuitNode", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Turbine self = api.CheckObj<Monster.Gameplay.Objects.Turbine>(lua, 1);
                        // Property getters follow the get_ naming. The CircuitNode object goes
                        // into slot 2 through SetObj instead of being pushed, so the caller
                        // supplies that slot.
                        api.SetObj(lua, 2, self.CircuitNode);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                new() { name = null, function = null },
            };
            // Registration happens only after the whole table exists. Assigning the result to
            // metaObj is what makes typeGetter return a non-null value from then on.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Turbine), metaName, metaTable, 0);
            // The type becomes reachable from scripts under shortName only after registration, so
            // the global never refers to an unregistered meta.
            metaObj.SetGlobal(shortName);
            // The caller receives the same object that reserve will later obtain through
            // typeGetter.
            return metaObj;
        }
        /// <summary>
        /// Builds and registers the Lua table for UpgradeContainerSystem. It follows the same
        /// capture, table, register and publish sequence as the Turbine binding, and only the
        /// member entries differ.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_UpgradeContainerSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Like the Turbine binding, this stays null until AddGenType returns. The lambda below
            // reads it lazily for that reason.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Deferred access lets CreateReserve be built before the meta object exists.
            System.Func<Monster.Engine.LuaApi.LuaMeta> typeGetter = () => metaObj;
            // Aside from the shared reserve, isType, close and gc entries, this table exposes Add,
            // the load hooks, Update, DrawBackground1 and create.
            var metaTable = new KeraLua.LuaRegister[] {
                new() { name = "reserve", function = CreateReserve(typeGetter) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.UpgradeContainerSystem>() },
                new() { name = "Add", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainerSystem self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainerSystem>(lua, 1);
                        Monster.Gameplay.Objects.UpgradeContainer c = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 2);
                        // Slot 2 must hold an UpgradeContainer, which is handed to the system's
                        // Add. Nothing is returned to Lua.
                        self.Add(c);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "InitializeForLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainerSystem self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainerSystem>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Receives the parent GameSystem from slot 2, matching the
                        // InitializeForLoad shape of the other three types here.
                        self.InitializeForLoad(parent);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "PostLevelLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainerSystem self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainerSystem>(lua, 1);
                        // Takes no arguments beyond the receiver and reports no result.
                        self.PostLevelLoad();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Update", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainerSystem self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainerSystem>(lua, 1);
                        // A per-frame call with the receiver as the only argument.
                        self.Update();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "DrawBackground1", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainerSystem self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainerSystem>(lua, 1);
                        Monster.Graphics.BatchManager batches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // The only draw entry for this type, and it takes the BatchManager in slot
                        // 2.
                        self.DrawBackground1(batches);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "create", function = (System.IntPtr state) => {
                    try {
                        System.Int32 tindex;
                        // The same construction pattern as the Turbine binding: an
                        // UpgradeContainerSystem built with the parameterless constructor is
                        // stored at the index CheckMeta reports through tindex.
                        api.CheckMeta(lua, 1, out tindex).SetObj(tindex, new Monster.Gameplay.Objects.UpgradeContainerSystem());
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                new() { name = null, function = null },
            };
            // Registers the finished table against the UpgradeContainerSystem type, passing 0 as
            // the final argument like the other bindings, and fills the captured variable.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.UpgradeContainerSystem), metaName, metaTable, 0);
            // Publishes the registered meta globally under shortName.
            metaObj.SetGlobal(shortName);
            // Hands back the registered meta, which typeGetter now also returns.
            return metaObj;
        }
        /// <summary>
        /// Builds and registers the Lua table for UpgradeContainer. This is the largest table here,
        /// adding interaction and damage hooks and several boolean getters.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_UpgradeContainer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Null until registration completes, and read afterwards only through typeGetter.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Captures the variable so that reserve resolves the meta object only when it is
            // called.
            System.Func<Monster.Engine.LuaApi.LuaMeta> typeGetter = () => metaObj;
            // Entries prefixed with _Interactive_ and _Hurtable_ are bound by those exact names,
            // so scripts must call them with the prefixes.
            var metaTable = new KeraLua.LuaRegister[] {
                new() { name = "reserve", function = CreateReserve(typeGetter) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.UpgradeContainer>() },
                new() { name = "CreateParentObjectSystem", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // The id wraps into uint exactly as in the Turbine binding, so a negative
                        // Lua integer becomes a large unsigned value.
                        uint id = (uint)(lua.CheckInteger(3));
                        // The same layout as the Turbine binding: parent in slot 2, id in slot 3,
                        // and the created ObjectSystem written into slot 4.
                        Monster.Scene.ObjectSystem __ret_val__ = self.CreateParentObjectSystem(parent, id);
                        api.SetObj(lua, 4, __ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "InitializeForLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Loading takes only the parent GameSystem from slot 2.
                        self.InitializeForLoad(parent);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Initialize", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // globalId is truncated to uint the same way. For example, 4294967297
                        // arrives as 1.
                        uint globalId = (uint)(lua.CheckInteger(3));
                        Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                        // Casting an integer to an enum accepts any value, including ones that
                        // name no member of SkillUpgradeType, so the range is not checked here.
                        Monster.Gameplay.Objects.SkillUpgradeType upgrade = (Monster.Gameplay.Objects.SkillUpgradeType)(lua.CheckInteger(5));
                        // placed follows Lua truthiness, so omitting it yields false instead of
                        // raising an error.
                        System.Boolean placed = lua.ToBoolean(6);
                        // A second Vector2 copied by value from slot 7. Position comes from slot 4
                        // and exposed from slot 7, with the enum and boolean between them.
                        Microsoft.Xna.Framework.Vector2 exposed = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 7);
                        // CheckString requires a string (or a number convertible to one) in slot 8
                        // and converts it to a .NET string.
                        System.String resource = lua.CheckString(8);
                        Monster.Gameplay.Objects.UpgradeContainer __ret_val__ = self.Initialize(system, globalId, position, upgrade, placed, exposed, resource);
                        // The result is written into slot 9, the slot just past the seven
                        // parameters.
                        api.SetObj(lua, 9, __ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Explode", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                        // The Vector2 from slot 2 is copied before the call, so the Lua value is
                        // not affected by anything Explode does.
                        self.Explode(position);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "SpawnBreak", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Unlike the object-returning bindings, this boolean is pushed onto the
                        // stack as a true Lua return value.
                        System.Boolean __ret_val__ = self.SpawnBreak();
                        lua.PushBoolean(__ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    // Returning 1 tells Lua that one pushed value, the boolean, is the function's
                    // result.
                    return 1;
                }},
                new() { name = "PostLevelLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Takes no arguments beyond the receiver.
                        self.PostLevelLoad();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Update", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // A per-frame call with the receiver only.
                        self.Update();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Draw", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Graphics.BatchManager batches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // Takes the BatchManager from slot 2.
                        self.Draw(batches);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "_Interactive_OnStartInteraction", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Gameplay.Objects.MonsterNode interactor = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                        Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                        // Slot 2 holds the interacting MonsterNode and slot 3 the physics Body,
                        // and both are passed through in that order.
                        self._Interactive_OnStartInteraction(interactor, body);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "_Hurtable_ForceVulnerability", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Takes only the receiver and returns nothing.
                        self._Hurtable_ForceVulnerability();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "_Interactive_OnStopInteraction", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Gameplay.Objects.MonsterNode interactor = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                        Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                        // The argument layout is identical to the start-interaction binding, so
                        // scripts can pass the same interactor and body pair to both.
                        self._Interactive_OnStopInteraction(interactor, body);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "_Hurtable_Hurt", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // The HurtType comes from an integer and is cast without a range check,
                        // the same as the upgrade type.
                        Monster.Engine.HurtType type = (Monster.Engine.HurtType)(lua.CheckInteger(2));
                        Monster.Engine.GameObject source = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
                        // CheckNumber yields a double, and the cast to float rounds it. For
                        // example, 0.1 becomes the nearest float, about 0.100000001.
                        System.Single damage = (System.Single)(lua.CheckNumber(4));
                        Microsoft.Xna.Framework.Vector2 normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                        Microsoft.Xna.Framework.Vector2 contactPoint = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
                        Monster.Physics.Bodies.Body self_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
                        // Six arguments arrive in slots 2 through 7 in exactly this order. normal
                        // is in slot 5 and contactPoint in slot 6, so swapping them in Lua swaps
                        // them here.
                        self._Hurtable_Hurt(type,source,damage,normal,contactPoint,self_body);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "_Hurtable_AbsorbsDamage", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        Monster.Engine.HurtType type = (Monster.Engine.HurtType)(lua.CheckInteger(2));
                        Monster.Physics.Bodies.Body self_body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                        // Takes the HurtType from slot 2 and the Body from slot 3, and the boolean
                        // answer is pushed as the return value.
                        System.Boolean __ret_val__ = self._Hurtable_AbsorbsDamage(type,self_body);
                        lua.PushBoolean(__ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    // One result is reported for the pushed boolean.
                    return 1;
                }},
                new() { name = "create", function = (System.IntPtr state) => {
                    try {
                        System.Int32 tindex;
                        // Constructs an UpgradeContainer with the parameterless constructor and
                        // stores it at the index CheckMeta reports.
                        api.CheckMeta(lua, 1, out tindex).SetObj(tindex, new Monster.Gameplay.Objects.UpgradeContainer());
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_CircuitNode", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // The object-valued getter writes into slot 2 rather than pushing, like
                        // the other CircuitNode getters.
                        api.SetObj(lua, 2, self.CircuitNode);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_IsOptional", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Boolean getters push their value and report one result, so Lua receives
                        // them directly, unlike object getters.
                        lua.PushBoolean(self.IsOptional);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__Interactive_DisablesCloak", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // The same push-and-return-one shape, reading the
                        // _Interactive_DisablesCloak property.
                        lua.PushBoolean(self._Interactive_DisablesCloak);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__Interactive_CanInteractWithCobweb", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Pushes the _Interactive_CanInteractWithCobweb property as the single
                        // result.
                        lua.PushBoolean(self._Interactive_CanInteractWithCobweb);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__Interactive_CanInteract", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Pushes the _Interactive_CanInteract property as the single result.
                        lua.PushBoolean(self._Interactive_CanInteract);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__Hurtable_IsDead", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Pushes the _Hurtable_IsDead property as the single result.
                        lua.PushBoolean(self._Hurtable_IsDead);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__Hurtable_IsStunned", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.UpgradeContainer self = api.CheckObj<Monster.Gameplay.Objects.UpgradeContainer>(lua, 1);
                        // Pushes the _Hurtable_IsStunned property, the last of the boolean
                        // getters.
                        lua.PushBoolean(self._Hurtable_IsStunned);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                new() { name = null, function = null },
            };
            // Registers the UpgradeContainer table and assigns the captured variable, so
            // typeGetter now returns the meta object.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.UpgradeContainer), metaName, metaTable, 0);
            // Publishes the meta globally under shortName after registration.
            metaObj.SetGlobal(shortName);
            // Returns the registered meta to the caller.
            return metaObj;
        }
        /// <summary>
        /// Builds and registers the Lua table for Water, including struct-valued getters and a
        /// Color setter that copy through raw pointers.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Water(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Remains null until AddGenType returns, and reserve reads it through typeGetter.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The deferred lookup lets reserve be built before registration.
            System.Func<Monster.Engine.LuaApi.LuaMeta> typeGetter = () => metaObj;
            var metaTable = new KeraLua.LuaRegister[] {
                new() { name = "reserve", function = CreateReserve(typeGetter) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Water>() },
                new() { name = "InitializeForLoad", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Takes the parent GameSystem from slot 2.
                        self.InitializeForLoad(parent);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Initialize", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        // The five float parameters in slots 4 to 7 and slot 9 are each narrowed
                        // from a double, so values beyond float range become infinity.
                        System.Single velocity = (System.Single)(lua.CheckNumber(4));
                        System.Single baseHeight = (System.Single)(lua.CheckNumber(5));
                        System.Single halfWidth = (System.Single)(lua.CheckNumber(6));
                        System.Single halfHeight = (System.Single)(lua.CheckNumber(7));
                        // decayTo sits between the float parameters in slot 8, so a missing or nil
                        // value there reads as false while the floats around it still require
                        // numbers.
                        System.Boolean decayTo = lua.ToBoolean(8);
                        System.Single decayAmount = (System.Single)(lua.CheckNumber(9));
                        // Eight parameters occupy slots 2 through 9 in C# order, with decayAmount
                        // last in slot 9.
                        Monster.Gameplay.Objects.Water __ret_val__ = self.Initialize(parent, position, velocity, baseHeight, halfWidth, halfHeight, decayTo, decayAmount);
                        // The returned Water goes into slot 10, the slot just past the parameters.
                        api.SetObj(lua, 10, __ret_val__);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "PrecomputeSwells", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // Takes only the receiver and produces no result.
                        self.PrecomputeSwells();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Update", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // A per-frame call with the receiver only.
                        self.Update();
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "Draw", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        Monster.Graphics.BatchManager batches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // Takes the BatchManager from slot 2.
                        self.Draw(batches);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "create", function = (System.IntPtr state) => {
                    try {
                        System.Int32 tindex;
                        // Constructs a Water with the parameterless constructor and stores it at
                        // the index CheckMeta reports.
                        api.CheckMeta(lua, 1, out tindex).SetObj(tindex, new Monster.Gameplay.Objects.Water());
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "set_Color", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // The Color is copied out of the value at slot 2 through the CheckVal
                        // pointer before it is assigned to the property.
                        Microsoft.Xna.Framework.Color val = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);
                        self.Color = val;
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_Color", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // The property value is written into the memory behind slot 2's pointer.
                        // The Lua caller must pass an existing Color there, and that value is
                        // overwritten in place.
                        Microsoft.Xna.Framework.Color val = self.Color;
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = val;
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_IsHotSpring", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        lua.PushBoolean(self.IsHotSpring);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 1;
                }},
                new() { name = "get__HasBody_OwnBody", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // The body object is stored into slot 2 through SetObj, the same way as
                        // the other object getters.
                        var val_obj = self._HasBody_OwnBody;
                        api.SetObj(lua, 2, val_obj);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_AABB", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // AABB is copied into the value held at slot 2 in the same in-place way as
                        // Color, so the caller must supply an AABB-shaped value there.
                        Monster.Engine.AABB val = self.AABB;
                        *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = val;
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "get_CircuitNode", function = (System.IntPtr state) => {
                    try {
                        Monster.Gameplay.Objects.Water self = api.CheckObj<Monster.Gameplay.Objects.Water>(lua, 1);
                        // CircuitNode goes into slot 2 through SetObj.
                        api.SetObj(lua, 2, self.CircuitNode);
                    }
                    catch (System.Exception e) { HandleError(e); }
                    return 0;
                }},
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                new() { name = null, function = null },
            };
            // Registers the Water table after every entry is in place, and the assignment lets
            // typeGetter return the meta object.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Water), metaName, metaTable, 0);
            // Publishes the registered meta globally under shortName.
            metaObj.SetGlobal(shortName);
            // Returns the meta that was just registered.
            return metaObj;
        }
    }
}
