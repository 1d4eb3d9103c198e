/*
 * Exposes four scene pathfinding types to Lua scripts. For each one, it builds a table of named
 * native functions and passes that table to api.AddGenType along with the .NET type, then binds
 * the resulting meta to a global short name. Every function follows the same stack layout: the
 * receiver sits at index 1 and arguments follow it, except for static members and constructors,
 * which shift this layout. Numbers and booleans are pushed, and the return value counts them.
 * Object and Vector2 results are instead written into a slot the caller supplies at the next
 * index, and the function returns 0. Each body catches .NET exceptions and passes them to
 * HandleError.
 */
using Monster.Engine;
using Monster.Graphics;
using KeraLua;
using Microsoft.Xna.Framework;
using System;

namespace MonsterGenerated.Lua
{
  partial class Bindings
  {


    #region Generate_Monster_Scene_Pathfinder
    #region Expansion
    /// <summary>
    /// Builds the Lua meta for Pathfinder. It registers the instance methods DrawDebug,
    /// ScheduleProcessing, Update and FindFlyableTarget, the static Heuristic, a constructor, a
    /// read-only lattice accessor, the isComplete field and the two static neighbor-query
    /// delegates. The method is unsafe only because FindFlyableTarget reads and writes Vector2
    /// values through raw pointers.
    /// </summary>
    private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Pathfinder(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {

      LuaApi.LuaMeta metaObj = null;
      // The lambda captures the variable metaObj, not its current null value. When it is invoked
      // later it sees the meta that AddGenType assigns at the end of this method, even though the
      // reserve entry is built before that meta exists.
      Func<LuaApi.LuaMeta> reserve = () => { return metaObj; };

      #region Generate LuaRegister array
      // The table ends with an empty LuaRegister, following the luaL_Reg convention where a null
      // name marks the end. __close and free share closeFunc, so a script can release the object
      // explicitly with the same routine used for a to-be-closed variable; __gc gets gcFunc.
      LuaRegister[] regs = new LuaRegister[]
      {
          new LuaRegister
          {
              name = "reserve",
              function = CreateReserve(reserve)
          },
          new LuaRegister
          {
              name = "isType",
              function = this.CreateIsType<Monster.Scene.Pathfinder>()
          },
          new LuaRegister
          {
              name = "DrawDebug",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // Index 1 is the receiver, resolved through CheckObj, and the BatchManager
                      // to draw with is the second argument.
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);
      Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                      obj.DrawDebug(batch);
                    }
                    catch(Exception ex)
                    {
                      // Exceptions from the argument checks or from DrawDebug itself are caught
                      // here and handed to HandleError.
                      HandleError(ex);
                    }
                    // DrawDebug yields nothing, so no values are left for the script.
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "ScheduleProcessing",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);
      // The follower to schedule is the second argument; the call returns nothing to the script.
      Monster.Scene.PathFollower follower = api.CheckObj<Monster.Scene.PathFollower>(lua, 2);

                      obj.ScheduleProcessing(follower);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "Update",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);
      
                      // Update takes no arguments beyond the receiver, so scripts call it with
                      // only the Pathfinder.
                      obj.Update();
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "Heuristic",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // Heuristic is static, so there is no receiver and the four coordinates
                      // occupy indices 1 to 4. Each 64-bit Lua integer is narrowed to int, which
                      // in the default unchecked context keeps only the low 32 bits, so 4294967297
                      // becomes 1.
                      int x1 = (int)lua.CheckInteger(1);
      int y1 = (int)lua.CheckInteger(2);
      int x2 = (int)lua.CheckInteger(3);
      int y2 = (int)lua.CheckInteger(4);

                      float result = Monster.Scene.Pathfinder.Heuristic(x1, y1, x2, y2);
                      // The float result is widened to a Lua number and pushed, which is why this
                      // function returns 1.
                      lua.PushNumber(result);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "FindFlyableTarget",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);
      // CheckVal yields a pointer to the value stored at index 2. Dereferencing it copies the
      // Vector2 into a local, so nothing FindFlyableTarget does to start reaches the script's
      // value.
      Microsoft.Xna.Framework.Vector2 start = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
      Microsoft.Xna.Framework.Vector2 end = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);

                      // The result is not pushed. The script must supply a Vector2 at index 4, and
                      // the next line overwrites that value in place through its pointer, so the
                      // function returns 0.
                      Microsoft.Xna.Framework.Vector2 result = obj.FindFlyableTarget(start, end);
                      *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4) = result;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "create",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      int handle;
      // Constructors receive the type meta at index 1 rather than an instance. CheckMeta also
      // reports the handle under which the new object is stored.
      LuaApi.LuaMeta type = api.CheckMeta(lua, 1, out handle);
      
      // Constructor arguments start at index 2 because index 1 holds the type.
      Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
      Monster.Scene.Level level = api.CheckObj<Monster.Scene.Level>(lua, 3);

                      // The new Pathfinder is attached to the handle through SetObj instead of
                      // being pushed, so the function returns 0.
                      type.SetObj(handle, new Monster.Scene.Pathfinder(system, level));
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_lattice",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);

                      // The lattice goes into the caller's slot at index 2. No set_lattice entry
                      // is registered, so scripts can read this member but not replace it.
                      api.SetObj(lua, 2, obj.lattice);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_isComplete",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // ToBoolean follows Lua truthiness rather than checking the type: nil and
                      // false give false, and any other value, including the number 0, gives true.
                      bool value = lua.ToBoolean(2);
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);

                      obj.isComplete = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_isComplete",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.Pathfinder obj = api.CheckObj<Monster.Scene.Pathfinder>(lua, 1);

                      // The flag is pushed as a Lua boolean and counted by the return of 1.
                      lua.PushBoolean(obj.isComplete);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_QueryFloaterNodes",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // QueryFloaterNodes is static, so the delegate is the first argument and no
                      // receiver is passed. Assigning it replaces the delegate shared by every
                      // Pathfinder.
                      Monster.Scene.Pathfinder.QueryFloaterNodes = api.CheckObj<Monster.Scene.Pathfinder.OnNeighborsRequest>(lua, 1);

                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_QueryFloaterNodes",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {

                      // The static delegate is written into the caller's slot at index 1 rather
                      // than pushed, hence the return of 0.
                      api.SetObj(lua, 1, Monster.Scene.Pathfinder.QueryFloaterNodes);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_QueryPlatformerNodes",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // Works like the floater setter but for the platformer query; both accept
                      // the OnNeighborsRequest delegate type.
                      Monster.Scene.Pathfinder.QueryPlatformerNodes = api.CheckObj<Monster.Scene.Pathfinder.OnNeighborsRequest>(lua, 1);

                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_QueryPlatformerNodes",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {

                      // Returns the platformer delegate through slot 1, the same way
                      // get_QueryFloaterNodes does.
                      api.SetObj(lua, 1, Monster.Scene.Pathfinder.QueryPlatformerNodes);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "__close",
              function = closeFunc
          },
          new LuaRegister
          {
              name = "__gc",
              function = gcFunc
          },
          new LuaRegister
          {
              name = "free",
              function = closeFunc
          },
          new LuaRegister()
      };
      #endregion

      // AddGenType ties the .NET type, its meta name and the register table together. The last
      // argument is 0 for the three class bindings in this file and 1 for PathfinderQueueMode.
      metaObj = api.AddGenType(
          typeof(Monster.Scene.Pathfinder),
          metaName,
          regs,
          0
      );
      // Besides metaName, the meta is bound to shortName through SetGlobal.
      metaObj.SetGlobal(shortName);

      // This is the same meta object the reserve lambda reads.
      return metaObj;

    }
    #endregion
    #endregion
    #region Generate_Monster_Scene_PathfinderQueueMode
    #region Expansion
    /// <summary>
    /// Exposes the PathfinderQueueMode enum as three read-only getters, each pushing its member's
    /// underlying integer. Unlike the class bindings, it registers no constructor and no isType
    /// entry.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_Scene_PathfinderQueueMode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {

      LuaApi.LuaMeta metaObj = null;
      // Same deferred read of metaObj as in the Pathfinder binding.
      Func<LuaApi.LuaMeta> reserve = () => { return metaObj; };

      #region Generate LuaRegister array
      LuaRegister[] regs = new LuaRegister[]
      {
          new LuaRegister
          {
              name = "reserve",
              function = CreateReserve(reserve)
          },
          new LuaRegister
          {
              name = "get_FORWARD_QUEUE",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {

                      // The member is converted to int before it is pushed. Scripts therefore
                      // compare modes as plain integers, and the set and territory setters on
                      // PathfinderNode accept those same numbers back.
                      lua.PushInteger((int)Monster.Scene.PathfinderQueueMode.FORWARD_QUEUE);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_BACKWARD_QUEUE",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {

                      lua.PushInteger((int)Monster.Scene.PathfinderQueueMode.BACKWARD_QUEUE);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_NO_OWNER",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {

                      lua.PushInteger((int)Monster.Scene.PathfinderQueueMode.NO_OWNER);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "__close",
              function = closeFunc
          },
          new LuaRegister
          {
              name = "__gc",
              function = gcFunc
          },
          new LuaRegister
          {
              name = "free",
              function = closeFunc
          },
          new LuaRegister()
      };
      #endregion

      // Passes 1 as the final argument, where the three class bindings in this file pass 0.
      metaObj = api.AddGenType(
          typeof(Monster.Scene.PathfinderQueueMode),
          metaName,
          regs,
          1
      );
      metaObj.SetGlobal(shortName);

      return metaObj;

    }
    #endregion
    #endregion
    #region Generate_Monster_Scene_PathfinderNode
    #region Expansion
    /// <summary>
    /// Builds the meta for PathfinderNode. It registers Reset, a parameterless constructor and the
    /// read-only IsValidPath. It also registers get/set pairs for the visited and disabled flags,
    /// the grid coordinates, the target coordinates, the two scores, and the set and territory
    /// modes.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_Scene_PathfinderNode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {

      LuaApi.LuaMeta metaObj = null;
      // Same deferred read of metaObj as in the other generators.
      Func<LuaApi.LuaMeta> reserve = () => { return metaObj; };

      #region Generate LuaRegister array
      LuaRegister[] regs = new LuaRegister[]
      {
          new LuaRegister
          {
              name = "reserve",
              function = CreateReserve(reserve)
          },
          new LuaRegister
          {
              name = "isType",
              function = this.CreateIsType<Monster.Scene.PathfinderNode>()
          },
          new LuaRegister
          {
              name = "Reset",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // Reset takes only the receiver and returns nothing to the script.
                      obj.Reset();
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "create",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      int handle;
      // Only the type and handle are read, because the node is built with its parameterless
      // constructor.
      LuaApi.LuaMeta type = api.CheckMeta(lua, 1, out handle);
      

                      type.SetObj(handle, new Monster.Scene.PathfinderNode());
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_IsValidPath",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // IsValidPath has only a getter in this table, so scripts cannot assign it.
                      lua.PushBoolean(obj.IsValidPath);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_isVisited",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      // Uses Lua truthiness like set_isComplete: any value other than nil or false
                      // sets the flag.
                      bool value = lua.ToBoolean(2);
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      obj.isVisited = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_isVisited",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushBoolean(obj.isVisited);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_isDisabled",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      bool value = lua.ToBoolean(2);
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      obj.isDisabled = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_isDisabled",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushBoolean(obj.isDisabled);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_x",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // CheckInteger requires an integer-convertible argument. The cast then keeps
                      // the low 32 bits of the 64-bit Lua value, so out-of-range numbers wrap
                      // rather than fail.
                      int value = (int)lua.CheckInteger(2);

                      obj.x = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_x",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // x is pushed as a Lua integer, so any int stored through set_x reads back
                      // unchanged.
                      lua.PushInteger(obj.x);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_y",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      int value = (int)lua.CheckInteger(2);

                      obj.y = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_y",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushInteger(obj.y);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_targetX",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // Target coordinates use the same int narrowing as x and y.
                      int value = (int)lua.CheckInteger(2);

                      obj.targetX = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_targetX",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushInteger(obj.targetX);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_targetY",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      int value = (int)lua.CheckInteger(2);

                      obj.targetY = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_targetY",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushInteger(obj.targetY);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_fScore",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // fScore is stored as a float, so the Lua double is rounded: 0.1 set here
                      // reads back through get_fScore as about 0.100000001.
                      float value = (float)lua.CheckNumber(2);

                      obj.fScore = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_fScore",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // The float widens to a double exactly, so the value read back is the stored
                      // float, not the original double the script passed.
                      lua.PushNumber(obj.fScore);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_gScore",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // gScore goes through the same double-to-float rounding as fScore.
                      float value = (float)lua.CheckNumber(2);

                      obj.gScore = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_gScore",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      lua.PushNumber(obj.gScore);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_set",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // The integer is cast to byte before the enum, so only its low 8 bits
                      // survive: 257 is stored as 1 and -1 as 255. The value is stored whether or
                      // not it names a declared PathfinderQueueMode member.
                      Monster.Scene.PathfinderQueueMode value = (Monster.Scene.PathfinderQueueMode)(byte)lua.CheckInteger(2);

                      obj.set = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_set",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // Pushed as int, matching the numbers that the PathfinderQueueMode getters
                      // return.
                      lua.PushInteger((int)obj.set);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "set_territory",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);
                      // territory goes through the same byte narrowing as set.
                      Monster.Scene.PathfinderQueueMode value = (Monster.Scene.PathfinderQueueMode)(byte)lua.CheckInteger(2);

                      obj.territory = value;
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "get_territory",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderNode obj = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 1);

                      // Read back as an int, like get_set.
                      lua.PushInteger((int)obj.territory);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 1;
                  }
              )
          },
          new LuaRegister
          {
              name = "__close",
              function = closeFunc
          },
          new LuaRegister
          {
              name = "__gc",
              function = gcFunc
          },
          new LuaRegister
          {
              name = "free",
              function = closeFunc
          },
          new LuaRegister()
      };
      #endregion

      metaObj = api.AddGenType(
          typeof(Monster.Scene.PathfinderNode),
          metaName,
          regs,
          0
      );
      metaObj.SetGlobal(shortName);

      return metaObj;

    }
    #endregion
    #endregion
    #region Generate_Monster_Scene_PathfinderLattice
    #region Expansion
    /// <summary>
    /// Builds the meta for PathfinderLattice. It registers NewComputation, CleanUp, node lookup by
    /// coordinates, node visiting and disabling, debug drawing, and a constructor taking a Layer.
    /// No fields are exposed.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_Scene_PathfinderLattice(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    {

      LuaApi.LuaMeta metaObj = null;
      // Same deferred read of metaObj as in the other generators.
      Func<LuaApi.LuaMeta> reserve = () => { return metaObj; };

      #region Generate LuaRegister array
      LuaRegister[] regs = new LuaRegister[]
      {
          new LuaRegister
          {
              name = "reserve",
              function = CreateReserve(reserve)
          },
          new LuaRegister
          {
              name = "isType",
              function = this.CreateIsType<Monster.Scene.PathfinderLattice>()
          },
          new LuaRegister
          {
              name = "NewComputation",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);

                      // Takes only the receiver and returns nothing to the script.
                      obj.NewComputation();
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "GetClosest",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);
      // The coordinates follow the receiver at indices 2 and 3 and are narrowed to int like the
      // node setters.
      int x = (int)lua.CheckInteger(2);
      int y = (int)lua.CheckInteger(3);

                      Monster.Scene.PathfinderNode result = obj.GetClosest(x, y);
                      // The found node goes into the caller's slot at index 4 rather than being
                      // pushed. The function returns 0, so the script reads the result from the
                      // object it passed there.
                      api.SetObj(lua, 4, result);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "CleanUp",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);

                      obj.CleanUp();
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "GetNode",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);
      int x = (int)lua.CheckInteger(2);
      int y = (int)lua.CheckInteger(3);

                      // GetNode uses the same argument layout and output slot as GetClosest, so
                      // both are called the same way from scripts.
                      Monster.Scene.PathfinderNode result = obj.GetNode(x, y);
                      api.SetObj(lua, 4, result);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "VisitNode",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);
      // The node to act on is the second argument, after the receiver.
      Monster.Scene.PathfinderNode node = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 2);

                      obj.VisitNode(node);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "DisableNode",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);
      Monster.Scene.PathfinderNode node = api.CheckObj<Monster.Scene.PathfinderNode>(lua, 2);

                      // DisableNode uses the same two-argument layout as VisitNode.
                      obj.DisableNode(node);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "DrawDebug",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      Monster.Scene.PathfinderLattice obj = api.CheckObj<Monster.Scene.PathfinderLattice>(lua, 1);
      // Mirrors Pathfinder's DrawDebug binding: the receiver first, then the BatchManager.
      Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                      obj.DrawDebug(batch);
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "create",
              function = new LuaFunction(
                  (IntPtr state) =>
                  {
                    try
                    {
                      int handle;
      LuaApi.LuaMeta type = api.CheckMeta(lua, 1, out handle);
      
      // The lattice is built from a single Layer at index 2, after the type meta at index 1.
      Monster.Scene.Layer layer = api.CheckObj<Monster.Scene.Layer>(lua, 2);

                      type.SetObj(handle, new Monster.Scene.PathfinderLattice(layer));
                    }
                    catch(Exception ex)
                    {
                      HandleError(ex);
                    }
                    return 0;
                  }
              )
          },
          new LuaRegister
          {
              name = "__close",
              function = closeFunc
          },
          new LuaRegister
          {
              name = "__gc",
              function = gcFunc
          },
          new LuaRegister
          {
              name = "free",
              function = closeFunc
          },
          new LuaRegister()
      };
      #endregion

      // Registered with 0 as the last argument, like Pathfinder and PathfinderNode.
      metaObj = api.AddGenType(
          typeof(Monster.Scene.PathfinderLattice),
          metaName,
          regs,
          0
      );
      // Bound under shortName like the other three generators.
      metaObj.SetGlobal(shortName);

      return metaObj;

    }
    #endregion
    #endregion
  }
}
