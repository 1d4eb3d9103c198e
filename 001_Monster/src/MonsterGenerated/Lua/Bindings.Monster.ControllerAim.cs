/*
 * Exposes five gameplay types to Lua scripts by building one registration table per type and
 * publishing each table as a global. Each Generate method passes a list of named native functions
 * to api.AddGenType, names the resulting meta object globally with SetGlobal, and returns it. The
 * inline functions take their arguments from the Lua stack: the instance at slot 1, then method
 * arguments in order. Vector2 results are written into a caller-supplied value slot rather than
 * pushed. Booleans are pushed and counted as one return value. Exceptions raised by the wrapped
 * calls are passed to HandleError instead of escaping into native Lua code.
 */
namespace MonsterGenerated.Lua
{
using Microsoft.Xna.Framework;

using System;


using Xna = Microsoft.Xna.Framework;

partial class Bindings {




/// <summary>
/// Builds the Lua binding for ControllerAim, with methods, a constructor and field accessors, and
/// returns the meta object after registering it under shortName. The genMeta, elementMeta and
/// elementArrMeta parameters are not read in this body.
/// </summary>
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_ControllerAim(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
// The variable starts as null so the GetMeta lambda below can capture it. The lambda reads it when
// called, which is after AddGenType has returned and filled it.
var metaObj = (Monster.Engine.LuaApi.LuaMeta) null;
// CreateReserve gets this accessor instead of the meta object itself, because the object does not
// exist until AddGenType completes.
Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
// The final argument is 0 here, as it is for every type in this file except MonsterSizeChange.
metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.ControllerAim), metaName,
        new KeraLua.LuaRegister[] {
        new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },

        new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.ControllerAim>() },

        new KeraLua.LuaRegister { name = "LerpPosition", function = new KeraLua.LuaFunction( (state) => {
    try {
        // Slot 1 holds the instance, which matches Lua colon-call syntax: aim:LerpPosition(t, out)
        // arrives as (aim, t, out).
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Lua numbers are doubles, so the cast narrows to float; for example 0.1 becomes the
        // nearest float value, about 0.100000001.
        var t = ((System.Single)lua.CheckNumber(2));
        // The result is copied into the Vector2 storage that the caller passed at slot 3. The
        // caller must therefore supply a Vector2 holder there to receive the output.
        var argout = self.LerpPosition(t);
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = argout;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    // Returns 0 because the result travels through the slot-3 buffer, not the Lua stack.
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "LerpWorldPosition", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        var t = ((System.Single)lua.CheckNumber(2));
        // Uses the same output convention as LerpPosition, but calls LerpWorldPosition.
        var argout = self.LerpWorldPosition(t);
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = argout;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Takes no arguments beyond the instance.
        self.Update();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "SetAim", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // The argument at slot 2 is resolved as another ControllerAim, not as a vector.
        var aim = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 2);
        self.SetAim(aim);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "UpdateAim", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        Microsoft.Xna.Framework.Vector2 cwp;
        unsafe {
            // Dereferencing copies the Vector2 out of the Lua-side storage, so later changes to
            // that storage do not affect cwp.
            cwp = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
        }
        var diff = ((System.Single)lua.CheckNumber(3));
        var amount = ((System.Single)lua.CheckNumber(4));
        // Lua truthiness applies: only nil and false give false. A missing fifth argument also
        // reads as false, so a four-argument call passes false here.
        var invertnormalhack = lua.ToBoolean(5);
        self.UpdateAim(cwp, diff, amount, invertnormalhack);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction( (state) => {
    try {
        // Slot 1 is a meta object rather than an instance. CheckMeta also yields metaId, which
        // identifies where SetObj stores the new object.
        var meta = api.CheckMeta(lua, 1, out var metaId);
        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // The constructed object is stored through the meta object, not pushed, so the function
        // returns 0.
        meta.SetObj(metaId,(Monster.Gameplay.Objects.Monster.ControllerAim) new Monster.Gameplay.Objects.Monster.ControllerAim(system));
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_Delta", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Delta is copied into the caller's Vector2 storage at slot 2; the pattern is the same for
        // WorldDelta, position, worldPosition and chamberNormal.
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.Delta;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_WorldDelta", function = new KeraLua.LuaFunction( (state) => {
    try {
        // Reads WorldDelta with the same slot-2 output convention as get_Delta.
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.WorldDelta;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_position", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            // The new value is read from the Vector2 storage at slot 2 and copied into the field.
            var val = api.CheckVal(lua, 2);
            self.position = *(Microsoft.Xna.Framework.Vector2*)val;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_position", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.position;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_worldPosition", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            // The same copy-in pattern as set_position, applied to worldPosition.
            var val = api.CheckVal(lua, 2);
            self.worldPosition = *(Microsoft.Xna.Framework.Vector2*)val;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_worldPosition", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.worldPosition;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_nearChamber", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Lua truthiness again: set_nearChamber(aim, 0) stores true, because 0 is truthy in Lua.
        // Only nil or false store false.
        var val = lua.ToBoolean(2);
        self.nearChamber = val;
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_nearChamber", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Unlike the vector getters, a boolean is pushed directly onto the Lua stack.
        lua.PushBoolean(self.nearChamber);
    } catch (System.Exception e) {
        HandleError(e);
    }
    // Returns 1 to tell Lua that one value, the pushed boolean, is returned.
    return 1;
})
 },

        new KeraLua.LuaRegister { name = "set_chamberNormal", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        unsafe {
            var val = api.CheckVal(lua, 2);
            // Copies the Vector2 at slot 2 into chamberNormal.
            self.chamberNormal = *(Microsoft.Xna.Framework.Vector2*)val;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_chamberNormal", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.ControllerAim>(lua, 1);
        // Writes chamberNormal into the caller's Vector2 storage at slot 2.
        unsafe {
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.chamberNormal;
        }
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "__close", function = closeFunc },

        new KeraLua.LuaRegister { name = "__gc", function = gcFunc },

        new KeraLua.LuaRegister { name = "free", function = closeFunc },

        new KeraLua.LuaRegister { name = null, function = null },

        }, 0);
// Makes the registered type reachable from scripts as a global named shortName.
metaObj.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Builds the Lua binding for MonsterSizeChange. It exposes only three constant getters and no
/// isType entry, and it passes 4 rather than 0 as the last argument to AddGenType.
/// </summary>
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_MonsterSizeChange(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
var metaObj = (Monster.Engine.LuaApi.LuaMeta) null;
Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.MonsterSizeChange), metaName,
        new KeraLua.LuaRegister[] {
        new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },

        new KeraLua.LuaRegister { name = "get_DEFAULT", function = new KeraLua.LuaFunction( (state) => {
    try {
        // The getters read no instance and push fixed integers: DEFAULT gives 0, MAX_OUT gives 1
        // and MAINTAIN_HEALTH gives 2. Scripts therefore compare against these plain numbers.
        lua.PushInteger(0);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 1;
})
 },

        new KeraLua.LuaRegister { name = "get_MAX_OUT", function = new KeraLua.LuaFunction( (state) => {
    try {
        lua.PushInteger(1);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 1;
})
 },

        new KeraLua.LuaRegister { name = "get_MAINTAIN_HEALTH", function = new KeraLua.LuaFunction( (state) => {
    try {
        // Each getter returns 1 because each pushes one integer.
        lua.PushInteger(2);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 1;
})
 },

        new KeraLua.LuaRegister { name = "__close", function = closeFunc },

        new KeraLua.LuaRegister { name = "__gc", function = gcFunc },

        new KeraLua.LuaRegister { name = "free", function = closeFunc },

        new KeraLua.LuaRegister { name = null, function = null },

        }, 4);
// Publishes the constant table under shortName in the same way as the other types.
metaObj.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Builds the Lua binding for HUD. The whole method is declared unsafe, while the other Generate
/// methods open unsafe blocks only where they dereference pointers.
/// </summary>
unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_HUD(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
var metaObj = (Monster.Engine.LuaApi.LuaMeta) null;
Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.HUD), metaName,
        new KeraLua.LuaRegister[] {
        new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },

        new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.HUD>() },

        new KeraLua.LuaRegister { name = "ReloadLocale", function = new KeraLua.LuaFunction( (state) => {
    try {
        // The reload and Notify entries all take only the instance at slot 1 and forward a call
        // with no arguments.
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.ReloadLocale();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "ReloadControls", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.ReloadControls();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyClassChange", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.NotifyClassChange();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyOffensiveSkillUpgrade", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // Follows the same pattern as the other Notify wrappers; no arguments are read beyond slot
        // 1.
        self.NotifyOffensiveSkillUpgrade();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyDefensiveSkillUpgrade", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.NotifyDefensiveSkillUpgrade();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyImpersonationUpgrade", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.NotifyImpersonationUpgrade();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyEcholocationUpgrade", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.NotifyEcholocationUpgrade();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyOptionalUpgrade", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        self.NotifyOptionalUpgrade();
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "NotifyKill", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        Microsoft.Xna.Framework.Vector2 deathLocation;
        unsafe {
            // The kill position is copied out of the caller's Vector2 storage at slot 2 before
            // NotifyKill runs.
            deathLocation = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
        }
        self.NotifyKill(deathLocation);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // Update needs the Monster object at slot 2 in addition to the HUD at slot 1.
        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
        self.Update(monster);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "UpdateImpersonation", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        var impersonation = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 2);
        self.UpdateImpersonation(impersonation);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
        // Draw reads three arguments: the HUD, the monster and the BatchManager used for
        // rendering, in that order.
        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
        self.Draw(monster, batch);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "DrawImpersonation", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        var impersonation = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 2);
        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
        // DrawImpersonation takes a PlayerImpersonation at slot 2 instead of a Monster.
        self.DrawImpersonation(impersonation, batch);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "DisplayTooltip", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        var gs = api.CheckObj<Monster.Graphics.GlyphedString>(lua, 2);
        // The tooltip time is narrowed from a Lua double to float before DisplayTooltip is called.
        var t = ((System.Single)lua.CheckNumber(3));
        self.DisplayTooltip(gs,(System.Single) t);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction( (state) => {
    try {
        var meta = api.CheckMeta(lua, 1, out var metaId);
        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        // The HUD constructor needs both a GameSystem at slot 2 and a PlayerManager at slot 3. The
        // meta slot stays at position 1.
        var pm = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);
        meta.SetObj(metaId,(Monster.Gameplay.Objects.Monster.HUD) new Monster.Gameplay.Objects.Monster.HUD(system,pm));
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_interactionToken", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // The token is resolved as a bound object, so the script must pass a LocToken userdata
        // rather than a string.
        var val = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
        self.interactionToken = val;
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_interactionToken", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // The object getters write the field through api.SetObj into slot 2 instead of pushing a
        // value, which is why they return 0.
        api.SetObj(lua, 2, self.interactionToken);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_interactor", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // interactor is taken as a bound Handle object from slot 2.
        var val = api.CheckObj<Monster.Engine.Handle>(lua, 2);
        self.interactor = val;
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_interactor", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // Writes interactor into slot 2 in the same way as get_interactionToken.
        api.SetObj(lua, 2, self.interactor);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "set_containsCustomTooltip", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        // Uses Lua truthiness, so a missing argument clears the flag.
        var val = lua.ToBoolean(2);
        self.containsCustomTooltip = val;
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "get_containsCustomTooltip", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.HUD>(lua, 1);
        lua.PushBoolean(self.containsCustomTooltip);
    } catch (System.Exception e) {
        HandleError(e);
    }
    // Returns one pushed boolean.
    return 1;
})
 },

        new KeraLua.LuaRegister { name = "__close", function = closeFunc },

        new KeraLua.LuaRegister { name = "__gc", function = gcFunc },

        new KeraLua.LuaRegister { name = "free", function = closeFunc },

        new KeraLua.LuaRegister { name = null, function = null },

        }, 0);
// Publishes the HUD type under shortName.
metaObj.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Builds the Lua binding for AtomicBreathSkill, which exposes Update, Draw and a constructor that
/// takes a GameSystem and its owning Monster.
/// </summary>
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_AtomicBreathSkill(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
var metaObj = (Monster.Engine.LuaApi.LuaMeta) null;
Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.AtomicBreathSkill), metaName,
        new KeraLua.LuaRegister[] {
        new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },

        new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.AtomicBreathSkill>() },

        new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.AtomicBreathSkill>(lua, 1);
        var controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
        // Both flags use Lua truthiness, so omitting either one passes false.
        var first = lua.ToBoolean(3);
        var health = lua.ToBoolean(4);
        self.Update(controller, first, health);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.AtomicBreathSkill>(lua, 1);
        var controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
        // Draw receives the Controller and the BatchManager from slots 2 and 3.
        self.Draw(controller, batch);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction( (state) => {
    try {
        var meta = api.CheckMeta(lua, 1, out var metaId);
        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
        // The new skill is bound to the Monster given at slot 3 and stored through the meta slot
        // from argument 1.
        meta.SetObj(metaId,(Monster.Gameplay.Objects.Monster.AtomicBreathSkill) new Monster.Gameplay.Objects.Monster.AtomicBreathSkill(system,monster));
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "__close", function = closeFunc },

        new KeraLua.LuaRegister { name = "__gc", function = gcFunc },

        new KeraLua.LuaRegister { name = "free", function = closeFunc },

        new KeraLua.LuaRegister { name = null, function = null },

        }, 0);
metaObj.SetGlobal(shortName);
// Returns the same meta object that SetGlobal published.
return metaObj;
}

/// <summary>
/// Builds the Lua binding for TailArmorSkill with the same entries and argument layout as
/// AtomicBreathSkill.
/// </summary>
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_TailArmorSkill(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
var metaObj = (Monster.Engine.LuaApi.LuaMeta) null;
Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.TailArmorSkill), metaName,
        new KeraLua.LuaRegister[] {
        new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },

        new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.TailArmorSkill>() },

        new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TailArmorSkill>(lua, 1);
        var controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
        var first = lua.ToBoolean(3);
        // Uses Lua truthiness here too: nil, false or a missing argument all give false.
        var health = lua.ToBoolean(4);
        self.Update(controller, first, health);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction( (state) => {
    try {
        var self = api.CheckObj<Monster.Gameplay.Objects.Monster.TailArmorSkill>(lua, 1);
        var controller = api.CheckObj<Monster.Engine.Controller>(lua, 2);
        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
        // Forwards to the draw routine with the same slot order as AtomicBreathSkill.Draw.
        self.Draw(controller, batch);
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction( (state) => {
    try {
        var meta = api.CheckMeta(lua, 1, out var metaId);
        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
        var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
        // Construction mirrors AtomicBreathSkill: GameSystem at slot 2, Monster at slot 3, and the
        // result stored under metaId.
        meta.SetObj(metaId,(Monster.Gameplay.Objects.Monster.TailArmorSkill) new Monster.Gameplay.Objects.Monster.TailArmorSkill(system,monster));
    } catch (System.Exception e) {
        HandleError(e);
    }
    return 0;
})
 },

        new KeraLua.LuaRegister { name = "__close", function = closeFunc },

        new KeraLua.LuaRegister { name = "__gc", function = gcFunc },

        new KeraLua.LuaRegister { name = "free", function = closeFunc },

        new KeraLua.LuaRegister { name = null, function = null },

        }, 0);
metaObj.SetGlobal(shortName);
// Returning the meta object lets the caller keep a reference in addition to the global set just
// above.
return metaObj;
}
}
}
