/*
 * Builds and registers Lua bindings for four scene types: EternalFogEffect, EternalFog,
 * LayerTileData and SpriteLayerDrawMode. Each Generate method fills an array of name-and-delegate
 * entries: a reserve hook, a type test where present, a constructor where present, property get
 * and set pairs, and shared close and gc handlers. It passes the array to api.AddGenType and
 * publishes the resulting meta as a Lua global under shortName. The accessors take the target
 * object at stack slot 1 and the value at slot 2. Some values go through CheckObj and SetObj,
 * while Vector2 and Color are copied through the raw address that CheckVal returns. Each callback
 * written inline here catches its exceptions and hands them to HandleError.
 */
namespace MonsterGenerated.Lua {
    
    
    /// <summary>
    ///MonsterGenerated.Lua.Bindings 的部分类
    ///</summary>
    internal partial class Bindings {

    
        // 生成方法 for 类 Monster.Scene.EternalFogEffect
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_EternalFogEffect(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
            // metaObj stays null until AddGenType returns at the end of the method. It is declared
            // first so that the getter below can capture the variable itself rather than its
            // current null value.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda reads metaObj when it is invoked, not when it is created. This
            // indirection lets CreateReserve receive a way to reach a meta that does not exist yet
            // while initArray is still being built. After registration it yields the registered
            // meta.
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMetaFunc = () => {
                return metaObj;
            };
            // This is the registration table for EternalFogEffect. Each entry pairs a Lua-visible
            // name with a delegate. The table ends with an entry whose name and function are both
            // null, the usual end marker for a Lua register array, so new entries must go before
            // that last one.
            KeraLua.LuaRegister[] initArray = new KeraLua.LuaRegister[]{
                    new KeraLua.LuaRegister {
                        name ="reserve",
                        function = CreateReserve(getMetaFunc)
                    },
                    new KeraLua.LuaRegister {
                        name ="isType",
                        function = CreateIsType<Monster.Scene.EternalFogEffect>()
                    },
                    new KeraLua.LuaRegister {
                        name = "create",
                        function = new KeraLua.LuaFunction(state=> 
                        { 
                            // create expects a meta at slot 1 and a GameSystem at slot 2. The new
                            // effect is not pushed onto the stack. Instead mt.SetObj stores it at
                            // the index that CheckMeta reports, which is why this callback
                            // declares zero results.
                            try
                            {
                                int objIdx;
                                // CheckMeta checks slot 1 and returns, through objIdx, the stack
                                // index that SetObj writes the new object into below. That target
                                // is objIdx, not slot 1 itself.
                                Monster.Engine.LuaApi.LuaMeta mt = api.CheckMeta (lua, 1, out objIdx);
                                // The effect is constructed only after both checks have returned.
                                // If either check throws, the catch runs and nothing is stored at
                                // objIdx.
                                Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
                                mt.SetObj(objIdx, new Monster.Scene.EternalFogEffect(system));
                            }
                            catch (System.Exception e)
                            {
                                // If HandleError returns normally, execution reaches the same
                                // return statement as the success path. The declared result count
                                // is therefore the same whether or not an exception occurred.
                                HandleError (e);
                            }
                            // Zero results, because the caller receives the new object through the
                            // slot written by SetObj, not through return values.
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_IsActive", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFogEffect self = api.CheckObj<Monster.Scene.EternalFogEffect> (lua, 1);
                                // ToBoolean applies Lua truthiness and does not check the type.
                                // Only nil and false give false. A missing argument reads as nil
                                // and clears IsActive, while set_IsActive(fx, 0) sets it to true,
                                // because the number 0 is truthy in Lua.
                                bool v0 = lua.ToBoolean(2);
                                self.IsActive=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_IsActive", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                // The flag comes back as an ordinary Lua boolean pushed onto the
                                // stack. This differs from the object and struct getters further
                                // down, which write into slot 2 instead.
                                Monster.Scene.EternalFogEffect self = api.CheckObj<Monster.Scene.EternalFogEffect> (lua, 1);
                                var ret__ = self.IsActive;
                                lua.PushBoolean(ret__);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            // One result: the boolean pushed above becomes the single value the
                            // Lua call returns.
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_eternalFogsRenderer", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFogEffect self = api.CheckObj<Monster.Scene.EternalFogEffect> (lua, 1);
                                // The value must pass CheckObj as the nested EternalFogRenderer
                                // type. The field is assigned only after both slot 1 and slot 2
                                // have been checked.
                                Monster.Scene.EternalFogEffect.EternalFogRenderer v0 = api.CheckObj<Monster.Scene.EternalFogEffect.EternalFogRenderer> (lua, 2);
                                self.eternalFogsRenderer=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_eternalFogsRenderer", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                // The caller must pass the object to read at slot 1 and a
                                // receiving value at slot 2. The renderer is never pushed.
                                Monster.Scene.EternalFogEffect self = api.CheckObj<Monster.Scene.EternalFogEffect> (lua, 1);
                                var ret__ = self.eternalFogsRenderer;
                                // SetObj writes the renderer into the Lua value at slot 2. A
                                // script therefore reads the result from the holder it passed in,
                                // not from the call's return value.
                                api.SetObj(lua, 2, ret__);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            // Zero results, matching the write-into-slot-2 pattern used by SetObj.
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name = "__close", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "__gc", 
                        function = gcFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "free", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = null,
                        function = null
                    }
                };
            metaObj = api.AddGenType(typeof(Monster.Scene.EternalFogEffect), metaName, initArray, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    
        // 生成方法 for 类 Monster.Scene.EternalFog
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_EternalFog(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMetaFunc = () => {
                return metaObj;
            };
            // Unlike the EternalFogEffect table, this one has no create entry, so scripts cannot
            // construct an EternalFog through it. The method is marked unsafe because the Vector2
            // and Color accessors below read and write through raw pointers.
            KeraLua.LuaRegister[] initArray = new KeraLua.LuaRegister[]{
                    new KeraLua.LuaRegister {
                        name = "reserve",
                        function = CreateReserve(getMetaFunc)
                    },
                    new KeraLua.LuaRegister {
                        name ="isType",
                        function = CreateIsType<Monster.Scene.EternalFog>()
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_pivotPosition", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // CheckVal yields the address of the value held at slot 2. Casting
                                // that address to Vector2* and dereferencing it copies the struct
                                // into v0, so later changes to the Lua-side value do not reach
                                // pivotPosition.
                                Microsoft.Xna.Framework.Vector2 v0 = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal (lua, 2));
                                self.pivotPosition=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_pivotPosition", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // The value is copied out of the object first and then stored into
                                // the memory that CheckVal returns for slot 2. The caller
                                // therefore passes a Vector2 to be overwritten, and the callback
                                // returns no results.
                                Microsoft.Xna.Framework.Vector2 ret__ = self.pivotPosition;
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal (lua, 2)) = ret__;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_rectangle", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // FloatRect is fetched with CheckObj rather than through a
                                // CheckVal pointer copy like Vector2 and Color. Its getter below
                                // likewise returns it with SetObj.
                                Monster.Engine.FloatRect v0 = api.CheckObj<Monster.Engine.FloatRect> (lua, 2);
                                self.rectangle=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_rectangle", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // get_rectangle reads the value and hands it to SetObj, which
                                // writes it into the Lua value at slot 2.
                                var ret__ = self.rectangle;
                                api.SetObj(lua, 2, ret__);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_color", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // The Color is copied out of slot 2's storage by pointer
                                // dereference, the same way as the Vector2 setters.
                                Microsoft.Xna.Framework.Color v0 = *((Microsoft.Xna.Framework.Color*)api.CheckVal (lua, 2));
                                self.color=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_color", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // The colour is stored into the memory that CheckVal gives for
                                // slot 2, overwriting whatever Color the caller passed there.
                                // Nothing is pushed.
                                Microsoft.Xna.Framework.Color ret__ = self.color;
                                *((Microsoft.Xna.Framework.Color*)api.CheckVal (lua, 2)) = ret__;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_rotationAngle", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // CheckNumber yields a double, and the cast narrows it to float.
                                // For example, 0.1 is stored as 0.1f, and get_rotationAngle later
                                // returns about 0.100000001490116 rather than 0.1.
                                float v0 = (float)lua.CheckNumber (2);
                                self.rotationAngle=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_rotationAngle", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                var ret__ = self.rotationAngle;
                                // PushNumber widens the float back to a Lua number without further
                                // loss. Returning 1 makes that number the call's only result.
                                lua.PushNumber(ret__);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_rotation", 
                        function = new KeraLua.LuaFunction(state => {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // rotation is a separate Vector2 member from rotationAngle. This
                                // setter copies a Vector2 from slot 2 and touches only rotation.
                                Microsoft.Xna.Framework.Vector2 v0 = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal (lua, 2));
                                self.rotation=v0;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_rotation", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                Monster.Scene.EternalFog self = api.CheckObj<Monster.Scene.EternalFog> (lua, 1);
                                // The same pointer write-back as get_pivotPosition: the caller's
                                // Vector2 at slot 2 is overwritten with rotation.
                                Microsoft.Xna.Framework.Vector2 ret__ = self.rotation;
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal (lua, 2)) = ret__;
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 0;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name = "__close", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "__gc", 
                        function = gcFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "free", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = null,
                        function = null
                    }
                };
            // From this point getMetaFunc returns the registered meta, so reserve calls made from
            // Lua see a non-null value.
            metaObj = api.AddGenType(typeof(Monster.Scene.EternalFog), metaName, initArray, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    
        // 生成方法 for 类 Monster.Scene.LayerTileData
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_LayerTileData(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
            // Unlike the other three bindings, the LayerTileData accessors are members of obj_bk
            // rather than inline lambdas. obj_bk receives this Bindings instance and a null
            // metaObj before any of its members is registered.
            Bindings.bk obj_bk = new Bindings.bk();
            obj_bk.@bkv = this;
            obj_bk.metaObj = null;
            // reserve gets obj_bk.@bkw as its getter. obj_bk.metaObj receives the registered meta
            // only at the end of this method, after AddGenType returns.
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMetaFunc = obj_bk.@bkw;
            // Every entry in this table except get_maxFilth comes as a set_ and get_ pair.
            // get_maxFilth has no matching setter, so Lua can read that value through this table
            // but cannot change it.
            KeraLua.LuaRegister[] initArray = new KeraLua.LuaRegister[]{
                    new KeraLua.LuaRegister {
                        name = "reserve",
                        function = CreateReserve(getMetaFunc)
                    },
                    new KeraLua.LuaRegister {
                        name ="isType",
                        function = CreateIsType<Monster.Scene.LayerTileData>()
                    },
                    new KeraLua.LuaRegister {
                        name = "create",
                        function = new KeraLua.LuaFunction(obj_bk.@bkx)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_mask", 
                        function = new KeraLua.LuaFunction(obj_bk.@bky)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_mask", 
                        function = new KeraLua.LuaFunction(obj_bk.@bkz)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_material", 
                        function = new KeraLua.LuaFunction(obj_bk.@bla)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_material", 
                        function = new KeraLua.LuaFunction(obj_bk.@blb)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_physicsIllegal", 
                        function = new KeraLua.LuaFunction(obj_bk.@blc)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_physicsIllegal", 
                        function = new KeraLua.LuaFunction(obj_bk.@bld)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_pixelCollisionMask", 
                        function = new KeraLua.LuaFunction(obj_bk.@ble)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_pixelCollisionMask", 
                        function = new KeraLua.LuaFunction(obj_bk.@blf)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_occlusion", 
                        function = new KeraLua.LuaFunction(obj_bk.@blg)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_occlusion", 
                        function = new KeraLua.LuaFunction(obj_bk.@blh)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_canClimb", 
                        function = new KeraLua.LuaFunction(obj_bk.@bli)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_canClimb", 
                        function = new KeraLua.LuaFunction(obj_bk.@blj)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_bucket", 
                        function = new KeraLua.LuaFunction(obj_bk.@blk)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_bucket", 
                        function = new KeraLua.LuaFunction(obj_bk.@bll)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_isOccupied", 
                        function = new KeraLua.LuaFunction(obj_bk.@blm)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_isOccupied", 
                        function = new KeraLua.LuaFunction(obj_bk.@bln)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_typeInt", 
                        function = new KeraLua.LuaFunction(obj_bk.@blo)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_typeInt", 
                        function = new KeraLua.LuaFunction(obj_bk.@blp)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_filthCounter", 
                        function = new KeraLua.LuaFunction(obj_bk.@blq)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_filthCounter", 
                        function = new KeraLua.LuaFunction(obj_bk.@blr)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_solidDistance", 
                        function = new KeraLua.LuaFunction(obj_bk.@bls)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_solidDistance", 
                        function = new KeraLua.LuaFunction(obj_bk.@blt)
                    },
                    new KeraLua.LuaRegister { 
                        name ="set_overlayTypeInt", 
                        function = new KeraLua.LuaFunction(obj_bk.@blu)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_overlayTypeInt", 
                        function = new KeraLua.LuaFunction(obj_bk.@blv)
                    },
                    new KeraLua.LuaRegister { 
                        name ="get_maxFilth", 
                        function = new KeraLua.LuaFunction(obj_bk.@blw)
                    },
                    new KeraLua.LuaRegister {
                        name = "__close", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "__gc", 
                        function = gcFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "free", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = null,
                        function = null
                    }
                };
            // Storing the meta on obj_bk.metaObj, rather than in a local, keeps it on the same
            // object whose members were registered above.
            obj_bk.metaObj = api.AddGenType(typeof(Monster.Scene.LayerTileData), metaName, initArray, 0);
            // The meta is published under shortName only after it has been stored, so the global
            // and obj_bk.metaObj refer to the same object.
            obj_bk.metaObj.SetGlobal(shortName);
            return obj_bk.metaObj;
        }
    
        // 生成方法 for 类 Monster.Scene.SpriteLayerDrawMode
        private  Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_SpriteLayerDrawMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> getMetaFunc = () => {
                return metaObj;
            };
            // This table has no isType or create entry. Apart from reserve and the shared close
            // and gc handlers, it holds only read-only getters, one for each SpriteLayerDrawMode
            // member.
            KeraLua.LuaRegister[] initArray = new KeraLua.LuaRegister[]{
                    new KeraLua.LuaRegister {
                        name = "reserve",
                        function = CreateReserve(getMetaFunc)
                    },
                    new KeraLua.LuaRegister {
                        name ="get_NORMAL", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                // The cast to long hands Lua the member's numeric value as a plain
                                // integer. Scripts therefore compare draw modes as numbers, and
                                // the callback returns that one integer.
                                lua.PushInteger((long)Monster.Scene.SpriteLayerDrawMode.NORMAL);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name ="get_MASK_BY_ALPHA", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                // Each getter follows the same pattern: a static value with no
                                // slot arguments read, so it can be called without an object at
                                // slot 1.
                                lua.PushInteger((long)Monster.Scene.SpriteLayerDrawMode.MASK_BY_ALPHA);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name ="get_MASK_DESTRUCTION", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                lua.PushInteger((long)Monster.Scene.SpriteLayerDrawMode.MASK_DESTRUCTION);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name ="get_MULTIPLICATIVE", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                lua.PushInteger((long)Monster.Scene.SpriteLayerDrawMode.MULTIPLICATIVE);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name ="get_ADDITIVE", 
                        function = new KeraLua.LuaFunction(state =>
                        {
                            try
                            {
                                // ADDITIVE is the last constant in this table. Adding a new draw
                                // mode to Lua needs another entry here, placed before the null end
                                // marker.
                                lua.PushInteger((long)Monster.Scene.SpriteLayerDrawMode.ADDITIVE);
                            }
                            catch (System.Exception e)
                            {
                                HandleError (e);
                            }
                            return 1;
                        })
                    },
                    new KeraLua.LuaRegister {
                        name = "__close", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "__gc", 
                        function = gcFunc
                    },
                    new KeraLua.LuaRegister {
                        name = "free", 
                        function = closeFunc
                    },
                    new KeraLua.LuaRegister {
                        name = null,
                        function = null
                    }
                };
            // Unlike the three class bindings above, which pass 0, this call passes 4 as the last
            // AddGenType argument.
            metaObj = api.AddGenType(typeof(Monster.Scene.SpriteLayerDrawMode), metaName, initArray, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
