/*
 * Builds the Lua metatable that lets scripts call into a Monster.Animation.AnimationState. Each
 * table entry wraps one method or one field or property accessor. A wrapper reads its arguments
 * from the Lua stack, with argument 1 as the instance, then calls the C# member. It then either
 * pushes a primitive result or hands an object result to api.SetObj at a stack slot after its
 * inputs. Every wrapper catches exceptions and passes them to HandleError instead of letting them
 * escape into Lua. Once the table is filled, it is registered through api.AddGenType, and the
 * returned meta object is also set as the Lua global named by shortName.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// The method is unsafe because value-type arguments such as Vector2 and Color come back
        /// from api.CheckVal as raw pointers, which the wrappers dereference. The same LuaMeta that
        /// is published as a global is returned to the caller.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Animation_AnimationState(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is captured by the reserve closure below. It is only assigned at the
            // AddGenType call, so until then the closure's lambda returns null.
            LuaApi.LuaMeta metaObj = null;

            // The array has 64 slots, of which indexes 0 to 62 are filled. Slot 63 stays a default
            // LuaRegister with a null name and function, the empty entry Lua register lists
            // conventionally end with. An entry at index 64 would throw, and one at 63 would
            // replace that empty entry.
            var tbl = new LuaRegister[64];
            // CreateReserve gets a lambda rather than metaObj itself because metaObj is still null
            // here. The lambda reads the variable each time it runs, so it sees the value assigned
            // at registration.
            tbl[0] = new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) };
            // Built by the shared CreateIsType helper for the same AnimationState type that is
            // passed to AddGenType at the end.
            tbl[1] = new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationState>() , };
            // Lua arguments are the instance, a BatchManager, position and scale as Vector2
            // values, then rotation and zIndex as numbers. Two overloads cannot share one table
            // key, so the overload that takes a color is registered separately as Draw_0.
            tbl[2] = new LuaRegister { name = "Draw", function = new LuaFunction((state) =>
            {
                try
                {
                    // Argument 1 is resolved to the AnimationState instance, as in every wrapper
                    // in this table. Scripts therefore call these with method syntax, such as
                    // state:Draw(...), or pass the instance first.
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    // api.CheckVal gives a pointer to the Vector2 held for argument 3.
                    // Dereferencing it copies the struct into a local, and that copy is what Draw
                    // receives.
                    var position = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 3));
                    var scale = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 4));
                    // CheckNumber returns a double, and the cast narrows it to float. For example,
                    // 0.1 becomes the nearest float, about 0.100000001.
                    var rotation = (float) lua.CheckNumber(5);
                    var zIndex = (float) lua.CheckNumber(6);

                    self.Draw(batch, position, scale, rotation, zIndex);
                }
                catch (Exception ex)
                {
                    // Failures from the argument checks or from Draw itself end up here. The
                    // wrapper then still returns its normal result count.
                    HandleError(ex);
                }
                // Zero results are reported because Draw returns nothing to push.
                return 0;
            }), };
            // Same as Draw, with a Color inserted at index 5, which moves rotation and zIndex to
            // indexes 6 and 7.
            tbl[3] = new LuaRegister { name = "Draw_0", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    var position = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 3));
                    var scale = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 4));
                    // Color is read through a CheckVal pointer and copied, the same way as the two
                    // vectors.
                    var color = *((Microsoft.Xna.Framework.Color*) api.CheckVal(lua, 5));
                    var rotation = (float) lua.CheckNumber(6);
                    var zIndex = (float) lua.CheckNumber(7);

                    self.Draw(batch, position, scale, color, rotation, zIndex);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // Takes eight arguments: instance, batch, position, scale, color, scissor box,
            // rotation and zIndex, in that order.
            tbl[4] = new LuaRegister { name = "DrawScissored", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    var position = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 3));
                    var scale = *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 4));
                    var color = *((Microsoft.Xna.Framework.Color*) api.CheckVal(lua, 5));
                    // FloatRect is fetched with CheckObj as an object, unlike the Vector2 and
                    // Color values, which are copied out of CheckVal pointers.
                    var scissorBox = api.CheckObj<Monster.Engine.FloatRect>(lua, 6);
                    var rotation = (float) lua.CheckNumber(7);
                    var zIndex = (float) lua.CheckNumber(8);

                    self.DrawScissored(batch, position, scale, color, scissorBox, rotation, zIndex);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // Takes the instance and one integer skin index.
            tbl[5] = new LuaRegister { name = "Reset", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // CheckInteger yields a 64-bit integer, and the (int) cast keeps only the low
                    // 32 bits in an unchecked context. For example, 4294967298 (2^32 + 2) arrives
                    // as skin 2.
                    var skin = (int) lua.CheckInteger(2);

                    self.Reset(skin);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[6] = new LuaRegister { name = "Update", function = new LuaFunction((state) =>
            {
                try
                {
                    // Only the instance is read, so any extra Lua arguments are ignored.
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.Update();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // Returns one integer to Lua.
            tbl[7] = new LuaRegister { name = "GetCombinedFlags", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    var result = self.GetCombinedFlags();
                    // PushInteger takes a long, so the result of GetCombinedFlags is widened
                    // without loss before it reaches Lua.
                    lua.PushInteger(result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                // Reports one result, the value pushed just above.
                return 1;
            }), };
            // Takes only the instance and pushes nothing back.
            tbl[8] = new LuaRegister { name = "CleanUp", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.CleanUp();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // Takes only the instance and pushes nothing back.
            tbl[9] = new LuaRegister { name = "Debug", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.Debug();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // This is the no-argument form. The overload that takes a float offset is registered
            // as GetProgress_0.
            tbl[10] = new LuaRegister { name = "GetProgress", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    var result = self.GetProgress();
                    // PushNumber hands Lua a float value, so progress always reads back as a Lua
                    // number, not an integer.
                    lua.PushNumber(result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[11] = new LuaRegister { name = "GetProgress_0", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // The offset arrives as a double and is narrowed to float before the call.
                    var offset = (float) lua.CheckNumber(2);

                    var result = self.GetProgress(offset);
                    lua.PushNumber(result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[12] = new LuaRegister { name = "SetDuration", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // Unlike the float casts in the drawing wrappers, value stays the double
                    // returned by CheckNumber and goes to SetDuration without narrowing.
                    var value = lua.CheckNumber(2);

                    self.SetDuration(value);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[13] = new LuaRegister { name = "IsFlagSet", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // The integer is cast to uint, so negative Lua integers wrap around: -1
                    // becomes 4294967295, with all 32 bits set. Values at or above 2^32 lose their
                    // high bits.
                    var flags = (uint) lua.CheckInteger(2);

                    var result = self.IsFlagSet(flags);
                    // The C# bool becomes a Lua boolean, and it is the only return value.
                    lua.PushBoolean(result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[14] = new LuaRegister { name = "AddConnection", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // The connection argument must resolve through CheckObj to an
                    // AnimationConnection object.
                    var connection = api.CheckObj<Monster.Animation.AnimationConnection>(lua, 2);

                    var result = self.AddConnection(connection);
                    // The result is not pushed. api.SetObj targets stack slot 3, the position
                    // after the two inputs, which is why this function returns 0 rather than 1.
                    api.SetObj(lua, 3, result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // ChainForward, ChainBackward and Chain share one shape: the instance at 1, the other
            // AnimationState at 2, and the result handed to SetObj at slot 3.
            tbl[15] = new LuaRegister { name = "ChainForward", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // state1 is resolved the same way as self, so it can be any AnimationState the
                    // script holds.
                    var state1 = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);

                    var result = self.ChainForward(state1);
                    api.SetObj(lua, 3, result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[16] = new LuaRegister { name = "ChainBackward", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var state1 = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);

                    var result = self.ChainBackward(state1);
                    api.SetObj(lua, 3, result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[17] = new LuaRegister { name = "Chain", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var state1 = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);

                    var result = self.Chain(state1);
                    api.SetObj(lua, 3, result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // ChainEnd has no second input, so its result goes to slot 2 instead of 3. In each of
            // these wrappers the output slot directly follows the last input.
            tbl[18] = new LuaRegister { name = "ChainEnd", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    var result = self.ChainEnd();
                    api.SetObj(lua, 2, result);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[19] = new LuaRegister { name = "CopyTime", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    var state1 = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);

                    // Nothing is returned to Lua; only the effect on the two instances remains.
                    self.CopyTime(state1);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[20] = new LuaRegister { name = "SetProgress", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
                    // Follows the same double path as SetDuration, with no narrowing before
                    // SetProgress.
                    var value = lua.CheckNumber(2);

                    self.SetProgress(value);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // From here on, set_ and get_ entries mirror properties and fields. Setters read the
            // new value at index 2. Getters either push a primitive and report 1, or hand an
            // object to SetObj at index 2 and report 0.
            tbl[21] = new LuaRegister { name = "set_Skin", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // Applies the same 64-to-32-bit truncation as the skin argument of Reset.
                    self.Skin = (int) lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[22] = new LuaRegister { name = "get_Skin", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushInteger(self.Skin);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            // The value is cast to object before it reaches SetObj, which the other object getters
            // do not do.
            tbl[23] = new LuaRegister { name = "get_CurrentAttachment", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, (object) self.CurrentAttachment);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // MaxSkins is read-only from Lua: there is no set_MaxSkins entry.
            tbl[24] = new LuaRegister { name = "get_MaxSkins", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushInteger(self.MaxSkins);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            // The pivot is copied into the Vector2 that api.CheckVal locates at index 2, so the
            // script supplies that Vector2 to receive the value.
            tbl[25] = new LuaRegister { name = "get_CurrentPivot", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    *((Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2)) = self.CurrentPivot;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                // Zero results are reported because the pivot went into the caller's Vector2
                // rather than onto the stack.
                return 0;
            }), };
            // Duration is only read here; changing it goes through the SetDuration wrapper
            // instead.
            tbl[26] = new LuaRegister { name = "get_Duration", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushNumber(self.Duration);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            // Next is handed to SetObj at slot 2, like the other object getters.
            tbl[27] = new LuaRegister { name = "get_Next", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, self.Next);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            // FinishedOneCycle has a getter only, so scripts cannot set it directly.
            tbl[28] = new LuaRegister { name = "get_FinishedOneCycle", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.FinishedOneCycle);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            // game is exposed read-only, since there is no set_game entry in the table.
            tbl[29] = new LuaRegister { name = "get_game", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, self.game);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[30] = new LuaRegister { name = "set_timeScale", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // timeScale takes the double from CheckNumber directly, without a cast.
                    self.timeScale = lua.CheckNumber(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[31] = new LuaRegister { name = "get_timeScale", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushNumber(self.timeScale);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[32] = new LuaRegister { name = "set_repeatMode", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // The integer is cast straight to AnimationTimeRepeatMode, so scripts use the
                    // enum's numeric values. get_repeatMode reads the value back the same way,
                    // through a long.
                    self.repeatMode = (Monster.Animation.AnimationTimeRepeatMode) lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[33] = new LuaRegister { name = "get_repeatMode", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushInteger((long) self.repeatMode);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[34] = new LuaRegister { name = "set_stateChangeDelay", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.stateChangeDelay = lua.CheckNumber(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[35] = new LuaRegister { name = "get_stateChangeDelay", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushNumber(self.stateChangeDelay);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[36] = new LuaRegister { name = "set_startTime", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.startTime = lua.CheckNumber(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[37] = new LuaRegister { name = "get_startTime", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushNumber(self.startTime);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[38] = new LuaRegister { name = "set_isNewCycle", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // ToBoolean does not reject non-boolean values and applies Lua truthiness:
                    // only nil and false give false, while 0 gives true.
                    self.isNewCycle = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[39] = new LuaRegister { name = "get_isNewCycle", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.isNewCycle);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[40] = new LuaRegister { name = "set_cycles", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // Applies the same (int) truncation of CheckInteger's 64-bit value as
                    // set_Skin.
                    self.cycles = (int) lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[41] = new LuaRegister { name = "get_cycles", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushInteger(self.cycles);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[42] = new LuaRegister { name = "set_ticks", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // ticks keeps CheckInteger's 64-bit value with no cast, unlike cycles and
                    // Skin.
                    self.ticks = lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[43] = new LuaRegister { name = "get_ticks", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushInteger(self.ticks);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[44] = new LuaRegister { name = "set_flags", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // Uses the same uint cast as IsFlagSet, so negatives and high bits wrap in the
                    // same way.
                    self.flags = (uint) lua.CheckInteger(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[45] = new LuaRegister { name = "get_flags", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // Widening the uint to long keeps large flag values positive in Lua. For
                    // example, 0x80000000 reads back as 2147483648, not as a negative number.
                    lua.PushInteger((long) self.flags);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[46] = new LuaRegister { name = "set_previousState", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // This sets only this instance's link. Nothing in this wrapper updates the
                    // link back from the other state.
                    self.previousState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[47] = new LuaRegister { name = "get_previousState", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, self.previousState);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[48] = new LuaRegister { name = "set_nextState", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // As with previousState, only this instance's field changes.
                    self.nextState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[49] = new LuaRegister { name = "get_nextState", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, self.nextState);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[50] = new LuaRegister { name = "set_eventTimeline", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // The new value must resolve through CheckObj to an AnimationEventTimeline.
                    self.eventTimeline = api.CheckObj<Monster.Animation.AnimationEventTimeline>(lua, 2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[51] = new LuaRegister { name = "get_eventTimeline", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    api.SetObj(lua, 2, self.eventTimeline);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[52] = new LuaRegister { name = "set_syncTimeScaleWithPrevious", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    // This and the three sync flags after it use the same ToBoolean truthiness
                    // rule as set_isNewCycle.
                    self.syncTimeScaleWithPrevious = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[53] = new LuaRegister { name = "get_syncTimeScaleWithPrevious", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.syncTimeScaleWithPrevious);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[54] = new LuaRegister { name = "set_syncTimeScaleWithNext", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.syncTimeScaleWithNext = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[55] = new LuaRegister { name = "get_syncTimeScaleWithNext", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.syncTimeScaleWithNext);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[56] = new LuaRegister { name = "set_syncTimeOffsetWithPrevious", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.syncTimeOffsetWithPrevious = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[57] = new LuaRegister { name = "get_syncTimeOffsetWithPrevious", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.syncTimeOffsetWithPrevious);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            tbl[58] = new LuaRegister { name = "set_syncTimeOffsetWithNext", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    self.syncTimeOffsetWithNext = lua.ToBoolean(2);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 0;
            }), };
            tbl[59] = new LuaRegister { name = "get_syncTimeOffsetWithNext", function = new LuaFunction((state) =>
            {
                try
                {
                    var self = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);

                    lua.PushBoolean(self.syncTimeOffsetWithNext);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                return 1;
            }), };
            // __close runs when a Lua to-be-closed variable holding the object leaves scope. The
            // free entry below shares closeFunc, so an explicit free call does the same work.
            tbl[60] = new LuaRegister { name = "__close", function = closeFunc, };
            // __gc uses the separate gcFunc, which Lua's collector calls when it reclaims the
            // object.
            tbl[61] = new LuaRegister { name = "__gc", function = gcFunc, };
            tbl[62] = new LuaRegister { name = "free", function = closeFunc, };


            // Registers the table with metaName and a final 0 argument. From this point the
            // reserve closure returns this object instead of null.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationState), metaName, tbl, 0);
            // Publishes the meta under shortName as a Lua global, so scripts reach the type's
            // functions by that name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
