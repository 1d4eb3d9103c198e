/*
 * Builds the Lua metatables through which scripts in the embedded Lua state call UIContainer,
 * UIControl, UIEventArgs and UIEventHandler objects. Each Generate_ method fills a LuaRegister
 * array that maps Lua-visible names to callbacks, hands it to api.AddGenType, and publishes the
 * result as a global. Every callback follows the same steps. It resolves the target object from
 * stack slot 1 with api.CheckObj, reads arguments from slot 2 onward, calls the .NET member,
 * pushes any result and returns how many values it pushed. The callbacks share the lua and api
 * fields, the HandleError routine and the closeFunc and gcFunc handlers.
 */
using System;
using KeraLua;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Graphics;

namespace MonsterGenerated.Lua
{
  internal partial class Bindings
  {




    /// <summary>
    /// Builds and publishes the metatable for UIContainer. metaName goes to api.AddGenType,
    /// shortName becomes the Lua global name, and the finished metatable is returned to the caller.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_UI_UIContainer (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
      // Stays null until AddGenType returns. getMeta captures the variable, not its current value,
      // so anything that calls getMeta later, such as the callback from CreateReserve, sees the
      // finished metatable and not null.
      LuaApi.LuaMeta metaObj = null;
      Func<LuaApi.LuaMeta> getMeta = () => {return metaObj;};
      // Each callback ignores its state argument and works through the lua field. Slot 1 is the
      // object, slots 2 and up are arguments, and the integer it returns is the number of values
      // left for Lua.
      LuaRegister[] registers = new LuaRegister[]
      {
        new LuaRegister{name="reserve", function=CreateReserve(getMeta)},
        new LuaRegister{name="isType", function=this.CreateIsType<UIContainer>()},
        new LuaRegister{name="OnBeforeNavigateBack", function=new KeraLua.LuaFunction((nint state) => {
          // Every callback wraps its work in try/catch. An exception thrown while resolving
          // arguments or inside the engine call goes to HandleError and does not leave the
          // callback.
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            var retValue =  obj.OnBeforeNavigateBack();
            // The bool result is pushed as a Lua boolean, which is why this callback reports one
            // return value.
            lua.PushBoolean(retValue);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          // One pushed value is reported; methods with no result below return 0.
          return 1;})},
        new LuaRegister{name="OnBeforeNavigate", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // CheckString requires slot 2 to be a string, or a number that Lua converts to its
            // string form, and raises a Lua error for anything else.
            var target0 =  (string)lua.CheckString(2);
            var retValue =  obj.OnBeforeNavigate(target0);
            lua.PushBoolean(retValue);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="UpdateDisplayRect", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // Takes only the container itself and leaves nothing on the stack for Lua.
            obj.UpdateDisplayRect();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="ReloadLocale", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // ToBoolean applies Lua truthiness. nil, false or an omitted argument give false, and
            // any other value, including the number 0, gives true.
            var target0 =  lua.ToBoolean(2);
            obj.ReloadLocale(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="SetStylesheet", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // The stylesheet must arrive in slot 2 as a wrapped Stylesheet object.
            var target0 =  api.CheckObj<Monster.Engine.UI.Stylesheet>(lua, 2);
            obj.SetStylesheet(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="RemoveChild", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // The child to remove arrives as a wrapped UIControl in slot 2, so any control type
            // can be passed, not only containers.
            var target0 =  api.CheckObj<Monster.Engine.UI.UIControl>(lua, 2);
            obj.RemoveChild(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="Update", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // Update needs the current InputState from the script in slot 2.
            var target0 =  api.CheckObj<Monster.Engine.UI.InputState>(lua, 2);
            obj.Update(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="UpdateLayout", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            obj.UpdateLayout();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="Draw", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // Draw takes no arguments, while OnDraw below also needs a BatchManager in slot 2.
            obj.Draw();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="OnDraw", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            var target0 =  api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            obj.OnDraw(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="set_Layout", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // The new layout is read from slot 2 as a UILayout wrapper.
            self.Layout = api.CheckObj<UILayout>(lua, 2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Layout", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // Getters that return wrapped objects go through api.SetObj with stack index 2 and
            // return 0. Boolean and integer getters instead push their value and return 1.
            api.SetObj(lua, 2, self.Layout);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="set_SelectedChild", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // The selected child must be a Selectable wrapper, not just any UIControl.
            self.SelectedChild = api.CheckObj<Selectable>(lua, 2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_SelectedChild", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            api.SetObj(lua, 2, self.SelectedChild);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_SelectedInFrame", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIContainer)api.CheckObj<UIContainer>(lua, 1);
            // SelectedInFrame has only this getter, with no set_SelectedInFrame entry, so scripts
            // can read it but not assign it.
            lua.PushBoolean(self.SelectedInFrame);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="__close",function=closeFunc},
        new LuaRegister{name="__gc",function=gcFunc},
        new LuaRegister{name="free",function=closeFunc},
        default(LuaRegister)
      };
      // Registers the callback table for UIContainer. Before the terminating default entry, the
      // table holds __close, __gc and free. free reuses closeFunc, so an explicit free call and
      // leaving a to-be-closed scope run the same handler. metaObj becomes non-null only here.
      metaObj = api.AddGenType(typeof(UIContainer), metaName, registers, 0);
      // Exposes the metatable to scripts as a global under shortName.
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

    /// <summary>
    /// Builds the metatable for UIControl, the largest table here. It holds update, layout and
    /// drawing methods plus get_/set_ accessors for state flags, style, parent, events and
    /// geometry.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_UI_UIControl (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
      // Uses the same late-bound pattern as the container: getMeta reads metaObj only when it is
      // called.
      LuaApi.LuaMeta metaObj = null;
      Func<LuaApi.LuaMeta> getMeta = () => {return metaObj;};
      LuaRegister[] registers = new LuaRegister[]
      {
        new LuaRegister{name="reserve", function=CreateReserve(getMeta)},
        new LuaRegister{name="isType", function=this.CreateIsType<UIControl>()},
        new LuaRegister{name="Update", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            var target0 =  api.CheckObj<Monster.Engine.UI.InputState>(lua, 2);
            // Passes the script's InputState straight to the control's own Update.
            obj.Update(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="UpdateDisplayRect", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            obj.UpdateDisplayRect();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="ReloadLocale", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            var target0 =  lua.ToBoolean(2);
            // With ToBoolean, calling ReloadLocale with no second argument passes false.
            obj.ReloadLocale(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="SetStylesheet", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            var target0 =  api.CheckObj<Monster.Engine.UI.Stylesheet>(lua, 2);
            obj.SetStylesheet(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="UpdateLayout", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            obj.UpdateLayout();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="Draw", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            obj.Draw();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="OnDraw", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            var target0 =  api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            // OnDraw takes the BatchManager from slot 2, unlike Draw above, which takes nothing.
            obj.OnDraw(target0);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="SetLayoutDirty", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Takes only the control and returns nothing to Lua. What marking the layout dirty
            // triggers is decided inside UIControl.
            obj.SetLayoutDirty();
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="Equals", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var obj = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            var target0 =  api.CheckObj<Monster.Engine.UI.UIControl>(lua, 2);
            // The comparison is UIControl.Equals applied to two wrapped controls. The bool result
            // is pushed, so the script gets true or false.
            var retValue =  obj.Equals(target0);
            lua.PushBoolean(retValue);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="get_IsClipping", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // IsClipping, IsMouseIn and IsActive have getters only, so scripts can read these
            // flags but cannot assign them.
            lua.PushBoolean(self.IsClipping);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_IsDisabled", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Because ToBoolean is used, calling set_IsDisabled with the value omitted or nil
            // clears the flag instead of raising an error.
            self.IsDisabled = lua.ToBoolean(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_IsDisabled", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushBoolean(self.IsDisabled);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_IsVisible", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Any value other than nil or false, for example 0 or a table, makes the control
            // visible.
            self.IsVisible = lua.ToBoolean(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_IsVisible", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushBoolean(self.IsVisible);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="get_IsMouseIn", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushBoolean(self.IsMouseIn);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="get_IsActive", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushBoolean(self.IsActive);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_Style", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // The style must be a wrapped StyleDescription in slot 2.
            self.Style = api.CheckObj<StyleDescription>(lua, 2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Style", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            api.SetObj(lua, 2, self.Style);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="set_Parent", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // The new parent is checked as a UIContainer, matching the property type. A plain
            // UIControl cannot be passed as a parent.
            self.Parent = api.CheckObj<UIContainer>(lua, 2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Parent", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            api.SetObj(lua, 2, self.Parent);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Events", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Events has a getter only. Scripts reach the control's event object through it but
            // cannot replace it.
            api.SetObj(lua, 2, self.Events);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="set_Width", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // CheckInteger accepts 2.0 as 2 but raises a Lua error for 1.5. The (int) cast narrows
            // Lua's 64-bit integer to the 32-bit property.
            self.Width = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Width", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // The int property widens to a Lua integer with no loss.
            lua.PushInteger(self.Width);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_Height", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Height follows the same integer rules as Width: whole numbers only, narrowed to int.
            self.Height = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Height", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushInteger(self.Height);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_X", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // X and Y below use the same integer check and narrowing as the size setters.
            self.X = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_X", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushInteger(self.X);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_Y", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            self.Y = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Y", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushInteger(self.Y);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_Right", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Right and Bottom have their own setters here. Any link between them and X, Y, Width
            // and Height lives in UIControl's property code.
            self.Right = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Right", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushInteger(self.Right);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_Bottom", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            // Bottom uses the same integer check and narrowing as the other geometry setters.
            self.Bottom = (int)lua.CheckInteger(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_Bottom", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIControl)api.CheckObj<UIControl>(lua, 1);
            lua.PushInteger(self.Bottom);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="__close",function=closeFunc},
        new LuaRegister{name="__gc",function=gcFunc},
        new LuaRegister{name="free",function=closeFunc},
        default(LuaRegister)
      };
      // Registers the UIControl callback table, including the shared __close, __gc and free
      // entries.
      metaObj = api.AddGenType(typeof(UIControl), metaName, registers, 0);
      // Exposes the UIControl metatable as the global named by shortName.
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

    /// <summary>
    /// Builds the metatable for UIEventArgs. Its four members, eventName, input, isActionPerformed
    /// and isEventHandled, are exposed as get_/set_ pairs.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_UI_UIEventArgs (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
      LuaApi.LuaMeta metaObj = null;
      Func<LuaApi.LuaMeta> getMeta = () => {return metaObj;};
      LuaRegister[] registers = new LuaRegister[]
      {
        new LuaRegister{name="reserve", function=CreateReserve(getMeta)},
        new LuaRegister{name="isType", function=this.CreateIsType<UIEventArgs>()},
        new LuaRegister{name="set_eventName", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            // CheckString means a non-string, non-number eventName raises a Lua error and leaves
            // the old name unchanged.
            self.eventName = lua.CheckString(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_eventName", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            // The name is pushed as a Lua string, and the callback reports one result.
            lua.PushString(self.eventName);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_input", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            // input must be a wrapped InputState.
            self.input = api.CheckObj<InputState>(lua, 2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_input", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            api.SetObj(lua, 2, self.input);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="set_isActionPerformed", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            // isActionPerformed uses Lua truthiness, so an omitted value sets it to false.
            self.isActionPerformed = lua.ToBoolean(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_isActionPerformed", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            lua.PushBoolean(self.isActionPerformed);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="set_isEventHandled", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            // isEventHandled follows the same truthiness rule as isActionPerformed.
            self.isEventHandled = lua.ToBoolean(2);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="get_isEventHandled", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            var self = (Monster.Engine.UI.UIEventArgs)api.CheckObj<UIEventArgs>(lua, 1);
            lua.PushBoolean(self.isEventHandled);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 1;})},
        new LuaRegister{name="__close",function=closeFunc},
        new LuaRegister{name="__gc",function=gcFunc},
        new LuaRegister{name="free",function=closeFunc},
        default(LuaRegister)
      };
      // Registers the UIEventArgs callback table with the shared lifecycle entries.
      metaObj = api.AddGenType(typeof(UIEventArgs), metaName, registers, 0);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

    /// <summary>
    /// Builds the metatable for UIEventHandler. It exposes Invoke plus the shared lifecycle
    /// entries.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_UI_UIEventHandler (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {
      LuaApi.LuaMeta metaObj = null;
      Func<LuaApi.LuaMeta> getMeta = () => {return metaObj;};
      LuaRegister[] registers = new LuaRegister[]
      {
        new LuaRegister{name="reserve", function=CreateReserve(getMeta)},
        new LuaRegister{name="isType", function=this.CreateIsType<UIEventHandler>()},
        new LuaRegister{name="Invoke", function=new KeraLua.LuaFunction((nint state) => {
          try
          {
            // Slot 1 is the handler itself.
            var obj = (Monster.Engine.UI.UIEventHandler)api.CheckObj<UIEventHandler>(lua, 1);
            var target0 =  api.CheckObj<Monster.Engine.UI.UIControl>(lua, 2);
            var target1 =  api.CheckObj<Monster.Engine.UI.UIEventArgs>(lua, 3);
            // The sender control comes from slot 2 and the event args from slot 3, in that order.
            // Nothing is returned to Lua.
            obj.Invoke(target0,target1);
          }
          catch (Exception e)
          {
            HandleError(e);
          }
          return 0;})},
        new LuaRegister{name="__close",function=closeFunc},
        new LuaRegister{name="__gc",function=gcFunc},
        new LuaRegister{name="free",function=closeFunc},
        default(LuaRegister)
      };
      // Registers the UIEventHandler callback table, including the shared __close, __gc and free
      // entries.
      metaObj = api.AddGenType(typeof(UIEventHandler), metaName, registers, 0);
      // Publishes the UIEventHandler metatable under shortName so scripts can reach it by that
      // global name.
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

  }
}
