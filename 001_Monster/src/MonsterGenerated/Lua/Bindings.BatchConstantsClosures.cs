/*
 * Exposes BatchConstants helpers and DisplayResolution values to Lua as callbacks that read
 * arguments from the Lua stack held by the owning Bindings and push results back onto it. Class ha
 * serves calls that need no instance: one converts a number through ToRange01, and the rest push
 * fixed numeric values. Class hd works on DisplayResolution values kept in storage that api
 * reaches through raw pointers. Reads copy values out of that storage, while the constructor and
 * the desktop assignment write into it in place. Every callback passes exceptions to HandleError
 * and returns how many values it pushed.
 */
using System;
using KeraLua;
using X = Monster.Graphics.BatchConstants;
namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
    /// <summary>
    /// Holds the static-style callbacks. The dzr field must be set before any of them runs, because
    /// each one reaches the stack through dzr.lua rather than through its state argument.
    /// </summary>
    private sealed class ha
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings dzr;

        internal Monster.Engine.LuaApi.LuaMeta dzs()
        {
            return metaObj;
        }

        internal int dzt(IntPtr state)
        {
            // Slot 1 must be a number, or CheckNumber rejects it before ToRange01 runs. The double
            // is narrowed to float first, so Lua values finer than float precision are rounded
            // before the call.
            try {
                 float obj1 = X.ToRange01((float)dzr.lua.CheckNumber(1));
                 dzr.lua.PushNumber((double)obj1);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// This callback and those after it read no arguments, and each pushes a single fixed
        /// constant.
        /// </summary>
        internal int dzu(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(-2048L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int dzv(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(2048L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int dzw(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(-2050L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int dzx(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(2050L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int dzy(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(1L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int dzz(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(256L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int eaa(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(255L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int eab(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(8L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int eac(IntPtr state)
        {
            try {
                 dzr.lua.PushInteger(16L);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
        internal int ead(IntPtr state)
        {
            try {
                 // Pushed as a Lua float rather than an integer, so scripts receive a fractional
                 // value.
                 dzr.lua.PushNumber(0.0002439024392515421);
            } catch(Exception ex) {
                dzr.HandleError(ex);
            }
            return 1;
        }
    }
    /// <summary>
    /// Holds the DisplayResolution callbacks. Values of this type arrive as pointers into storage
    /// managed by api, not as managed objects.
    /// </summary>
    private sealed class hd
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings ebs;

        internal Monster.Engine.LuaApi.LuaMeta ebt()
        {
            return metaObj;
        }

        internal unsafe int ebu(IntPtr state)
        {
            try {
                // The left operand is used through its pointer, while the right one is copied out
                // of slot 2 before Equals sees it.
                Monster.Graphics.DisplayResolution* obj0 = (Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 1);
                Monster.Graphics.DisplayResolution obj1 = *(Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 2);
                bool ret = (*obj0).Equals(obj1);
                ebs.lua.PushBoolean(ret);
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int ebv(IntPtr state)
        {
            try {
                Monster.Graphics.DisplayResolution* obj0 = (Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 1);
                Monster.Graphics.DisplayResolution obj1 = *(Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 2);
                // CompareTo's result is pushed unchanged: negative when slot 1 orders first, zero
                // when the two are equal, positive otherwise.
                int ret = (*obj0).CompareTo(obj1);
                ebs.lua.PushInteger((long)ret);
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int eby(IntPtr state)
        {
            try {
                int num0;
                // Acts as a constructor. CheckMeta returns the metadata for slot 1 and, through
                // num0, its storage address, which GetVal turns into a pointer. The new value is
                // written there in place, so nothing is pushed.
                Monster.Engine.LuaApi.LuaMeta metaObj0 = ebs.api.CheckMeta(ebs.lua, 1, out num0);
                int obj1 = (int)ebs.lua.CheckInteger(2);
                int obj2 = (int)ebs.lua.CheckInteger(3);
                *(Monster.Graphics.DisplayResolution*)metaObj0.GetVal(num0) = new Monster.Graphics.DisplayResolution(obj1, obj2);
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 0;
        }
        internal unsafe int ebz(IntPtr state)
        {
            try {
                Monster.Graphics.DisplayResolution* obj0 = (Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 1);
                ebs.lua.PushInteger((long)(*obj0).width);
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int eca(IntPtr state)
        {
            try {
                Monster.Graphics.DisplayResolution* obj0 = (Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 1);
                ebs.lua.PushInteger((long)(*obj0).height);
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Copies the static DisplayResolution.desktop over the value at slot 1. The caller
        /// supplies the target storage, so the result arrives there and 0 is returned.
        /// </summary>
        internal unsafe int ecb(IntPtr state)
        {
            try {
                *(Monster.Graphics.DisplayResolution*)ebs.api.CheckVal(ebs.lua, 1) = Monster.Graphics.DisplayResolution.desktop;
            } catch(Exception ex) {
                ebs.HandleError(ex);
            }
            return 0;
        }
    }
}
}
