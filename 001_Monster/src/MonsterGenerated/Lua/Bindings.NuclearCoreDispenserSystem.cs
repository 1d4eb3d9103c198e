/*
 * Generated Lua bindings for five gameplay types: the nuclear core dispenser and nuclear generator
 * objects, their owning systems, and a particle type that exposes only two integer constants. Each
 * Generate_ method builds a table of named KeraLua callbacks, registers it with api.AddGenType
 * under metaName, publishes the result as a Lua global called shortName, and returns the metadata.
 * Every callback reads its arguments by fixed stack position, with the receiver at position 1. It
 * forwards them to the C# member of the same name and passes any exception to HandleError instead
 * of letting it leave the callback.
 */
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the Lua metadata for NuclearCoreDispenserSystem, which has load-time setup, a
        /// per-frame Update, three draw passes, and Add for registering a dispenser. Besides
        /// metaName and shortName, no other parameter is read in this body.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearCoreDispenserSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null because the metadata exists only after AddGenType runs, and that call
            // needs the finished functions array.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable itself, not its current null value. CreateReserve,
            // which is built before registration, therefore sees the metadata assigned later from
            // AddGenType.
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = () => metaObj;

            // Each entry pairs a Lua-visible name with a callback. The trailing entry with no name
            // ends the list, following the usual Lua convention of a null-named sentinel at the
            // end of a registration array.
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[] {
            new KeraLua.LuaRegister() {name = "reserve", function = CreateReserve(getMetaObj)},
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>() },
            new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            // CheckObj takes the object at stack index 1 as the receiver, so Lua callers pass the
            // instance explicitly, for example Type.InitializeForLoad(obj, owner) or
            // obj:InitializeForLoad(owner).
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // Nothing is pushed afterwards, so the callback returns 0 and Lua receives no values.
            self.InitializeForLoad(owner);
            }
            catch (Exception e) { HandleError(e); }
            // The result count is 0 whether or not an exception was caught, so the Lua side gets
            // no return value on either path.
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            // Update takes no arguments beyond the receiver.
            self.Update();
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            // The three draw callbacks have the same shape: receiver at index 1 and a BatchManager
            // at index 2, forwarded unchanged.
            self.DrawBackground1(batch);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawForeground1", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawForeground1(batch);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawAdditive", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawAdditive(batch);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenserSystem>(lua, 1);
            var dispenser = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 2);
            // Add takes the NuclearCoreDispenser from stack index 2 and hands it to the system.
            // What the system does with it is decided by the C# Add method.
            self.Add(dispenser);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            int outIdx;
            // CheckMeta reads the metadata at index 1 and reports through outIdx the slot where
            // the new instance is to be placed.
            var meta = api.CheckMeta(lua, 1, out outIdx);
            // A fresh instance is built with the parameterless constructor and stored through the
            // metadata at outIdx instead of being pushed. This is why create also returns 0.
            meta.SetObj(outIdx, new Monster.Gameplay.Objects.NuclearCoreDispenserSystem());
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
	            new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
	            new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
            };
            // Registration happens after the array is complete. The trailing 0 is the value this
            // method passes for the fourth AddGenType argument, unlike the particle binding at the
            // end.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCoreDispenserSystem), metaName, functions, 0);
            // Exposes the type to scripts under the short name as well as the full metaName.
            metaObj.SetGlobal(shortName);
            // Returned so the caller can keep or chain the metadata.
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua metadata for NuclearCoreDispenser. It exposes setup, update and draw
        /// calls, the two interaction hooks, read-only getters for three interaction flags, and a
        /// CircuitNode getter.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearCoreDispenser(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Same deferred lookup as in the system binding: CreateReserve will read metaObj only
            // after AddGenType has assigned it.
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = () => metaObj;

            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[] {
            new KeraLua.LuaRegister() {name = "reserve", function = CreateReserve(getMetaObj)},
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearCoreDispenser>() },
            new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // CheckInteger yields a 64-bit integer that is cast to uint. In the default unchecked
            // context a value such as -1 becomes 4294967295, and values above 32 bits keep only
            // their low 32 bits.
            uint type = (uint)lua.CheckInteger(3);
            var objr = self.CreateParentObjectSystem(owner, type);
            // The return value of CreateParentObjectSystem is not pushed. It is written through
            // api.SetObj into stack index 4, the position after the three inputs, so the caller
            // supplies that slot and the callback reports 0 results.
            api.SetObj(lua, 4, objr);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // CheckVal returns a pointer to the value stored at index 3. It is reinterpreted as a
            // Vector2 and dereferenced, which copies the two floats into the local before
            // Initialize runs.
            Microsoft.Xna.Framework.Vector2 pos = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
            var objr = self.Initialize(owner, pos);
            // The object returned by Initialize goes to index 4, the same output-slot convention
            // used for CreateParentObjectSystem.
            api.SetObj(lua, 4, objr);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            self.InitializeForLoad(owner);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "InitializeCore", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // InitializeCore is a separate entry point from Initialize and InitializeForLoad, and
            // the binding imposes no order among them. Any required call order comes from the C#
            // type.
            self.InitializeCore(owner);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            self.Update();
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            // Draw, DrawForeground and DrawAdditive each forward the BatchManager from index 2 and
            // return 0.
            self.Draw(batchManager);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawForeground", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawForeground(batchManager);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawAdditive", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawAdditive(batchManager);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "_Interactive_OnStartInteraction", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            // The interaction hooks take three arguments: the receiver, a MonsterNode owner at
            // index 2, and a physics Body at index 3.
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
            var with = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
            // The start and stop hooks are symmetric. Each forwards both arguments and returns
            // nothing to Lua.
            self._Interactive_OnStartInteraction(owner, with);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "_Interactive_OnStopInteraction", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            var owner = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
            var with = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
            self._Interactive_OnStopInteraction(owner, with);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            int outIdx;
            var meta = api.CheckMeta(lua, 1, out outIdx);
            meta.SetObj(outIdx, new Monster.Gameplay.Objects.NuclearCoreDispenser());
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "get__Interactive_DisablesCloak", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            // The flag value is pushed as a Lua boolean.
            lua.PushBoolean(self._Interactive_DisablesCloak);
            }
            catch (Exception e) { HandleError(e); }
            // Getters for plain values push their result and so report 1 result. This differs from
            // the object getter below, which writes to a slot.
            return 1; }) },
            new KeraLua.LuaRegister() { name = "get__Interactive_CanInteractWithCobweb", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            lua.PushBoolean(self._Interactive_CanInteractWithCobweb);
            }
            catch (Exception e) { HandleError(e); }
            return 1; }) },
            new KeraLua.LuaRegister() { name = "get__Interactive_CanInteract", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            lua.PushBoolean(self._Interactive_CanInteract);
            }
            catch (Exception e) { HandleError(e); }
            return 1; }) },
            new KeraLua.LuaRegister() { name = "get_CircuitNode", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearCoreDispenser>(lua, 1);
            // CircuitNode is an object, so it is stored through api.SetObj into index 2 instead of
            // being pushed. The Lua caller passes the receiver at 1 and the target slot at 2.
            api.SetObj(lua, 2, self.CircuitNode);
            }
            catch (Exception e) { HandleError(e); }
            // Returns 0 because the value was placed in the supplied slot, not on top of the
            // stack.
            return 0; }) },
	            new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
	            new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
            };
            // Registered with the same fourth argument, 0, as the other object bindings in this
            // file.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearCoreDispenser), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua metadata for NuclearGeneratorSystem. It matches the dispenser system but
        /// has only one draw pass, DrawBackground1.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearGeneratorSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = () => metaObj;

            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[] {
            new KeraLua.LuaRegister() {name = "reserve", function = CreateReserve(getMetaObj)},
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearGeneratorSystem>() },
            new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGeneratorSystem>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            self.InitializeForLoad(owner);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGeneratorSystem>(lua, 1);
            self.Update();
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGeneratorSystem>(lua, 1);
            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawBackground1(batch);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGeneratorSystem>(lua, 1);
            // The parameter keeps the name dispenser as written, but CheckObj demands a
            // NuclearGenerator at index 2, so a dispenser object would be rejected here.
            var dispenser = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 2);
            self.Add(dispenser);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            int outIdx;
            var meta = api.CheckMeta(lua, 1, out outIdx);
            meta.SetObj(outIdx, new Monster.Gameplay.Objects.NuclearGeneratorSystem());
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
	            new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
	            new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
            };
            // Registration and global publication follow the same order as the other bindings:
            // register first, then SetGlobal on the returned metadata.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearGeneratorSystem), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua metadata for NuclearGenerator. Its Initialize takes more inputs than the
        /// dispenser's, including a Chamber, a float limit and a boolean flag.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearGenerator(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = () => metaObj;

            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[] {
            new KeraLua.LuaRegister() {name = "reserve", function = CreateReserve(getMetaObj)},
            new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearGenerator>() },
            new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // Same long-to-uint narrowing as the dispenser's CreateParentObjectSystem.
            uint type = (uint)lua.CheckInteger(3);
            var objr = self.CreateParentObjectSystem(owner, type);
            api.SetObj(lua, 4, objr);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            // Arguments for Initialize are laid out as 1 receiver, 2 owner, 3 Chamber, 4 position,
            // 5 maxInjector and 6 hasAirlock, with the result written to 7.
            var chamberr = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
            // The position is copied out of the pointer from CheckVal, as in the dispenser
            // binding, but here it sits at index 4 because the Chamber occupies index 3.
            Microsoft.Xna.Framework.Vector2 pos = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4));
            // CheckNumber yields a double that is narrowed to float. For example 2.5 stays exact,
            // while 0.1 becomes the nearest float.
            var maxInjector = (float)lua.CheckNumber(5);
            // ToBoolean uses Lua truthiness and does not check the type: nil, false or a missing
            // argument give false, and any other value, including 0, gives true.
            var hasAirlock = lua.ToBoolean(6);
            var objr = self.Initialize(owner, chamberr, pos, (float)maxInjector, hasAirlock);
            // The generator returned by Initialize is written to index 7, the slot after the six
            // inputs, so scripts must reserve that position.
            api.SetObj(lua, 7, objr);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            var owner = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            self.InitializeForLoad(owner);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            self.Update();
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.Draw(batchManager);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            int outIdx;
            var meta = api.CheckMeta(lua, 1, out outIdx);
            meta.SetObj(outIdx, new Monster.Gameplay.Objects.NuclearGenerator());
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
            new KeraLua.LuaRegister() { name = "get_CircuitNode", function = new KeraLua.LuaFunction((IntPtr state) => { try {
            var self = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator>(lua, 1);
            // Writes CircuitNode into index 2 with the same slot convention as the dispenser
            // getter.
            api.SetObj(lua, 2, self.CircuitNode);
            }
            catch (Exception e) { HandleError(e); }
            return 0; }) },
	            new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
	            new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
            };
            // Registers NuclearGenerator with 0 as the fourth argument, like the other object
            // types.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearGenerator), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua metadata for ObstacleDestructionParticle, whose only members are the
        /// reserve entry and two constant getters. It has no create entry, so scripts cannot
        /// construct it through this table.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ObstacleDestructionParticle(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = () => metaObj;

            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[] {
            new KeraLua.LuaRegister() {name = "reserve", function = CreateReserve(getMetaObj)},
            new KeraLua.LuaRegister() { name = "get_RUBBLE", function = new KeraLua.LuaFunction((IntPtr state) => { try {
                        // Pushes the fixed integer 0 without reading any argument. Scripts compare
                        // against this value when they refer to RUBBLE.
                        lua.PushInteger(0);
            }
            catch (Exception e) { HandleError(e); }
            // Reports one result, the constant just pushed.
            return 1;}) },
            new KeraLua.LuaRegister() { name = "get_GLASS", function = new KeraLua.LuaFunction((IntPtr state) => { try {
                        // GLASS is the fixed integer 1, next after RUBBLE.
                        lua.PushInteger(1);
            }
            catch (Exception e) { HandleError(e); }
            return 1;}) },
	            new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
	            new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
            };
            // This is the only registration in the file that passes 1, not 0, as the fourth
            // AddGenType argument.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ObstacleDestructionParticle), metaName, functions, 1);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
