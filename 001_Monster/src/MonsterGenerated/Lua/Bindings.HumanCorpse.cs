/*
 * Exposes HumanCorpse to Lua scripts by building a single metatable whose entries wrap its
 * methods, property getters, a field accessor, a constructor and the close and collection hooks.
 * Each wrapper takes the corpse from Lua argument 1, converts the later positional arguments and
 * calls the C# member. Objects come through CheckObj, structs by dereferencing the pointer
 * CheckVal yields, and numbers, enums and booleans from the stack. Booleans and integers are
 * pushed and counted, objects are written into a caller-supplied slot with SetObj, and structs are
 * copied into a caller-supplied value slot. Exceptions go to HandleError, and the table is
 * registered with AddGenType and published as a global.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;

namespace MonsterGenerated.Lua {
    internal partial class Bindings {
        #region GenerateMeta
        /// <summary>
        /// Builds the registration table, registers it for HumanCorpse under metaName, publishes it
        /// as the Lua global shortName and returns the resulting meta object. The method is unsafe
        /// because the wrappers read and write struct arguments through the raw pointers that
        /// CheckVal returns. The caller receives the same meta object that the reserve entry later
        /// reads through its getter.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanCorpse(
            string metaName, string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null) {
            // Null while the table below is built; it is only assigned once AddGenType returns,
            // near the end of this method.
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable metaObj, not its current value, so CreateReserve
            // receives something that yields the registered meta object when it is invoked later.
            // Passing metaObj directly here would pass null, because the assignment has not
            // happened yet. If the getter were invoked before that assignment, it would still
            // return null.
            Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;
            // Each entry pairs a Lua-visible name with a native function, and the name is what
            // scripts call through the meta object. Property accessors use get_ and set_ prefixes.
            // Names with leading underscores, such as _Holdable_Hold, match the C# member names
            // that the wrappers call.
            LuaRegister[] metaReg = new[] {
                new LuaRegister {
                    // reserve and isType come from shared helpers rather than inline lambdas;
                    // isType is bound to HumanCorpse through its generic argument.
                    name = "reserve",
                    function = CreateReserve(getMetaObj)
                },
                new LuaRegister {
                    name = "isType",
                    function = CreateIsType<global::Monster.Gameplay.Objects.HumanCorpse>()
                },
                new LuaRegister {
                    name = "_Holdable_Hold",
                    function = new LuaFunction(state =>
                            {
                                // Every wrapper follows this shape. Argument reading and the call
                                // sit inside one try block, so a failure in any conversion or in
                                // the called member skips the remaining steps, including writing
                                // the result slot, and lands in HandleError.
                                try
                                {
                                    // Arguments are positional: 1 is the corpse, 2 the body part,
                                    // 3 the holding object, 4 and 5 vectors, 6 the hold type, 7 a
                                    // number and 8 the slot that receives the result. A script
                                    // calling _Holdable_Hold therefore passes eight values.
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var part = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
                                    var holder = api.CheckObj<global::Monster.Engine.GameObject>(lua, 3);
                                    // CheckVal yields a pointer to the Vector2 storage behind the
                                    // Lua value. Dereferencing copies the struct, so any change
                                    // the callee makes to pos stays local and does not reach the
                                    // script's value.
                                    var pos = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                                    var iniVel = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                                    // The Lua integer is 64-bit. The cast narrows it to int and
                                    // then to HoldType without checking that the value names a
                                    // defined member, so 99, for example, arrives as (HoldType)99.
                                    var type = (global::Monster.Engine.HoldType)(int)lua.CheckInteger(6);
                                    // CheckNumber returns a double, which is narrowed here to
                                    // float; 0.1 from Lua, for example, arrives as the nearest
                                    // float, about 0.100000001.
                                    var value = (Single)lua.CheckNumber(7);
                                    var result = (global::Monster.Physics.Bodies.Body)target._Holdable_Hold(part, holder, (Microsoft.Xna.Framework.Vector2)pos, (Microsoft.Xna.Framework.Vector2)iniVel, (Monster.Engine.HoldType)type, (Single)value);
                                    // The returned body is not pushed onto the Lua stack. It is
                                    // written into argument 8, a slot the caller supplies, and the
                                    // wrapper returns 0. From Lua the call yields no values, and
                                    // the script reads the result from the object it passed in.
                                    api.SetObj(lua, 8, result);
                                }
                                catch (Exception ex)
                                {
                                    // After HandleError returns, control falls through to the
                                    // return below, so the script sees the same zero-result return
                                    // as on success.
                                    HandleError(ex);

                                }
                                // The return value is the number of Lua results pushed. Wrappers
                                // that deliver results through SetObj or a value slot push nothing
                                // and report 0.
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "MakePlatformTransparent",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The platform is read as a Body from argument 2 and forwarded
                                    // unchanged.
                                    var ptfm = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
                                    target.MakePlatformTransparent(ptfm);
                                }
                                catch (Exception ex)
                                {
                                    // As in every wrapper, the catch only reports the error;
                                    // anything the called member did before throwing is left as it
                                    // is.
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "UpdateSeveredHeadAndSpineSpritesheet",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    // Wrappers for parameterless members like this one read only
                                    // the target from argument 1; any extra Lua arguments are
                                    // ignored.
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target.UpdateSeveredHeadAndSpineSpritesheet();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "InitializeForLoad",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The GameSystem comes from argument 2. Unlike Initialize
                                    // below, this variant takes no source Human and gives nothing
                                    // back to the script.
                                    var system = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                                    target.InitializeForLoad(system);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "Initialize",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var system = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                                    // orig is the Human passed to Initialize, read from argument 3
                                    // after the system in argument 2.
                                    var orig = api.CheckObj<global::Monster.Gameplay.Objects.Human>(lua, 3);
                                    var result = (global::Monster.Gameplay.Objects.HumanCorpse)target.Initialize(system, orig);
                                    // As with _Holdable_Hold, the result goes into argument slot 4
                                    // rather than onto the stack. The script passes four values
                                    // and reads the returned corpse back from the last one.
                                    api.SetObj(lua, 4, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "DestroyUpper",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // DestroyUpper, CutInHalf, DestroyLower and DestroyHead all
                                    // follow the parameterless pattern: the target goes in and
                                    // nothing comes out.
                                    target.DestroyUpper();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "SetSpriteSkin",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The skin is an object reference from argument 2 rather than
                                    // a value slot, so it goes through CheckObj like the target.
                                    var skin = api.CheckObj<global::Monster.Gameplay.Objects.HumanAnimationClass>(lua, 2);
                                    target.SetSpriteSkin(skin);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "CutInHalf",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target.CutInHalf();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "DestroyLower",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target.DestroyLower();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "SevereAndDestroyHead",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The velocity is copied out of its value slot in argument 2,
                                    // so SevereAndDestroyHead receives a copy, not the script's
                                    // storage.
                                    var vel = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                                    target.SevereAndDestroyHead((Microsoft.Xna.Framework.Vector2)vel);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "DestroyHead",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target.DestroyHead();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "AddForce",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var force = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                                    // The force vector is copied from argument 2 before the call,
                                    // through the same value-slot path that _Holdable_Hold uses.
                                    target.AddForce((Microsoft.Xna.Framework.Vector2)force);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "Update",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // Update and Draw are registered like any other method, so
                                    // scripts can call the corpse's per-frame members directly.
                                    target.Update();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "Draw",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The BatchManager arrives as an object from argument 2 and is
                                    // handed straight to Draw.
                                    var objBatch = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 2);
                                    target.Draw(objBatch);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "PlayCorpseScream",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // Both scream wrappers, this one and PlayDrownScream, take
                                    // only the target and return nothing.
                                    target.PlayCorpseScream();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "PlayDrownScream",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target.PlayDrownScream();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "Destroy",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // Destroy is registered as a plain method. The free and
                                    // __close entries at the end of the table are separate and go
                                    // through closeFunc instead.
                                    target.Destroy();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "Revive",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The revive position is copied from the value slot in
                                    // argument 2.
                                    var pos = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                                    target.Revive((Microsoft.Xna.Framework.Vector2)pos);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "StealthKill",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The Lua integer is narrowed to Int32. In the default
                                    // unchecked context, 4294967301 (2^32 + 5) would arrive as 5.
                                    var number = (Int32)lua.CheckInteger(2);
                                    // ToBoolean follows Lua truthiness and does not reject a
                                    // missing argument. An omitted third argument, nil or false
                                    // gives false, while any other value, including the number 0,
                                    // gives true.
                                    var flag = (Boolean)lua.ToBoolean(3);
                                    target.StealthKill((Int32)number, (Boolean)flag);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "_Hurtable_ForceVulnerability",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // _Hurtable_ForceVulnerability takes only the target, like the
                                    // other parameterless wrappers.
                                    target._Hurtable_ForceVulnerability();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "_Hurtable_AbsorbsDamage",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The hurt type is read the same way as the hold type, from a
                                    // Lua integer to int to the enum, with no check that the value
                                    // is a defined member.
                                    var type = (global::Monster.Engine.HurtType)(int)lua.CheckInteger(2);
                                    var module = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 3);
                                    var result = (Boolean)target._Hurtable_AbsorbsDamage((Monster.Engine.HurtType)type, (Monster.Physics.Bodies.Body)module);
                                    // This wrapper answers through the stack. The boolean is
                                    // pushed and the function reports one result, so Lua receives
                                    // it as an ordinary return value.
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "_Hurtable_Hurt",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var type = (global::Monster.Engine.HurtType)(int)lua.CheckInteger(2);
                                    var source = api.CheckObj<global::Monster.Engine.GameObject>(lua, 3);
                                    var amount = (Single)lua.CheckNumber(4);
                                    // pos and dir are both value-slot Vector2s copied before the
                                    // call. The body in argument 7 comes after them, so a Lua
                                    // caller must keep this exact order of seven arguments.
                                    var pos = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                                    var dir = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
                                    var module = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 7);
                                    // _Hurtable_Hurt returns nothing, so no result slot is needed
                                    // and the wrapper reports zero results.
                                    target._Hurtable_Hurt((Monster.Engine.HurtType)type, (Monster.Engine.GameObject)source, (Single)amount, (Microsoft.Xna.Framework.Vector2)pos, (Microsoft.Xna.Framework.Vector2)dir, (Monster.Physics.Bodies.Body)module);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "_BombTarget_GetNewPart",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var orig = api.CheckObj<global::Monster.Engine.GameObject>(lua, 2);
                                    // startPos is copied from the value slot in argument 3.
                                    var startPos = *(global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                                    var result = (global::Monster.Engine.GameObject)target._BombTarget_GetNewPart(orig, (Microsoft.Xna.Framework.Vector2)startPos);
                                    // The new part goes into argument slot 4, which is the
                                    // object-slot convention shared with _Holdable_Hold and
                                    // Initialize.
                                    api.SetObj(lua, 4, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "_BombTarget_ReceiveFullBlast",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // _BombTarget_ReceiveFullBlast and _BombTarget_StickToBomb
                                    // take only the target and return nothing.
                                    target._BombTarget_ReceiveFullBlast();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "_BombTarget_StickToBomb",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    target._BombTarget_StickToBomb();
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "create",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    // create differs from every other entry. Argument 1 is not a
                                    // corpse but something CheckMeta resolves to a meta object
                                    // plus an index.
                                    int index;
                                    var meta = api.CheckMeta(lua, 1, out index);
                                    // Only the parameterless constructor runs. Initialize and
                                    // InitializeForLoad are not called here, so the new corpse is
                                    // stored at that index in whatever state the constructor
                                    // leaves it.
                                    meta.SetObj(index, new global::Monster.Gameplay.Objects.HumanCorpse());
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                #region Properties
                new LuaRegister {
                    name = "get_LowerAABB",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The AABB is a struct, so it is copied out of the property
                                    // and written through the pointer for argument 2. The script
                                    // supplies a value slot and gets a snapshot that does not
                                    // track later changes to the corpse.
                                    var result = (Monster.Engine.AABB)target.LowerAABB;
                                    *(global::Monster.Engine.AABB*)api.CheckVal(lua, 2) = result;
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                // Zero results: the AABB reaches the script through its value
                                // slot, not the stack.
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_UpperAABB",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Monster.Engine.AABB)target.UpperAABB;
                                    *(global::Monster.Engine.AABB*)api.CheckVal(lua, 2) = result;
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_HeadAABB",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Monster.Engine.AABB)target.HeadAABB;
                                    *(global::Monster.Engine.AABB*)api.CheckVal(lua, 2) = result;
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_FollowAABB",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Monster.Engine.AABB)target.FollowAABB;
                                    *(global::Monster.Engine.AABB*)api.CheckVal(lua, 2) = result;
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_Owner",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // Object-typed properties use SetObj into argument 2. The
                                    // script passes a slot and reads the reference from it;
                                    // nothing is pushed.
                                    var result = target.Owner;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_BodyUpper",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // BodyUpper, BodyMiddle and BodyLower each have their own
                                    // getter, all using the same slot convention.
                                    var result = target.BodyUpper;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_BodyMiddle",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = target.BodyMiddle;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_BodyLower",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = target.BodyLower;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_SeveredHead",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // SeveredHead is delivered through slot 2 like the body
                                    // getters. IsHeadSevered, the boolean getter after it, is read
                                    // through the stack instead.
                                    var result = target.SeveredHead;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_IsHeadSevered",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // Boolean properties are pushed and counted as one result, so
                                    // scripts get them as direct return values and need no slot.
                                    var result = (Boolean)target.IsHeadSevered;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_Direction",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = target.Direction;
                                    // Direction is converted to long and pushed as a Lua integer,
                                    // so scripts see its numeric value and compare it against
                                    // numbers.
                                    lua.PushInteger((long)result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_IsObliterated",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.IsObliterated;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_IsAtRest",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.IsAtRest;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_IsCutInHalf",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.IsCutInHalf;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_IsDevourable",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.IsDevourable;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_CanBeImpersonated",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.CanBeImpersonated;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_CanAttachToMonster",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.CanAttachToMonster;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_UpperMiddle",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // UpperMiddle and MiddleLower are object references, and each
                                    // goes to slot 2 through SetObj.
                                    var result = target.UpperMiddle;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_MiddleLower",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = target.MiddleLower;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_Affiliation",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = target.Affiliation;
                                    // Affiliation is pushed as an integer in the same way as
                                    // Direction.
                                    lua.PushInteger((long)result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_CanGetUp",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target.CanGetUp;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get__Hurtable_IsDead",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The double underscore in get__Hurtable_IsDead comes from
                                    // joining the get_ prefix to the member name _Hurtable_IsDead.
                                    var result = (Boolean)target._Hurtable_IsDead;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get__BombTarget_BlastShield",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // BlastShieldConfig is copied as a struct into the value slot
                                    // in argument 2, like the AABB getters.
                                    var result = (Monster.Engine.BlastShieldConfig)target._BombTarget_BlastShield;
                                    *(global::Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 2) = result;
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get__BombTarget_IsTeleporting",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    var result = (Boolean)target._BombTarget_IsTeleporting;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                new LuaRegister {
                    name = "get__BombTarget_TargetObject",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The target object is cast to GameObject and handed back
                                    // through slot 2.
                                    var result = (global::Monster.Engine.GameObject)target._BombTarget_TargetObject;
                                    api.SetObj(lua, 2, result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "set_didScreamInAgony",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // didScreamInAgony is set through ToBoolean. An omitted or nil
                                    // argument stores false, and any value other than nil or false
                                    // stores true.
                                    target.didScreamInAgony = (Boolean)lua.ToBoolean(2);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 0;
                            }
                        )
                },
                new LuaRegister {
                    name = "get_didScreamInAgony",
                    function = new LuaFunction(state =>
                            {
                                try
                                {
                                    var target = api.CheckObj<global::Monster.Gameplay.Objects.HumanCorpse>(lua, 1);
                                    // The matching getter pushes the current value, so scripts can
                                    // read back what set_didScreamInAgony stored. It is the only
                                    // member in this table with both a setter and a getter.
                                    var result = (Boolean)target.didScreamInAgony;
                                    lua.PushBoolean(result);
                                }
                                catch (Exception ex)
                                {
                                    HandleError(ex);

                                }
                                return 1;
                            }
                        )
                },
                #endregion
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister()
            };
            // Before this call, the table ends with three lifecycle entries and a terminator.
            // __close and free both map to closeFunc, __gc maps to gcFunc, and a final empty
            // LuaRegister closes the list in the usual Lua register-array form. AddGenType
            // registers the table for HumanCorpse. Only after this assignment can the reserve
            // getter return a non-null meta object.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.HumanCorpse), metaName, metaReg);
            // The meta object becomes a Lua global named shortName, which is how scripts reach
            // entries such as create and reserve without an existing corpse.
            metaObj.SetGlobal(shortName);
            // The returned object is the same one stored in metaObj, so the caller and the reserve
            // getter share it.
            return metaObj;
        }
        #endregion
    }
}
