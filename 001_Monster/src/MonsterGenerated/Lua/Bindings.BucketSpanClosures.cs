/*
 * Lets Lua read and write the four integer bounds of a BucketSpan in place, compare two spans,
 * reset one to BucketSpan.None, and convert a PhysicalPoint array to a Vector2 array. Class eo
 * reaches BucketSpan values as pointers from api.CheckVal, so its setters change the caller's
 * stored value directly instead of a copy. Class eq wraps one static conversion, whose result
 * leaves through api.SetObj rather than the Lua stack.
 */
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
    /// <summary>
    /// Holds the BucketSpan callbacks. The cvh field supplies both the Lua stack and the api used
    /// to resolve value pointers.
    /// </summary>
    private sealed class eo
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings cvh;

        internal Monster.Engine.LuaApi.LuaMeta cvi()
        {
            return metaObj;
        }

        internal unsafe int cvj(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                // Slot 2 is copied out before Equals, so only the span at slot 1 is accessed
                // through its pointer.
                Monster.Physics.BucketSpan obj1 = *(Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 2);
                bool ret = (*obj0).Equals(obj1);
                cvh.lua.PushBoolean(ret);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Setter shape shared by cvl, cvn, cvp and cvr: slot 1 is the span and slot 2 the new
        /// bound. The write goes through the pointer, so it changes the stored span itself, and 0
        /// results are returned.
        /// </summary>
        internal unsafe int cvl(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                (*obj0).minX = (int)cvh.lua.CheckInteger(2);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Getter shape shared with cvo, cvq and cvs: the int bound is widened to long and pushed
        /// as the only result.
        /// </summary>
        internal unsafe int cvm(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                cvh.lua.PushInteger((long)(*obj0).minX);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int cvn(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                (*obj0).maxX = (int)cvh.lua.CheckInteger(2);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 0;
        }
        internal unsafe int cvo(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                cvh.lua.PushInteger((long)(*obj0).maxX);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int cvp(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                (*obj0).minY = (int)cvh.lua.CheckInteger(2);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 0;
        }
        internal unsafe int cvq(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                cvh.lua.PushInteger((long)(*obj0).minY);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 1;
        }
        internal unsafe int cvr(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                (*obj0).maxY = (int)cvh.lua.CheckInteger(2);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 0;
        }
        internal unsafe int cvs(IntPtr state)
        {
            try {
                Monster.Physics.BucketSpan* obj0 = (Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1);
                cvh.lua.PushInteger((long)(*obj0).maxY);
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Overwrites the span at slot 1 with BucketSpan.None, discarding any bounds set earlier
        /// through the setters.
        /// </summary>
        internal unsafe int cvt(IntPtr state)
        {
            try {
                *(Monster.Physics.BucketSpan*)cvh.api.CheckVal(cvh.lua, 1) = Monster.Physics.BucketSpan.None;
            } catch(Exception ex) {
                cvh.HandleError(ex);
            }
            return 0;
        }
    }
    /// <summary>
    /// Holds the PhysicalPoint-to-Vector2 conversion.
    /// </summary>
    private sealed class eq
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings cwm;

        internal Monster.Engine.LuaApi.LuaMeta cwn()
        {
            return metaObj;
        }

        internal int cwo(IntPtr state)
        {
            try {
                // Slot 1 must pass CheckObj as a PhysicalPoint array. The converted array is
                // handed to api.SetObj for slot 2 instead of being pushed, which is why the method
                // reports 0 results.
                Microsoft.Xna.Framework.Vector2[] obj1 = Monster.Physics.ParticleExt.ToVector2Array(cwm.api.CheckObj<Monster.Physics.PhysicalPoint[]>(cwm.lua, 1));
                cwm.api.SetObj(cwm.lua, 2, obj1);
            } catch(Exception ex) {
                cwm.HandleError(ex);
            }
            return 0;
        }
    }
}
}
