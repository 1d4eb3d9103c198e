/*
 * Builds the Lua-facing method tables for several engine types: a game-system class, a texture
 * pool, a JSON helper, a low-resolution screen, and three types whose members are exposed only as
 * integer constant getters. Each Generate_ method fills a KeraLua.LuaRegister array with closures
 * and passes it to api.AddGenType along with the CLR type and metaName. It then publishes the
 * resulting LuaMeta as a Lua global under shortName and returns it. Every closure reads its
 * arguments from fixed stack slots through the class's shared lua and api members; on instance
 * members, slot 1 holds the target object. Each closure passes any exception to HandleError rather
 * than letting it propagate out of the callback. Results come back either as a pushed value
 * (return 1) or by writing into an object or value slot the caller supplies at slot 2 (return 0).
 */
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Builds the GameSystem binding: wrappers that forward to its methods, getters for its
        /// properties, a getter/setter pair for isCredits, and the reserve, isType and lifetime
        /// entries shared with the other class bindings. The table registers no create entry, so it
        /// offers no way to construct a GameSystem from script.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_GameSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is assigned only once AddGenType returns. Closures that read it
            // capture the variable itself rather than its current value, so when they run later
            // they see the finished LuaMeta.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Defers the read of metaObj until call time. Passing metaObj itself to CreateReserve
            // at this point would pass null, because the meta object is created only after the
            // register array below is built.
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            // The reserve entry is made from metaFunc, so its logic can reach this type's own
            // LuaMeta even though that LuaMeta does not exist yet while the array is being
            // assembled.
            var reserveFunc = CreateReserve(metaFunc);
            // CreateIsType is generic over the exact CLR type, GameSystem here; each class binding
            // in this file makes its own copy with its own type argument.
            var isTypeFunc = CreateIsType<Monster.Engine.GameSystem>();
            // The order of named entries is free, but the entry with null name and null function
            // must remain the last element. It follows the Lua C API convention of ending a
            // register list with an all-null entry, so anything placed after it would be lost.
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
                new KeraLua.LuaRegister { name = "isType", function = isTypeFunc },
                new KeraLua.LuaRegister
                {
                    name = "SetPixelResolution",
                    function = (System.IntPtr state) => { try {
                            // Slot 1 is the receiver: a Lua call written obj:SetPixelResolution(a,
                            // b) passes obj first, so the two scale arguments arrive in slots 2
                            // and 3. If resolving it throws, the catch below handles it.
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // CheckInteger is the standard Lua check that rejects values which are
                            // not integers. It returns a 64-bit value, and the unchecked cast to
                            // int keeps only the low 32 bits, so 4294967298 (2^32 + 2) reaches
                            // SetPixelResolution as 2.
                            int printScale = (int) lua.CheckInteger(2);
                            int systemScale = (int) lua.CheckInteger(3);
                            // Arguments are forwarded in the order they were read: printScale from
                            // slot 2, then systemScale from slot 3.
                            obj.SetPixelResolution(printScale, systemScale);
                        } catch(System.Exception exc) {
                            // The exception is consumed here and passed to HandleError. What the
                            // script sees as a result depends entirely on HandleError.
                            HandleError(exc);
                        }
                        // Zero results are reported to Lua both on success and after an exception,
                        // since the method returns nothing.
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "ReloadLocale",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Only the receiver is read. Any extra arguments a script passes are
                            // ignored, because nothing reads slots beyond 1.
                            obj.ReloadLocale();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "ReloadControls",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Same shape as ReloadLocale: resolve the receiver from slot 1, then
                            // forward a parameterless call with no return value.
                            obj.ReloadControls();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "OnFinishLoading",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // The wrapper adds no state checks of its own. When this is called is
                            // left entirely to the script.
                            obj.OnFinishLoading();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "OnChamberActivate",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Forwards directly to OnChamberActivate with no arguments. It pushes
                            // nothing and returns 0.
                            obj.OnChamberActivate();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "Update",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Update and PhysicsUpdate are registered as separate entries, and
                            // this one calls only Update. A script that needs both must call each
                            // itself.
                            obj.Update();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "PhysicsUpdate",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Calls only PhysicsUpdate. Nothing here links it to the Update
                            // wrapper above.
                            obj.PhysicsUpdate();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_IsLoadingFromSave",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Primitive getters push their value directly. It returns 1 so that
                            // Lua receives exactly one result, a boolean.
                            lua.PushBoolean(obj.IsLoadingFromSave);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_SecondsSinceStart",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // The cast to double is needed because PushNumber takes a Lua float.
                            // Whatever numeric type SecondsSinceStart has is converted before
                            // pushing, so 12.5 seconds reaches Lua as 12.5.
                            lua.PushNumber((double) obj.SecondsSinceStart);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Physics",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Object-valued getters push nothing. api.SetObj stores obj.Physics
                            // into the value the caller placed at stack slot 2, and the function
                            // returns 0. Lua code therefore passes a holder as the second argument
                            // and reads the result from it, unlike the boolean and number getters
                            // above.
                            api.SetObj(lua, 2, obj.Physics);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Lighting",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Same slot-2 pattern as get_Physics. The Lighting object is written
                            // into the caller-supplied holder rather than returned.
                            api.SetObj(lua, 2, obj.Lighting);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Random",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Writes obj.Random into slot 2 through SetObj. The zero return means
                            // Lua gets no direct result.
                            api.SetObj(lua, 2, obj.Random);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Circuit",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Circuit follows the same holder-in-slot-2 convention as the other
                            // object getters.
                            api.SetObj(lua, 2, obj.Circuit);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Level",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Level is delivered through slot 2. A caller that omits the holder
                            // argument gives SetObj nothing to write into.
                            api.SetObj(lua, 2, obj.Level);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_AllParticles",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // AllParticles is handed over through SetObj into slot 2, the same as
                            // the single-object getters.
                            api.SetObj(lua, 2, obj.AllParticles);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_InGameMenu",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Writes InGameMenu into the slot-2 holder and returns no values.
                            api.SetObj(lua, 2, obj.InGameMenu);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_AISoundSystem",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // The AISoundSystem getter uses the same SetObj convention with slot
                            // 2.
                            api.SetObj(lua, 2, obj.AISoundSystem);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Camera",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Camera is returned through the caller's slot-2 holder.
                            api.SetObj(lua, 2, obj.Camera);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_SoundSystem",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Delivers SoundSystem into slot 2. It is a separate entry from
                            // get_AISoundSystem above.
                            api.SetObj(lua, 2, obj.SoundSystem);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Engine",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Engine goes through SetObj into slot 2, like every other
                            // object-valued property in this table.
                            api.SetObj(lua, 2, obj.Engine);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_isCredits",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // ToBoolean applies Lua truthiness instead of checking the type: nil
                            // and false give false, and every other value, including the number 0,
                            // gives true. Calling set_isCredits with no second argument therefore
                            // clears the flag.
                            obj.isCredits = lua.ToBoolean(2);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_isCredits",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // Reads the field back as a Lua boolean. A value set through
                            // set_isCredits round-trips as plain true or false.
                            lua.PushBoolean(obj.isCredits);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_mainThreadBuffers",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
                            // mainThreadBuffers is a field rather than a property, but it uses the
                            // same slot-2 SetObj delivery as the property getters.
                            api.SetObj(lua, 2, obj.mainThreadBuffers);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
                new KeraLua.LuaRegister { name = null, function = null },
            };
            // AddGenType runs only after the array is complete. Its result is assigned to metaObj,
            // and from then on the reserve closure's metaFunc returns a non-null value. __close
            // and free both map to closeFunc, so a script can release the object explicitly or
            // through a to-be-closed variable; __gc maps to gcFunc for when Lua collects the
            // value. The final argument is 0 for every class binding in this file.
            metaObj = api.AddGenType(typeof(Monster.Engine.GameSystem), metaName, functions, 0);
            // Publishes the table as a Lua global under shortName, so scripts reach GameSystem's
            // functions by that name; metaName is the name AddGenType was given.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the Interface members as integer getters only. Unlike the other bindings, this
        /// table has no reserve, isType, create or lifetime entries, and none of its getters reads
        /// slot 1, so they can be called without any instance.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Interface(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // No closure here captures metaObj, so no deferred metaFunc is needed. It simply holds
            // AddGenType's result.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
            new KeraLua.LuaRegister { name = "get_HOLDABLE",
                function = (System.IntPtr state) => { try {
                            // Each member is pushed as its value cast to int, and returns 1. Lua
                            // code compares against these integers, not against member names.
                            lua.PushInteger((int) Monster.Engine.Interface.HOLDABLE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_HURTABLE",
                function = (System.IntPtr state) => { try {
                            // Same pattern as get_HOLDABLE. The integer reflects whatever value
                            // HURTABLE has in the C# type.
                            lua.PushInteger((int) Monster.Engine.Interface.HURTABLE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_IMPALEABLE",
                function = (System.IntPtr state) => { try {
                            // Pushes IMPALEABLE's integer value. The getter reads no arguments, so
                            // any passed in are ignored.
                            lua.PushInteger((int) Monster.Engine.Interface.IMPALEABLE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CAN_HEAR_SOUNDS",
                function = (System.IntPtr state) => { try {
                            // Integer value of CAN_HEAR_SOUNDS, pushed as one result.
                            lua.PushInteger((int) Monster.Engine.Interface.CAN_HEAR_SOUNDS);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CHARACTER",
                function = (System.IntPtr state) => { try {
                            // Pushes CHARACTER as an int. Lua sees only the number.
                            lua.PushInteger((int) Monster.Engine.Interface.CHARACTER);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_FOLLOWABLE",
                function = (System.IntPtr state) => { try {
                            // FOLLOWABLE is exposed the same way, as a single pushed integer.
                            lua.PushInteger((int) Monster.Engine.Interface.FOLLOWABLE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_HAS_BODY",
                function = (System.IntPtr state) => { try {
                            // Pushes HAS_BODY's integer value.
                            lua.PushInteger((int) Monster.Engine.Interface.HAS_BODY);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_HAS_BRAIN",
                function = (System.IntPtr state) => { try {
                            // HAS_BRAIN is exposed as a single pushed integer, like its siblings.
                            lua.PushInteger((int) Monster.Engine.Interface.HAS_BRAIN);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_INTERACTIVE",
                function = (System.IntPtr state) => { try {
                            // Pushes INTERACTIVE as an int. It is a distinct member from
                            // IMPERSONATION_INTERACTIVE below.
                            lua.PushInteger((int) Monster.Engine.Interface.INTERACTIVE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_IMPERSONATION_INTERACTIVE",
                function = (System.IntPtr state) => { try {
                            // Each member needs its own entry before the null end marker; a member
                            // left out of this list cannot be read from Lua through this table.
                            lua.PushInteger((int) Monster.Engine.Interface.IMPERSONATION_INTERACTIVE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CIRCUIT_OBJECT",
                function = (System.IntPtr state) => { try {
                            // Pushes CIRCUIT_OBJECT as an integer.
                            lua.PushInteger((int) Monster.Engine.Interface.CIRCUIT_OBJECT);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_DROPPABLE",
                function = (System.IntPtr state) => { try {
                            // DROPPABLE's integer value, returned as one result.
                            lua.PushInteger((int) Monster.Engine.Interface.DROPPABLE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_MATERIAL",
                function = (System.IntPtr state) => { try {
                            // Pushes MATERIAL as an int.
                            lua.PushInteger((int) Monster.Engine.Interface.MATERIAL);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CAMOUFLAGE",
                function = (System.IntPtr state) => { try {
                            // CAMOUFLAGE is exposed the same way as the other members.
                            lua.PushInteger((int) Monster.Engine.Interface.CAMOUFLAGE);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_BOMB_TARGET",
                function = (System.IntPtr state) => { try {
                            // Pushes BOMB_TARGET's integer value.
                            lua.PushInteger((int) Monster.Engine.Interface.BOMB_TARGET);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CORPSE_PART",
                function = (System.IntPtr state) => { try {
                            // CORPSE_PART is pushed as an int with a single result.
                            lua.PushInteger((int) Monster.Engine.Interface.CORPSE_PART);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_HAS_PASSENGERS",
                function = (System.IntPtr state) => { try {
                            // Pushes HAS_PASSENGERS as an integer.
                            lua.PushInteger((int) Monster.Engine.Interface.HAS_PASSENGERS);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_UNGRABBABLE_THROUGH_WALL",
                function = (System.IntPtr state) => { try {
                            // UNGRABBABLE_THROUGH_WALL is exposed as a pushed integer, like the
                            // rest.
                            lua.PushInteger((int) Monster.Engine.Interface.UNGRABBABLE_THROUGH_WALL);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_DONT_TRIGGER_DRONES",
                function = (System.IntPtr state) => { try {
                            // Pushes DONT_TRIGGER_DRONES as an int.
                            lua.PushInteger((int) Monster.Engine.Interface.DONT_TRIGGER_DRONES);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CUSTOM_INTERACTION_UI",
                function = (System.IntPtr state) => { try {
                            // This is the last member entry before the end marker;
                            // CUSTOM_INTERACTION_UI is pushed as an integer.
                            lua.PushInteger((int) Monster.Engine.Interface.CUSTOM_INTERACTION_UI);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = null, function = null },
            };
            // Passes 0 as the final argument, like the class bindings, even though only constants
            // are registered here; the two value-list bindings further down pass 4 instead.
            metaObj = api.AddGenType(typeof(Monster.Engine.Interface), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Binds IntermediateTexturePool with only EndFrame, plus the shared reserve, isType and
        /// lifetime entries. No constructor and no properties are registered.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_IntermediateTexturePool(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            var reserveFunc = CreateReserve(metaFunc);
            var isTypeFunc = CreateIsType<Monster.Engine.IntermediateTexturePool>();
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
                new KeraLua.LuaRegister { name = "isType", function = isTypeFunc },
                new KeraLua.LuaRegister
                {
                    name = "EndFrame",
                    function = (System.IntPtr state) => { try {
                            // The receiver is resolved from slot 1 as an IntermediateTexturePool.
                            // EndFrame takes no arguments and returns nothing.
                            var obj = api.CheckObj<Monster.Engine.IntermediateTexturePool>(lua, 1);
                            obj.EndFrame();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister { name = "free", function = closeFunc },
                new KeraLua.LuaRegister { name = null, function = null },
            };
            // Registers the pool type with final argument 0 and publishes it under shortName, in
            // the same way as the GameSystem binding.
            metaObj = api.AddGenType(typeof(Monster.Engine.IntermediateTexturePool), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Binds JsonUtils with a parameterless create entry and the shared entries. No instance
        /// methods are registered, so from Lua an instance can be created and released through this
        /// table but not otherwise used.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_JsonUtils(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            var reserveFunc = CreateReserve(metaFunc);
            var isTypeFunc = CreateIsType<Monster.Engine.JsonUtils>();
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
                new KeraLua.LuaRegister { name = "isType", function = isTypeFunc },
                new KeraLua.LuaRegister
                {
                    name = "create",
                    function = (System.IntPtr state) => { try {
                            // create does not use a receiver object: slot 1 goes to CheckMeta,
                            // which returns the LuaMeta and, through out, an integer obj used as
                            // the key for storing the new instance.
                            var meta = api.CheckMeta(lua, 1, out int obj);
                            // The new object is stored through meta.SetObj under that integer
                            // rather than pushed, which is why the function returns 0.
                            meta.SetObj(obj, new Monster.Engine.JsonUtils());
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister { name = "free", function = closeFunc },
                new KeraLua.LuaRegister { name = null, function = null },
            };
            metaObj = api.AddGenType(typeof(Monster.Engine.JsonUtils), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the three PixelScalingMode values as integer getters, alongside reserve and the
        /// lifetime entries but without isType. The integers pushed here are the same ones
        /// set_ScalingMode on LowResScreen casts back to the enum.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_PixelScalingMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            var reserveFunc = CreateReserve(metaFunc);
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
            new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
            new KeraLua.LuaRegister { name = "get_CRISPY_PIXELS",
                function = (System.IntPtr state) => { try {
                            // Pushes CRISPY_PIXELS as an int. A script passes this number to
                            // set_ScalingMode to select the mode.
                            lua.PushInteger((int) Monster.Engine.PixelScalingMode.CRISPY_PIXELS);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_STRETCHED_PIXELS",
                function = (System.IntPtr state) => { try {
                            // STRETCHED_PIXELS as an integer, for use with set_ScalingMode.
                            lua.PushInteger((int) Monster.Engine.PixelScalingMode.STRETCHED_PIXELS);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_CRT_EFFECT",
                function = (System.IntPtr state) => { try {
                            // Pushes CRT_EFFECT's integer value, the third of the three modes
                            // registered here.
                            lua.PushInteger((int) Monster.Engine.PixelScalingMode.CRT_EFFECT);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            new KeraLua.LuaRegister { name = null, function = null },
            };
            // Passes 4 as the last argument, as the LuaValueType binding does, whereas the class
            // bindings pass 0. Keep it matched with that other binding.
            metaObj = api.AddGenType(typeof(Monster.Engine.PixelScalingMode), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Marked unsafe because get_OrthographicMatrix writes a Matrix through a raw pointer.
        /// LowResScreen has the largest table in the file: resolution and render-pass methods,
        /// postprocessing scheduling, a create that takes an EngineSystem, integer size getters,
        /// the matrix getter and a ScalingMode getter/setter pair.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_LowResScreen(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            var reserveFunc = CreateReserve(metaFunc);
            var isTypeFunc = CreateIsType<Monster.Engine.LowResScreen>();
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
                new KeraLua.LuaRegister { name = "isType", function = isTypeFunc },
                new KeraLua.LuaRegister
                {
                    name = "UpdatePixelResolution",
                    function = (System.IntPtr state) => { try {
                            // Receiver from slot 1. As in GameSystem.SetPixelResolution, the two
                            // scales follow in slots 2 and 3.
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Truncated to int in the same way as SetPixelResolution's arguments.
                            // The print scale comes first, then the game-system scale.
                            int newPrintScale = (int) lua.CheckInteger(2);
                            int newGameSystemScale = (int) lua.CheckInteger(3);
                            obj.UpdatePixelResolution(newPrintScale, newGameSystemScale);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "SchedulePostprocessingEffect",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // CheckObj resolves both the receiver and the effect argument, from
                            // slots 1 and 2 respectively, and the effect is handed on as-is to the
                            // screen's scheduler.
                            Monster.Postprocessing.PostprocessingEffect effect = api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 2);
                            obj.SchedulePostprocessingEffect(effect);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "RenderLight",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Forwards a parameterless RenderLight call and returns no values.
                            obj.RenderLight();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "Begin",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Begin and End are separate Lua calls. This wrapper does not pair
                            // them, so matching them up is left to the script.
                            obj.Begin();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "SwitchBuffer",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // SwitchBuffer takes no arguments beyond the receiver in slot 1.
                            obj.SwitchBuffer();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "RestoreRenderTarget",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Forwards directly to RestoreRenderTarget. The wrapper adds no
                            // render-state checks of its own.
                            obj.RestoreRenderTarget();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "RenderPreUIPostprocessing",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Pre-UI and regular postprocessing are separate entries. Each wrapper
                            // calls only its own method.
                            obj.RenderPreUIPostprocessing();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "RenderPostprocessing",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Calls RenderPostprocessing alone. It pushes nothing and returns 0.
                            obj.RenderPostprocessing();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "End",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Counterpart to the Begin entry above; it makes the single forwarded
                            // call and nothing else.
                            obj.End();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "ClearPostprocessing",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Forwards ClearPostprocessing with no arguments.
                            obj.ClearPostprocessing();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "UpdateScale",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // UpdateScale takes no arguments here, unlike UpdatePixelResolution,
                            // which reads two integers.
                            obj.UpdateScale();
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "create",
                    function = (System.IntPtr state) => { try {
                            // Unlike JsonUtils.create, this constructor needs an argument: slot 1
                            // goes to CheckMeta, and slot 2 must resolve as an EngineSystem, which
                            // is passed straight to the LowResScreen constructor.
                            var meta = api.CheckMeta(lua, 1, out int obj);
                            Monster.EngineSystem engineSystem = api.CheckObj<Monster.EngineSystem>(lua, 2);
                            // The new screen is stored under the integer returned by CheckMeta,
                            // not pushed, so the function returns 0.
                            meta.SetObj(obj, new Monster.Engine.LowResScreen(engineSystem));
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_PixelWidth",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Cast to int before PushInteger, so Lua receives an integer rather
                            // than a float.
                            lua.PushInteger((int) obj.PixelWidth);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_PixelHeight",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Same as PixelWidth: pushed as an integer, one result.
                            lua.PushInteger((int) obj.PixelHeight);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_OrthographicMatrix",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Matrix is a value type, so the caller supplies storage rather than
                            // an object holder. CheckVal yields the address for slot 2, and the
                            // whole matrix is copied into it; nothing is pushed, hence return 0.
                            // Slot 2 has to hold a value of Matrix layout for this write to land
                            // correctly.
                            Microsoft.Xna.Framework.Matrix* output = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                            *output = obj.OrthographicMatrix;
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_ScalingMode",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // The Lua integer is cast to int and then to PixelScalingMode, so
                            // values obtained from the PixelScalingMode getters round-trip. A C#
                            // enum cast accepts any int, so the number is stored exactly as given.
                            obj.ScalingMode = (Monster.Engine.PixelScalingMode)(int) lua.CheckInteger(2);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 0; }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_ScalingMode",
                    function = (System.IntPtr state) => { try {
                            var obj = api.CheckObj<Monster.Engine.LowResScreen>(lua, 1);
                            // Pushes the enum as its int value, the same numbering the
                            // PixelScalingMode getters use.
                            lua.PushInteger((int)obj.ScalingMode);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; }
                },
                new KeraLua.LuaRegister { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister { name = "free", function = closeFunc },
                new KeraLua.LuaRegister { name = null, function = null },
            };
            // Registers LowResScreen with final argument 0 and publishes it as a global under
            // shortName.
            metaObj = api.AddGenType(typeof(Monster.Engine.LowResScreen), metaName, functions, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the four LuaValueType values as integer getters. It has the same shape as the
        /// PixelScalingMode binding: reserve, constant getters and lifetime entries, with no isType
        /// or create.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_LuaValueType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => metaObj;
            var reserveFunc = CreateReserve(metaFunc);
            KeraLua.LuaRegister[] functions = new KeraLua.LuaRegister[]
            {
            new KeraLua.LuaRegister { name = "reserve", function = reserveFunc },
            new KeraLua.LuaRegister { name = "get_INTEGER",
                function = (System.IntPtr state) => { try {
                            // Pushes INTEGER's value cast to int as one result.
                            lua.PushInteger((int) Monster.Engine.LuaValueType.INTEGER);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_NUMBER",
                function = (System.IntPtr state) => { try {
                            // NUMBER is exposed as its integer value, distinct from INTEGER above.
                            lua.PushInteger((int) Monster.Engine.LuaValueType.NUMBER);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_BOOLEAN",
                function = (System.IntPtr state) => { try {
                            // Pushes BOOLEAN as an int.
                            lua.PushInteger((int) Monster.Engine.LuaValueType.BOOLEAN);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "get_NIL",
                function = (System.IntPtr state) => { try {
                            // Pushes NIL's integer value. The result is an ordinary Lua integer,
                            // not a Lua nil.
                            lua.PushInteger((int) Monster.Engine.LuaValueType.NIL);
                        } catch(System.Exception exc) {
                            HandleError(exc);
                        }
                        return 1; } },
            new KeraLua.LuaRegister { name = "__close", function = closeFunc },
            new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
            new KeraLua.LuaRegister { name = "free", function = closeFunc },
            new KeraLua.LuaRegister { name = null, function = null },
            };
            // Passes 4 as the last argument, matching the PixelScalingMode binding rather than the
            // class bindings.
            metaObj = api.AddGenType(typeof(Monster.Engine.LuaValueType), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
