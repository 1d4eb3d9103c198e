/*
 * Exposes a set of engine types to Lua by building one LuaMeta per type inside Register and
 * finishing each with registerType. Members are attached through field, given either a single
 * callback or a setter followed by a getter; constructors and equality go in the object
 * initializer. Each callback reads its arguments from the captured lua stack, converts them,
 * touches the C# object or static member, and returns how many values it pushed. Reference types
 * are fetched with api.CheckObj, while struct types are reached through pointers from api.CheckVal
 * and read or written in place. Every callback catches exceptions and passes them to HandleError
 * instead of letting them escape into Lua.
 */
using System;
using static Monster.Engine.LuaApi;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;
using Monster.Graphics;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
  {
  /// <summary>
  /// Every LuaMeta and callback built here uses the api and lua members. Each type's field calls
  /// run before registerType is called on that type. The callbacks ignore their state parameter and
  /// work on lua instead.
  /// </summary>
  public void Register()
  {
    // Captured by the ctor and equality callbacks declared in the object initializers, which call
    // HandleError through it; the field callbacks call HandleError directly on this same instance.
    Bindings self = this;
        (new LuaMeta<Monster.Engine.RenderTargetPool.RenderResolution>(api, lua, "RenderResolution")
        {

        })
        .field("height", (state) =>
        {
          // RenderResolution is handled as a value. CheckVal returns an address that is cast to a
          // RenderResolution pointer, so this getter reads, and the preserveContent setter writes,
          // the struct at that address rather than a copy.
          unsafe
          {
            try
            {
              Monster.Engine.RenderTargetPool.RenderResolution* val = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
              // height is given only this callback, so no setter is supplied for it; the value is
              // widened to long for PushInteger and one result is returned.
              lua.PushInteger((long)val->height);
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 1;
          }
        })
        .field("preserveContent", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Engine.RenderTargetPool.RenderResolution* val = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
              // ToBoolean follows Lua truthiness, so nil or an omitted argument stores false, and
              // any other value, including 0, stores true.
              val->preserveContent = lua.ToBoolean(2);
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              // Getter half of the pair: in a two-lambda field, the first lambda writes from index
              // 2 and returns 0, and the second pushes the current value and returns 1.
              Monster.Engine.RenderTargetPool.RenderResolution* obj = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
              lua.PushBoolean(obj->preserveContent);
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 1;
          }
        })
        .registerType();
        (new LuaMeta<Monster.Engine.AssetSource>(api, lua, "AssetSource")
        {

        })
        .field("Content", (state) =>
        {
          // AssetSource members are exposed as constants: each callback ignores its arguments and
          // pushes a string equal to the member name, such as "DLC" for DLC.
          try
          {
            lua.PushString("Content");
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("DLC", (state) =>
        {
          try
          {
            lua.PushString("DLC");
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .registerType();
        (new LuaMeta<Monster.Graphics.SingleSpriteFile>(api, lua, "SingleSpriteFile")
        {

          equality = (state) =>
          {
            try
            {
              // Both operands are fetched as SingleSpriteFile objects; if CheckObj throws for
              // either index, the exception goes to HandleError instead of a result being
              // computed.
              var obj1 = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              var obj2 = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 2);
              // The comparison is delegated to the type's own Equals, so this callback follows
              // whatever equality SingleSpriteFile defines. It is the only type in this method
              // given an equality callback.
              bool result = obj1.Equals(obj2);
              lua.PushBoolean(result);
            }
            catch (Exception ex)
            {
              self.HandleError(ex);
            }
            return 1;
          },
          ctor = (state) =>
          {
            try
            {
              int meta;
              // CheckMeta reads index 1 and reports meta through its out parameter; SetObj on its
              // result then stores a new parameterless SingleSpriteFile under that meta. Nothing
              // is pushed, so the callback returns 0.
              api.CheckMeta(lua, 1, out meta).SetObj(meta, new Monster.Graphics.SingleSpriteFile());
            }
            catch (Exception ex)
            {
              self.HandleError(ex);
            }
            return 0;
          }})
        .field("material", (state) =>
        {
          try
          {
            Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
            // The Lua integer is cast through byte before becoming MaterialType, which keeps only
            // its low 8 bits under C#'s default unchecked conversion: 3 stays 3, 257 becomes 1,
            // and -1 becomes 255.
            obj.material = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
            // The material is converted to uint and widened for PushInteger, so the number read
            // back matches the byte the setter stored; for example, writing 257 reads back as 1.
            lua.PushInteger((uint)obj.material);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("rect", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              Monster.Graphics.SpriteRect* val = (Monster.Graphics.SpriteRect*)api.CheckVal(lua, 2);
              // The SpriteRect at the address from index 2 is copied by value into obj.rect, so
              // later changes to that Lua-side value do not reach the sprite.
              obj.rect = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              // Struct getters do not push a value. The caller passes a SpriteRect value at index
              // 2, and this callback overwrites it with obj.rect and returns 0. Every struct-field
              // getter of the two sprite file types follows this out-argument convention.
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              *(Monster.Graphics.SpriteRect*)api.CheckVal(lua, 2) = obj.rect;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("pivotPixels", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              Monster.Graphics.SpritePoint* val = (Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2);
              obj.pivotPixels = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              *(Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2) = obj.pivotPixels;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("attachment", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              // attachment is a SpriteAttachmentFile struct that is copied whole into the object;
              // its getter overwrites a caller-supplied value at index 2.
              Monster.Graphics.SpriteAttachmentFile* val = (Monster.Graphics.SpriteAttachmentFile*)api.CheckVal(lua, 2);
              obj.attachment = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.SingleSpriteFile obj = api.CheckObj<Monster.Graphics.SingleSpriteFile>(lua, 1);
              *(Monster.Graphics.SpriteAttachmentFile*)api.CheckVal(lua, 2) = obj.attachment;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .registerType();
        (new LuaMeta<Monster.Graphics.ArrangedSpritesFile>(api, lua, "ArrangedSpritesFile")
        {

          ctor = (state) =>
          {
            try
            {
              int meta;
              // Uses the same construction path as SingleSpriteFile; ArrangedSpritesFile gets no
              // equality callback, so only ctor is set in its initializer.
              api.CheckMeta(lua, 1, out meta).SetObj(meta, new Monster.Graphics.ArrangedSpritesFile());
            }
            catch (Exception ex)
            {
              self.HandleError(ex);
            }
            return 0;
          }})
        .field("parent", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // parent is read with CheckObj rather than CheckVal, which is the path these bindings
            // use for object types.
            obj.parent = api.CheckObj<Monster.Graphics.SpritesheetFile>(lua, 2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // Object getters also use an out argument. SetObj places obj.parent into the slot at
            // index 2 instead of pushing it, so the callback returns 0. GenSprite.data works the
            // same way.
            api.SetObj(lua, 2, obj.parent);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("name", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // CheckString requires a string at index 2, and the value is assigned straight to the
            // field; Rename below is a separate method call with the same argument shape.
            obj.name = lua.CheckString(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushString(obj.name);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("Rename",(state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            String name = lua.CheckString(2);
            // Rename uses the single-callback form of field and returns no values, so it is called
            // only for its effect on obj.
            obj.Rename(name);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("duration", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // CheckNumber returns a double that is narrowed to float. For example, 0.1 is stored
            // as the nearest float and reads back through PushNumber as about 0.10000000149.
            obj.duration = (float)lua.CheckNumber(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushNumber(obj.duration);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("material", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // Uses the same byte conversion as SingleSpriteFile.material, so the same wrap-around
            // applies, for example 256 becomes 0.
            obj.material = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushInteger((uint)obj.material);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("trimStart", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // CheckInteger yields a 64-bit value, and the int cast keeps its low 32 bits by
            // default: 4294967297 is stored as 1 and 2147483648 as -2147483648. The trimEnd,
            // width, height, widthBits and heightBits setters behave the same way.
            obj.trimStart = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushInteger((long)obj.trimStart);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("trimEnd", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            obj.trimEnd = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushInteger((long)obj.trimEnd);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("rect", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              // Follows the same copy-in setter and out-argument getter as SingleSpriteFile.rect.
              Monster.Graphics.SpriteRect* val = (Monster.Graphics.SpriteRect*)api.CheckVal(lua, 2);
              obj.rect = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              *(Monster.Graphics.SpriteRect*)api.CheckVal(lua, 2) = obj.rect;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("colsRows", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              // colsRows uses SpritePointInt rather than SpritePoint, so the value at index 2 is
              // read through that pointer type.
              Monster.Graphics.SpritePointInt* val = (Monster.Graphics.SpritePointInt*)api.CheckVal(lua, 2);
              obj.colsRows = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              *(Monster.Graphics.SpritePointInt*)api.CheckVal(lua, 2) = obj.colsRows;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("pivotPixels", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              Monster.Graphics.SpritePoint* val = (Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2);
              obj.pivotPixels = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              *(Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2) = obj.pivotPixels;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("pivot", (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              Monster.Graphics.SpritePoint* val = (Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2);
              // pivot and pivotPixels are separate stored fields, each written and read on its
              // own, and isPivotInPixels is a third plain field; these bindings do no conversion
              // between them.
              obj.pivot = *val;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        },
        (state) =>
        {
          unsafe
          {
            try
            {
              Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
              *(Monster.Graphics.SpritePoint*)api.CheckVal(lua, 2) = obj.pivot;
            }
            catch (Exception ex)
            {
              HandleError(ex);
            }
            return 0;
          }
        })
        .field("isPivotInPixels", (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            // As with preserveContent, ToBoolean treats nil or an omitted argument as false
            // instead of raising an error.
            obj.isPivotInPixels = lua.ToBoolean(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Graphics.ArrangedSpritesFile obj = api.CheckObj<Monster.Graphics.ArrangedSpritesFile>(lua, 1);
            lua.PushBoolean(obj.isPivotInPixels);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .registerType();
        (new LuaMeta<Monster.Engine.EmptyArrays>(api, lua, "EmptyArrays")
        {

        })
        .field("emptyString", (state) =>
        {
          try
          {
            // EmptyArrays callbacks take no object. Each one writes the array held by the static
            // field into the slot at index 1 and returns 0, so repeated calls hand out that same
            // array rather than a new one.
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyString);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptySbyte", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptySbyte);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptyByte", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyByte);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptyInt", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyInt);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptyUint", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyUint);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptyLong", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyLong);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("emptyUlong", (state) =>
        {
          try
          {
            api.SetObj(lua, 1, Monster.Engine.EmptyArrays.emptyUlong);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .registerType();
        (new LuaMeta<Monster.Engine.LocalizationTokens>(api, lua, "LocalizationTokens")
        {

        })
        .field("TokenToIndex",(state) =>
        {
          try
          {
            // This is a static call, so the token string is taken from index 1 because there is no
            // object argument; the int from TokenToIndex is pushed as the single result.
            String token = lua.CheckString(1);
            int result = Monster.Engine.LocalizationTokens.TokenToIndex(token);
            lua.PushInteger(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("TotalTokens", (state) =>
        {
          try
          {
            // TotalTokens, FirstFontIndex and FontsCount each have only a getter. The value is
            // read from the static member on every call and pushed as one integer.
            int result = Monster.Engine.LocalizationTokens.TotalTokens;
            lua.PushInteger(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("FirstFontIndex", (state) =>
        {
          try
          {
            int result = Monster.Engine.LocalizationTokens.FirstFontIndex;
            lua.PushInteger(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("FontsCount", (state) =>
        {
          try
          {
            int result = Monster.Engine.LocalizationTokens.FontsCount;
            lua.PushInteger(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .registerType();
      // This enum type gets a LuaMeta built with the boolean constructor instead of a name, and it
      // is registered directly with no fields or callbacks.
      LuaMeta<Monster.Engine.AssetSource.EnumType> udDataType_0 = new LuaMeta<Monster.Engine.AssetSource.EnumType>(api, lua, true)
      .registerType();
        (new LuaMeta<Monster.Scene.GenSprite>(api, lua, "GenSprite")
        {

          ctor = (state) =>
          {
            try
            {
              int meta;
              // GenSprite is created with its parameterless constructor; after that, its state
              // changes only through the setters and methods bound below.
              api.CheckMeta(lua, 1, out meta).SetObj(meta, new Monster.Scene.GenSprite());
            }
            catch (Exception ex)
            {
              self.HandleError(ex);
            }
            return 0;
          }})
        .field("IsValid",(state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // IsValid and EstimateSize are instance calls on the object at index 1 that push one
            // result each; EstimateSize's long goes to PushInteger unchanged.
            bool result = obj.IsValid();
            lua.PushBoolean(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("EstimateSize",(state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            long result = obj.EstimateSize();
            lua.PushInteger(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("ComputeSizeBits",(state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // ComputeSizeBits returns nothing and pushes nothing, so it is called only for its
            // effect on obj; widthBits and heightBits can also be set directly below.
            obj.ComputeSizeBits();
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("data", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // The Color array is stored as the object CheckObj returns; width and height are
            // separate fields set on their own.
            obj.data = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // Follows the out-argument convention for object getters: SetObj writes obj.data into
            // index 2, and nothing is pushed.
            api.SetObj(lua, 2, obj.data);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("width", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // width is converted with the same 32-bit truncation as trimStart.
            obj.width = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            lua.PushInteger((long)obj.width);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("height", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            obj.height = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            lua.PushInteger((long)obj.height);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("widthBits", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // widthBits and heightBits are plain int fields here; nothing in these bindings ties
            // their values to width or height.
            obj.widthBits = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            lua.PushInteger((long)obj.widthBits);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("heightBits", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            obj.heightBits = (int)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            lua.PushInteger((long)obj.heightBits);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .field("material", (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            // Uses the same byte truncation as the sprite file material setters, so 300 is stored
            // as 44.
            obj.material = (Monster.Engine.Materials.MaterialType)(byte)lua.CheckInteger(2);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        },
        (state) =>
        {
          try
          {
            Monster.Scene.GenSprite obj = api.CheckObj<Monster.Scene.GenSprite>(lua, 1);
            lua.PushInteger((uint)obj.material);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 1;
        })
        .registerType();
        (new LuaMeta<Monster.Engine.Localization>(api, lua, "Localization")
        {

          ctor = (state) =>
          {
            try
            {
              int meta;
              // Localization is created with its parameterless constructor, the same way as the
              // sprite types.
              api.CheckMeta(lua, 1, out meta).SetObj(meta, new Monster.Engine.Localization());
            }
            catch (Exception ex)
            {
              self.HandleError(ex);
            }
            return 0;
          }})
        .field("PlatformLanguageToString",(state) =>
        {
          try
          {
            // This is a static call: the language is read as an integer at index 1 and cast
            // through int to LocalizationLanguage. The cast accepts any int, including values with
            // no named member, and PlatformLanguageToString decides how to handle those.
            Monster.Engine.LocalizationLanguage lang = (Monster.Engine.LocalizationLanguage)(int)lua.CheckInteger(1);
            string result = Monster.Engine.Localization.PlatformLanguageToString(lang);
            lua.PushString(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("Translate",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            // Translate needs a Localization at index 1 and a LocToken object at index 2, and it
            // pushes the translated string as its one result.
            Monster.Engine.LocToken token = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
            string result = obj.Translate(token);
            lua.PushString(result);
          }
          catch (Exception ex)
          {
            HandleError(ex);;
          }
          return 1;
        })
        .field("TranslateFormat",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            // TranslateFormat returns nothing, so the caller can reach its output only through the
            // objects it passed, such as the GarbageFreeString at index 2. The callback returns 0.
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            Monster.Engine.Localization.ParamEvaluator paramEvaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 4);
            obj.TranslateFormat(buffer, format, paramEvaluator);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("TranslateFormat_2",(state) =>
        {
          try
          {
            // Each TranslateFormat overload is bound under its own name. The unsuffixed one and _2
            // to _4 take one to four ParamEvaluator objects starting at index 4; for example, _3
            // reads them from indices 4, 5 and 6.
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            Monster.Engine.Localization.ParamEvaluator param0Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 4);
            Monster.Engine.Localization.ParamEvaluator param1Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 5);
            obj.TranslateFormat(buffer, format, param0Evaluator, param1Evaluator);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("TranslateFormat_3",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            Monster.Engine.Localization.ParamEvaluator param0Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 4);
            Monster.Engine.Localization.ParamEvaluator param1Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 5);
            Monster.Engine.Localization.ParamEvaluator param2Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 6);
            obj.TranslateFormat(buffer, format, param0Evaluator, param1Evaluator, param2Evaluator);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("TranslateFormat_4",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            Monster.Engine.Localization.ParamEvaluator param0Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 4);
            Monster.Engine.Localization.ParamEvaluator param1Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 5);
            Monster.Engine.Localization.ParamEvaluator param2Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 6);
            Monster.Engine.Localization.ParamEvaluator param3Evaluator = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua, 7);
            obj.TranslateFormat(buffer, format, param0Evaluator, param1Evaluator, param2Evaluator, param3Evaluator);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("TranslateFormat_5",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            // _5 and _6 pass LocToken parameters instead of evaluators: one at index 4 for _5, and
            // two at indices 4 and 5 for _6.
            Monster.Engine.LocToken param0Token = api.CheckObj<Monster.Engine.LocToken>(lua, 4);
            obj.TranslateFormat(buffer, format, param0Token);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .field("TranslateFormat_6",(state) =>
        {
          try
          {
            Monster.Engine.Localization obj = api.CheckObj<Monster.Engine.Localization>(lua, 1);
            Monster.Engine.GarbageFreeString buffer = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
            Monster.Engine.LocToken format = api.CheckObj<Monster.Engine.LocToken>(lua, 3);
            Monster.Engine.LocToken param0Token = api.CheckObj<Monster.Engine.LocToken>(lua, 4);
            Monster.Engine.LocToken param1Token = api.CheckObj<Monster.Engine.LocToken>(lua, 5);
            obj.TranslateFormat(buffer, format, param0Token, param1Token);
          }
          catch (Exception ex)
          {
            HandleError(ex);
          }
          return 0;
        })
        .registerType();
        // ParamEvaluator, which the TranslateFormat bindings read with CheckObj, is registered
        // last with the same boolean constructor form and no fields.
        LuaMeta<Monster.Engine.Localization.ParamEvaluator> udDataType_1 = new LuaMeta<Monster.Engine.Localization.ParamEvaluator>(api, lua, true)
        .registerType();
    }
}
}
