/*
 * Exposes the values of Monster.Scene.TileType to Lua by building a registration table and handing
 * it to api.AddGenType. Each get_ entry is a native callback that pushes one enum member's integer
 * value onto the Lua stack and reports one result, with any exception passed to HandleError. The
 * table also holds a reserve entry, the __close and __gc metamethods, a free alias and an empty
 * closing entry. The reserve entry needs the LuaMeta that exists only after AddGenType returns, so
 * it receives a local Getter over the captured metaObj instead of the value itself. After
 * registration, SetGlobal is called on that LuaMeta with the caller's shortName, and the LuaMeta
 * is returned.
 */
using System;
using static Monster.Engine.LuaApi;
using KeraLua;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
// TileType
        private LuaMeta Generate_Monster_Scene_TileType(
            string metaName,
            string shortName,
            LuaMeta genMeta = null,
            LuaMeta elementMeta = null,
            LuaMeta elementArrMeta = null)
        {
            // Starts null and is assigned only near the end, after AddGenType returns. Because it
            // is a captured local, Getter and anything holding Getter see that later assignment,
            // not the null present while metaFunctions is being built.
            LuaMeta metaObj = null;

            // Local function closing over metaObj, which lets the reserve entry be built before
            // the metatable exists. A call to Getter returns whatever metaObj holds at that
            // moment: null before the assignment below, the registered LuaMeta afterwards.
            LuaMeta Getter()
            {
                // Reads the captured variable at call time rather than a copy taken when Getter
                // was created, so the assignment after AddGenType becomes visible through it.
                return metaObj;
            }
                
            
            // Registration table handed to AddGenType. Each entry pairs a Lua-visible name with a
            // native callback that takes the Lua state pointer and returns how many results it
            // left on the stack. The final empty entry, with null name and function, ends the list
            // in the manner of Lua's luaL_Reg arrays, so it must stay last and new entries go
            // before it.
            LuaRegister[] metaFunctions =
            {
                new LuaRegister()
                {
                    // Unlike the constant getters, this entry depends on the metatable itself, so
                    // it receives Getter instead of metaObj. Passing metaObj directly here would
                    // pass null, because the assignment happens only after this array is complete.
                    name = "reserve",
                    function = CreateReserve(Getter),
                },
                new LuaRegister()
                {
                    name = "get_UNKNOWN",
                    function = (state) =>
                    {
                        // Wrapping the push keeps a managed exception from leaving this delegate.
                        // An exception that escaped would have to unwind through the native Lua
                        // code that called the callback, which is not supported for callbacks
                        // invoked from native code.
                        try
                        {
                            // Naming the member directly ties this getter to the enum at compile
                            // time: removing or renaming UNKNOWN in TileType makes this line fail
                            // to build. The "get_UNKNOWN" string above is not checked against the
                            // member, so it has to be kept matching by hand.
                            lua.PushInteger((long)Monster.Scene.TileType.UNKNOWN);
                        }
                        catch (Exception e)
                        {
                            // HandleError is given the exception and nothing is rethrown, so
                            // control continues to the return statement below.
                            HandleError(e);
                        }
                        // Lua reads the returned number as the count of values on top of the stack
                        // that are results for the script; 1 matches the single integer pushed in
                        // the try block.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OCCLUSION",
                    function = (state) =>
                    {
                        // The state pointer Lua passes in is not read by any getter in this table.
                        // All stack work goes through the lua field, so the value lands on the
                        // stack of whatever Lua object that field wraps.
                        try
                        {
                            // No arguments are read from the stack, so a script may pass anything
                            // or nothing and still gets this same value.
                            lua.PushInteger((long)Monster.Scene.TileType.OCCLUSION);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // This return sits after the try/catch, so it runs on both the success
                        // path and the path through HandleError.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SOLID",
                    function = (state) =>
                    {
                        // None of the getters captures anything from the enclosing method, so
                        // calls are independent of one another and of their order: calling one
                        // twice, or from two scripts, yields the same integer.
                        try
                        {
                            // Worked case for a member whose underlying value is 3: the (long)
                            // cast gives 3L, PushInteger places the Lua integer 3 on the stack,
                            // and returning 1 hands that 3 to the script as the call's only
                            // result.
                            lua.PushInteger((long)Monster.Scene.TileType.SOLID);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // The push count and the returned count must move together. Adding a
                        // second push would require returning 2 for the script to see both values.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WATER_BLOCK",
                    function = (state) =>
                    {
                        // The try covers only the push. Casting a constant member cannot throw, so
                        // the push is the only step whose failure can reach the catch.
                        try
                        {
                            // TileType members are compile-time constants, so the pushed number is
                            // copied into this assembly when it is built. If TileType lives in
                            // another assembly and its numbering changes, this getter keeps the
                            // old number until this file is recompiled.
                            lua.PushInteger((long)Monster.Scene.TileType.WATER_BLOCK);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // Scripts receive the number as a plain Lua value. Reassigning the
                        // variable that holds it in Lua cannot change TileType or any other
                        // getter's result.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_LEFT",
                    function = (state) =>
                    {
                        try
                        {
                            // PushInteger gives the script a value of Lua's integer subtype.
                            // math.type then reports "integer", and comparisons against other
                            // integers are exact rather than going through floating point.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_LEFT);
                        }
                        catch (Exception e)
                        {
                            // The catch variable is handed over as is, with no added context such
                            // as the entry name. HandleError therefore sees only the exception
                            // itself, not which getter raised it.
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_MID",
                    function = (state) =>
                    {
                        try
                        {
                            // Casting a constant to long is itself a constant expression, which C#
                            // evaluates in a checked context. An enum value outside the range of
                            // long would be rejected at compile time rather than wrapping to a
                            // different number at run time.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_MID);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_RIGHT",
                    function = (state) =>
                    {
                        try
                        {
                            // The getters apply no remapping: the integer scripts receive is
                            // exactly the enum's underlying value. Any code that turns a Lua
                            // integer back into a TileType has to use the same numbering for round
                            // trips to match.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_RIGHT);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_27_L_A",
                    function = (state) =>
                    {
                        try
                        {
                            // PLATFORM_SLOPE_27_L_A and PLATFORM_SLOPE_27_L_B are separate members
                            // with separate entries. Neither value is derived from the other here;
                            // each comes straight from its own enum constant.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_27_L_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_27_L_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_27_L_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_45_L",
                    function = (state) =>
                    {
                        // An entry's position in metaFunctions does not affect its name or value,
                        // because every callback is independent. Only the empty entry's place at
                        // the end matters, so getters can be reordered or inserted anywhere before
                        // it.
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_45_L);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // These getters need no access to the metatable. Unlike reserve, they can
                        // be plain lambdas with nothing passed in from the enclosing method.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_27_R_A",
                    function = (state) =>
                    {
                        try
                        {
                            // Adding a member to TileType does not by itself expose it to scripts.
                            // A new entry with its own name string and push must be added to this
                            // array, ahead of the closing empty entry.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_27_R_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_27_R_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_27_R_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATFORM_SLOPE_45_R",
                    function = (state) =>
                    {
                        try
                        {
                            // Scripts see no grouping among the left and right slope members. Each
                            // is a flat name in the same registration table, reachable only
                            // through its own get_ entry.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATFORM_SLOPE_45_R);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_LADDER",
                    function = (state) =>
                    {
                        try
                        {
                            // If two TileType members share an underlying number, their getters
                            // push equal integers and a script comparing results cannot tell them
                            // apart. The getter exposes only the number, not the member's name.
                            lua.PushInteger((long)Monster.Scene.TileType.LADDER);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_LAMP",
                    function = (state) =>
                    {
                        try
                        {
                            // Every lambda in this array is created anew each time this Generate
                            // method runs. Calling it twice builds a second set of delegates and a
                            // second AddGenType registration rather than reusing the first.
                            lua.PushInteger((long)Monster.Scene.TileType.LAMP);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_FLOOR",
                    function = (state) =>
                    {
                        try
                        {
                            // FLOOR and FLOOR_DECALS are distinct members. Nothing in this file
                            // relates their numbers or checks them against each other, so each
                            // getter reports whatever value the enum assigns.
                            lua.PushInteger((long)Monster.Scene.TileType.FLOOR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_FLOOR_DECALS",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.FLOOR_DECALS);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CEILING",
                    function = (state) =>
                    {
                        try
                        {
                            // The lambda's shape, taking the state pointer and returning an int,
                            // is what KeraLua expects of a native Lua function. The int is the
                            // result count, not a status code.
                            lua.PushInteger((long)Monster.Scene.TileType.CEILING);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CEILING_DECALS",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CEILING_DECALS);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_LEFT",
                    function = (state) =>
                    {
                        try
                        {
                            // The registered name is the member name with a get_ prefix. Lua looks
                            // up functions by that exact, case-sensitive string, so any new entry
                            // should follow the same spelling.
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_LEFT);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // The returned count does not depend on the pushed value. A member whose
                        // number is 0 or negative still yields exactly one result, and in a Lua
                        // condition an integer 0 counts as true, unlike in C.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_LEFT_DECALS",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_LEFT_DECALS);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_RIGHT",
                    function = (state) =>
                    {
                        try
                        {
                            // Lua integers here are 64-bit, matching the long parameter of
                            // PushInteger. Any enum value that fits in long therefore reaches the
                            // script unchanged, with no narrowing between the C# cast and Lua.
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_RIGHT);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_RIGHT_DECALS",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_RIGHT_DECALS);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL",
                    function = (state) =>
                    {
                        try
                        {
                            // The four CORNER_ directions are four separate constants. No call in
                            // this table returns a set or table of values, so a script that wants
                            // all four calls four entries.
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // The same HandleError is reached, with a single exception argument, from
                        // every getter in this table. Whatever it does on the error path therefore
                        // applies to all entries alike.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            // The _CONV members get their own getters, just like the plain corner
                            // members. Nothing here maps a corner to its _CONV counterpart, so any
                            // pairing between them has to come from the enum or from the scripts.
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_FL_A",
                    function = (state) =>
                    {
                        try
                        {
                            // Trace of a script call: Lua invokes this delegate, and the try block
                            // casts SLOPE_27_FL_A to long and pushes it. No exception occurs, so
                            // returning 1 makes that integer the single value the script receives.
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_FL_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_FL_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_FL_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_45_FL",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_45_FL);
                        }
                        catch (Exception e)
                        {
                            // The catch takes every Exception type. Even failures unrelated to the
                            // pushed value are routed to HandleError rather than escaping toward
                            // Lua.
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_FL_A",
                    function = (state) =>
                    {
                        try
                        {
                            // SLOPE_63_FL_A and SLOPE_63_FL_B follow the _A/_B pattern used by
                            // other slope members in this table. Each suffix is a separate enum
                            // member with its own registered name.
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_FL_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_FL_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_FL_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_FR_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_FR_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_FR_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_FR_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_45_FR",
                    function = (state) =>
                    {
                        try
                        {
                            // Scripts get a plain integer rather than a wrapped object. They can
                            // compare tile types with ordinary ==, and the values work directly as
                            // table keys.
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_45_FR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_FR_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_FR_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_FR_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_FR_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_CL_A",
                    function = (state) =>
                    {
                        try
                        {
                            // The CL and CR slope groups mirror the FL and FR ones in naming only.
                            // Each entry is written out on its own, so a typo in one name string
                            // affects just that entry and is not caught at compile time.
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_CL_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_CL_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_CL_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_45_CL",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_45_CL);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_CL_A",
                    function = (state) =>
                    {
                        // Adding arguments to a getter would mean reading them from the stack
                        // before the push. As written, each getter's result depends on nothing but
                        // its enum member.
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_CL_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_CL_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_CL_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_CR_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_CR_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_27_CR_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_27_CR_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_45_CR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_45_CR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_CR_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_CR_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_SLOPE_63_CR_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.SLOPE_63_CR_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_LR",
                    function = (state) =>
                    {
                        try
                        {
                            // PIPES_LR and PIPES_UD are independent values. This binding performs
                            // no bitwise combination or validation of pipe members; it only
                            // forwards each constant's number.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_LR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_UD",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_UD);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_C1",
                    function = (state) =>
                    {
                        try
                        {
                            // The numbered PIPES_C1 through PIPES_C4 members are not produced by a
                            // loop; each has its own listed entry. Leaving one out would make that
                            // value unreachable from scripts even though the enum defines it.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_C1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_C2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_C2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_C3",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_C3);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_C4",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_C4);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_CR1",
                    function = (state) =>
                    {
                        try
                        {
                            // PIPES_CR1 to PIPES_CR4 are listed apart from PIPES_C1 to PIPES_C4.
                            // The two groups share only the repeated pattern, so editing one
                            // group's entries leaves the other untouched.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_CR1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_CR2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_CR2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_CR3",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_CR3);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_CR4",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_CR4);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // No C# code in this file calls these lambdas directly. Only Lua reads the
                        // returned count, after the registration below has attached them.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_CROSS",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_CROSS);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPES_ENDING",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPES_ENDING);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PLATE",
                    function = (state) =>
                    {
                        try
                        {
                            // A getter call changes nothing beyond the Lua stack. No field of this
                            // class is written and metaObj is not read, so getters can run before
                            // or after reserve without affecting it.
                            lua.PushInteger((long)Monster.Scene.TileType.PLATE);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_SOLID",
                    function = (state) =>
                    {
                        try
                        {
                            // OVERLAY_SOLID is a different member from SOLID, and its number comes
                            // from its own declaration. No offset between overlay and non-overlay
                            // values is computed here, so scripts cannot rely on one.
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_SOLID);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_FLOOR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_FLOOR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CEILING",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CEILING);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_WALL_LEFT",
                    function = (state) =>
                    {
                        try
                        {
                            // The overlay wall entries match WALL_LEFT and WALL_RIGHT by name
                            // only. Scripts must call these distinct getters to obtain the overlay
                            // values.
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_WALL_LEFT);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_WALL_RIGHT",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_WALL_RIGHT);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_UL",
                    function = (state) =>
                    {
                        try
                        {
                            // The OVERLAY_CORNER_ entries repeat the directions of the CORNER_
                            // group as separate constants. Each is looked up on its own, so the
                            // two groups carry no fixed numeric relation here.
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_UL);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_UR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_UR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_DL",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_DL);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_DR",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_DR);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_UL_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_UL_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_UR_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_UR_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_DL_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_DL_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_OVERLAY_CORNER_DR_CONV",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.OVERLAY_CORNER_DR_CONV);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_L",
                    function = (state) =>
                    {
                        try
                        {
                            // The PIPE_BLOCK_ entries come in EXIT, plain and ENTRY forms for each
                            // of L, U, R and D, once unsuffixed and again with _A and _B. Every
                            // combination is a separate constant with its own entry, so any new
                            // combination in the enum must be added here by hand.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_L);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_L",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_L);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_L",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_L);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_U",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_U);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_U",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_U);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_U",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_U);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_R",
                    function = (state) =>
                    {
                        try
                        {
                            // Each direction's three forms sit together in the array only for
                            // readability. Lookup is by name, so moving an EXIT, plain or ENTRY
                            // entry elsewhere changes nothing a script sees.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_R);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_R",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_R);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_R",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_R);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_D",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_D);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_D",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_D);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_D",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_D);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_L_A",
                    function = (state) =>
                    {
                        try
                        {
                            // The _A block repeats the EXIT, plain and ENTRY ordering of the
                            // unsuffixed block above. Each value still comes only from the named
                            // _A member.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_L_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_L_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_L_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_L_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_L_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_U_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_U_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_U_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_U_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_U_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_U_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_R_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_R_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_R_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_R_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_R_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_R_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_D_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_D_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_D_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_D_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_D_A",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_D_A);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_L_B",
                    function = (state) =>
                    {
                        try
                        {
                            // The _B block mirrors the _A block. Because a name string and the
                            // member it pushes are written separately, a _B name paired with an _A
                            // member would still compile and give scripts that _A number, so the
                            // two must be checked together when editing.
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_L_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_L_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_L_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_L_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_L_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_U_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_U_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_U_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_U_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_U_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_U_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_R_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_R_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_R_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_R_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_R_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_R_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_EXIT_D_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_EXIT_D_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_D_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_D_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_PIPE_BLOCK_ENTRY_D_B",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.PIPE_BLOCK_ENTRY_D_B);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_FLOOR_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            // The _HALF members are separate constants from FLOOR, CEILING and the
                            // wall members. Nothing here derives one from the other, and scripts
                            // see only each member's own number.
                            lua.PushInteger((long)Monster.Scene.TileType.FLOOR_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CEILING_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CEILING_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_LEFT_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_LEFT_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_WALL_RIGHT_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.WALL_RIGHT_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL_T1",
                    function = (state) =>
                    {
                        try
                        {
                            // The T1 and T2 corner members cover the same four directions as
                            // CORNER_UL through CORNER_DR. Each of the eight has its own entry and
                            // its own constant.
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL_T1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR_T1",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR_T1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL_T1",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL_T1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR_T1",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR_T1);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL_T2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL_T2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR_T2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR_T2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL_T2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL_T2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR_T2",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR_T2);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UL_CONV_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            // The _CONV_HALF members close the corner families and are handled
                            // exactly like the rest: one guarded push and one result per entry.
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UL_CONV_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_UR_CONV_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_UR_CONV_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DL_CONV_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DL_CONV_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_CORNER_DR_CONV_HALF",
                    function = (state) =>
                    {
                        try
                        {
                            lua.PushInteger((long)Monster.Scene.TileType.CORNER_DR_CONV_HALF);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_GENERATED",
                    function = (state) =>
                    {
                        try
                        {
                            // GENERATED is exposed like any other member. This file gives it no
                            // special handling and performs no check on its value.
                            lua.PushInteger((long)Monster.Scene.TileType.GENERATED);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "get_MAX",
                    function = (state) =>
                    {
                        try
                        {
                            // MAX is exposed exactly like the other members, so scripts can read
                            // its number. This binding treats it as an ordinary value and does not
                            // use it to bound or validate anything.
                            lua.PushInteger((long)Monster.Scene.TileType.MAX);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        // The last getter is followed by the lifecycle entries. __gc is Lua's
                        // finalizer metamethod, and __close runs when a to-be-closed variable
                        // leaves scope. free points at the same closeFunc as __close, so an
                        // explicit free call and scope exit run the same code.
                        return 1;
                    },
                },
                new LuaRegister()
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister()
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister()
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Registers the finished table against typeof(TileType) under metaName and stores the
            // returned LuaMeta in the captured metaObj; from this point Getter returns non-null.
            // The final argument 4 is passed through unchanged.
            metaObj = api.AddGenType(typeof(Monster.Scene.TileType),
                metaName, 
                metaFunctions,
                4);
            // Called only after metaObj has been assigned, so SetGlobal runs on the registered
            // LuaMeta with the caller's shortName. Moving this above AddGenType would dereference
            // a null metaObj.
            metaObj.SetGlobal(shortName);
            // The caller receives the same LuaMeta that Getter now returns, so the reserve entry
            // and the caller refer to one object.
            return metaObj;
        }
    }
}
