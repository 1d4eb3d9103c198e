/*
 * Builds the Lua metatables through which scripts reach five gameplay types: the sentry drone, the
 * sentry seating and its system, the turret projectile-type constants and the turret system. Each
 * generator method first fills an array of name-to-handler entries. It then registers that array
 * with the CLR type through api.AddGenType, publishes the result as a global under the short name,
 * and returns it. Inline handlers read the receiver from Lua stack slot 1 and their arguments from
 * the slots after it, and they send any exception to HandleError. Every table maps __close, __gc
 * and free to the shared closeFunc and gcFunc handlers.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Scene;


namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Registers the sentry drone bindings. Unlike the other generators here, its table points
        /// at handler methods by name (Update, Draw, get_Position and so on) instead of inline
        /// lambdas. The argument unpacking and result handling for each entry therefore live in
        /// those methods, not in this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentryDrone(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj holds null while the handler table is built and gets its value only when
            // AddGenType returns. Any handler that needs the finished metatable must read it
            // through Meta(), not capture this variable's value at table-building time.
            LuaApi.LuaMeta metaObj = null;

            // CreateReserve is given this delegate while metaObj is still null. The local function
            // captures the variable rather than its current value, so the reserve handler sees the
            // assigned metatable once registration finishes. Passing metaObj directly at that
            // point would hand over null.
            LuaApi.LuaMeta Meta() => metaObj;

            // Property accessors use get_ and set_ name prefixes. Read-only members such as
            // get_separation and get_detectRange have no set_ entry, so they cannot be assigned
            // from Lua. free uses the same closeFunc as __close, so freeing an object explicitly
            // from a script does the same work as the to-be-closed path. The closing entry with a
            // null name and null function is the end-of-list sentinel that Lua register arrays
            // use, and it must stay last.
            var regs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(Meta) },
                new LuaRegister { name = "isType", function = CreateIsType<SentryDrone>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = CreateParentObjectSystem },
                new LuaRegister { name = "_Followable_Position", function = Followable_Position },
                new LuaRegister { name = "_Followable_JammerPosition", function = Followable_JammerPosition },
                new LuaRegister { name = "Interpolate", function = Interpolate },
                new LuaRegister { name = "InitializeForLoad", function = InitializeForLoad },
                new LuaRegister { name = "Initialize", function = Initialize },
                new LuaRegister { name = "Activate", function = Activate },
                new LuaRegister { name = "_Hurtable_ForceVulnerability", function = Hurtable_ForceVulnerability },
                new LuaRegister { name = "_Hurtable_AbsorbsDamage", function = Hurtable_AbsorbsDamage },
                new LuaRegister { name = "_Hurtable_Hurt", function = Hurtable_Hurt },
                new LuaRegister { name = "SetOff", function = SetOff },
                new LuaRegister { name = "SetOn", function = SetOn },
                new LuaRegister { name = "SetDerelict", function = SetDerelict },
                new LuaRegister { name = "ShortCircuit", function = ShortCircuit },
                new LuaRegister { name = "Update", function = Update },
                new LuaRegister { name = "SetLaserDirection", function = SetLaserDirection },
                new LuaRegister { name = "ResetDetector", function = ResetDetector },
                new LuaRegister { name = "Draw", function = Draw },
                new LuaRegister { name = "DrawAdditive", function = DrawAdditive },
                new LuaRegister { name = "_Holdable_Hold", function = Holdable_Hold },
                new LuaRegister { name = "create", function = Create },
                new LuaRegister { name = "get__Hurtable_IsStunned", function = get__Hurtable_IsStunned },
                new LuaRegister { name = "get__Hurtable_IsDead", function = get__Hurtable_IsDead },
                new LuaRegister { name = "get_IsOff", function = get_IsOff },
                new LuaRegister { name = "get__Holdable_DisablesCloak", function = get__Holdable_DisablesCloak },
                new LuaRegister { name = "get_Collided", function = get_Collided },
                new LuaRegister { name = "get_PropelDirection", function = get_PropelDirection },
                new LuaRegister { name = "get_HoldProgress", function = get_HoldProgress },
                new LuaRegister { name = "get_Position", function = get_Position },
                new LuaRegister { name = "get__Material_GetMaterial", function = get__Material_GetMaterial },
                new LuaRegister { name = "get__Followable_AABB", function = get__Followable_AABB },
                new LuaRegister { name = "get__Followable_ChamberPosition", function = get__Followable_ChamberPosition },
                new LuaRegister { name = "get__Followable_Velocity", function = get__Followable_Velocity },
                new LuaRegister { name = "get_IsDamaged", function = get_IsDamaged },
                new LuaRegister { name = "get_Drop", function = get_Drop },
                new LuaRegister { name = "get_AABB", function = get_AABB },
                new LuaRegister { name = "get_Body", function = get_Body },
                new LuaRegister { name = "get_WeightBody", function = get_WeightBody },
                new LuaRegister { name = "get_StartPoint", function = get_StartPoint },
                new LuaRegister { name = "get__HasBrain_AI", function = get__HasBrain_AI },
                new LuaRegister { name = "get__HasBrain_Brain", function = get__HasBrain_Brain },
                new LuaRegister { name = "get_Affiliation", function = get_Affiliation },
                new LuaRegister { name = "set_noAmmo", function = set_noAmmo },
                new LuaRegister { name = "get_noAmmo", function = get_noAmmo },
                new LuaRegister { name = "set_canActivateShield", function = set_canActivateShield },
                new LuaRegister { name = "get_canActivateShield", function = get_canActivateShield },
                new LuaRegister { name = "set_holdAngle", function = set_holdAngle },
                new LuaRegister { name = "get_holdAngle", function = get_holdAngle },
                new LuaRegister { name = "get_separation", function = get_separation },
                new LuaRegister { name = "get_detectRange", function = get_detectRange },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // AddGenType ties the CLR type to metaName and this handler set. Every object-type
            // generator here passes 0 as the last argument, while the projectile-type generator
            // passes 4. Meta() returns a non-null value only after this assignment.
            metaObj = api.AddGenType(typeof(SentryDrone), metaName, regs, 0);

            // Scripts reach the type through the global named shortName, which is separate from
            // the metaName used at registration.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Registers the sentry seating system. Each lambda ignores its state parameter and works
        /// through the class's lua field. The handlers that call a method return 0, so those calls
        /// leave no results for the script.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentrySeatingSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;

            LuaApi.LuaMeta Meta() => metaObj;

            // Every entry except reserve, isType, create and the lifecycle handlers checks slot 1
            // as a SentrySeatingSystem before it reads any other argument. create gets an index r
            // from CheckMeta on slot 1 and stores a new SentrySeatingSystem through SetObj, so it
            // reports no return values. set_entities replaces the whole list reference with the
            // SentrySeating list at slot 2. get_entities passes the current list to api.SetObj at
            // slot 2 instead of pushing it. On an exception, HandleError runs and the handler
            // still returns 0.
            var regs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(Meta) },
                new LuaRegister { name = "isType", function = CreateIsType<SentrySeatingSystem>() },
                new LuaRegister { name = "InitializeForLoad", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var cs = api.CheckObj<GameSystem>(lua, 2); self.InitializeForLoad(cs); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Add", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var ss = api.CheckObj<SentrySeating>(lua, 2); self.Add(ss); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Update", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); self.Update(); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "DrawBackground1", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var manager = api.CheckObj<BatchManager>(lua, 2); self.DrawBackground1(manager); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "DrawAdditive", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var manager = api.CheckObj<BatchManager>(lua, 2); self.DrawAdditive(manager); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "create", function = (state) => { try { var self = api.CheckMeta(lua, 1, out int r); self.SetObj(r, new SentrySeatingSystem()); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "set_entities", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var v = api.CheckObj<List<SentrySeating>>(lua, 2); self.entities = v; } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_entities", function = (state) => { try { var self = api.CheckObj<SentrySeatingSystem>(lua, 1); var v = self.entities; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registered with the same trailing 0 as the other object types.
            metaObj = api.AddGenType(typeof(SentrySeatingSystem), metaName, regs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// The method is marked unsafe because Vector2 values cross the boundary as raw pointers
        /// returned by api.CheckVal. Initialize copies the Vector2 stored at slot 3 into a local by
        /// dereferencing that pointer. get_SeatingPosition writes the property through the pointer
        /// at slot 2, so the result lands in storage the caller supplied instead of being returned.
        /// That storage must hold a full Vector2, which is two floats or eight bytes.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentrySeating(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;

            LuaApi.LuaMeta Meta() => metaObj;

            // CreateParentObjectSystem reads a GameSystem at slot 2 and an integer at slot 3. It
            // casts the integer to uint, so 5 becomes 5u, and in the default unchecked context -1
            // becomes 4294967295. It hands the result to api.SetObj at slot 4. Initialize reads
            // its three flags at slots 4, 5 and 6 with ToBoolean, which raises no error: nil,
            // false or an absent argument yields false, and any other value yields true. A call
            // that passes only the position therefore sets all three flags to false, and the
            // result is handed to api.SetObj at slot 7. The Drone, Drop, ProximityState,
            // CircuitNode and LockCircuitNode getters each hand their value to api.SetObj at slot
            // 2.
            var regs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(Meta) },
                new LuaRegister { name = "isType", function = CreateIsType<SentrySeating>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var cs = api.CheckObj<GameSystem>(lua, 2); var ol = (uint)lua.CheckInteger(3); var ret = self.CreateParentObjectSystem(cs, ol); api.SetObj(lua, 4, ret); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Initialize", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var cs = api.CheckObj<GameSystem>(lua, 2); var p = *(Vector2*)api.CheckVal(lua, 3); var ilo = lua.ToBoolean(4); var ild = lua.ToBoolean(5); var ils = lua.ToBoolean(6); var ret = self.Initialize(cs, p, ilo, ild, ils); api.SetObj(lua, 7, ret); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "InitializeForLoad", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var cs = api.CheckObj<GameSystem>(lua, 2); self.InitializeForLoad(cs); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Update", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); self.Update(); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Draw", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var manager = api.CheckObj<BatchManager>(lua, 2); self.Draw(manager); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "DrawAdditive", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var manager = api.CheckObj<BatchManager>(lua, 2); self.DrawAdditive(manager); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "create", function = (state) => { try { var self = api.CheckMeta(lua, 1, out int r); self.SetObj(r, new SentrySeating()); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_Drone", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var v = self.Drone; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_Drop", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var v = self.Drop; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_ProximityState", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var v = self.ProximityState; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_CircuitNode", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var v = self.CircuitNode; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_LockCircuitNode", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); var v = self.LockCircuitNode; api.SetObj(lua, 2, v); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "get_SeatingPosition", function = (state) => { try { var self = api.CheckObj<SentrySeating>(lua, 1); *(Vector2*)api.CheckVal(lua, 2) = self.SeatingPosition; } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registered like the other object types, with 0 as the last argument.
            metaObj = api.AddGenType(typeof(SentrySeating), metaName, regs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Registers the turret projectile types. There is no isType or create entry, so scripts
        /// can read the constants but cannot build or test instances through this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TurretProjectileType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;

            LuaApi.LuaMeta Meta() => metaObj;

            // Each constant getter pushes the constant's numeric value as a Lua integer and
            // returns 1. This makes it the only kind of handler in this file that leaves a result
            // on the stack.
            var regs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(Meta) },
                new LuaRegister { name = "get_BULLET", function = (state) => { try { lua.PushInteger((long)TurretProjectileType.BULLET); } catch (Exception e) { HandleError(e); } return 1; } },
                new LuaRegister { name = "get_FLAME", function = (state) => { try { lua.PushInteger((long)TurretProjectileType.FLAME); } catch (Exception e) { HandleError(e); } return 1; } },
                new LuaRegister { name = "get_ROCKET", function = (state) => { try { lua.PushInteger((long)TurretProjectileType.ROCKET); } catch (Exception e) { HandleError(e); } return 1; } },
                new LuaRegister { name = "get_SCOUT_PROBE", function = (state) => { try { lua.PushInteger((long)TurretProjectileType.SCOUT_PROBE); } catch (Exception e) { HandleError(e); } return 1; } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // The 4 passed here equals the number of constant getters in the table above; the
            // object-type generators pass 0 instead.
            metaObj = api.AddGenType(typeof(TurretProjectileType), metaName, regs, 4);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Registers the turret system, following the same pattern as the sentry seating system.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TurretSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;

            LuaApi.LuaMeta Meta() => metaObj;

            // Add expects a Turret at slot 2, checked with CheckObj like the receiver. The table
            // has no property accessors, and DrawBackground1 is its only drawing entry. create
            // stores a new TurretSystem through the index that CheckMeta reports, as the other
            // create entries do.
            var regs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(Meta) },
                new LuaRegister { name = "isType", function = CreateIsType<TurretSystem>() },
                new LuaRegister { name = "Add", function = (state) => { try { var self = api.CheckObj<TurretSystem>(lua, 1); var t = api.CheckObj<Turret>(lua, 2); self.Add(t); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "InitializeForLoad", function = (state) => { try { var self = api.CheckObj<TurretSystem>(lua, 1); var cs = api.CheckObj<GameSystem>(lua, 2); self.InitializeForLoad(cs); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "Update", function = (state) => { try { var self = api.CheckObj<TurretSystem>(lua, 1); self.Update(); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "DrawBackground1", function = (state) => { try { var self = api.CheckObj<TurretSystem>(lua, 1); var manager = api.CheckObj<BatchManager>(lua, 2); self.DrawBackground1(manager); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "create", function = (state) => { try { var self = api.CheckMeta(lua, 1, out int r); self.SetObj(r, new TurretSystem()); } catch (Exception e) { HandleError(e); } return 0; } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registered with the same trailing 0 as the other object types, then exposed under
            // shortName.
            metaObj = api.AddGenType(typeof(TurretSystem), metaName, regs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}
