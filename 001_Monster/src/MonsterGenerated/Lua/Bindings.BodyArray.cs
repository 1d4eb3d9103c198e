/*
 * Exposes .NET arrays of engine types, plus the jagged String[][] and Byte[][] arrays, to Lua
 * scripts through KeraLua. Each Generate_ method builds a list of LuaRegister entries for one
 * array type and registers it with api.AddGenType under metaName. It then publishes the resulting
 * LuaMeta as the Lua global shortName and returns it. The Get, Set and create entries share one
 * pattern: they read arguments by stack position, index or allocate a plain .NET array, send any
 * exception to HandleError and return 0. The reserve, isType, closeFunc and gcFunc entries come
 * from helpers elsewhere in the partial Bindings class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using KeraLua;
using Monster.Engine;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;
using LuaStringBuffer = System.ValueTuple<int, int, char[]>;

namespace MonsterGenerated.Lua
{
        internal partial class Bindings
        {
            /// <summary>
            /// Builds the Lua binding for Body[]. Scripts allocate an array with create, read and
            /// write slots with Get and Set, test a value with isType, and release it with free or
            /// through __close and __gc.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Physics_Bodies_Body_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                // metaObj is still null when CreateReserve is called. The lambda captures the
                // variable, not its current value, so reserve reads the LuaMeta assigned from
                // AddGenType at the moment a script calls it. Calling metaGetter before that
                // assignment would yield null.
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Get reads the array from argument 1 and a zero-based index from argument 2.
                // Index 0 is the first element, and an index equal to Length throws
                // IndexOutOfRangeException, which HandleError receives. The element goes to
                // api.SetObj with slot 3, and the lambda returns 0, so Lua takes no return values
                // from the stack.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Physics.Bodies.Body[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Physics.Bodies.Body[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Physics.Bodies.Body[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Physics.Bodies.Body>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Physics.Bodies.Body[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // The function list is registered against typeof(Body[]) under metaName. The
                // result lands in metaObj, which is from here on what metaGetter hands to reserve.
                metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.Body[]), metaName, functions, 0);
                // Scripts can refer to the binding by shortName, which is separate from the
                // metaName it was registered under.
                metaObj.SetGlobal(shortName);
                // The caller receives the same LuaMeta object that metaGetter now returns.
                return metaObj;
            }
            /// <summary>
            /// Same shape as the Body[] binding, for LevelGeneratorConfig[].
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Scene_LevelGeneratorConfig_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                // Each Generate_ method has its own metaObj and its own closure, so each reserve
                // entry sees only the meta of its own array type.
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Set checks argument 3 as a LevelGeneratorConfig before storing it at the index
                // from argument 2. If the index is out of range, the store throws before writing,
                // so the array stays unchanged and HandleError gets the exception.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Scene.LevelGeneratorConfig[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.LevelGeneratorConfig[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.LevelGeneratorConfig[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Scene.LevelGeneratorConfig[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // The type here matches the type argument of CreateIsType, the CheckObj calls and
                // the array that create allocates. Changing one without the others would make
                // isType, Get, Set and create disagree about what this meta holds.
                metaObj = api.AddGenType(typeof(Monster.Scene.LevelGeneratorConfig[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for ChamberDecal[]. It differs from its siblings only in how Get hands the
            /// element over.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Scene_ChamberDecal_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // create gets a meta from argument 1 through CheckMeta, which also yields offset,
                // and a size from argument 2. It stores a new array with every slot at its default
                // through meta.SetObj at that offset. Size 0 gives an empty array. A negative size
                // makes the allocation throw OverflowException, which reaches HandleError.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Scene.ChamberDecal[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.ChamberDecal[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];
// The explicit object cast makes the call bind to SetObj with an object argument. If ChamberDecal
// is a value type, this boxes a copy of the element rather than passing the array slot itself.
api.SetObj(lua,3,(object)item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.ChamberDecal[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Scene.ChamberDecal>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Scene.ChamberDecal[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(ChamberDecal[]), the same type that Get, Set and
                // create work on.
                metaObj = api.AddGenType(typeof(Monster.Scene.ChamberDecal[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for ParamEvaluator[] with the standard entry list.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Engine_Localization_ParamEvaluator_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Each lambda wraps its whole body in try/catch, so a failed argument check, a bad
                // index or a failed allocation goes to HandleError. No .NET exception propagates
                // out of the callback into the native Lua code that invoked it.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Engine.Localization.ParamEvaluator[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Engine.Localization.ParamEvaluator[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Engine.Localization.ParamEvaluator[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Engine.Localization.ParamEvaluator[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registration must follow building the function list, because AddGenType receives
                // the finished array.
                metaObj = api.AddGenType(typeof(Monster.Engine.Localization.ParamEvaluator[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for AmbientSound[] with the standard entry list.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Scene_AmbientSound_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // __close and free both map to closeFunc, so an explicit free from a script and
                // the closing of a to-be-closed variable run the same release code. __gc runs
                // gcFunc instead.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Scene.AmbientSound[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.AmbientSound[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.AmbientSound[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Scene.AmbientSound>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Scene.AmbientSound[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(AmbientSound[]) and returned after being published as
                // shortName.
                metaObj = api.AddGenType(typeof(Monster.Scene.AmbientSound[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for ParallaxLayer[] with the standard entry list.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Scene_ParallaxLayer_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // The trailing default LuaRegister has a null name and function. In the luaL_Reg
                // convention that entry marks the end of the list, so new entries must go above
                // it.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Scene.ParallaxLayer[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.ParallaxLayer[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Scene.ParallaxLayer[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Scene.ParallaxLayer>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Scene.ParallaxLayer[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(ParallaxLayer[]); the last argument is passed as 0 in
                // every method here.
                metaObj = api.AddGenType(typeof(Monster.Scene.ParallaxLayer[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for Bone[] with the standard entry list.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Graphics3D_Bone_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Get and Set take the array and the index in the same positions, arguments 1 and
                // 2, and differ in what they do with position 3: Get hands the element to SetObj
                // there, while Set reads a Bone from it.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Graphics3D.Bone[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Graphics3D.Bone[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Graphics3D.Bone[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Graphics3D.Bone>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Graphics3D.Bone[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(Bone[]), the same type as the isType check.
                metaObj = api.AddGenType(typeof(Monster.Graphics3D.Bone[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binding for AnimationClipData[] with the standard entry list.
            /// </summary>
            LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Each entry builds a new LuaFunction inside this method, so calling the method
                // twice yields a separate function set and a separate metaObj.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<Monster.Graphics3D.AnimationClipData[]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Graphics3D.AnimationClipData[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<Monster.Graphics3D.AnimationClipData[]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<Monster.Graphics3D.AnimationClipData>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new Monster.Graphics3D.AnimationClipData[size]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(AnimationClipData[]) and published under shortName.
                metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimationClipData[]), metaName, functions, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
            /// <summary>
            /// Binds jagged string arrays. Here create allocates only the outer array, leaving
            /// every row null until Set stores one or a script uses create_0. In create_0, size 0
            /// with size1 of -1 yields an empty outer array because the loop body never runs, while
            /// size 1 with size1 of -1 throws OverflowException at the first row.
            /// </summary>
            LuaApi.LuaMeta Generate_System_String_Arr_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                // Same deferred capture of metaObj as the other bindings, so reserve sees this
                // method's meta once registration is done.
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // create_0 builds size String arrays of size1 null strings each. Sizes 3 and 4 give
                // 3 arrays of 4. The cast of each size to int drops
                // the high bits of the Lua integer unless overflow checking is enabled, so
                // 4294967298 becomes 2.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<System.String[][]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<System.String[][]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<System.String[][]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<System.String[]>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new System.String[size][]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create_0",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);var size1=(int)lua.CheckInteger(3);var array=new System.String[size][];for(var i=0;i<size;i++)array[i]=new System.String[size1];meta.SetObj(offset,array);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(String[][]). Set takes a whole String[] row from
                // argument 3, so a row can be swapped out, but single strings inside a row are not
                // set through this meta.
                metaObj = api.AddGenType(typeof(System.String[][]), metaName, functions, 0);
                // Published under shortName like the single-level array bindings.
                metaObj.SetGlobal(shortName);
                // Returns the registered meta for the jagged string type.
                return metaObj;
            }
            /// <summary>
            /// Binds jagged byte arrays. create leaves every row null, while create_0 fills each
            /// row with size1 zero bytes. With size 2 and size1 0 it yields two empty rows rather
            /// than two nulls.
            /// </summary>
            LuaApi.LuaMeta Generate_System_Byte_Arr_Arr(
                string metaName,
                string shortName,
                LuaMeta genMeta = null,
                LuaMeta elementMeta = null,
                LuaMeta elementArrMeta = null
            ) {
                LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
                // Same layout as the String[][] binding. create_0 builds size byte arrays of size1
                // zeros each. Set accepts only a byte[] in argument 3.
                LuaRegister[] functions = new LuaRegister[]{
                    new LuaRegister(){name="reserve",function=CreateReserve(metaGetter)},
                    new LuaRegister(){name="isType",function=CreateIsType<System.Byte[][]>()},
                    new LuaRegister(){name="Get",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<System.Byte[][]>(lua,1);var index=(int)lua.CheckInteger(2);var item=collection[index];api.SetObj(lua,3,item);}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="Set",function=new LuaFunction((state)=>{try{var collection=api.CheckObj<System.Byte[][]>(lua,1);var index=(int)lua.CheckInteger(2);var item=api.CheckObj<byte[]>(lua,3);collection[index]=item;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);meta.SetObj(offset,new System.Byte[size][]);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="create_0",function=new LuaFunction((state)=>{try{var meta=api.CheckMeta(lua,1,out var offset);var size=(int)lua.CheckInteger(2);var size1=(int)lua.CheckInteger(3);var array=new System.Byte[size][];for(var i=0;i<size;i++)array[i]=new System.Byte[size1];meta.SetObj(offset,array);;}catch(Exception e){HandleError(e);}return 0;})},
                    new LuaRegister(){name="__close",function=closeFunc},
                    new LuaRegister(){name="__gc",function=gcFunc},
                    new LuaRegister(){name="free",function=closeFunc},
                    new LuaRegister(),
                };
                // Registered against typeof(Byte[][]), matching the CreateIsType and CheckObj type
                // arguments in the list above.
                metaObj = api.AddGenType(typeof(System.Byte[][]), metaName, functions, 0);
                // Published under shortName, the last binding set up by the methods shown.
                metaObj.SetGlobal(shortName);
                // Returns the registered meta for the jagged byte type.
                return metaObj;
            }
        }
}
