/*
 * Exposes the game's PlayerManager type to Lua scripts by building a metatable whose entries each
 * wrap one method, constructor, property or field in a LuaFunction. Each wrapper reads its
 * arguments off the Lua stack, calls the managed object and hands back the result. Numbers and
 * booleans come back as ordinary Lua return values. Object results and struct values move through
 * slots the caller supplies, written with api.SetObj or through pointers from api.CheckVal.
 * Exceptions are caught inside each wrapper and passed to HandleError. Once the registration array
 * is complete it is registered with api.AddGenType and published as a Lua global under the short
 * name.
 */
namespace MonsterGenerated.Lua {
    using KeraLua;
    using Microsoft.Xna.Framework;
    using Monster.Engine;
    using System;
    using System.Collections.Generic;

    internal unsafe partial class Bindings {

        /// <summary>
        /// Returns the metatable produced by AddGenType, the same object the reserve entry reaches
        /// through its fetch delegate once registration has finished.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlayerManager(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
            // Starts null and is assigned only after the registration array is built, because
            // AddGenType needs that array as input; the null-forgiving operator only quiets the
            // compiler during that window.
            LuaApi.LuaMeta metaObj = null!;
            // The lambda captures the variable rather than its current value, so reserve reads
            // whichever metatable metaObj holds when a script calls it, which is the registered
            // one after the AddGenType assignment below. Passing metaObj itself at this point
            // would hand reserve a null.
            Func<LuaApi.LuaMeta?> fetch = () => metaObj;
            // Lua has no overloading, so overloaded C# members get distinct keys with numeric
            // suffixes such as SpawnMonster_0 and IsPlayer_0; lookup is by name, so the order of
            // entries does not matter.
            LuaRegister[] arr = new LuaRegister[] {
                new() { name = "reserve", function = CreateReserve(fetch) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlayerManager>() },
                new() { name = "GetSkillLevels", function = new LuaFunction(state => {
                    // Each wrapper has the same shape: resolve the instance from slot 1, convert
                    // the remaining slots into C# parameters, call, then deliver the result.
                    // Anything thrown in those steps is caught here and handed to HandleError, so
                    // it does not escape the delegate.
                    try {
                        // Slot 1 is always the receiver, which lines up with Lua's colon-call
                        // syntax: manager:GetSkillLevels(class, out) passes manager as the first
                        // argument.
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // CheckInteger yields a 64-bit Lua integer that is narrowed to int and
                        // then cast to the MonsterClass enum. The cast does not check names, so an
                        // integer matching no declared member still becomes a MonsterClass value.
                        // In an unchecked context a value such as 4294967298 wraps to 2 when
                        // narrowed.
                        var skillIndex = (Monster.Gameplay.Objects.MonsterClass) (int) lua.CheckInteger(2);
                        var tmp1 = self.GetSkillLevels(skillIndex);
                        // The result is not pushed onto the stack; it is stored into the object
                        // slot the caller passed as argument 3. That is why the wrapper reports 0
                        // return values, and why the script reads the result back from that
                        // holder.
                        api.SetObj(lua, 3, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "_Followable_Position", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Lua numbers are doubles, and the cast to float rounds to single
                        // precision, so a delta of 0.1 arrives as the nearest float, about
                        // 0.100000001.
                        var dt = (float) lua.CheckNumber(2);
                        // CheckVal yields a pointer to the struct storage behind slot 3, and the
                        // Vector2 result is written straight into it. The caller sees the new
                        // position through that holder rather than as a return value.
                        var tmp1 = self._Followable_Position(dt);
                        *(Vector2*) api.CheckVal(lua, 3) = tmp1;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "NotifyKill", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Struct arguments travel the other way: dereferencing the pointer copies
                        // the Vector2 into a local before the call, so NotifyKill works on its own
                        // copy and later edits to the Lua-side value do not reach it.
                        var deathPosition = *(Vector2*) api.CheckVal(lua, 2);
                        self.NotifyKill(deathPosition);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SetInitialPosition", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The position is copied out of the slot 2 holder the same way, so the
                        // manager keeps no link to the Lua-side value.
                        var position = *(Vector2*) api.CheckVal(lua, 2);
                        self.SetInitialPosition(position);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "IsAble", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // IsAble takes no arguments beyond the receiver.
                        var tmp1 = self.IsAble();
                        // Bool and integer results use this shape: push onto the stack and report
                        // 1 return value, so the script gets the value directly from the call.
                        lua.PushBoolean(tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "IsHurt", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var tmp1 = self.IsHurt();
                        // The same push-and-return-1 shape as IsAble.
                        lua.PushBoolean(tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "InitializeForLoad", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The GameSystem is resolved from slot 2 with the same CheckObj lookup
                        // used for the receiver.
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "ReloadLocale", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // ReloadLocale and ReloadControls below pass nothing but the receiver and
                        // return nothing to Lua.
                        self.ReloadLocale();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "ReloadControls", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        self.ReloadControls();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "Initialize", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // The Controller comes from slot 3; the argument order here must match the
                        // C# parameter order of Initialize.
                        var controller = api.CheckObj<Monster.Engine.Controller>(lua, 3);
                        // The Color is copied out of the struct holder in slot 4, so that slot
                        // must hold a Color value.
                        var baseColor = *(Color*) api.CheckVal(lua, 4);
                        var tmp1 = self.Initialize(system, controller, baseColor);
                        // With four input slots in use, the output holder moves to slot 5. The
                        // output slot always comes right after the last input.
                        api.SetObj(lua, 5, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "Control", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The Handle is resolved as a managed object from slot 2, like the other
                        // reference parameters.
                        var handle = api.CheckObj<Monster.Engine.Handle>(lua, 2);
                        self.Control(handle);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "UpgradeSkillTypes", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Narrowed and cast exactly like MonsterClass above, so any integer the
                        // script passes becomes a SkillUpgradeType value without a name check.
                        var upgrades = (Monster.Gameplay.Objects.SkillUpgradeType) (int) lua.CheckInteger(2);
                        self.UpgradeSkillTypes(upgrades);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "PreventSplitting", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        self.PreventSplitting();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnMonster", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // SpawnMonster reads this slot as a plain int, while SpawnMonster_0 reads
                        // the same slot as a MonsterClass. The integer is read identically in
                        // both; the difference only decides which C# overload the compiler binds.
                        var skillIndex = (int) lua.CheckInteger(2);
                        var position = *(Vector2*) api.CheckVal(lua, 3);
                        // ToBoolean follows Lua truthiness: only nil and false give false, so
                        // leaving out argument 4 yields false while the number 0 yields true.
                        var isPlayer = lua.ToBoolean(4);
                        var tmp1 = self.SpawnMonster(skillIndex, position, isPlayer);
                        // Because the output holder sits in slot 5, a script that wants the
                        // spawned object must still fill slot 4, even with nil, so the holder
                        // lands at the right index.
                        api.SetObj(lua, 5, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnCocoon", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var spawnPosition = *(Vector2*) api.CheckVal(lua, 2);
                        // With one struct input, the result holder is expected in slot 3.
                        var tmp1 = self.SpawnCocoon(spawnPosition);
                        api.SetObj(lua, 3, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnMonster_0", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var skillIndex = (Monster.Gameplay.Objects.MonsterClass) (int) lua.CheckInteger(2);
                        var position = *(Vector2*) api.CheckVal(lua, 3);
                        var isPlayer = lua.ToBoolean(4);
                        // Same call as SpawnMonster, but the enum-typed skillIndex binds the
                        // MonsterClass overload.
                        var tmp1 = self.SpawnMonster(skillIndex, position, isPlayer);
                        api.SetObj(lua, 5, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnMonster_1", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The path arrives as a managed List object held by Lua, not as a Lua
                        // table, so scripts must pass a list created on the managed side.
                        var path = api.CheckObj<List<Monster.Gameplay.Objects.MonsterNode>>(lua, 2);
                        var tmp1 = self.SpawnMonster(path);
                        api.SetObj(lua, 3, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnTadpole", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var parent = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        var spawnPosition = *(Vector2*) api.CheckVal(lua, 3);
                        // The parent monster and the spawn position are passed through unchanged,
                        // and the resulting object goes to the holder in slot 4.
                        var tmp1 = self.SpawnTadpole(parent, spawnPosition);
                        api.SetObj(lua, 4, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "KillMonster", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        // KillMonster and KillTadpole below return nothing to Lua, so a script has
                        // no result to check after either call.
                        self.KillMonster(monster);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "KillTadpole", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var tadpole = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 2);
                        self.KillTadpole(tadpole);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "OnChamberActivate", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        self.OnChamberActivate();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "IsPlayer", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The overload is chosen by static type: this entry binds to the
                        // GameObject parameter, while IsPlayer_0 binds to the Monster parameter.
                        // Passing the same Monster object to both Lua names can therefore run
                        // different C# code.
                        var obj = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                        var tmp1 = self.IsPlayer(obj);
                        lua.PushBoolean(tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "IsPlayer_0", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        var tmp1 = self.IsPlayer(monster);
                        lua.PushBoolean(tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "PreUpdate", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // PreUpdate and Update below pass only the receiver. They exist as
                        // separate Lua entries so scripts can call each step on its own.
                        self.PreUpdate();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "Update", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        self.Update();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "DrawBackground", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        // The draw entries below differ only in which BatchManager pass they
                        // forward to; each reads the batch from slot 2.
                        self.DrawBackground(batch);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "Draw", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.Draw(batch);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "DrawAdditive", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawAdditive(batch);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "CloseUpgradeMessage", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        self.CloseUpgradeMessage();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "DrawUI", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        self.DrawUI(batch);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnDeathWormSwarm", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var spawnPosition = *(Vector2*) api.CheckVal(lua, 2);
                        // This variant takes an owning Monster from slot 3. SpawnDeathWormSwarm_0
                        // omits it, and the one-argument C# overload decides the owner.
                        var owner = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
                        self.SpawnDeathWormSwarm(spawnPosition, owner);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "SpawnDeathWormSwarm_0", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var spawnPosition = *(Vector2*) api.CheckVal(lua, 2);
                        self.SpawnDeathWormSwarm(spawnPosition);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "ChooseNextPlayer", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var initiator = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        // The direction is narrowed from the Lua integer to int before
                        // ChooseNextPlayer uses it.
                        var direction = (int) lua.CheckInteger(3);
                        self.ChooseNextPlayer(initiator, direction);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "ChooseClosestPlayer", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var initiator = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        // Takes the initiating monster from slot 2, like ChooseNextPlayer, but
                        // with no direction argument.
                        self.ChooseClosestPlayer(initiator);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "DelayChooseClosestPlayer", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Takes no arguments beyond the receiver.
                        self.DelayChooseClosestPlayer();
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "create", function = new LuaFunction(state => {
                    try {
                        // create reads no receiver. Slot 1 is instead the destination that
                        // CheckMeta resolves into a metatable and an index, and the new
                        // PlayerManager is stored there.
                        var tmp1 = new Monster.Gameplay.Objects.PlayerManager();
                        api.CheckMeta(lua, 1, out int index)!.SetObj(index, tmp1);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_Count", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Integer getters push the int, which Lua widens to its integer type, and
                        // report 1 return value.
                        lua.PushInteger(self.Count);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "get_Allocated", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        lua.PushInteger(self.Allocated);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "get_AliveCount", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        lua.PushInteger(self.AliveCount);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "get_Taunts", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Object-valued getters follow the output-holder convention: the value
                        // goes into the slot 2 holder and the wrapper reports 0 return values.
                        api.SetObj(lua, 2, self.Taunts);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_Impersonation", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        api.SetObj(lua, 2, self.Impersonation);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_PendingNodes", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        api.SetObj(lua, 2, self.PendingNodes);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get__Followable_AABB", function = new LuaFunction(state => {
                    try {
                        // AABB and Vector2 properties are written into the struct holder in slot 2
                        // by pointer, so that holder must hold the matching struct type.
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        *(AABB*) api.CheckVal(lua, 2) = self._Followable_AABB;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get__Followable_ChamberPosition", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        *(Vector2*) api.CheckVal(lua, 2) = self._Followable_ChamberPosition;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get__Followable_Velocity", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        *(Vector2*) api.CheckVal(lua, 2) = self._Followable_Velocity;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_HUD", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        api.SetObj(lua, 2, self.HUD);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "set_Player", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Setters take the new value from slot 2 and assign it directly to the
                        // property or field.
                        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        self.Player = monster;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_Player", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        api.SetObj(lua, 2, self.Player);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "set_baitLight", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        var light = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 2);
                        self.baitLight = light;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_baitLight", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        api.SetObj(lua, 2, self.baitLight);
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "set_foodCollected", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // The Lua integer is narrowed to int, so values beyond the int range wrap
                        // in an unchecked context instead of being rejected.
                        var value = (int) lua.CheckInteger(2);
                        self.foodCollected = value;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_foodCollected", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        lua.PushInteger(self.foodCollected);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "set_isInitialPosition", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        // Truthiness applies here too: passing nil or leaving the argument out
                        // clears the flag, and passing 0 sets it.
                        var value = lua.ToBoolean(2);
                        self.isInitialPosition = value;
                    } catch (Exception ex) { HandleError(ex); }
                    return 0;
                })},
                new() { name = "get_isInitialPosition", function = new LuaFunction(state => {
                    try {
                        var self = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 1);
                        lua.PushBoolean(self.isInitialPosition);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "get_foodPerNewNode", function = new LuaFunction(state => {
                    try {
                        // Reads no arguments, not even a receiver, so scripts can query this value
                        // without an instance. The number 2 comes from this literal, not from a
                        // read of the object.
                        lua.PushInteger(2);
                    } catch (Exception ex) { HandleError(ex); }
                    return 1;
                })},
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                new(),
            };
            // Registers the finished array under metaName and completes the variable the fetch
            // closure reads. The trailing entries point __close and free at the same close
            // handler, so an explicit free and a to-be-closed variable run the same code. The
            // empty final register marks the end of the list in the usual luaL_Reg style.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlayerManager), metaName, arr, 0);
            // Publishes the metatable as a Lua global under shortName, which is how scripts reach
            // create and every other entry.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
