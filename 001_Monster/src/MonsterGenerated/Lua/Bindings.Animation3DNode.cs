/*
 * Exposes Animation3DNode to Lua scripts by building a table of named native callbacks and
 * registering it as a generated type. Each callback reads its receiver from Lua stack slot 1 and
 * its arguments from the slots after it, then calls the matching constructor, method or property.
 * Results come back in one of two ways: a primitive is pushed and the callback returns 1, or an
 * object is written through an argument slot and the callback returns 0. Every callback catches
 * its own exceptions and passes them to HandleError. The finished array goes to api.AddGenType,
 * and the resulting meta object is also published as a Lua global under shortName.
 */
using System;
using KeraLua;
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
        /// Builds the registration array for Animation3DNode, registers it, and returns the meta
        /// object so the caller can keep it.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_Animation3DNode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {

            // Declared before the array and assigned only after AddGenType. The reserve lambda
            // captures the variable itself rather than its current null value, so when a script
            // calls reserve it reads the registered meta object.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            // Each LuaRegister pairs the name a script calls with a delegate that receives the raw
            // Lua state pointer. The array ends with a null-named entry because Lua's registration
            // loop stops at that sentinel.
            LuaRegister[] metaRegs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve( () => metaObj)},
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.Animation3DNode>()},
                new LuaRegister {
                    name = "Draw",
                    function = (IntPtr state) =>
                    {
                        // Wrapping the body keeps managed exceptions, including those raised by
                        // the argument checks, from unwinding through the native Lua call frame.
                        try
                        {
                            // Slot 1 is the receiver, so a script call node:Draw(batch, pos,
                            // scale, a, b) puts node at 1 and batch at 2. CheckObj rejects a slot
                            // that does not hold an Animation3DNode.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            // CheckVal returns a pointer to a value held on the Lua side.
                            // Dereferencing it copies the Vector2 into a local, so later changes
                            // to the script's value do not reach this call.
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            // Lua numbers are doubles, so the cast narrows to float and can lose
                            // precision; for example, 0.1 becomes about 0.100000001.
                            var arg3 = (float)lua.CheckNumber(5);
                            var arg4 = (float)lua.CheckNumber(6);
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
                        // Returning 0 tells Lua that the call leaves no results on the stack.
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Draw_0",
                    function = (IntPtr state) =>
                    {
                        // Lua cannot pick a callback by argument types, so each C# Draw overload
                        // gets its own suffixed name. Draw_0 is the overload that adds a Color
                        // after the two vectors.
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            // Reading the Color from slot 5 moves the two numbers to slots 6 and
                            // 7, one place later than in Draw.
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
                            // DrawScissored takes the same leading arguments as Draw_0 plus a
                            // rectangle in slot 6, which moves the two numbers to slots 7 and 8.
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            var arg1 = *(Vector2 *)api.CheckVal(lua, 3);
                            var arg2 = *(Vector2 *)api.CheckVal(lua, 4);
                            var arg3 = *(Color *)api.CheckVal(lua, 5);
                            // The rectangle is fetched like the other object arguments, with
                            // CheckObj, instead of being dereferenced through a CheckVal pointer.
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
                    name = "Reset",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            // CheckInteger yields a 64-bit Lua integer. The cast keeps only the
                            // low 32 bits in an unchecked context, so the argument should stay
                            // within int range.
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
                    name = "Update",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            // Update reads only slot 1, and any extra script arguments are
                            // ignored.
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
                    name = "create",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            int selfHandle;
                            // Slot 1 holds the meta object rather than an instance. CheckMeta also
                            // hands back selfHandle, which SetObj uses below to attach the new
                            // node.
                            var metaobj_self = api.CheckMeta(lua, 1, out selfHandle);
                            var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<Monster.Graphics3D.SkeletalAnimation>(lua, 3);
                            // The cast to uint wraps negative values in an unchecked context, so
                            // -1 becomes 4294967295; scripts should pass a non-negative integer.
                            var arg2 = (uint)lua.CheckInteger(4);
                            // ToBoolean does not raise on a wrong type. nil, false or a missing
                            // argument give false and any other value gives true, so slots 5 and 6
                            // may be omitted.
                            var arg3 = lua.ToBoolean(5);
                            var arg4 = lua.ToBoolean(6);
                            var result30 = new Monster.Animation.Animation3DNode(
                                arg0, 
                                arg1, 
                                arg2, 
                                arg3, 
                                arg4
                            );
                            // The constructed node is stored against selfHandle instead of being
                            // pushed, which is why this callback returns 0.
                            metaobj_self.SetObj(selfHandle, result30);
                            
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
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            // Property setters take the new value from slot 2. The Lua integer is
                            // narrowed to int the same way as the Reset argument.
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
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var result34 = realObj_this.Skin;
                            // PushInteger leaves one value on the stack, which matches the return
                            // of 1.
                            lua.PushInteger(result34);
                            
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
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var result36 = realObj_this.CurrentAttachment;
                            // Object-typed getters push nothing. SetObj writes the result through
                            // the argument in slot 2, so the script supplies that slot and the
                            // callback returns 0.
                            api.SetObj(lua, 2, result36);
                            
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
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var result38 = realObj_this.MaxSkins;
                            lua.PushInteger(result38);
                            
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
                    name = "get_clip",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            // The clip follows the same pattern as CurrentAttachment and reaches
                            // the script through slot 2.
                            var result40 = realObj_this.clip;
                            api.SetObj(lua, 2, result40);
                            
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
                    name = "set_transitionTime",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            // The Lua number is narrowed to float before it is stored.
                            realObj_this.transitionTime = (float)lua.CheckNumber(2);
                            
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
                    name = "get_transitionTime",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Animation.Animation3DNode>(lua, 1);
                            var result44 = realObj_this.transitionTime;
                            // The float widens back to a Lua number. A value set through
                            // set_transitionTime therefore reads back at float precision, not as
                            // the double the script passed.
                            lua.PushNumber(result44);
                            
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
                new LuaRegister { name = "__close", function = closeFunc},
                new LuaRegister { name = "__gc", function = gcFunc},
                new LuaRegister { name = "free", function = closeFunc},
                new LuaRegister { name = null, function = null}
            };
            

            // AddGenType binds the array to the Animation3DNode type under metaName. This
            // assignment is what makes the earlier reserve lambda see a non-null meta object.
            metaObj = api.AddGenType(typeof(Monster.Animation.Animation3DNode), metaName, metaRegs);
            // Publishes the meta object as a Lua global named shortName, so scripts reach the
            // registered functions, including create, through that global.
            metaObj.SetGlobal(shortName);

            return metaObj;

        }


    }
}
