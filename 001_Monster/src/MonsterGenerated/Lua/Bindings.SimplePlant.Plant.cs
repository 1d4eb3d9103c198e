/*
 * Exposes SimplePlant.Plant to Lua through one generated metatable. Besides reserve and isType,
 * the table wraps the plant's Update, UpdateWind and Draw methods. It also has a set_ and get_
 * pair for each exposed member: the physics body, the bounding box, the A and B variants of the
 * base, old-top, top, target-top and velocity vectors, the sprite and the collision sound. Setters
 * read the new value from stack slot 2. Getters write the member into whatever sits in slot 2
 * instead of pushing a result, so every wrapper returns 0. Errors go to HandleError, and the
 * finished list is registered through AddGenType and published as a global.
 */
using System;
using Monster.Engine;
using KeraLua;
using Lua = KeraLua.Lua;
using LuaState = System.IntPtr;
using static Monster.Gameplay.Objects.SimplePlant;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {
        /// <summary>
        /// Builds and returns the Plant metatable. metaName names the registered type and shortName
        /// the Lua global it is stored under. No create entry is registered in this list.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SimplePlant_Plant(string metaName, string shortName
                                                                        , LuaApi.LuaMeta genMeta = null
                                                                        , LuaApi.LuaMeta elementMeta = null
                                                                        , LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            // Members are exposed as explicit set_ and get_ functions whose receiver is slot 1.
            // For example, p:set_velocityA(v) passes p as slot 1 and v as slot 2. The list ends
            // with the same empty terminating entry as the other generated tables.
            var reg = new LuaRegister[]
            {
                        new LuaRegister()
                        {
                            // getMeta is passed instead of metaObj because metaObj stays null
                            // until AddGenType returns below.
                            name = "reserve",
                            function = CreateReserve(getMeta)
                        },
                        new LuaRegister()
                        {
                            name = "isType",
                            function = CreateIsType<Plant>()
                        },
                        new LuaRegister()
                        {
                            name = "Update",
                            function = new LuaFunction(state => { try
                            {
                                // Update takes nothing beyond the receiver, and this wrapper reads
                                // no further slots.
                                var self = api.CheckObj<Plant>(lua, 1);
                                self.Update();
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "UpdateWind",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<Plant>(lua, 1);
                                // Lua numbers arrive as doubles and are narrowed to float. The
                                // cast never throws: 1e40 becomes positive infinity, and 0.1
                                // becomes the nearest float, about 0.100000001. The four numbers
                                // are read in slot order x, y, time, dt.
                                var p_x = (float)lua.CheckNumber(2);
                                var p_y = (float)lua.CheckNumber(3);
                                var p_time = (float)lua.CheckNumber(4);
                                var p_dt = (float)lua.CheckNumber(5);
                                // If any of slots 2 to 5 fails its number check, the failure
                                // happens before UpdateWind runs, so the plant is not touched by
                                // this call.
                                self.UpdateWind(p_x, p_y, p_time, p_dt);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "Draw",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<Plant>(lua, 1);
                                // Slot 2 is checked as a Monster.Graphics.BatchManager object
                                // before Draw is called with it.
                                var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                                self.Draw(batch);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_body",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // The value in slot 2 is checked as a SinglePointBody before the
                            // assignment. If that check throws, the field keeps its old body and
                            // the exception goes to HandleError.
                            self.body = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 2); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_body",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Instead of pushing a return value, the getter hands self.body to
                            // api.SetObj with slot 2 as its target, and the wrapper still returns
                            // 0.
                            api.SetObj(lua, 2, self.body); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_aabb",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // The AABB is copied out of the memory CheckVal points to before
                            // assignment, so later changes to the Lua-side value do not alter
                            // self.aabb. The getter just below does the reverse: it writes
                            // self.aabb through the slot-2 pointer into the caller's value.
                            var value = *(Monster.Engine.AABB*)api.CheckVal(lua, 2);
                            self.aabb = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_aabb",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = self.aabb; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_basePositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Each Vector2 setter follows the set_aabb copy-in pattern. Each
                            // matching get_ writes the field back through the slot-2 pointer,
                            // overwriting the caller's eight bytes.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.basePositionA = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_basePositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.basePositionA; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_basePositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // The B base position is a separate field from the A one; setting one
                            // leaves the other as it was.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.basePositionB = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_basePositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.basePositionB; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_oldTopPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // oldTopPositionA and oldTopPositionB are plain Vector2 fields in
                            // these wrappers. Nothing here ties them to topPositionA or
                            // topPositionB.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.oldTopPositionA = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_oldTopPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.oldTopPositionA; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_oldTopPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.oldTopPositionB = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_oldTopPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.oldTopPositionB; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_topPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Writing a top, target-top or velocity field calls no plant method.
                            // The wrapper only assigns the field.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.topPositionA = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_topPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.topPositionA; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_topPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.topPositionB = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_topPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.topPositionB; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_targetTopPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // The target-top pair follows the same copy-in, write-back pattern
                            // through slot 2 as the other vectors.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.targetTopPositionA = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_targetTopPositionA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.targetTopPositionA; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_targetTopPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.targetTopPositionB = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_targetTopPositionB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.targetTopPositionB; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_velocityA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Velocities are set as whole vectors with no per-axis setter.
                            // Changing one axis means calling get_velocityA, editing the value and
                            // writing both floats back with set_velocityA.
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.velocityA = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_velocityA",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.velocityA; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_velocityB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                            self.velocityB = value; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_velocityB",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.velocityB; }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_sprite",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // sprite and collisionSound follow the body pattern. On set, the
                            // object in slot 2 is checked by type before assignment; on get, the
                            // field is passed to api.SetObj for slot 2.
                            self.sprite = api.CheckObj<Monster.Graphics.Sprite>(lua, 2); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_sprite",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Like get_body, this pushes nothing and returns 0 after api.SetObj
                            // receives the sprite.
                            api.SetObj(lua, 2, self.sprite); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "set_collisionSound",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // The sound is checked as Monster.Sounds.SoundDescription, and a
                            // failing check leaves collisionSound unchanged.
                            self.collisionSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "get_collisionSound",
                            function = new LuaFunction(state => { try
                            { var self = api.CheckObj<Plant>(lua, 1);
                            // Same object write-back as get_sprite, targeting slot 2.
                            api.SetObj(lua, 2, self.collisionSound); }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "__close",
                            function = closeFunc
                        },
                        new LuaRegister()
                        {
                            name = "__gc",
                            function = gcFunc
                        },
                        new LuaRegister()
                        {
                            name = "free",
                            function = closeFunc
                        },
                        new LuaRegister(),
            };
            // AddGenType runs only once the whole register list is built, including the shared
            // __close, __gc and free handlers. free and __close both use closeFunc, so an explicit
            // free call and leaving a Lua to-be-closed scope run the same routine.
            metaObj = api.AddGenType(typeof(Plant), metaName, reg);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
