/*
 * Exposes five engine graphics types to Lua scripts by building a table of named native functions
 * for each one and passing it, with the CLR type, to api.AddGenType. In each generator method, the
 * closures read the receiver from stack slot 1 with api.CheckObj and call the matching C# member.
 * They return results in one of two ways: a primitive is pushed and the closure returns 1, while
 * an object or struct is written into a value the caller supplied at a later slot and the closure
 * returns 0. SetGlobal then publishes the metatable under its short name, so a generator must run
 * before scripts can look that name up. Each closure written here catches exceptions from its body
 * and passes them to HandleError.
 */
using System;
using KeraLua;
using static KeraLua.Lua;
using static Monster.Engine.LuaApi;
using static System.Convert;
using static Microsoft.Xna.Framework.Color;

namespace MonsterGenerated.Lua{
  internal partial class Bindings{
    /// <summary>
    /// Builds the Lua metatable for SpriteCollection. It covers indexed sprite access in four
    /// integer widths, a random pick, sheet assignment, mirroring and appending, plus the Count,
    /// IsReadOnly and duration accessors.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_SpriteCollection(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      // Declared before the array so the reserve closure can capture the variable rather than its
      // current value. The lambda reads metaObj only when called, and by then AddGenType further
      // down has assigned it. Passing metaObj directly in the initializer would pass null.
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      // Each entry pairs a Lua-visible name with a native function. The list ends with a default
      // LuaRegister whose null name marks the end, as Lua's registration convention requires, so
      // new entries must go above that last element.
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.SpriteCollection>()},
        new KeraLua.LuaRegister(){name="GetUnchecked",function=new KeraLua.LuaFunction((state)=>{
          try{
            // Argument 1 is the receiver, and CheckObj resolves it to the SpriteCollection
            // instance before GetUnchecked is called.
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // CheckInteger yields the Lua integer as a long, so this entry passes it through
            // unchanged. The _0, _1 and _2 variants below cast the same value to select the ulong,
            // int and uint overloads of GetUnchecked.
            long v2=(lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1.GetUnchecked(v2));
            // The Sprite is not pushed. It is stored into the value the caller placed at slot 3,
            // so a script must pass that target as the third argument.
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            // Catching here keeps a CLR exception from unwinding through the native Lua call, and
            // HandleError decides how the failure is reported.
            HandleError(exc);
          }
          // Zero results because the Sprite went into slot 3. Returning 1 would hand Lua whatever
          // value sits on top of the stack.
          return 0;
        })},
        new KeraLua.LuaRegister(){name="GetUnchecked_0",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // In the default unchecked context this cast reinterprets the 64 bits, so a script
            // passing -1 reaches GetUnchecked as 18446744073709551615 rather than as a negative
            // index.
            ulong v2=((ulong)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1.GetUnchecked(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="GetUnchecked_1",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // In the default unchecked context the cast keeps only the low 32 bits, so 4294967297
            // arrives as 1. Values within int range pass unchanged.
            int v2=((int)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1.GetUnchecked(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="GetUnchecked_2",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // The same narrowing as the int variant, but into uint, so -1 becomes 4294967295.
            uint v2=((uint)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1.GetUnchecked(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="GetRandomSprite",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // The random source is passed from Lua as a second object rather than created here, so
            // the script chooses which EngineRandom instance supplies the pick.
            Monster.EngineRandom v2=api.CheckObj<Monster.EngineRandom>(lua,2);
            Monster.Graphics.Sprite v3=(v1.GetRandomSprite(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="ClearApparentLength",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // Takes only the receiver and produces nothing for Lua, so there are no slot writes
            // and the function returns 0.
            v1.ClearApparentLength();
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="SetSpriteSheet",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            Monster.Graphics.FastSpriteBatch.SpriteSheet v2=api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua,2);
            // Argument 2 must be a FastSpriteBatch.SpriteSheet. Monster.Graphics.Spritesheet, also
            // bound in this file, is a different type despite the similar name.
            v1.SetSpriteSheet(v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="Mirror",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            Monster.Graphics.SpriteCollection v2=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,2);
            // Uses three separate stack positions: the receiver at slot 1, the other collection at
            // slot 2, and the handle that receives Mirror's returned collection at slot 3.
            Monster.Graphics.SpriteCollection v3=(v1.Mirror(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="AddSpriteCollection",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            Monster.Graphics.SpriteCollection v2=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,2);
            // Slot 2 holds the collection being appended. The collection AddSpriteCollection
            // returns is stored in slot 3, like the other object-returning bindings.
            Monster.Graphics.SpriteCollection v3=(v1.AddSpriteCollection(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="AddSprite",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            Monster.Graphics.Sprite v2=api.CheckObj<Monster.Graphics.Sprite>(lua,2);
            // The same slot layout as AddSpriteCollection, with a single Sprite at slot 2 instead
            // of a collection.
            Monster.Graphics.SpriteCollection v3=(v1.AddSprite(v2));
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="CloneLastFrame",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            Monster.Graphics.SpriteCollection v2=(v1.CloneLastFrame());
            // There are no arguments beyond the receiver, so the target for the returned
            // collection moves up to slot 2.
            api.SetObj(lua,2,v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="create",function=new KeraLua.LuaFunction((state)=>{
          try{
            int ptr;
            // Creation pushes nothing. CheckMeta resolves the value at slot 1 and yields an index
            // in ptr, and SetObj on the returned metatable stores a new empty SpriteCollection at
            // that index. The caller must therefore supply the value to fill as argument 1.
            api.CheckMeta(lua,1,out ptr).SetObj(ptr,new Monster.Graphics.SpriteCollection());
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Item",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // Indexer access mirrors GetUnchecked. The four get_Item entries differ only in the
            // integer type the Lua value is cast to, and each writes the Sprite into slot 3.
            long v2=(lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1[v2]);
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Item_0",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // As with GetUnchecked_0, a negative Lua integer becomes a very large unsigned index
            // after this cast.
            ulong v2=((ulong)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1[v2]);
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Item_1",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // Truncated the same way as GetUnchecked_1 when the value lies outside int range.
            int v2=((int)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1[v2]);
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Item_2",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            uint v2=((uint)lua.CheckInteger(2));
            Monster.Graphics.Sprite v3=(v1[v2]);
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Sprite",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // A property read with an object result, so the Sprite goes to the value at slot 2 and
            // nothing is pushed.
            Monster.Graphics.Sprite v2=v1.Sprite;
            api.SetObj(lua,2,v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Count",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // Count is a primitive, so it is pushed directly and the function reports one result,
            // unlike the object getters that fill a slot.
            lua.PushInteger(v1.Count);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="get_IsReadOnly",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // Pushed as a Lua boolean. No set_IsReadOnly entry is registered, so scripts can only
            // read the flag.
            lua.PushBoolean(v1.IsReadOnly);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="set_duration",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // CheckNumber returns a double, which is narrowed to float here. A script value of 0.1
            // is stored as the nearest float, so get_duration later returns about
            // 0.100000001490116 rather than exactly 0.1.
            float v2=((float)lua.CheckNumber(2));
            v1.duration=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_duration",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.SpriteCollection v1=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,1);
            // The float widens back to a double when pushed, with no further loss.
            float v2=v1.duration;
            lua.PushNumber(v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      // Registration waits until the array is complete. The array, including __close, __gc and
      // free, then goes to AddGenType for this CLR type. __close and free share closeFunc, so an
      // explicit free and leaving a to-be-closed scope run the same function, while __gc runs when
      // Lua collects the value. This assignment is also what the reserve closure reads later.
      metaObj=api.AddGenType(typeof(Monster.Graphics.SpriteCollection),metaName,metaFuncs);
      // Publishes the metatable as a Lua global named shortName; until this line runs, scripts
      // cannot reach it under that name.
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
    /// <summary>
    /// Builds the Lua metatable for Spritesheet. The bindings treat it as a container of
    /// SpriteCollection objects keyed by string, with add, lookup, reload, texture query and count
    /// entries.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_Spritesheet(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.Spritesheet>()},
        new KeraLua.LuaRegister(){name="ContainsTexture",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            string v2=(lua.CheckString(2));
            // ContainsTexture's result is a bool, so it is pushed directly and the entry returns
            // one result.
            bool v3=(v1.ContainsTexture(v2));
            lua.PushBoolean(v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="Add",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            string v2=(lua.CheckString(2));
            Monster.Graphics.SpriteCollection v3=api.CheckObj<Monster.Graphics.SpriteCollection>(lua,3);
            // Add takes the key from slot 2 and the collection from slot 3 and returns nothing to
            // Lua. Reading the collection back through get_Item means passing the same name at
            // slot 2.
            v1.Add(v2,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="SetSpriteSheet",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            Monster.Graphics.FastSpriteBatch.SpriteSheet v2=api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua,2);
            v1.SetSpriteSheet(v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="Reload",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            // Reload takes only the receiver, and nothing is returned to Lua.
            v1.Reload();
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="GetAssetFileName",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            // The file name is pushed as a Lua string, so this entry returns one result.
            string v2=(v1.GetAssetFileName());
            lua.PushString(v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="create",function=new KeraLua.LuaFunction((state)=>{
          try{
            int ptr;
            // Uses the same fill-the-value scheme as SpriteCollection.create, here constructing an
            // empty Spritesheet with its parameterless constructor.
            api.CheckMeta(lua,1,out ptr).SetObj(ptr,new Monster.Graphics.Spritesheet());
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Count",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            lua.PushInteger(v1.Count);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="get_Item",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.Spritesheet v1=api.CheckObj<Monster.Graphics.Spritesheet>(lua,1);
            // Unlike SpriteCollection.get_Item, the key here is a string. The collection found is
            // written into the value at slot 3.
            string v2=(lua.CheckString(2));
            Monster.Graphics.SpriteCollection v3=(v1[v2]);
            api.SetObj(lua,3,v3);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      metaObj=api.AddGenType(typeof(Monster.Graphics.Spritesheet),metaName,metaFuncs);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
    /// <summary>
    /// Exposes VBBatch with only reserve, isType, create and the release entries. Scripts can make
    /// and free one, but this metatable offers no methods to call on it.
    /// </summary>
    private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_VBBatch(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.VBBatch>()},
        new KeraLua.LuaRegister(){name="create",function=new KeraLua.LuaFunction((state)=>{
          try{
            int ptr;
            // Fills the value at slot 1 with a new VBBatch, using the same CheckMeta and SetObj
            // sequence as the other create entries.
            api.CheckMeta(lua,1,out ptr).SetObj(ptr,new Monster.Graphics.VBBatch());
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      metaObj=api.AddGenType(typeof(Monster.Graphics.VBBatch),metaName,metaFuncs);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
    /// <summary>
    /// Marked unsafe because AddStaticSprite reads its vector and color arguments through raw
    /// pointers from api.CheckVal.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_VBBatchVertexPositionColorTexture(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.VBBatchVertexPositionColorTexture>()},
        new KeraLua.LuaRegister(){name="AddStaticSprite",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VBBatchVertexPositionColorTexture v1=api.CheckObj<Monster.Graphics.VBBatchVertexPositionColorTexture>(lua,1);
            Monster.Engine.FloatRect v2=api.CheckObj<Monster.Engine.FloatRect>(lua,2);
            // CheckVal returns a byte pointer to the data held for slot 3. Dereferencing it as a
            // Vector2 copies two floats (8 bytes), so that data must have the Vector2 layout.
            Microsoft.Xna.Framework.Vector2 v3=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3);
            Microsoft.Xna.Framework.Vector2 v4=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,4);
            // Color is a packed four-byte value, read the same way from slot 5.
            Microsoft.Xna.Framework.Color v5=*(Microsoft.Xna.Framework.Color*)api.CheckVal(lua,5);
            // FloatRect comes from slot 2 as an object, while the two vectors and the color come
            // from value buffers, so a single script call mixes both kinds of argument.
            v1.AddStaticSprite(v2,v3,v4,v5);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="create",function=new KeraLua.LuaFunction((state)=>{
          try{
            int ptr;
            // Same creation pattern, producing an empty single-texture batch.
            api.CheckMeta(lua,1,out ptr).SetObj(ptr,new Monster.Graphics.VBBatchVertexPositionColorTexture());
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      metaObj=api.AddGenType(typeof(Monster.Graphics.VBBatchVertexPositionColorTexture),metaName,metaFuncs);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
    /// <summary>
    /// Builds the metatable for the multi-texture batch. It matches the single-texture binding
    /// except that AddStaticSprite takes two extra Vector2 values.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_VBBatchVertexPositionColorMultiTexture(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.VBBatchVertexPositionColorMultiTexture>()},
        new KeraLua.LuaRegister(){name="AddStaticSprite",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VBBatchVertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VBBatchVertexPositionColorMultiTexture>(lua,1);
            Monster.Engine.FloatRect v2=api.CheckObj<Monster.Engine.FloatRect>(lua,2);
            Microsoft.Xna.Framework.Vector2 v3=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3);
            Microsoft.Xna.Framework.Vector2 v4=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,4);
            Microsoft.Xna.Framework.Color v5=*(Microsoft.Xna.Framework.Color*)api.CheckVal(lua,5);
            // The extra coordinates come from slots 6 and 7 and are passed after the color, which
            // selects the six-parameter AddStaticSprite.
            Microsoft.Xna.Framework.Vector2 v6=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,6);
            Microsoft.Xna.Framework.Vector2 v7=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,7);
            v1.AddStaticSprite(v2,v3,v4,v5,v6,v7);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="create",function=new KeraLua.LuaFunction((state)=>{
          try{
            int ptr;
            api.CheckMeta(lua,1,out ptr).SetObj(ptr,new Monster.Graphics.VBBatchVertexPositionColorMultiTexture());
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      metaObj=api.AddGenType(typeof(Monster.Graphics.VBBatchVertexPositionColorMultiTexture),metaName,metaFuncs);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
    /// <summary>
    /// Exposes the vertex type's Position, Color and three texture coordinates as get_/set_ pairs,
    /// plus GetHashCode. Every accessor moves its data through a value buffer at slot 2 rather than
    /// the Lua stack.
    /// </summary>
    private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_VertexPositionColorMultiTexture(string metaName,string shortName,Monster.Engine.LuaApi.LuaMeta genMeta=null,Monster.Engine.LuaApi.LuaMeta elementMeta=null,Monster.Engine.LuaApi.LuaMeta elementArrMeta=null){
      Monster.Engine.LuaApi.LuaMeta metaObj=null;
      KeraLua.LuaRegister[] metaFuncs= new KeraLua.LuaRegister[]{
        new KeraLua.LuaRegister(){name="reserve",function=CreateReserve(()=>metaObj)},
        new KeraLua.LuaRegister(){name="isType",function=this.CreateIsType<Monster.Graphics.VertexPositionColorMultiTexture>()},
        new KeraLua.LuaRegister(){name="GetHashCode",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            // The hash is pushed as a Lua integer, widening from int with its sign kept, so -5
            // stays -5.
            int v2=v1.GetHashCode();
            lua.PushInteger(v2);
          }catch(Exception exc){
            HandleError(exc);
          }
          return 1;
        })},
        new KeraLua.LuaRegister(){name="set_Position",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            // The setter reads the new value from the buffer at slot 2, reinterpreting 12 bytes as
            // a Vector3.
            byte* v2=api.CheckVal(lua,2);
            v1.Position=*(Microsoft.Xna.Framework.Vector3*)v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Position",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            // The getter works the other way: it writes the Vector3 into the buffer at slot 2 and
            // returns 0. The script therefore supplies a value to receive the result instead of
            // getting a new one back.
            Microsoft.Xna.Framework.Vector3 v2=v1.Position;
            *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua,2)=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="set_Color",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            byte* v2=api.CheckVal(lua,2);
            // Four bytes from the slot 2 buffer become the new Color.
            v1.Color=*(Microsoft.Xna.Framework.Color*)v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_Color",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            // Written back into the slot 2 buffer as four bytes, and nothing is pushed.
            Microsoft.Xna.Framework.Color v2=v1.Color;
            *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua,2)=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="set_TextureCoordinate1",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            byte* v2=api.CheckVal(lua,2);
            // Texture coordinates 1 to 3 share this pattern with Vector2: each setter copies 8
            // bytes from slot 2 and each getter writes 8 bytes back.
            v1.TextureCoordinate1=*(Microsoft.Xna.Framework.Vector2*)v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_TextureCoordinate1",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            Microsoft.Xna.Framework.Vector2 v2=v1.TextureCoordinate1;
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2)=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="set_TextureCoordinate2",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            byte* v2=api.CheckVal(lua,2);
            // Identical to TextureCoordinate1 apart from the field it targets.
            v1.TextureCoordinate2=*(Microsoft.Xna.Framework.Vector2*)v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_TextureCoordinate2",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            Microsoft.Xna.Framework.Vector2 v2=v1.TextureCoordinate2;
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2)=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="set_TextureCoordinate3",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            byte* v2=api.CheckVal(lua,2);
            v1.TextureCoordinate3=*(Microsoft.Xna.Framework.Vector2*)v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="get_TextureCoordinate3",function=new KeraLua.LuaFunction((state)=>{
          try{
            Monster.Graphics.VertexPositionColorMultiTexture v1=api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua,1);
            Microsoft.Xna.Framework.Vector2 v2=v1.TextureCoordinate3;
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,2)=v2;
          }catch(Exception exc){
            HandleError(exc);
          }
          return 0;
        })},
        new KeraLua.LuaRegister(){name="__close",function=closeFunc},
        new KeraLua.LuaRegister(){name="__gc",function=gcFunc},
        new KeraLua.LuaRegister(){name="free",function=closeFunc},
        new KeraLua.LuaRegister()
      };
      // As in the other generators, binding follows the complete array so that the reserve closure
      // sees the assigned metatable.
      metaObj=api.AddGenType(typeof(Monster.Graphics.VertexPositionColorMultiTexture),metaName,metaFuncs);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
  }
}
