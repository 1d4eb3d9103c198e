/*
 * Makes the UI selection and style types callable from Lua. Each Generate_ method builds a table
 * of named KeraLua callbacks for one CLR type, registers it with api.AddGenType under metaName,
 * publishes the result under shortName and returns it. Every callback reads its arguments from the
 * Lua stack by position, calls the matching C# member and hands any exception to HandleError.
 * Class instances are checked with CheckObj, while the StyleValue struct is reached through a
 * pointer from CheckVal, so the StyleValue and StyleRect methods are unsafe. Object and struct
 * results are written into a slot the caller supplies rather than pushed.
 */
using System;

namespace MonsterGenerated.Lua
{
    /// <summary>
    /// Everything in this class is auto-generated.
    ///
    /// No touchy!
    /// </summary>
    internal partial class Bindings
    {
        /// <summary>
        /// Builds the Lua table for Selectable: Update, the IsSelected flag and the four neighbour
        /// links as get_/set_ pairs, plus reserve, isType and the close and collection hooks.
        /// set_IsSelected goes through the C# setter, so a disabled control stays unselected and
        /// the select or deselect events fire only on a change. The flag is read with ToBoolean, so
        /// nil and false give false and any other value gives true. Update runs the whole per-frame
        /// Selectable.Update, including action keys and navigation.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_Selectable(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Declared before the table so the closure below can capture it; it stays null until
            // AddGenType returns.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable rather than its current value. So when Lua calls
            // reserve later, it gets the finished meta, even though metaObj is null while the
            // array is built.
            Func<Monster.Engine.LuaApi.LuaMeta> fGetMeta = () => metaObj;
            // Arguments are read by stack position, with the target object at 1. get_IsSelected
            // pushes a boolean and returns 1. The neighbour getters push nothing and return 0:
            // they pass the neighbour to api.SetObj for slot 2, a holder the Lua caller supplies.
            // Setters take the new value from slot 2 and return 0. After an exception reaches
            // HandleError, each callback still returns its usual count. The closing entry, with
            // null name and function, is the end marker a Lua registration list needs.
            var luaMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(fGetMeta)},
                new KeraLua.LuaRegister {name = "isType", function = CreateIsType<Monster.Engine.UI.Selectable>()},
                new KeraLua.LuaRegister {name = "Update", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.InputState>(lua, 2);                  obj.Update(arg0);               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_IsSelected", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = lua.ToBoolean(2);                  obj.IsSelected = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_IsSelected", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  lua.PushBoolean(obj.IsSelected);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "set_leftSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 2);                  obj.leftSide = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_leftSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  api.SetObj(lua, 2, obj.leftSide);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_upSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 2);                  obj.upSide = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_upSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  api.SetObj(lua, 2, obj.upSide);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_rightSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 2);                  obj.rightSide = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_rightSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  api.SetObj(lua, 2, obj.rightSide);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_downSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 2);                  obj.downSide = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_downSide", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.Selectable>(lua, 1);                  api.SetObj(lua, 2, obj.downSide);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "__close", function = closeFunc},
                new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister {name = "free", function = closeFunc},
                new KeraLua.LuaRegister {name = null, function = null},
            };
            // Registers the table for typeof(Selectable) under metaName with a last argument of 0,
            // the same as StyleRect and StrokeDelayConstants, where StyleUnit passes 4 and
            // StyleValue 8. From here on fGetMeta returns this meta.
            metaObj = api.AddGenType(typeof(Monster.Engine.UI.Selectable), metaName, luaMethods, 0);
            // Publishes the meta under shortName through SetGlobal.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Builds the Lua table for StrokeDelayConstants. The class is static and has no instances,
        /// so the table holds only two getters and no reserve, isType, close or collection entries;
        /// with nothing to capture metaObj, no fGetMeta closure is made.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_StrokeDelayConstants(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays local: no callback in this table needs the meta.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // get_initDelay and get_consecutiveDelay push 3,333,333 and 833,333 as Lua integers
            // and return 1. PushInteger takes a long, matching the constants' type, so the values
            // pass without conversion.
            var luaMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister {name = "get_initDelay", function = (state) =>          {               try {                  lua.PushInteger(Monster.Engine.UI.StrokeDelayConstants.initDelay);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "get_consecutiveDelay", function = (state) =>          {               try {                  lua.PushInteger(Monster.Engine.UI.StrokeDelayConstants.consecutiveDelay);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = null, function = null},
            };
            // Registered with a last argument of 0 and published under shortName, as for
            // Selectable.
            metaObj = api.AddGenType(typeof(Monster.Engine.UI.StrokeDelayConstants), metaName, luaMethods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Builds the Lua table for the StyleUnit enum: three getters push the member numbers as
        /// Lua integers. The numbers are literals, -1, 0 and 1, so they follow the enum only as it
        /// is declared now; renumbering StyleUnit leaves these getters pushing the old values.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_StyleUnit(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Captured by reserve, as in the Selectable table.
            Func<Monster.Engine.LuaApi.LuaMeta> fGetMeta = () => metaObj;
            // This table has no isType entry, unlike the Selectable and StyleRect tables. reserve,
            // __close, __gc and free are present, and free calls the same closeFunc as __close.
            // Scripts pass these integers back wherever a StyleUnit is taken, for example
            // StyleValue.Create or StyleRect.CreateFullClient, where they are cast without a range
            // check.
            var luaMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(fGetMeta)},
                new KeraLua.LuaRegister {name = "get_UNDEFINED", function = (state) =>          {               try {                  lua.PushInteger((long)-1);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "get_PIXELS", function = (state) =>          {               try {                  lua.PushInteger((long)0);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "get_RATIO", function = (state) =>          {               try {                  lua.PushInteger((long)1);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "__close", function = closeFunc},
                new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister {name = "free", function = closeFunc},
                new KeraLua.LuaRegister {name = null, function = null},
            };
            // Registered with a last argument of 4, where the class types pass 0, then published
            // under shortName.
            metaObj = api.AddGenType(typeof(Monster.Engine.UI.StyleUnit), metaName, luaMethods, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Builds the Lua table for the StyleValue struct. Callbacks reach the Lua-held copy
        /// through the pointer api.CheckVal returns and read or write it in place, which needs the
        /// unsafe modifier. Assigning through the pointer copies the whole struct, so Create and
        /// get_ZERO fill a StyleValue the caller supplies instead of pushing one.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_StyleValue(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Captured by reserve, as in the Selectable table.
            Func<Monster.Engine.LuaApi.LuaMeta> fGetMeta = () => metaObj;
            // Create reads the number and unit code from slots 1 and 2 and writes the result into
            // the StyleValue at slot 3. ComputeValue reads the value at 1 and the parent size at 2
            // and pushes the result, e.g. 100 for ratio 0.5 of 200. get_Unit and get_unitValue
            // both push the raw unit code. A code StyleUnit does not name is stored as is and
            // changes the factor: code 2 with parent 100 multiplies the value by 1 + 2 × 99 = 199.
            // set_ZERO overwrites the shared StyleValue.ZERO, which every StyleRect created
            // afterwards copies into its six fields.
            var luaMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(fGetMeta)},
                new KeraLua.LuaRegister {name = "Create", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (Monster.Engine.UI.StyleUnit)lua.CheckInteger(2);                  var op_result = Monster.Engine.UI.StyleValue.Create((float)arg0, (Monster.Engine.UI.StyleUnit)arg1);                  var arg2 = api.CheckVal(lua, 3);                  *(Monster.Engine.UI.StyleValue*)arg2 = op_result;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "ComputeValue", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  var arg1 = (int)lua.CheckInteger(2);                  var op_result = (*obj).ComputeValue((int)arg1);                  lua.PushInteger(op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "get_Unit", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  lua.PushInteger((int)(*obj).Unit);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "set_value", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  (*obj).value = (float)lua.CheckNumber(2);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_value", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  lua.PushNumber((*obj).value);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "set_unitValue", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  (*obj).unitValue = (int)lua.CheckInteger(2);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_unitValue", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  var obj = (Monster.Engine.UI.StyleValue*)arg0;                  lua.PushInteger((*obj).unitValue);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "set_ZERO", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  Monster.Engine.UI.StyleValue.ZERO = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_ZERO", function = (state) =>          {               try {                  var arg0 = api.CheckVal(lua, 1);                  *(Monster.Engine.UI.StyleValue*)arg0 = Monster.Engine.UI.StyleValue.ZERO;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "__close", function = closeFunc},
                new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister {name = "free", function = closeFunc},
                new KeraLua.LuaRegister {name = null, function = null},
            };
            // Registered with a last argument of 8, where StyleUnit passes 4 and the class types
            // 0, then published under shortName.
            metaObj = api.AddGenType(typeof(Monster.Engine.UI.StyleValue), metaName, luaMethods, 8);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


        /// <summary>
        /// Builds the Lua table for StyleRect: CopyFrom, the layout factories, a create
        /// constructor, and get_/set_ pairs for align and the six style values. CopyFrom takes the
        /// target at slot 1 and the source at 2. A factory's arguments take the first slots, and
        /// api.SetObj stores its new rect into the next one, so CreateLeft reads slots 1 to 3 and
        /// writes slot 4. Parameters with C# defaults must still be passed from Lua, since each is
        /// read with a Check call and a missing one raises a Lua argument error.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_StyleRect(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Captured by reserve, as in the Selectable table.
            Func<Monster.Engine.LuaApi.LuaMeta> fGetMeta = () => metaObj;
            // CreateCenter_0 carries the two-argument CreateCenter overload, since each Lua name
            // appears once; plain CreateCenter takes no arguments and writes slot 1. create takes
            // a meta at slot 1, gets an index from CheckMeta and stores a new StyleRect through
            // that meta's SetObj. AlignMode and StyleUnit arrive as Lua integers and are cast
            // without a range check. The style setters copy the StyleValue at slot 2 into the
            // rect. The getters copy the field into the caller's StyleValue at slot 2, so editing
            // that copy leaves the rect unchanged until the matching setter writes it back.
            var luaMethods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(fGetMeta)},
                new KeraLua.LuaRegister {name = "isType", function = CreateIsType<Monster.Engine.UI.StyleRect>()},
                new KeraLua.LuaRegister {name = "CopyFrom", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 2);                  obj.CopyFrom(arg0);               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateHorizTable", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var arg3 = (Monster.Engine.UI.AlignMode)lua.CheckInteger(4);                  var op_result = Monster.Engine.UI.StyleRect.CreateHorizTable((float)arg0, (float)arg1, (float)arg2, (Monster.Engine.UI.AlignMode)arg3);                  api.SetObj(lua, 5, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateFullClient", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var arg3 = (float)lua.CheckNumber(4);                  var arg4 = (Monster.Engine.UI.StyleUnit)lua.CheckInteger(5);                  var op_result = Monster.Engine.UI.StyleRect.CreateFullClient((float)arg0, (float)arg1, (float)arg2, (float)arg3, (Monster.Engine.UI.StyleUnit)arg4);                  api.SetObj(lua, 6, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateHorizSpan", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var arg3 = (Monster.Engine.UI.StyleUnit)lua.CheckInteger(4);                  var op_result = Monster.Engine.UI.StyleRect.CreateHorizSpan((float)arg0, (float)arg1, (float)arg2, (Monster.Engine.UI.StyleUnit)arg3);                  api.SetObj(lua, 5, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateCenter", function = (state) =>          {               try {                  var op_result = Monster.Engine.UI.StyleRect.CreateCenter();                  api.SetObj(lua, 1, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateCenter_0", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var op_result = Monster.Engine.UI.StyleRect.CreateCenter((float)arg0, (float)arg1);                  api.SetObj(lua, 3, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateLeft", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var op_result = Monster.Engine.UI.StyleRect.CreateLeft((float)arg0, (float)arg1, (float)arg2);                  api.SetObj(lua, 4, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateRight", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var op_result = Monster.Engine.UI.StyleRect.CreateRight((float)arg0, (float)arg1, (float)arg2);                  api.SetObj(lua, 4, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "CreateCenterVertical", function = (state) =>          {               try {                  var arg0 = (float)lua.CheckNumber(1);                  var arg1 = (float)lua.CheckNumber(2);                  var arg2 = (float)lua.CheckNumber(3);                  var op_result = Monster.Engine.UI.StyleRect.CreateCenterVertical((float)arg0, (float)arg1, (float)arg2);                  api.SetObj(lua, 4, op_result);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "create", function = (state) =>          {               try {                  var arg0 = api.CheckMeta(lua, 1, out int index);                  int arg1 = index;                  Monster.Engine.UI.StyleRect arg2 = new Monster.Engine.UI.StyleRect();                  arg0.SetObj(arg1, arg2);               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_align", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = (Monster.Engine.UI.AlignMode)lua.CheckInteger(2);                  obj.align = arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_align", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  lua.PushInteger((int)obj.align);                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 1;            }},
                new KeraLua.LuaRegister {name = "set_left", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.left = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_left", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.left;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_top", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.top = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_top", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.top;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_right", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.right = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_right", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.right;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_bottom", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.bottom = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_bottom", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.bottom;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_width", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.width = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_width", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.width;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "set_height", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  obj.height = *(Monster.Engine.UI.StyleValue*)arg0;               }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "get_height", function = (state) =>          {               try {                  var obj = api.CheckObj<Monster.Engine.UI.StyleRect>(lua, 1);                  var arg0 = api.CheckVal(lua, 2);                  *(Monster.Engine.UI.StyleValue*)arg0 = obj.height;                  }               catch (Exception ex)               {                  HandleError(ex);               }               return 0;            }},
                new KeraLua.LuaRegister {name = "__close", function = closeFunc},
                new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister {name = "free", function = closeFunc},
                new KeraLua.LuaRegister {name = null, function = null},
            };
            // Registered for typeof(StyleRect) with a last argument of 0 and published under
            // shortName; fGetMeta returns this meta from now on.
            metaObj = api.AddGenType(typeof(Monster.Engine.UI.StyleRect), metaName, luaMethods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }


    }
}
