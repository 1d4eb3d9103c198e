/*
 * Exposes engine types to Lua scripts by building, for each type, a table of native functions and
 * registering it as a generated type. The types covered are the postprocessing effects (lens
 * flare, LUT, screen freeze and their common effect type), two postprocessing enums, AABBUtils,
 * BodyObjectHandle and BucketSpan. Every Generate_ method follows one sequence: fill a
 * KeraLua.LuaRegister array with closures, pass it to api.AddGenType under metaName, publish the
 * resulting LuaMeta as a global under shortName, and return it. The inline closures read their
 * arguments from the Lua stack through the shared lua and api members, with the receiver at index
 * 1, and pass any caught exception to HandleError.
 */
namespace MonsterGenerated.Lua
{
    // Wrapper class functions map C# interfaces to the world of Lua.
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the Lua binding for Monster.Postprocessing.LensFlare: a constructor entry, two
        /// setter methods, the IsActive property and the lifetime hooks. The method is marked
        /// unsafe only because SetCameraPosition reads a Vector2 through a raw pointer. metaName is
        /// the key handed to AddGenType and shortName is the global name scripts use.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_LensFlare(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType returns near the end of this method, so nothing that
            // runs while the table is being built may use it directly.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current value, so CreateReserve can be
            // built now and still see the LuaMeta assigned later; passing metaObj itself at this
            // point would hand it null.
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            // Each entry pairs a Lua-visible name with a native function; each function reads its
            // inputs from the Lua stack and returns how many results it pushed, which Lua takes as
            // its return values. The final null/null entry marks the end of the list and must stay
            // last.
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Postprocessing.LensFlare>() },
                new KeraLua.LuaRegister
                {
                    name = "SetCameraPosition", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.LensFlare instance;
                            // Index 1 is the receiver, so a script call such as
                            // flare:SetCameraPosition(v) puts flare at index 1 and v at index 2.
                            instance = api.CheckObj<Monster.Postprocessing.LensFlare>(lua, 1);

                            // CheckVal yields a pointer to the value stored for argument 2;
                            // dereferencing copies the Vector2 into this local, so the call below
                            // works on a copy rather than on the Lua-held storage.
                            Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);

                            instance.SetCameraPosition(position);

                        }
                        catch (System.Exception err) { HandleError(err); }
                        // SetCameraPosition returns nothing, so zero results reach Lua, both on
                        // success and after HandleError.
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "SetAmount", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.LensFlare instance;
                            instance = api.CheckObj<Monster.Postprocessing.LensFlare>(lua, 1);

                            // Lua numbers arrive as double and are narrowed to float here; for
                            // example, a script value of 0.1 reaches SetAmount as
                            // 0.100000001490116.
                            float newAmount = (float)lua.CheckNumber(2);

                            instance.SetAmount(newAmount);

                        }
                        catch (System.Exception err) { HandleError(err); }
                        // No value is pushed, so the function reports zero results.
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "create", function = (state) =>
                    {
                        try
                        {
                            int thisPos;
                            // This metaObj is the one CheckMeta resolves from argument 1, not the
                            // outer one being built; thisPos is the slot in it that receives the
                            // new instance.
                            var metaObj = api.CheckMeta(lua, 1, out thisPos);
                            // Argument 2 supplies the EngineSystem that the LensFlare constructor
                            // requires, so scripts pass the system second.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);

                            // The new LensFlare is stored into the resolved slot rather than
                            // pushed, which is why create returns 0 instead of 1.
                            metaObj.SetObj(thisPos, new Monster.Postprocessing.LensFlare(system));
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            // ToBoolean follows Lua truthiness: only nil and false yield false, so
                            // passing 0 still sets IsActive to true, while a missing second
                            // argument reads as false and turns the effect off.
                            api.CheckObj<Monster.Postprocessing.LensFlare>(lua, 1).IsActive = lua.ToBoolean(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Postprocessing.LensFlare>(lua, 1);
                            // Exactly one boolean is pushed, matching the 1 returned below.
                            lua.PushBoolean(instance.IsActive);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers the table as the Lua type for LensFlare under metaName; only from this
            // assignment on does MetaObjFunc return a non-null LuaMeta.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.LensFlare),
               metaName,
               registerFuncs, 0);

            // Makes the registered type reachable from scripts as the global named shortName.
            metaObj.SetGlobal(shortName);

            // The caller receives the same LuaMeta that the reserve entry reaches through
            // MetaObjFunc.
            return metaObj;
        }

		/// <summary>
		/// Same construction as the LensFlare binding, for Monster.Postprocessing.LUT; every
		/// argument here is an integer or an object, so no pointer is read and the method is not
		/// marked unsafe.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_LUT(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Postprocessing.LUT>() },
                new KeraLua.LuaRegister
                {
                    name = "SetPixelResolution", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.LUT instance;
                            instance = api.CheckObj<Monster.Postprocessing.LUT>(lua, 1);

                            // Lua integers are 64-bit and are narrowed to int here; width comes
                            // from argument 2 and height from argument 3, so
                            // lut:SetPixelResolution(320, 180) passes 320 as the width.
                            int pixelWidth = (int)lua.CheckInteger(2);

                            int pixelHeight = (int)lua.CheckInteger(3);

                            instance.SetPixelResolution(pixelWidth, pixelHeight);

                        }
                        catch (System.Exception err) { HandleError(err); }
                        // SetPixelResolution produces nothing for Lua, so zero results are
                        // reported.
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "create", function = (state) =>
                    {
                        try
                        {
                            int thisPos;
                            var metaObj = api.CheckMeta(lua, 1, out thisPos);
                            // As with LensFlare, the constructor takes the EngineSystem found at
                            // argument 2.
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);

                            // The new LUT is stored into the slot CheckMeta resolved, so create
                            // pushes nothing and returns 0.
                            metaObj.SetObj(thisPos, new Monster.Postprocessing.LUT(system));
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            // Lua truthiness applies: any value other than nil or false activates
                            // the LUT.
                            api.CheckObj<Monster.Postprocessing.LUT>(lua, 1).IsActive = lua.ToBoolean(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Postprocessing.LUT>(lua, 1);
                            lua.PushBoolean(instance.IsActive);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers LUT and fills metaObj, after which the reserve entry can resolve it
            // through MetaObjFunc.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.LUT),
               metaName,
               registerFuncs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Exposes the PostprocessingOrder enum to scripts as read-only integer constants: there is
		/// no create, isType or setter, only one get_ function per member. Each getter pushes the
		/// member's underlying value, so scripts handle orders as plain integers, the same
		/// representation that set_order and get_order on PostprocessingEffect exchange.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_PostprocessingOrder(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister
                {
                    name = "get_PRE_UI", function = (state) =>
                    {
                        try
                        {
                            // Reads nothing from the stack; the member's underlying value is cast
                            // to long because Lua integers are 64-bit, and one result is reported.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingOrder.PRE_UI));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_SKILL_FEEDBACK", function = (state) =>
                    {
                        try
                        {
                            // Same constant pattern, for SKILL_FEEDBACK.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingOrder.SKILL_FEEDBACK));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_PRE_LUT", function = (state) =>
                    {
                        try
                        {
                            // Same constant pattern, for PRE_LUT.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingOrder.PRE_LUT));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_LUT", function = (state) =>
                    {
                        try
                        {
                            // Same constant pattern, for LUT.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingOrder.LUT));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_POST_LUT", function = (state) =>
                    {
                        try
                        {
                            // Last member exposed here; an enum member without its own get_ entry
                            // in this array has no name in this Lua table.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingOrder.POST_LUT));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers the enum type; its members are available in Lua only through the getters
            // above.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.PostprocessingOrder),
               metaName,
               registerFuncs, 4);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Same read-only constant pattern as PostprocessingOrder, for the two PostprocessingMode
		/// members.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_PostprocessingMode(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister
                {
                    name = "get_FULLSCREEN", function = (state) =>
                    {
                        try
                        {
                            // The underlying integer of FULLSCREEN is pushed as the single result.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingMode.FULLSCREEN));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_GEOMETRY", function = (state) =>
                    {
                        try
                        {
                            // The underlying integer of GEOMETRY is pushed the same way.
                            lua.PushInteger((long)(Monster.Postprocessing.PostprocessingMode.GEOMETRY));                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers the enum type with only its constant getters and lifetime hooks.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.PostprocessingMode),
               metaName,
               registerFuncs, 4);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Binds Monster.Postprocessing.PostprocessingEffect with Equals, the IsActive property and
		/// the order field. The table has no create entry, so scripts cannot construct this type
		/// through it and must obtain instances elsewhere.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_PostprocessingEffect(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Postprocessing.PostprocessingEffect>() },
                new KeraLua.LuaRegister
                {
                    name = "Equals", function = (state) =>
                    {
                        try
                        {
                            Monster.Postprocessing.PostprocessingEffect instance;
                            // Both operands must resolve as PostprocessingEffect: the receiver at
                            // index 1 and the effect being compared at index 2.
                            instance = api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 1);

                            Monster.Postprocessing.PostprocessingEffect other;
                            other = api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 2);

                            // The boolean from the C# Equals call becomes the single Lua result.
                            var result = instance.Equals(other);
                            lua.PushBoolean(result);
                            // The success path returns inside the try; the 1 after the catch is
                            // reached only after HandleError has run.
                            return 1;
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            // Lua truthiness applies here too: only nil or false deactivates the
                            // effect.
                            api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 1).IsActive = lua.ToBoolean(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 1);
                            lua.PushBoolean(instance.IsActive);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_order", function = (state) =>
                    {
                        try
                        {
                            // The Lua integer is narrowed to int and cast to PostprocessingOrder;
                            // a C# enum cast does not check membership, so a number with no named
                            // member is stored unchanged. Valid values come from the
                            // PostprocessingOrder getters.
                            api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 1).order = (Monster.Postprocessing.PostprocessingOrder)(int)lua.CheckInteger(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_order", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Postprocessing.PostprocessingEffect>(lua, 1);
                            // Pushed through the same cast to long that the PostprocessingOrder
                            // getters use, so the value read here equals the integer the matching
                            // constant getter returns.
                            lua.PushInteger((long)instance.order);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            metaObj = api.AddGenType(typeof(Monster.Postprocessing.PostprocessingEffect),
               metaName,
               registerFuncs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Binds ScreenFreezeEffect with three methods, a constructor entry and the IsActive
		/// property; it is marked unsafe because ManualRender reads a Color through a raw pointer.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Postprocessing_ScreenFreezeEffect(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Postprocessing.ScreenFreezeEffect>() },
                new KeraLua.LuaRegister
                {
                    name = "UpdateRenderTargetResolutions", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.ScreenFreezeEffect instance;
                            instance = api.CheckObj<Monster.Postprocessing.ScreenFreezeEffect>(lua, 1);

                            // Takes only the receiver, and nothing is pushed back.
                            instance.UpdateRenderTargetResolutions();

                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "CaptureScreenshotIfNeeded", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.ScreenFreezeEffect instance;
                            instance = api.CheckObj<Monster.Postprocessing.ScreenFreezeEffect>(lua, 1);

                            // Same receiver-only shape as UpdateRenderTargetResolutions, reporting
                            // zero results.
                            instance.CaptureScreenshotIfNeeded();

                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "ManualRender", function = (state) =>
                    {
                        try
                        {

                            Monster.Postprocessing.ScreenFreezeEffect instance;
                            instance = api.CheckObj<Monster.Postprocessing.ScreenFreezeEffect>(lua, 1);

                            Monster.Graphics.BatchManager batchManager;
                            // Argument 2 must be a BatchManager and argument 3 a Color, so the Lua
                            // call order is effect, batch manager, color.
                            batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                            // The Color is copied out of the pointer that CheckVal returns for
                            // argument 3, so ManualRender works on its own copy.
                            Microsoft.Xna.Framework.Color matrixColor = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);

                            instance.ManualRender(batchManager, matrixColor);

                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "create", function = (state) =>
                    {
                        try
                        {
                            int thisPos;
                            var metaObj = api.CheckMeta(lua, 1, out thisPos);
                            var system = api.CheckObj<Monster.EngineSystem>(lua, 2);

                            // Built from the EngineSystem at argument 2 and stored into the
                            // CheckMeta slot, so create pushes nothing.
                            metaObj.SetObj(thisPos, new Monster.Postprocessing.ScreenFreezeEffect(system));
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_IsActive", function = (state) =>
                    {
                        try
                        {
                            // Any Lua value other than nil or false sets IsActive to true.
                            api.CheckObj<Monster.Postprocessing.ScreenFreezeEffect>(lua, 1).IsActive = lua.ToBoolean(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_IsActive", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Postprocessing.ScreenFreezeEffect>(lua, 1);
                            lua.PushBoolean(instance.IsActive);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers ScreenFreezeEffect and fills metaObj for the reserve entry.
            metaObj = api.AddGenType(typeof(Monster.Postprocessing.ScreenFreezeEffect),
               metaName,
               registerFuncs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Registers Monster.Physics.AABBUtils with no callable entries: the array holds only the
		/// end marker, and with no reserve entry no MetaObjFunc closure is needed. The type still
		/// receives a LuaMeta and a global name.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_AABBUtils(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // AddGenType receives a list whose only element is the terminator.
            metaObj = api.AddGenType(typeof(Monster.Physics.AABBUtils),
               metaName,
               registerFuncs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Binds BodyObjectHandle: a constructor from a physics body, two Equals overloads, three
		/// read-only properties and the static NULL handle. Its property getters do not push
		/// results; they write into a stack slot through api.SetObj and return 0.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_BodyObjectHandle(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.BodyObjectHandle>() },
                new KeraLua.LuaRegister
                {
                    name = "Equals", function = (state) =>
                    {
                        try
                        {
                            Monster.Engine.BodyObjectHandle instance;
                            instance = api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 1);

                            Monster.Engine.BodyObjectHandle other;
                            other = api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 2);

                            // Compares against another BodyObjectHandle, and the boolean is pushed
                            // as the one return value.
                            var result = instance.Equals(other);
                            lua.PushBoolean(result);
                            return 1;
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "Equals_0", function = (state) =>
                    {
                        try
                        {
                            Monster.Engine.BodyObjectHandle instance;
                            instance = api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 1);

                            Monster.Engine.Handle other;
                            other = api.CheckObj<Monster.Engine.Handle>(lua, 2);

                            // The C# overload taking Monster.Engine.Handle is selected because
                            // other is typed as Handle; a Lua table holds one function per key, so
                            // this overload lives under the name Equals_0, and scripts choose it
                            // by name rather than by argument type.
                            var result = instance.Equals(other);
                            lua.PushBoolean(result);
                            return 1;
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "create", function = (state) =>
                    {
                        try
                        {
                            int thisPos;
                            var metaObj = api.CheckMeta(lua, 1, out thisPos);
                            // The handle is constructed from the Body found at argument 2 and then
                            // stored into the slot CheckMeta resolved.
                            var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);

                            metaObj.SetObj(thisPos, new Monster.Engine.BodyObjectHandle(body));
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Object", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 1);
                            // The property value is written into the slot at stack index 2 by
                            // api.SetObj instead of being pushed, hence the 0 result; callers must
                            // supply that slot as argument 2.
                            api.SetObj(lua, 2,(object)instance.Object);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_Body", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 1);
                            // Same slot-writing convention for Body: the receiver is at index 1
                            // and the destination at index 2.
                            api.SetObj(lua, 2,(object)instance.Body);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_BaseValue", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Engine.BodyObjectHandle>(lua, 1);
                            // BaseValue is cast to object and written to slot 2 in the same way.
                            api.SetObj(lua, 2,(object)instance.BaseValue);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_NULL", function = (state) =>
                    {
                        try
                        {
                            // NULL is static, so there is no receiver and the destination slot is
                            // index 1 instead of 2.
                            api.SetObj(lua, 1,(object)Monster.Engine.BodyObjectHandle.NULL);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            metaObj = api.AddGenType(typeof(Monster.Engine.BodyObjectHandle),
               metaName,
               registerFuncs, 0);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

		/// <summary>
		/// Binds Monster.Physics.BucketSpan: equality, hashing, four integer bounds with getters
		/// and setters, and the static None value. Unlike the effect and handle bindings, its table
		/// has neither an isType nor a create entry.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_BucketSpan(string metaName,string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            System.Func<Monster.Engine.LuaApi.LuaMeta> MetaObjFunc = () => { return metaObj; };
            KeraLua.LuaRegister[] registerFuncs = new  KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister { name = "reserve" , function = CreateReserve(MetaObjFunc) },
                new KeraLua.LuaRegister
                {
                    name = "Equals", function = (state) =>
                    {
                        try
                        {
                            Monster.Physics.BucketSpan instance;
                            instance = api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);

                            Monster.Physics.BucketSpan other;
                            // The second operand must also resolve as a BucketSpan; the comparison
                            // result is pushed as one boolean.
                            other = api.CheckObj<Monster.Physics.BucketSpan>(lua, 2);

                            var result = instance.Equals(other);
                            lua.PushBoolean(result);
                            return 1;
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "GetHashCode", function = (state) =>
                    {
                        try
                        {
                            Monster.Physics.BucketSpan instance;
                            instance = api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);

                            // The int hash is widened to long for Lua, so the number a script sees
                            // equals the C# hash exactly.
                            var result = instance.GetHashCode();
                            lua.PushInteger((long)result);
                            return 1;
                        }
                        catch (System.Exception err) { HandleError(err); }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_minX", function = (state) =>
                    {
                        try
                        {
                            // Setters reach the receiver through CheckVal<T> while getters use
                            // CheckObj<T>. If BucketSpan is a value type, this field write
                            // compiles only if CheckVal<T> returns a reference to the stored
                            // value, so the change lands in the Lua-held instance and not in a
                            // copy. The 64-bit Lua integer is narrowed to int.
                            api.CheckVal<Monster.Physics.BucketSpan>(lua, 1).minX = (int)lua.CheckInteger(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_minX", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);
                            // Read through CheckObj and widened to long, so any int bound
                            // round-trips unchanged.
                            lua.PushInteger((long)instance.minX);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_maxX", function = (state) =>
                    {
                        try
                        {
                            // Same write path for maxX: the value is narrowed to int and written
                            // through CheckVal.
                            api.CheckVal<Monster.Physics.BucketSpan>(lua, 1).maxX = (int)lua.CheckInteger(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_maxX", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);
                            lua.PushInteger((long)instance.maxX);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_minY", function = (state) =>
                    {
                        try
                        {
                            // Same write path for minY.
                            api.CheckVal<Monster.Physics.BucketSpan>(lua, 1).minY = (int)lua.CheckInteger(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_minY", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);
                            lua.PushInteger((long)instance.minY);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "set_maxY", function = (state) =>
                    {
                        try
                        {
                            // Same write path for maxY.
                            api.CheckVal<Monster.Physics.BucketSpan>(lua, 1).maxY = (int)lua.CheckInteger(2);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_maxY", function = (state) =>
                    {
                        try
                        {
                            var instance =api.CheckObj<Monster.Physics.BucketSpan>(lua, 1);
                            lua.PushInteger((long)instance.maxY);
                        }catch(System.Exception err) {  HandleError(err);  }
                        return 1;
                    }
                },
                new KeraLua.LuaRegister
                {
                    name = "get_None", function = (state) =>
                    {
                        try
                        {
                            // None is static, so, as with BodyObjectHandle.NULL, it is written
                            // into slot 1 and nothing is pushed.
                            api.SetObj(lua, 1,(object)Monster.Physics.BucketSpan.None);                        }
                        catch (System.Exception err) {  HandleError(err);  }
                        return 0;
                    }
                },
                new KeraLua.LuaRegister { name = "__close" , function = closeFunc  },
                new KeraLua.LuaRegister { name = "__gc" , function = gcFunc  },
                new KeraLua.LuaRegister { name = "free" , function = closeFunc },
                new KeraLua.LuaRegister { name = null , function = null }
            };

            // Registers BucketSpan with its field accessors, equality, hashing and lifetime hooks.
            metaObj = api.AddGenType(typeof(Monster.Physics.BucketSpan),
               metaName,
               registerFuncs, 16);

            // Publishes the BucketSpan type under shortName before returning it.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}
