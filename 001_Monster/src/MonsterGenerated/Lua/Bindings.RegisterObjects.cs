// Generated File.

using System;
using static Monster.Engine.LuaApi;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;

namespace MonsterGenerated.Lua {
  internal unsafe partial class Bindings {
    /// <summary>
    /// Builds the Lua-side type tables for SentryDrone, BlockDoor, GlassWall and Obstacle. Each
    /// block registers a metatable and links the C# type to it. It then fills Statics (calls
    /// without an instance), Fields (reads), Newindex (writes) and Meta (instance methods) with
    /// lambdas. Argument 1 is always the target object, except in statics. Booleans and numbers are
    /// pushed and the lambda returns 1. Vector2, AABB and object results are written into a
    /// caller-supplied slot, and the lambda returns 0.
    /// </summary>
    void RegisterObjects() {
        {
            // Shared out-variable for every RegisterMeta call below. Each block overwrites it, and
            // this method never reads it afterwards.
            int meta;

            // SentryDrone
            {
                // Declared inside the block rather than beside meta, so every lambda in this block
                // captures this type's own LuaMeta and not the last one registered.
                LuaMeta metaObj;
                // Registers the metatable under the name "SentryDrone" and hands back both its
                // numeric handle and the LuaMeta whose tables are filled in below.
                api.RegisterMeta(lua, $"SentryDrone", out meta, out metaObj);
                // Links the C# type to its LuaMeta through a lambda that returns the captured
                // metaObj, so the tables filled in afterwards are the ones later lookups see.
                api.RegisterType<SentryDrone>(() => metaObj);
                // Constructor entry. Argument 1 is checked as a metatable. The new SentryDrone is
                // stored through SetObj on the result of that check, so nothing is pushed and 0 is
                // returned.
                metaObj.Statics["new"] = (state) => {
                    // Exceptions go to HandleError instead of escaping into the Lua runtime. Every
                    // lambda in this method follows this pattern and returns its fixed result
                    // count after the catch.
                    try {
                        api.CheckMeta(lua, 1, out var newMeta).SetObj(newMeta, (new SentryDrone()));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // A read-only field here: no Newindex entry is registered for this name, so Lua
                // code can read it but has no setter for it in this method.
                metaObj.Fields["_Hurtable_IsStunned"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj._Hurtable_IsStunned);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                metaObj.Fields["_Hurtable_IsDead"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj._Hurtable_IsDead);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Pushed as a Lua boolean, so the lambda reports one result on the stack.
                metaObj.Fields["IsOff"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj.IsOff);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                metaObj.Fields["_Holdable_DisablesCloak"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj._Holdable_DisablesCloak);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                metaObj.Fields["Collided"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj.Collided);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Struct read. The caller passes a value at slot 2, and CheckVal yields a pointer
                // to its storage. The current PropelDirection is copied into that memory, so the
                // result arrives in the caller's value, not on the stack, and 0 is returned.
                metaObj.Fields["PropelDirection"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj.PropelDirection;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // HoldProgress is pushed as a Lua number, unlike the Vector2 fields around it,
                // which use the destination-slot pattern.
                metaObj.Fields["HoldProgress"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushNumber(obj.HoldProgress);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Same destination-slot pattern as PropelDirection: the Vector2 is copied into the
                // value the caller put at slot 2.
                metaObj.Fields["Position"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj.Position;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The material value is converted to uint before being pushed, so Lua receives it
                // as a plain integer.
                metaObj.Fields["_Material_GetMaterial"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushInteger((uint)obj._Material_GetMaterial);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // AABB is a struct too, so it is copied into memory at the slot-2 value rather
                // than pushed.
                metaObj.Fields["_Followable_AABB"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(AABB*)api.CheckVal(lua, 2) = obj._Followable_AABB;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Copied through the pointer from slot 2, like the other Vector2 reads.
                metaObj.Fields["_Followable_ChamberPosition"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj._Followable_ChamberPosition;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Same pattern: the velocity Vector2 is written into the caller's slot-2 value,
                // and 0 is returned.
                metaObj.Fields["_Followable_Velocity"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj._Followable_Velocity;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Plain boolean read, pushed with one result.
                metaObj.Fields["IsDamaged"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj.IsDamaged);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Object-valued field. The reference is stored into slot 2 with SetObj rather than
                // pushed, so the caller must supply that slot. Body, WeightBody and both _HasBrain
                // entries work the same way.
                metaObj.Fields["Drop"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        api.SetObj(lua, 2, obj.Drop);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The SentryDrone's AABB is copied into the caller's slot-2 value.
                metaObj.Fields["AABB"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(AABB*)api.CheckVal(lua, 2) = obj.AABB;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The Body reference is placed in slot 2 with SetObj.
                metaObj.Fields["Body"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        api.SetObj(lua, 2, obj.Body);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The WeightBody reference is placed in slot 2 with SetObj.
                metaObj.Fields["WeightBody"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        api.SetObj(lua, 2, obj.WeightBody);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // StartPoint is written into the caller's Vector2 at slot 2.
                metaObj.Fields["StartPoint"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj.StartPoint;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The _HasBrain_AI reference is stored into slot 2 with SetObj.
                metaObj.Fields["_HasBrain_AI"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        api.SetObj(lua, 2, obj._HasBrain_AI);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The _HasBrain_Brain reference is stored into slot 2 with SetObj.
                metaObj.Fields["_HasBrain_Brain"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        api.SetObj(lua, 2, obj._HasBrain_Brain);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Affiliation is pushed as an integer without the uint conversion used for the
                // material values.
                metaObj.Fields["Affiliation"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushInteger(obj.Affiliation);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Write side of noAmmo. The new value is read from slot 2 with ToBoolean rather
                // than a Check call, and the matching read is registered next under Fields.
                metaObj.Newindex["noAmmo"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        obj.noAmmo = lua.ToBoolean(2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Read side of noAmmo, paired with the Newindex entry above.
                metaObj.Fields["noAmmo"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj.noAmmo);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Setter for canActivateShield, which takes slot 2 through ToBoolean like noAmmo.
                metaObj.Newindex["canActivateShield"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        obj.canActivateShield = lua.ToBoolean(2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Getter for canActivateShield, pushed as a boolean.
                metaObj.Fields["canActivateShield"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        lua.PushBoolean(obj.canActivateShield);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Vector2 setter. The struct is dereferenced from the slot-2 pointer into a local
                // copy, and then that copy is assigned to the field.
                metaObj.Newindex["holdAngle"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        var value = *(Vector2*)api.CheckVal(lua, 2);
                        obj.holdAngle = value;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Getter half of holdAngle, which uses the same destination-slot copy as the other
                // Vector2 reads.
                metaObj.Fields["holdAngle"] = (state) => {
                    try {
                        var obj = api.CheckObj<SentryDrone>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = obj.holdAngle;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Static read with no instance. The destination value therefore sits at slot 1
                // instead of slot 2.
                metaObj.Statics["separation"] = (state) => {
                    try {
                        *(Vector2*)api.CheckVal(lua, 1) = SentryDrone.separation;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Pushes the fixed number 300 without touching SentryDrone, so every call returns
                // the same value.
                metaObj.Statics["unknownKind"] = (state) => {
                    try {
                        lua.PushNumber(300d);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
            }

            // BlockDoor
            {
                // BlockDoor is registered the same way as SentryDrone. Its own metaObj is captured
                // by the lambdas in this block.
                LuaMeta metaObj;
                api.RegisterMeta(lua, $"BlockDoor", out meta, out metaObj);
                api.RegisterType<BlockDoor>(() => metaObj);
                // Instance method entry. Slot 1 is self, slots 2 and 3 are the inputs, and the
                // returned object is stored into slot 4 with SetObj, so the stack itself returns
                // nothing.
                metaObj.Meta["CreateParentObjectSystem"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        // The Lua integer is narrowed to uint by a cast before it is passed as the
                        // uid.
                        var uid = (uint)lua.CheckInteger(3);
                        var obj = self.CreateParentObjectSystem(system, uid);
                        api.SetObj(lua, 4, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Takes self and a GameSystem only. Nothing is written back.
                metaObj.Meta["InitializeForLoad"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Argument order for this wrapper: self (1), system (2), position (3), height (4),
                // channel (5), boolean (6). The object Initialize returns goes into slot 7.
                metaObj.Meta["Initialize"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        var position = *(Vector2*)api.CheckVal(lua, 3);
                        var height = (int)lua.CheckInteger(4);
                        var channel = (int)lua.CheckInteger(5);
                        // Read with ToBoolean rather than a Check call, unlike the other
                        // arguments.
                        var boolean = lua.ToBoolean(6);
                        var obj = self.Initialize(system, position, height, channel, boolean);
                        api.SetObj(lua, 7, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // No arguments beyond self. It forwards directly to OnChamberActivate.
                metaObj.Meta["OnChamberActivate"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        self.OnChamberActivate();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Forwards Update on the BlockDoor in slot 1.
                metaObj.Meta["Update"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        self.Update();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Slot 2 must hold a BatchManager, which is passed through to DrawLevelBackground.
                metaObj.Meta["DrawLevelBackground"] = (state) => {
                    try {
                        var self = api.CheckObj<BlockDoor>(lua, 1);
                        var manager = api.CheckObj<BatchManager>(lua, 2);
                        self.DrawLevelBackground(manager);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Same constructor pattern as SentryDrone, producing a new BlockDoor.
                metaObj.Statics["new"] = (state) => {
                    try {
                        api.CheckMeta(lua, 1, out var newMeta).SetObj(newMeta, (new BlockDoor()));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // CircuitNode is delivered into slot 2 with SetObj, like the object fields of
                // SentryDrone.
                metaObj.Fields["CircuitNode"] = (state) => {
                    try {
                        var obj = api.CheckObj<BlockDoor>(lua, 1);
                        api.SetObj(lua, 2, obj.CircuitNode);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Same material read as SentryDrone, converted to uint before the push.
                metaObj.Fields["_Material_GetMaterial"] = (state) => {
                    try {
                        var obj = api.CheckObj<BlockDoor>(lua, 1);
                        lua.PushInteger((uint)obj._Material_GetMaterial);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
            }

            // GlassWall
            {
                // GlassWall block. Its Meta table also exposes the _Hurtable methods, not only
                // their state flags.
                LuaMeta metaObj;
                api.RegisterMeta(lua, $"GlassWall", out meta, out metaObj);
                api.RegisterType<GlassWall>(() => metaObj);
                // Same shape as BlockDoor: the created object is written into slot 4.
                metaObj.Meta["CreateParentObjectSystem"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        var uid = (uint)lua.CheckInteger(3);
                        var obj = self.CreateParentObjectSystem(system, uid);
                        api.SetObj(lua, 4, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Forwards the GameSystem in slot 2 to InitializeForLoad.
                metaObj.Meta["InitializeForLoad"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Takes two Vector2 arguments at slots 3 and 4 and a ToBoolean flag at slot 5. The
                // result object is stored into slot 6.
                metaObj.Meta["Initialize"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        var one = *(Vector2*)api.CheckVal(lua, 3);
                        var two = *(Vector2*)api.CheckVal(lua, 4);
                        var boolean = lua.ToBoolean(5);
                        var obj = self.Initialize(system, one, two, boolean);
                        api.SetObj(lua, 6, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Forwards Update on the GlassWall in slot 1.
                metaObj.Meta["Update"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        self.Update();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Both draw entries take a BatchManager at slot 2. This one calls DrawTranslucent,
                // and the next one calls Draw.
                metaObj.Meta["DrawTranslucent"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var manager = api.CheckObj<BatchManager>(lua, 2);
                        self.DrawTranslucent(manager);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The plain Draw counterpart of DrawTranslucent, with the same argument layout.
                metaObj.Meta["Draw"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var manager = api.CheckObj<BatchManager>(lua, 2);
                        self.Draw(manager);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Takes no arguments and returns nothing to Lua.
                metaObj.Meta["_Hurtable_ForceVulnerability"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        self._Hurtable_ForceVulnerability();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Its bool result is pushed directly, so this is one of the few Meta entries here
                // that returns 1.
                metaObj.Meta["_Hurtable_AbsorbsDamage"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        // The integer is cast straight to HurtType. The cast does not check that
                        // the number names a defined HurtType member.
                        var kind = (HurtType)lua.CheckInteger(2);
                        var object2 = api.CheckObj<Body>(lua, 3);
                        var result = self._Hurtable_AbsorbsDamage(kind, object2);
                        lua.PushBoolean(result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Six inputs after self, in order: kind, object2, amount, four, six, eight.
                // Nothing is written back, and 0 is returned.
                metaObj.Meta["_Hurtable_Hurt"] = (state) => {
                    try {
                        var self = api.CheckObj<GlassWall>(lua, 1);
                        var kind = (HurtType)lua.CheckInteger(2);
                        var object2 = api.CheckObj<GameObject>(lua, 3);
                        // CheckNumber yields a double, which is narrowed to float here. Very small
                        // differences in the Lua value can be lost.
                        var amount = (float)lua.CheckNumber(4);
                        var four = *(Vector2*)api.CheckVal(lua, 5);
                        var six = *(Vector2*)api.CheckVal(lua, 6);
                        var eight = api.CheckObj<Body>(lua, 7);
                        self._Hurtable_Hurt(kind, object2, (float)amount, four, six, eight);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Constructor for GlassWall, using the same CheckMeta and SetObj pattern.
                metaObj.Statics["new"] = (state) => {
                    try {
                        api.CheckMeta(lua, 1, out var newMeta).SetObj(newMeta, (new GlassWall()));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Stun state is read as a pushed boolean.
                metaObj.Fields["_Hurtable_IsStunned"] = (state) => {
                    try {
                        var obj = api.CheckObj<GlassWall>(lua, 1);
                        lua.PushBoolean(obj._Hurtable_IsStunned);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Death state is read as a pushed boolean.
                metaObj.Fields["_Hurtable_IsDead"] = (state) => {
                    try {
                        var obj = api.CheckObj<GlassWall>(lua, 1);
                        lua.PushBoolean(obj._Hurtable_IsDead);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Material read for GlassWall, converted to uint before the push.
                metaObj.Fields["_Material_GetMaterial"] = (state) => {
                    try {
                        var obj = api.CheckObj<GlassWall>(lua, 1);
                        lua.PushInteger((uint)obj._Material_GetMaterial);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
            }

            // Obstacle
            {
                // Obstacle block. It has the largest Meta table here and, unlike the others, no
                // "new" entry or Fields entries.
                LuaMeta metaObj;
                api.RegisterMeta(lua, $"Obstacle", out meta, out metaObj);
                api.RegisterType<Obstacle>(() => metaObj);
                // Same CreateParentObjectSystem layout as the other types: the result goes into
                // slot 4.
                metaObj.Meta["CreateParentObjectSystem"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        var uid = (uint)lua.CheckInteger(3);
                        var obj = self.CreateParentObjectSystem(system, uid);
                        api.SetObj(lua, 4, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Static lookup: configType is at slot 1 because there is no self. The result is
                // widened to long for PushInteger and returned as one value.
                metaObj.Statics["GetRequiredDashLevel"] = (state) => {
                    try {
                        var configType = (int)lua.CheckInteger(1);
                        var result = Obstacle.GetRequiredDashLevel(configType);
                        lua.PushInteger((long)result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Same layout as GetRequiredDashLevel, calling GetRequiredTentacleVortexLevel
                // instead.
                metaObj.Statics["GetRequiredTentacleVortexLevel"] = (state) => {
                    try {
                        var configType = (int)lua.CheckInteger(1);
                        var result = Obstacle.GetRequiredTentacleVortexLevel(configType);
                        lua.PushInteger((long)result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                };
                // Forwards the GameSystem in slot 2 to InitializeForLoad.
                metaObj.Meta["InitializeForLoad"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        self.InitializeForLoad(system);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Slots 2 to 8 carry system, position, width, height, configType, custom and
                // boolean. The result lands in slot 9, one past the last input.
                metaObj.Meta["Initialize"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var system = api.CheckObj<GameSystem>(lua, 2);
                        var position = *(Vector2*)api.CheckVal(lua, 3);
                        var width = (int)lua.CheckInteger(4);
                        var height = (int)lua.CheckInteger(5);
                        var configType = (int)lua.CheckInteger(6);
                        // The ObstacleConfig is checked as an object, like system.
                        var custom = api.CheckObj<ObstacleConfig>(lua, 7);
                        var boolean = lua.ToBoolean(8);
                        var obj = self.Initialize(system, position, width, height, configType, custom, boolean);
                        api.SetObj(lua, 9, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // No inputs. The returned body is stored into slot 2.
                metaObj.Meta["GetBody"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var obj = self.GetBody();
                        api.SetObj(lua, 2, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // The query point comes from slot 2, and the closest body is written to slot 3.
                metaObj.Meta["GetClosestBody"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var point = *(Vector2*)api.CheckVal(lua, 2);
                        var obj = self.GetClosestBody(point);
                        api.SetObj(lua, 3, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Moves the obstacle using the Vector2 at slot 2. Nothing is returned.
                metaObj.Meta["TeleportMiddleTo"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var point = *(Vector2*)api.CheckVal(lua, 2);
                        self.TeleportMiddleTo(point);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // ComputeAABB runs first. Its struct result is then copied into the caller's
                // slot-2 value.
                metaObj.Meta["ComputeAABB"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var result = self.ComputeAABB();
                        *(AABB*)api.CheckVal(lua, 2) = result;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Replaces the configuration with the ObstacleConfig from slot 2.
                metaObj.Meta["SetCustomConfig"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var custom = api.CheckObj<ObstacleConfig>(lua, 2);
                        self.SetCustomConfig(custom);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Takes self, personnel, position and website in that order, and returns nothing.
                metaObj.Meta["UnattachByTentacleVortex"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        // Fully qualified because, inside this namespace, the bare name Monster
                        // resolves to the root namespace before any type imported by a using
                        // directive.
                        var personnel = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        var position = *(Vector2*)api.CheckVal(lua, 3);
                        var website = api.CheckObj<Body>(lua, 4);
                        self.UnattachByTentacleVortex(personnel, position, website);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Slots 2 to 5 hold point, replacement, degrees and forceIntensity. The two floats
                // are narrowed from Lua doubles, and the result object is written to slot 6.
                metaObj.Meta["Unattach"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        var point = *(Vector2*)api.CheckVal(lua, 2);
                        var replacement = api.CheckObj<Body>(lua, 3);
                        var degrees = (float)lua.CheckNumber(4);
                        var forceIntensity = (float)lua.CheckNumber(5);
                        var obj = self.Unattach(point, replacement, (float)degrees, (float)forceIntensity);
                        api.SetObj(lua, 6, obj);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Forwards to OnChamberActivate with no arguments.
                metaObj.Meta["OnChamberActivate"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        self.OnChamberActivate();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Counterpart of OnChamberActivate, also without arguments.
                metaObj.Meta["OnChamberDeactivate"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        self.OnChamberDeactivate();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
                // Argument order: personnel (2), web (3), destination (4). Nothing is written back
                // to Lua.
                metaObj.Meta["Pull"] = (state) => {
                    try {
                        var self = api.CheckObj<Obstacle>(lua, 1);
                        // Fully qualified for the same reason as in UnattachByTentacleVortex.
                        var personnel = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
                        var web = api.CheckObj<Body>(lua, 3);
                        var destination = *(Vector2*)api.CheckVal(lua, 4);
                        self.Pull(personnel, web, destination);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                };
            }
        }
    }
  }
}
