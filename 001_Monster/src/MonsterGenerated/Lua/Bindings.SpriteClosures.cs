/*
 * Exposes Sprite instance methods to Lua: reading its multichannel color, pixel data and
 * normalized rectangle, plus two Setup overloads. The sprite is fetched from slot 1 with
 * api.CheckObj in every callback. Results are not pushed but written into slot 2, either through a
 * Color pointer from api.CheckVal or through api.SetObj, so each callback returns 0.
 */
using System;
using KeraLua;
using X = Monster.Graphics.Sprite;
namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
    private sealed partial class hk
    {
        public Monster.Engine.LuaApi.LuaMeta metaObj;
        public Bindings eeu;

        internal Monster.Engine.LuaApi.LuaMeta eev()
        {
            return metaObj;
        }

        internal unsafe int eew(IntPtr state)
        {
            try {
                 // GetMultichannelColor runs before slot 2 is checked, so the sprite call still
                 // happens when slot 2 then fails CheckVal.
                 Microsoft.Xna.Framework.Color obj1 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 1).GetMultichannelColor();
                *(Microsoft.Xna.Framework.Color*)eeu.api.CheckVal(eeu.lua, 2) = obj1;
            } catch(Exception ex) {
                eeu.HandleError(ex);
            }
            return 0;
        }
        internal int eex(IntPtr state)
        {
            try {
                 Microsoft.Xna.Framework.Color[] obj1 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 1).GetData();
                eeu.api.SetObj(eeu.lua, 2, obj1);
            } catch(Exception ex) {
                eeu.HandleError(ex);
            }
            return 0;
        }
        internal int eey(IntPtr state)
        {
            try {
                 Monster.Engine.FloatRect obj1 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 1).GetNormalizedRect();
                eeu.api.SetObj(eeu.lua, 2, (object)obj1);
            } catch(Exception ex) {
                eeu.HandleError(ex);
            }
            return 0;
        }
        internal unsafe int eez(IntPtr state)
        {
            try {
                Monster.Graphics.Sprite obj0 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 1);
                 // Arguments are fetched in slot order: a Vector2 copied out of value storage, a
                 // SpriteAttachment and a FloatRect as objects, and a material as a cast integer.
                 // Any failed check stops before Setup is called.
                 Microsoft.Xna.Framework.Vector2 obj1 = *(Microsoft.Xna.Framework.Vector2*)eeu.api.CheckVal(eeu.lua, 2);
                 Monster.Graphics.SpriteAttachment obj2 = eeu.api.CheckObj<Monster.Graphics.SpriteAttachment>(eeu.lua, 3);
                 Monster.Engine.FloatRect obj3 = eeu.api.CheckObj<Monster.Engine.FloatRect>(eeu.lua, 4);
                 Monster.Engine.Materials.MaterialType obj4 = (Monster.Engine.Materials.MaterialType)eeu.lua.CheckInteger(5);
                obj0.Setup(obj1, obj2, obj3, obj4);
            } catch(Exception ex) {
                eeu.HandleError(ex);
            }
            return 0;
        }
        internal int efa(IntPtr state)
        {
            try {
                Monster.Graphics.Sprite obj0 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 1);
                 Monster.Graphics.Sprite obj1 = eeu.api.CheckObj<Monster.Graphics.Sprite>(eeu.lua, 2);
                // This overload takes another Sprite from slot 2 and passes it to Setup on the
                // sprite at slot 1.
                obj0.Setup(obj1);
            } catch(Exception ex) {
                eeu.HandleError(ex);
            }
            return 0;
        }
    }
}
}
