/*
 * Exposes Animation3DSystem to Lua through a table of native callbacks that is registered with
 * api.AddGenType and published as a global under shortName. Each callback checks its receiver in
 * stack slot 1 and its arguments in later slots, then calls the matching constructor, method or
 * property. Results come back in one of three ways: a primitive is pushed and the callback returns
 * 1, an object is written through an argument slot, or a struct is written into a value slot the
 * script supplies. Four Draw entries map separate C# overloads. create builds a system from a
 * GameSystem, a RiggedModel and an existing Animation3DNode, so the node must exist first.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using System.Diagnostics;
using Monster.Animation;
using Monster.Engine;
using Monster.Graphics;
using Monster.Graphics3D;
using Microsoft.Xna.Framework;
	
namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings 
    {

        /// <summary>
        /// Builds the registration array for Animation3DSystem, registers it, and returns the meta
        /// object for the caller to keep.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_Animation3DSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {

            // Assigned only after registration. The reserve lambda captures the variable itself,
            // so at call time it reads the registered meta object instead of the null the variable
            // holds while the array is built.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            // Each entry follows the LuaRegister layout of a name plus a native callback. The
            // array must end with the null-named entry, which Lua's registration loop treats as
            // its end marker.
            LuaRegister[] metaRegs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve( () => metaObj)},
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.Animation3DSystem>()},
                new LuaRegister {
                    name = "GetCombinedFlags",
                    function = (IntPtr state) =>
                    {
                        // Each body runs under try, so exceptions from the argument checks or from
                        // the wrapped member go to HandleError instead of leaving a callback that
                        // native Lua code invoked.
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // The flags value is pushed as a Lua integer, and the return of 1
                            // reports that single result.
                            var result6 = realObj_this.GetCombinedFlags();
                            lua.PushInteger(result6);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "SetAnimationStartTime",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // There is no cast here. The Lua number reaches SetAnimationStartTime
                            // as the double CheckNumber returns, unlike the float arguments
                            // elsewhere in this file.
                            var arg0 = lua.CheckNumber(2);
                            realObj_this.SetAnimationStartTime(arg0);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Reset",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // The 64-bit Lua integer is narrowed to int. In an unchecked context a
                            // value beyond int range keeps only its low 32 bits; for example,
                            // 4294967297 becomes 1.
                            var arg0 = (int)lua.CheckInteger(2);
                            realObj_this.Reset(arg0);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "CleanUp",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // CleanUp and Update read only the receiver in slot 1, and neither
                            // pushes a result.
                            realObj_this.CleanUp();
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Update",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            realObj_this.Update();
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "ComputeAnimationAABB",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            // ComputeAnimationAABB takes a batch manager, a position vector, two
                            // floats and a list of Vector2 in slot 6. It delivers its AABB through
                            // slot 7 instead of the return stack.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = (float)lua.CheckNumber(4);
                            var arg3 = (float)lua.CheckNumber(5);
                            // List<Vector2> is a reference type, so the method receives a
                            // reference to the script's list rather than a copy of its contents.
                            var arg4 = api.CheckObj<System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>>(lua, 6);
                            // The AABB result is not pushed. The next statement writes it through
                            // the pointer CheckVal returns for slot 7, so the script must pass a
                            // value of that type there.
                            var result22 = realObj_this.ComputeAnimationAABB(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4
                            );
                            *(Monster.Engine.AABB *)api.CheckVal(lua, 7) = result22;
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        // Returns zero results because the AABB has already been delivered into
                        // slot 7.
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Draw",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            // The Draw call in this entry goes through a cast to AnimationState,
                            // so it binds to the Draw with this parameter list as declared for
                            // AnimationState. A virtual override would still dispatch to the most
                            // derived version, but a same-signature member hidden with new on
                            // Animation3DSystem would be bypassed.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // Both vectors are copied out of slots 3 and 4 by dereferencing the
                            // CheckVal pointers, so the call works on local copies.
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            // The two trailing Lua numbers are narrowed from double to float.
                            var arg3 = (float)lua.CheckNumber(5);
                            var arg4 = (float)lua.CheckNumber(6);
                            ((Monster.Animation.AnimationState)realObj_this).Draw(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4
                            );
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Draw_0",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            // Draw_0, DrawScissored, Draw_1 and Draw_2 are separate C# overloads
                            // that scripts choose by name. Draw_0 puts a Color in slot 5, ahead of
                            // the two floats.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            var arg3 = *(Color *)api.CheckVal(lua, 5);
                            var arg4 = (float)lua.CheckNumber(6);
                            var arg5 = (float)lua.CheckNumber(7);
                            realObj_this.Draw(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4, 
                                arg5
                            );
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "DrawScissored",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            var arg3 = *(Color *)api.CheckVal(lua, 5);
                            // The scissor rectangle comes from slot 6 through CheckObj, which
                            // moves the two floats to slots 7 and 8.
                            var arg4 = api.CheckObj<Monster.Engine.FloatRect>(lua, 6);
                            var arg5 = (float)lua.CheckNumber(7);
                            var arg6 = (float)lua.CheckNumber(8);
                            realObj_this.DrawScissored(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4, 
                                arg5, 
                                arg6
                            );
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Draw_1",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            // Draw_1 stops after the Color in slot 5 and takes no float arguments.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            var arg3 = *(Color *)api.CheckVal(lua, 5);
                            realObj_this.Draw(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3
                            );
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Draw_2",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            // Draw_2 uses a different order: one vector in slot 3, two floats in
                            // slots 4 and 5, and the Color last in slot 6. Scripts cannot reuse
                            // the Draw_0 argument order for it.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = (float)lua.CheckNumber(4);
                            var arg3 = (float)lua.CheckNumber(5);
                            var arg4 = *(Color *)api.CheckVal(lua, 6);
                            realObj_this.Draw(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4
                            );
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Debug",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // Debug takes only the receiver and leaves nothing on the stack.
                            realObj_this.Debug();
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            int selfHandle;
                            // Slot 1 holds the meta object rather than an instance. CheckMeta
                            // returns, through selfHandle, the handle that SetObj uses below to
                            // attach the new system.
                            var metaobj_self = api.CheckMeta(lua, 1, out selfHandle);
                            var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<Monster.Graphics3D.RiggedModel>(lua, 3);
                            // The node must already be an Animation3DNode object on the Lua side,
                            // so scripts create the node before the system.
                            var arg2 = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 4);
                            var result59 = new Monster.Animation.Animation3DSystem(
                                arg0, 
                                arg1, 
                                arg2
                            );
                            // The new system is stored against selfHandle instead of being pushed,
                            // hence the return of 0.
                            metaobj_self.SetObj(selfHandle, result59);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "set_CurrentState",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // CheckObj on slot 2 rejects any value that is not an AnimationState
                            // before the property is assigned.
                            realObj_this.CurrentState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "get_CurrentState",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var result63 = realObj_this.CurrentState;
                            // Object-valued getters push nothing. SetObj writes the result through
                            // slot 2, so the script passes a slot to receive it and the callback
                            // returns 0.
                            api.SetObj(lua, 2, result63);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "set_Skin",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // The integer is narrowed to int the same way as the Reset argument.
                            realObj_this.Skin = (int)lua.CheckInteger(2);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "get_Skin",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var result67 = realObj_this.Skin;
                            // The skin index is pushed as a Lua integer and reported by the return
                            // of 1.
                            lua.PushInteger(result67);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "get_CurrentAttachment",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var result69 = realObj_this.CurrentAttachment;
                            // The attachment reaches the script through slot 2, following the same
                            // pattern as get_CurrentState.
                            api.SetObj(lua, 2, result69);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "get_MaxSkins",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            var result71 = realObj_this.MaxSkins;
                            // MaxSkins is pushed as a Lua integer, which matches the return of 1.
                            lua.PushInteger(result71);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "get_skeleton",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DSystem>(lua, 1);
                            // Like the other object results, the skeleton is written into slot 2
                            // rather than pushed.
                            var result73 = realObj_this.skeleton;
                            api.SetObj(lua, 2, result73);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc},
                new LuaRegister { name = "__gc", function = gcFunc},
                new LuaRegister { name = "free", function = closeFunc},
                new LuaRegister { name = null, function = null}
            };
            

            // AddGenType binds the array to the Animation3DSystem type under metaName. The reserve
            // lambda reads the metaObj assigned here.
            metaObj = api.AddGenType(typeof(Monster.Animation.Animation3DSystem), metaName, metaRegs);
            // Exposes the meta object as a Lua global named shortName.
            metaObj.SetGlobal(shortName);

            return metaObj;

        }


    }
}
