/*
 * Binds tile and scene helpers to Lua: constructors and field accessors for LayerTileData and
 * TileData, an ObjectTypeOrder query, two pipe tests and a Tiled color conversion. LayerTileData
 * and TileData are managed objects fetched with api.CheckObj, so each setter mutates the instance
 * the script holds and each getter reads it. Scalar fields travel as Lua integers, numbers or
 * booleans, while arrays and buckets pass through api.SetObj. Constructors place a fresh object at
 * the storage address CheckMeta reports for slot 1, and every callback forwards exceptions to
 * HandleError.
 */
using System;
using KeraLua;
using X3 = Monster.Scene.LayerTileData;
using X4 = Monster.Scene.TileData;
using X5 = Monster.Scene.Reader.TiledUtils;
using X6 = Monster.Scene.ObjectTypeOrderTools;
namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
    /// <summary>
    /// Holds the LayerTileData callbacks. The bkv field must be assigned before use, because every
    /// method reaches the stack and api through it.
    /// </summary>
    private sealed class bk
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings bkv;

        /// <summary>
        /// Returns the metadata object held in metaObj; this class never assigns it.
        /// </summary>
        internal Monster.Engine.LuaApi.LuaMeta bkw()
        {
            return metaObj;
        }

        internal int bkx(IntPtr state)
        {
            try {
                // CheckMeta validates slot 1 and returns its address through the out parameter.
                // SetObj then stores a newly built LayerTileData there, replacing whatever the
                // slot held, and nothing is pushed.
                int address;
                bkv.api.CheckMeta(bkv.lua, 1, out address).SetObj(address, new Monster.Scene.LayerTileData());
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Each setter here takes the tile at slot 1 and the new value at slot 2 and returns 0.
        /// Each getter after it pushes exactly one value, except where the value travels through
        /// SetObj.
        /// </summary>
        internal int bky(IntPtr state)
        {
            try {
                // The integer becomes a CollisionMask by a plain cast, so any integer CheckInteger
                // accepts is stored as-is, whether or not it matches defined flags.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).mask = (Monster.Physics.Bodies.CollisionMask)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int bkz(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 // Enums are pushed as their numeric value widened to long, so Lua sees the same
                 // integer the setter would accept back.
                 bkv.lua.PushInteger((long)obj.mask);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int bla(IntPtr state)
        {
            try {
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).material = (Monster.Engine.Materials.MaterialType)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blb(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushInteger((long)obj.material);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blc(IntPtr state)
        {
            try {
                // ToBoolean follows Lua truthiness instead of checking the type. Nil, false or a
                // missing argument give false, and any other value, including the number 0, gives
                // true.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).physicsIllegal = bkv.lua.ToBoolean(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int bld(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushBoolean(obj.physicsIllegal);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int ble(IntPtr state)
        {
            try {
                // Slot 2 must pass CheckObj as a bool array before the field is replaced.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).pixelCollisionMask = bkv.api.CheckObj<bool[]>(bkv.lua, 2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blf(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                // Array-valued getter: the field is handed to api.SetObj for slot 2 instead of
                // being pushed, so the method reports 0 results. The bucket getter uses the same
                // shape.
                bkv.api.SetObj(bkv.lua, 2, obj.@pixelCollisionMask);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blg(IntPtr state)
        {
            try {
                // The byte cast keeps only the low 8 bits, so 300 is stored as 44 and -1 as 255.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).occlusion = (byte)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blh(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 // Occlusion is a byte, so Lua always receives an integer from 0 to 255.
                 bkv.lua.PushInteger((long)obj.occlusion);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int bli(IntPtr state)
        {
            try {
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).canClimb = bkv.lua.ToBoolean(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blj(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushBoolean(obj.canClimb);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blk(IntPtr state)
        {
            try {
                // Slot 2 must pass CheckObj as a CollisionBucket before it is assigned.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).bucket = bkv.api.CheckObj<Monster.Physics.CollisionBucket>(bkv.lua, 2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int bll(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                bkv.api.SetObj(bkv.lua, 2, obj.bucket);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blm(IntPtr state)
        {
            try {
                // Like the other boolean setters, this uses ToBoolean, so calling it without a
                // second argument clears isOccupied.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).isOccupied = bkv.lua.ToBoolean(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int bln(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushBoolean(obj.isOccupied);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blo(IntPtr state)
        {
            try {
                // The int cast keeps the low 32 bits of the 64-bit Lua integer, so 4294967297 is
                // stored as 1. The filthCounter and overlayTypeInt setters use the same cast.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).typeInt = (int)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blp(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushInteger((long)obj.typeInt);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blq(IntPtr state)
        {
            try {
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).filthCounter = (int)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blr(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushInteger((long)obj.filthCounter);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int bls(IntPtr state)
        {
            try {
                // Narrowed from double to float, so a stored 0.1 reads back through blt as
                // 0.10000000149011612.
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).solidDistance = (float)bkv.lua.CheckNumber(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blt(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushNumber((double)obj.solidDistance);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blu(IntPtr state)
        {
            try {
                bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1).overlayTypeInt = (int)bkv.lua.CheckInteger(2);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 0;
        }
        internal int blv(IntPtr state)
        {
            try {
                 X3 obj = bkv.api.CheckObj<Monster.Scene.LayerTileData>(bkv.lua, 1);
                 bkv.lua.PushInteger((long)obj.overlayTypeInt);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
        internal int blw(IntPtr state)
        {
            try {
                 // Reads no arguments and pushes the fixed integer 16 as its only result.
                 bkv.lua.PushInteger(16L);
            } catch(Exception ex) {
                bkv.HandleError(ex);
            }
            return 1;
        }
    }
    /// <summary>
    /// Holds the single ObjectTypeOrder query.
    /// </summary>
    private sealed class cb
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings bze;

        internal Monster.Engine.LuaApi.LuaMeta bzf()
        {
            return metaObj;
        }

        internal int bzg(IntPtr state)
        {
            try {
                // The integer at slot 1 becomes an ObjectTypeOrder by a plain cast, and the answer
                // from IsSavedAsProgress is pushed as a boolean.
                bool ret = X6.IsSavedAsProgress((Monster.Scene.ObjectTypeOrder)bze.lua.CheckInteger(1));
                bze.lua.PushBoolean(ret);
            } catch(Exception ex) {
                bze.HandleError(ex);
            }
            return 1;
        }
    }
    /// <summary>
    /// Holds the TileData callbacks: two IsPipe overloads, a constructor, field accessors, and
    /// access to the static empty collision mask.
    /// </summary>
    private sealed class cn
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings cdc;

        internal Monster.Engine.LuaApi.LuaMeta cdd()
        {
            return metaObj;
        }

        internal int cde(IntPtr state)
        {
            try {
                // cde and cdf call different IsPipe overloads, one with the raw int and one with
                // the value cast to TileType. Scripts therefore pick the overload by which
                // function they call, not by argument type.
                bool ret = Monster.Scene.TileData.IsPipe((int)cdc.lua.CheckInteger(1));
                cdc.lua.PushBoolean(ret);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdf(IntPtr state)
        {
            try {
                bool ret = Monster.Scene.TileData.IsPipe((Monster.Scene.TileType)cdc.lua.CheckInteger(1));
                cdc.lua.PushBoolean(ret);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdg(IntPtr state)
        {
            try {
                int address;
                // Same constructor pattern as LayerTileData: a new TileData is stored at the
                // address CheckMeta reports for slot 1.
                cdc.api.CheckMeta(cdc.lua, 1, out address).SetObj(address, new Monster.Scene.TileData());
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdh(IntPtr state)
        {
            try {
                // TileData accessors follow the LayerTileData pattern: slot 1 must be a TileData,
                // slot 2 holds the new value, and enums arrive by plain cast.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).material = (Monster.Engine.Materials.MaterialType)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdi(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushInteger((long)obj.material);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdj(IntPtr state)
        {
            try {
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).mask = (Monster.Physics.Bodies.CollisionMask)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdk(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushInteger((long)obj.mask);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdl(IntPtr state)
        {
            try {
                // A non-boolean argument such as 0 still sets isOverlay to true, because only nil
                // and false are falsy in Lua.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).isOverlay = cdc.lua.ToBoolean(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdm(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushBoolean(obj.isOverlay);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdn(IntPtr state)
        {
            try {
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).canClimb = cdc.lua.ToBoolean(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdo(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushBoolean(obj.canClimb);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdp(IntPtr state)
        {
            try {
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).isPipe = cdc.lua.ToBoolean(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdq(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushBoolean(obj.isPipe);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdr(IntPtr state)
        {
            try {
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).pixelCollisionMask = cdc.api.CheckObj<bool[]>(cdc.lua, 2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cds(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                // The mask getter hands the field to SetObj at slot 2 and pushes nothing.
                cdc.api.SetObj(cdc.lua, 2, obj.@pixelCollisionMask);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdt(IntPtr state)
        {
            try {
                // Segment arrays move the same way as the collision mask: CheckObj on slot 2 in
                // this setter, and api.SetObj on slot 2 in the getter cdu.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).collisionSegments = cdc.api.CheckObj<Monster.Engine.Segment[]>(cdc.lua, 2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdu(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                cdc.api.SetObj(cdc.lua, 2, obj.collisionSegments);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdv(IntPtr state)
        {
            try {
                // tileSetX and tileSetY use the same 32-bit truncating cast as the other int
                // fields.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).tileSetX = (int)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdw(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 // Coordinates are widened to long, so every int value reaches Lua exactly.
                 cdc.lua.PushInteger((long)obj.tileSetX);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdx(IntPtr state)
        {
            try {
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).tileSetY = (int)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cdy(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushInteger((long)obj.tileSetY);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int cdz(IntPtr state)
        {
            try {
                // Occlusion wraps modulo 256 as in LayerTileData, so a stored 256 reads back from
                // cea as 0.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).occlusion = (byte)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cea(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushInteger((long)obj.occlusion);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int ceb(IntPtr state)
        {
            try {
                // TileType comes from a plain cast of the integer, and cec pushes it back as that
                // same number.
                cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1).type = (Monster.Scene.TileType)cdc.lua.CheckInteger(2);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
        internal int cec(IntPtr state)
        {
            try {
                 X4 obj = cdc.api.CheckObj<Monster.Scene.TileData>(cdc.lua, 1);
                 cdc.lua.PushInteger((long)obj.type);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 1;
        }
        internal int ced(IntPtr state)
        {
            try {
                // Reads no input argument and hands the static emptyCollisionMask to api.SetObj at
                // slot 1.
                cdc.api.SetObj(cdc.lua, 1, X4.emptyCollisionMask);
            } catch(Exception ex) {
                cdc.HandleError(ex);
            }
            return 0;
        }
    }
    /// <summary>
    /// Holds the Tiled color conversion.
    /// </summary>
    private sealed class dv
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings cqv;

        internal Monster.Engine.LuaApi.LuaMeta cqw()
        {
            return metaObj;
        }

        internal unsafe int cqx(IntPtr state)
        {
            try {
                 // Slot 1 must be a string. The converted Color is written through the pointer
                 // CheckVal gives for slot 2, so the caller passes the Color storage to fill and
                 // gets nothing on the stack.
                 Microsoft.Xna.Framework.Color obj1 = X5.ConvertFromTiledColor(cqv.lua.CheckString(1));
                *(Microsoft.Xna.Framework.Color*)cqv.api.CheckVal(cqv.lua, 2) = obj1;
            } catch(Exception ex) {
                cqv.HandleError(ex);
            }
            return 0;
        }
    }
    /// <summary>
    /// Holds only metadata, returned by cux, and exposes no callbacks.
    /// </summary>
    private sealed class em
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;

        internal Monster.Engine.LuaApi.LuaMeta cux()
        {
            return metaObj;
        }
    }
}
}
