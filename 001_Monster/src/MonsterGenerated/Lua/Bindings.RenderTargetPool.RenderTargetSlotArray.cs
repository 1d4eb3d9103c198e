/*
 * Exposes ten C# array types to Lua, nine one-dimensional and one jagged uint array, so scripts
 * can create, read, write and release them. Each Generate method builds the same table of named
 * functions, passes it with the array's Type and metaName to api.AddGenType, and publishes the
 * resulting LuaMeta as a Lua global named shortName. In Get and Set the array comes from stack
 * slot 1 through api.CheckObj and a zero-based index from slot 2. Numbers, strings and booleans
 * are pushed as Lua return values, while object elements are handed to api.SetObj at slot 3.
 * Exceptions thrown inside Get, Set and create are caught and passed to HandleError.
 */
using System;
using KeraLua;
using Monster.Engine;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua {
  partial class Bindings {



    /// <summary>
    /// Registers RenderTargetSlot[] and returns the LuaMeta that AddGenType creates. The later
    /// Generate methods repeat this layout and differ only in element type and in how elements
    /// cross to Lua, so the notes here apply to them as well.
    /// </summary>
    private LuaMeta Generate_Monster_Engine_RenderTargetPool_RenderTargetSlot_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      // Stays null until the AddGenType call at the end of the method assigns it.
      LuaMeta metaObj = null;

      // The lambda reads metaObj when it is invoked, not when it is created. This lets
      // CreateReserve receive a way to reach a metatable that does not exist yet while the
      // register table is still being built.
      Func<LuaMeta> GetLuaMeta = () => metaObj;

      // Name and function pairs that AddGenType installs. The last entry, with a null name and a
      // null function, ends the list as Lua registration arrays expect, so any new entry must go
      // before it. __close and free both point to closeFunc, so closing the value and calling free
      // run the same code; __gc uses gcFunc.
      var meta = new LuaRegister[] {
        new LuaRegister {
          // CreateReserve gets the GetLuaMeta accessor rather than metaObj itself, because metaObj
          // is still null at this point.
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<Monster.Engine.RenderTargetPool.RenderTargetSlot[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            // Get(array, index, target): slot 1 must hold a RenderTargetSlot[] and slot 2 an
            // integer used directly as the C# index. Index 0 is the first element, and an index
            // equal to Length throws IndexOutOfRangeException, which reaches HandleError.
            try {
              var array = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot[]> (lua, 1);
              // CheckInteger returns a long, and the int cast keeps only its low 32 bits in an
              // unchecked context. For example 4294967296 becomes index 0 instead of failing.
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // The element is not pushed. It is handed to api.SetObj with stack slot 3, so the
              // caller supplies that third argument, and the function returns 0 Lua values.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              // Every exception thrown in the try block ends here, after which the function still
              // returns its fixed count.
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            // Set(array, index, value): CheckObj on slot 3 runs before the assignment. A value
            // that is not a RenderTargetSlot therefore throws first and leaves the array
            // unchanged.
            try {
              var array = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            // create(meta, length): CheckMeta reads the metatable argument in slot 1 and yields
            // objIndex. The new array is stored through arrayMeta.SetObj at that index and is not
            // returned, so the function returns 0 values.
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Elements start at RenderTargetSlot's default value. A negative length makes the
              // allocation throw, so HandleError runs and nothing is stored.
              arrayMeta.SetObj (objIndex, new Monster.Engine.RenderTargetPool.RenderTargetSlot[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      // From this assignment on, GetLuaMeta returns the registered LuaMeta instead of null.
      metaObj = api.AddGenType (typeof (Monster.Engine.RenderTargetPool.RenderTargetSlot[]), metaName, meta, 0);
      // The global name comes from shortName, a separate parameter from the metaName used in
      // registration.
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Same layout for string[], except that elements cross as Lua strings rather than through
    /// api.SetObj.
    /// </summary>
    private LuaMeta Generate_System_String_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<System.String[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.String[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // Unlike the object arrays, the string is pushed onto the stack and the function
              // returns 1 value.
              lua.PushString (element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 1;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.String[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // CheckString follows Lua's rule for string arguments, so a number such as 5 in slot
              // 3 is accepted and stored as the string "5".
              var element = lua.CheckString (3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // New entries are null until Set stores a string.
              arrayMeta.SetObj (objIndex, new System.String[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (System.String[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Same layout for bool[], with elements passed as Lua booleans.
    /// </summary>
    private LuaMeta Generate_System_Boolean_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<System.Boolean[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.Boolean[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // Pushes a Lua boolean and reports 1 return value.
              lua.PushBoolean (element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 1;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.Boolean[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // ToBoolean performs no type check and follows Lua truthiness. nil and false store
              // false, and any other value stores true, including the number 0.
              var element = lua.ToBoolean (3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // New entries are false.
              arrayMeta.SetObj (objIndex, new System.Boolean[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (System.Boolean[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers CollisionBucket[], whose elements cross to Lua as objects through api.SetObj, as
    /// with RenderTargetSlot[].
    /// </summary>
    private LuaMeta Generate_Monster_Physics_CollisionBucket_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<Monster.Physics.CollisionBucket[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Physics.CollisionBucket[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // The element is written into the caller's slot-3 argument, and the function returns
              // 0 values.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Physics.CollisionBucket[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // The slot-3 value must pass CheckObj as a CollisionBucket before the array slot is
              // replaced.
              var element = api.CheckObj<Monster.Physics.CollisionBucket> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Entries start at CollisionBucket's default value.
              arrayMeta.SetObj (objIndex, new Monster.Physics.CollisionBucket[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (Monster.Physics.CollisionBucket[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers LayerTileData[] with the same object-style Get and Set as CollisionBucket[].
    /// </summary>
    private LuaMeta Generate_Monster_Scene_LayerTileData_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<Monster.Scene.LayerTileData[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.LayerTileData[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // As in the other object arrays, Get needs a third argument to receive the element.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.LayerTileData[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // A failed CheckObj throws before the assignment, so the old element stays in place.
              var element = api.CheckObj<Monster.Scene.LayerTileData> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Entries start at LayerTileData's default value. A negative length throws inside
              // the allocation and stores nothing.
              arrayMeta.SetObj (objIndex, new Monster.Scene.LayerTileData[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (Monster.Scene.LayerTileData[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers uint[]. Elements cross as Lua integers, so Get and Set need no slot-3 object.
    /// </summary>
    private LuaMeta Generate_System_UInt32_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<System.UInt32[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.UInt32[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // A uint widens to a Lua integer without loss, so 4294967295 reads back as
              // 4294967295 and not as -1.
              lua.PushInteger (element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 1;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.UInt32[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // The long from CheckInteger is narrowed to uint with no range check. In an
              // unchecked context -1 is stored as 4294967295 and 4294967296 as 0.
              var element = (System.UInt32) lua.CheckInteger (3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Entries start at zero.
              arrayMeta.SetObj (objIndex, new System.UInt32[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (System.UInt32[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers jagged uint[][]. It also has create_0, which builds rows of a given column
    /// count.
    /// </summary>
    private LuaMeta Generate_System_UInt32_Arr_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<System.UInt32[][]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.UInt32[][]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // Get yields a whole row, a uint[], through api.SetObj at slot 3 rather than a
              // single number.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.UInt32[][]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // The slot-3 value must pass CheckObj as uint[]. Nothing compares row lengths, so
              // rows of different lengths can sit in the same outer array.
              var element = api.CheckObj<System.UInt32[]> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // create allocates only the outer array, so every row is null until Set stores one.
              // create_0 below allocates the rows as well.
              arrayMeta.SetObj (objIndex, new System.UInt32[length][]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create_0",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              // With rows 0 the loop never runs and no row is allocated. A negative columns value
              // then goes unnoticed, and an empty outer array is stored. With rows 2 and columns
              // -1, the first row allocation throws and nothing is stored.
              var rows = (int) lua.CheckInteger (2);
              var columns = (int) lua.CheckInteger (3);
              // A jagged array of rows: rows outer slots, each holding a uint[] of columns
              // elements that start at zero. For example rows 2 and columns 3 gives two rows of
              // three zeros. The resulting object is the uint[][] this metatable registers.
              var array = new System.UInt32[rows][];
              for (var i = 0; i < rows; i++) {
                array[i] = new System.UInt32[columns];
              }
              arrayMeta.SetObj (objIndex, array);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (System.UInt32[][]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers an array of List&lt;JammerReceiver&gt;. Each element is a list object passed
    /// through api.SetObj, as in the other object arrays.
    /// </summary>
    private LuaMeta Generate_System_Collections_Generic_List_Monster_Gameplay_Objects_JammerReceiver__Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // The list held at index is handed to the caller's slot-3 argument, and the function
              // returns 0 values.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // Slot 3 must pass CheckObj as a List<JammerReceiver>; a wrong type throws before
              // the slot is written.
              var element = api.CheckObj<System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Only the outer array is built, so no list is constructed and each entry stays null
              // until Set stores one.
              arrayMeta.SetObj (objIndex, new System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers ObjectTypeOrder[]. Elements cross as the enum's int value instead of as objects.
    /// </summary>
    private LuaMeta Generate_Monster_Scene_ObjectTypeOrder_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<Monster.Scene.ObjectTypeOrder[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.ObjectTypeOrder[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // The enum is converted to int and pushed as 1 Lua integer.
              lua.PushInteger ((int) element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 1;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.ObjectTypeOrder[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // The long is cast to int and then to the enum. C# enums accept any int, so a number
              // matching no named ObjectTypeOrder member is stored without error.
              var element = (Monster.Scene.ObjectTypeOrder) (int) lua.CheckInteger (3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Entries start at enum value 0, whether or not a named member has that value.
              arrayMeta.SetObj (objIndex, new Monster.Scene.ObjectTypeOrder[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      metaObj = api.AddGenType (typeof (Monster.Scene.ObjectTypeOrder[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
    /// <summary>
    /// Registers ObjectLayerDefinition[] with object-style Get and Set, like RenderTargetSlot[].
    /// </summary>
    private LuaMeta Generate_Monster_Scene_ObjectLayerDefinition_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
      LuaMeta metaObj = null;

      Func<LuaMeta> GetLuaMeta = () => metaObj;

      var meta = new LuaRegister[] {
        new LuaRegister {
          name = "reserve",
          function = CreateReserve(GetLuaMeta)
        },
        new LuaRegister {
          name = "isType",
          function = CreateIsType<Monster.Scene.ObjectLayerDefinition[]>()
        },
        new LuaRegister {
          name = "Get",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.ObjectLayerDefinition[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              var element = array[index];
              // The element goes to the caller's slot-3 argument, and the function returns 0
              // values.
              api.SetObj (lua, 3, element);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "Set",
          function = new LuaFunction(state => {
            try {
              var array = api.CheckObj<Monster.Scene.ObjectLayerDefinition[]> (lua, 1);
              var index = (int) lua.CheckInteger (2);
              // The slot-3 value must pass CheckObj as an ObjectLayerDefinition before it replaces
              // the element at index.
              var element = api.CheckObj<Monster.Scene.ObjectLayerDefinition> (lua, 3);
              array[index] = element;
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "create",
          function = new LuaFunction(state => {
            try {
              var arrayMeta = api.CheckMeta (lua, 1, out var objIndex);
              var length = (int) lua.CheckInteger (2);
              // Entries start at ObjectLayerDefinition's default value. A negative length makes
              // the allocation throw, and HandleError runs.
              arrayMeta.SetObj (objIndex, new Monster.Scene.ObjectLayerDefinition[length]);
            } catch(Exception e) {
              HandleError(e);
            }
            return 0;
          })
        },
        new LuaRegister {
          name = "__close",
          function = closeFunc
        },
        new LuaRegister {
          name = "__gc",
          function = gcFunc
        },
        new LuaRegister {
          name = "free",
          function = closeFunc
        },
        new LuaRegister {
          name = null,
          function = null
        },
      };

      // As in every Generate method here, the type is registered first. The global is set from the
      // returned LuaMeta, which is then given back to the caller.
      metaObj = api.AddGenType (typeof (Monster.Scene.ObjectLayerDefinition[]), metaName, meta, 0);
      metaObj.SetGlobal (shortName);
      return metaObj;
    }
  }
}
