/*
 * Exposes ObstacleConfig to Lua as a generated type with a constructor and a get_/set_ pair for
 * each field. Setters take the config from slot 1 and the new value from slot 2, converting it
 * from Lua's representation into the field's C# type. Getters read the field and push it back.
 * Booleans follow Lua truthiness, integers and enum values are narrowed from 64-bit Lua integers,
 * strings must be strings or numbers, and floats are narrowed from doubles. A config built this
 * way is the kind that Obstacle's SetCustomConfig binding accepts at its slot 2. Registration
 * happens through the same deferred-metadata pattern as the other generated bindings.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Microsoft.Xna.Framework.Audio;
using System;

namespace MonsterGenerated.Lua {
internal partial class Bindings {

    /// <summary>
    /// Builds the registration table for ObstacleConfig, registers it with AddGenType, exposes it
    /// under shortName, and returns the resulting LuaMeta. The three trailing LuaMeta parameters
    /// default to null.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ObstacleConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
    {
        // metaObj is assigned only once the whole table exists. Until then, anything that reads it
        // through meta1 gets null.
        Monster.Engine.LuaApi.LuaMeta metaObj = null;
        // CreateReserve receives this getter instead of the metadata itself, because the metadata
        // does not exist yet while regs is being built.
        var meta1 = new Func<Monster.Engine.LuaApi.LuaMeta>(() => metaObj);

        // Every field gets a "set_" entry followed by its "get_" entry. The list ends with the
        // close, gc and free hooks and the null sentinel.
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister { name = "reserve", function =  CreateReserve(meta1) },
            new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ObstacleConfig>() },
            new LuaRegister { name = "create", function = (state) => {
                try {
                    int thisElemSize;
                    // A new ObstacleConfig, carrying whatever its constructor sets, is stored into
                    // the destination object at slot 1. The callback reports zero results.
                    api.CheckMeta(lua, 1, out thisElemSize).SetObj(thisElemSize, new Monster.Gameplay.Objects.ObstacleConfig());
                }
                catch (Exception e)
                {
                    // Failures in the constructor or in CheckMeta are routed to HandleError, like
                    // every other callback here.
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "set_allowGlobalOffset", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // ToBoolean follows Lua truthiness. Only nil and false give false, so passing
                    // 0 or an empty string sets the flag to true.
                    ct1.allowGlobalOffset = lua.ToBoolean(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_allowGlobalOffset", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The getter returns the stored flag as a Lua boolean, not as a number.
                    lua.PushBoolean(ct1.allowGlobalOffset);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_marginIsInward", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // Same truthiness rule: a missing slot 2 reads as nil, so calling the setter
                    // with no value clears the flag.
                    ct1.marginIsInward = lua.ToBoolean(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_marginIsInward", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushBoolean(ct1.marginIsInward);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_startWithEnabledPhysics", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // Any value other than nil or false turns the flag on.
                    ct1.startWithEnabledPhysics = lua.ToBoolean(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_startWithEnabledPhysics", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushBoolean(ct1.startWithEnabledPhysics);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_drawSingleSprite", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The flag is stored as given. The binding does not validate it against the
                    // sprite fields.
                    ct1.drawSingleSprite = lua.ToBoolean(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_drawSingleSprite", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushBoolean(ct1.drawSingleSprite);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_maxHealth", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // CheckInteger rejects non-integral numbers such as 2.5 with a Lua argument
                    // error. The int cast then keeps the low 32 bits, so 4294967396 is stored as
                    // 100.
                    ct1.maxHealth = (int)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_maxHealth", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The int widens losslessly into a Lua integer on the way out.
                    lua.PushInteger(ct1.maxHealth);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_destructionParticle", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The integer is narrowed to a byte before the enum cast. For example, 258
                    // becomes particle value 2. The result is not checked against the defined enum
                    // members.
                    ct1.destructionParticle = (Monster.Gameplay.Objects.ObstacleDestructionParticle)(byte)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_destructionParticle", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // Reading converts the enum back through byte, so scripts always see a value
                    // from 0 to 255.
                    lua.PushInteger((byte)ct1.destructionParticle);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_marginSizeX", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The margin sizes are plain ints. No sign or range check happens here, so
                    // negative values are stored as given.
                    ct1.marginSizeX = (int)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_marginSizeX", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushInteger(ct1.marginSizeX);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_marginSizeY", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // marginSizeY is read and narrowed the same way as marginSizeX, independently
                    // of it.
                    ct1.marginSizeY = (int)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_marginSizeY", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushInteger(ct1.marginSizeY);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_spacing", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // spacing is stored without any lower bound in this binding. Zero or negative
                    // values are passed through.
                    ct1.spacing = (int)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_spacing", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushInteger(ct1.spacing);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_spriteNormal", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // CheckString accepts a string, or a number that Lua converts to text. For
                    // example, passing 5 stores "5", and any other type raises a Lua argument
                    // error.
                    ct1.spriteNormal = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_spriteNormal", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The stored sprite name is pushed back unchanged.
                    lua.PushString(ct1.spriteNormal);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_spriteDamaged", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The damaged sprite name uses the same string rules as spriteNormal. It is
                    // not checked against any loaded asset here.
                    ct1.spriteDamaged = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_spriteDamaged", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.spriteDamaged);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_spriteDemolished", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The demolished sprite name is stored as given.
                    ct1.spriteDemolished = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_spriteDemolished", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.spriteDemolished);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_poundWeakSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // Sound fields are plain strings. The binding does not resolve or load the
                    // sound when the value is set.
                    ct1.poundWeakSound = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_poundWeakSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The getter returns the current string, including any numeric text stored
                    // through the number-to-string conversion.
                    lua.PushString(ct1.poundWeakSound);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_poundStrongSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The strong pound sound follows the same string rules as the weak one.
                    ct1.poundStrongSound = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_poundStrongSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.poundStrongSound);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_demolitionWeakSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The weak demolition sound is stored as given.
                    ct1.demolitionWeakSound = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_demolitionWeakSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.demolitionWeakSound);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_demolitionStrongSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The strong demolition sound is stored as given.
                    ct1.demolitionStrongSound = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_demolitionStrongSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.demolitionStrongSound);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_damagedDestructionSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The damaged-destruction sound is stored as given.
                    ct1.damagedDestructionSound = lua.CheckString(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_damagedDestructionSound", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushString(ct1.damagedDestructionSound);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_spriteVariant", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // spriteVariant is narrowed from the 64-bit Lua integer. It is not
                    // range-checked here.
                    ct1.spriteVariant = (int)lua.CheckInteger(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_spriteVariant", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The variant is read back as a Lua integer.
                    lua.PushInteger(ct1.spriteVariant);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_minDeformation", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // Lua doubles are narrowed to float, so 0.1 is stored as about 0.100000001.
                    // Reading it back shows that rounded value, not 0.1.
                    ct1.minDeformation = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_minDeformation", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // PushNumber widens the float back to double. The extra digits from the
                    // earlier narrowing remain visible to scripts.
                    lua.PushNumber(ct1.minDeformation);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_maxDeformation", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // minDeformation and maxDeformation are set independently. Nothing here checks
                    // that the minimum stays at or below the maximum.
                    ct1.maxDeformation = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_maxDeformation", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // maxDeformation is read back after the float narrowing applied when it was
                    // set.
                    lua.PushNumber(ct1.maxDeformation);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_buoyancy", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // buoyancy is stored as a float with no range check in this binding.
                    ct1.buoyancy = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_buoyancy", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.buoyancy);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_mass", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // mass takes any number, including zero or negative, because the setter only
                    // narrows it to float.
                    ct1.mass = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_mass", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.mass);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_sponge", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // sponge is narrowed to float and stored with no bounds check.
                    ct1.sponge = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_sponge", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.sponge);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_restitution", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // restitution is stored as given after float narrowing. Values outside 0 to 1
                    // are not rejected here.
                    ct1.restitution = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_restitution", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.restitution);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_destructionForceMultiplier", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The destruction force multiplier accepts any number, narrowed to float.
                    ct1.destructionForceMultiplier = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_destructionForceMultiplier", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.destructionForceMultiplier);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_unitRadius", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // unitRadius and unitRealRadius are separate fields. Setting one leaves the
                    // other unchanged.
                    ct1.unitRadius = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_unitRadius", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.unitRadius);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_unitRealRadius", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // unitRealRadius is narrowed to float and stored independently of unitRadius.
                    ct1.unitRealRadius = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_unitRealRadius", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    lua.PushNumber(ct1.unitRealRadius);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "set_speedHurtModifier", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // speedHurtModifier is stored as a float with no range check in this binding.
                    ct1.speedHurtModifier = (float)lua.CheckNumber(2);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            } },
            new LuaRegister { name = "get_speedHurtModifier", function = (state) => {
                try {
                    Monster.Gameplay.Objects.ObstacleConfig ct1 = api.CheckObj<Monster.Gameplay.Objects.ObstacleConfig>(lua, 1);
                    // The modifier comes back as a Lua double widened from the stored float.
                    lua.PushNumber(ct1.speedHurtModifier);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 1;
            } },
            new LuaRegister { name = "__close", function = closeFunc },
            new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc },
            new LuaRegister { name = null, function = null },
        };
        // AddGenType receives the complete table. The returned metadata is assigned to metaObj,
        // which is what the reserve getter reads from then on.
        metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ObstacleConfig), metaName, regs, 0);
        // The metadata is exposed under shortName before being returned to the caller.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
}
