/*
 * Builds Lua metatypes for fixed-length arrays of game and engine types, so scripts can create
 * such arrays, read and write their elements, and free them. Each Generate method registers one
 * array type through api.AddGenType and gives it a table of native functions, then publishes that
 * metatype as a Lua global under shortName. Struct element types (TileToRemove, AABB) are copied
 * through a raw pointer that the script passes as argument 3. The other element types go through
 * api.CheckObj and api.SetObj. Every native function returns 0 Lua results, handles exceptions
 * through HandleError, and reads the interpreter through the shared lua field.
 */
using System;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Engine;
using KeraLua;
namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    { 

    /// <summary>
    /// Registers the TileToRemove[] metatype and returns it. Because TileToRemove is handled as a
    /// struct, Get and Set copy whole elements through a pointer taken from argument 3, not through
    /// a wrapped object.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Scene_Level_TileToRemove_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	// metaObj is declared before it is assigned so that the lambda given to CreateReserve can
    	// capture the variable. The lambda reads it only when reserve runs, which is after
    	// AddGenType has returned and the assignment is done.
    	LuaApi.LuaMeta metaObj = null;
    	// Each registration table ends with a default LuaRegister. In the Lua function-list
    	// convention, an entry with no name marks the end of the list, so new functions must be
    	// added before it.
    	metaObj = api.AddGenType(typeof(global::Monster.Scene.Level.TileToRemove[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Scene.Level.TileToRemove[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		// The argument order for Get is (array, index, destination). CheckObj checks that slot
    		// 1 holds this array type, so a wrong type there ends up in HandleError.
    		var obj0 = api.CheckObj<global::Monster.Scene.Level.TileToRemove[]>(lua, 1);
    		// The index is used as given, so it is zero-based. For a 3-element array, index 0
    		// reads the first element, index 1 the second, and index 3 throws
    		// IndexOutOfRangeException, which the catch sends to HandleError. The cast to int
    		// keeps only the low 32 bits of a larger Lua integer.
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// CheckVal gives a native address for slot 3. The element is written there by a raw
    		// struct copy, so the caller must pass storage at least the size of one TileToRemove,
    		// because nothing here checks the size.
    		var obj2 = api.CheckVal ( lua, 3 );
    		*((global::Monster.Scene.Level.TileToRemove*)obj2) = retVal;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Scene.Level.TileToRemove[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		// Set copies the struct out of the memory at slot 3 before storing it. Later changes
    		// to that memory therefore do not affect the array element.
    		var obj2 = *((global::Monster.Scene.Level.TileToRemove*)api.CheckVal(lua, 3));
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Slot 1 must be a metatype, whose value CheckMeta returns in metaVal, and slot 2 is
    		// the length. A length of 0 gives an empty array. A negative length throws
    		// OverflowException, which HandleError receives, and no object is set.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Scene.Level.TileToRemove[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	// Publishes the metatype under the short name so scripts can reach reserve, create and the
    	// rest without the full metaName.
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Scene_Level_TileToRemove_Arr
    
    /// <summary>
    /// Same layout as the TileToRemove version, for AABB[]. AABB elements are also moved as raw
    /// struct copies through argument 3.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_AABB_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Engine.AABB[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Engine.AABB[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Engine.AABB[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// Slot 3 must point to writable memory the size of an AABB. The element at obj1 is
    		// copied there, and nothing is pushed onto the Lua stack.
    		var obj2 = api.CheckVal ( lua, 3 );
    		*((global::Monster.Engine.AABB*)obj2) = retVal;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Engine.AABB[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		// The AABB is read from the pointer first and then stored. If the index is out of
    		// range, the exception comes from the array store and goes to HandleError after that
    		// read.
    		var obj2 = *((global::Monster.Engine.AABB*)api.CheckVal(lua, 3));
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// The new array starts with default AABB values in every slot until Set fills them.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Engine.AABB[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Engine_AABB_Arr
    
    /// <summary>
    /// Registers TooltipTrigger[]. Unlike the struct arrays, elements move as objects: Get hands
    /// the element to api.SetObj and Set takes it from api.CheckObj.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TooltipTrigger_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.TooltipTrigger[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.TooltipTrigger[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.TooltipTrigger[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// The element is put into the object at slot 3, so the script supplies the receiver
    		// there instead of getting a return value. A slot the array never filled holds the
    		// default null reference, and that is what SetObj receives.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.TooltipTrigger[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		// CheckObj checks that slot 3 holds a TooltipTrigger before the store.
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.TooltipTrigger>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Every slot of the new array starts as null until Set assigns an element.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.TooltipTrigger[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	// The returned metaObj is the same instance that the reserve closure reads.
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_TooltipTrigger_Arr
    
    /// <summary>
    /// Registers Turbine[] with the same object-based Get and Set as the TooltipTrigger array.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Turbine_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Turbine[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.Turbine[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.Turbine[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// As in the other object arrays, the result goes into slot 3 and the function returns
    		// 0 values.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.Turbine[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.Turbine>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// The length comes from slot 2. A negative value ends in HandleError, not in an array.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.Turbine[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_Turbine_Arr
    
    /// <summary>
    /// Registers UpgradeContainer[], using the object-based element transfer.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_UpgradeContainer_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.UpgradeContainer[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.UpgradeContainer[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.UpgradeContainer[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.UpgradeContainer[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		// A value of the wrong type in slot 3 fails in CheckObj, so the array element stays
    		// unchanged.
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.UpgradeContainer>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Builds a new array of the requested length and attaches it to the metatype found in
    		// slot 1.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.UpgradeContainer[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_UpgradeContainer_Arr
    
    /// <summary>
    /// Registers MonsterNode[], using the object-based element transfer.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterNode_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.MonsterNode[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.MonsterNode[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// Puts the node at the given zero-based index into the object at slot 3.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Each slot starts empty, so scripts must fill the array with Set before reading
    		// elements back with Get.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.MonsterNode[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_MonsterNode_Arr
    
    /// <summary>
    /// Registers arrays of the nested JointWrapper type, with the same object-based Get and Set.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterJointPool_JointWrapper_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// Indexing follows C# bounds checking, so any index outside 0..Length-1 goes to
    		// HandleError.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Builds the new JointWrapper[] of the length in slot 2 and binds it through slot 1.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.MonsterJointPool.JointWrapper[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_MonsterJointPool_JointWrapper_Arr
    
    /// <summary>
    /// Registers arrays of the nested Adhesive type. It uses the object path here too, not the
    /// pointer copy used for TileToRemove and AABB.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterNode_Adhesive_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.MonsterNode.Adhesive[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.MonsterNode.Adhesive[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode.Adhesive[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// The explicit object cast makes this call use the object-typed SetObj overload for
    		// the element.
    		api.SetObj(lua, 3, (object)retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode.Adhesive[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		// Set reads the new element with CheckObj<Adhesive>, in the same way as the
    		// reference-type arrays.
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.MonsterNode.Adhesive>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.MonsterNode.Adhesive[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_MonsterNode_Adhesive_Arr
    
    /// <summary>
    /// Registers Monster[], using the object-based element transfer.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Monster[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.Monster[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.Monster[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// The element at obj1 goes into slot 3, and the call returns no values on the Lua
    		// stack.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.Monster[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.Monster>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// The length is truncated to int before allocation, and an empty array results from a
    		// length of 0.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.Monster[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_Monster_Arr
    
    /// <summary>
    /// Registers C4[], the last array type here, with the same object-based layout.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_C4_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
    { 
    	LuaApi.LuaMeta metaObj = null;
    	metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.C4[]), metaName, new LuaRegister[]
    	{
    		new LuaRegister{name = "reserve", function = CreateReserve(()=>metaObj)},
    		new LuaRegister{name = "isType", function = this.CreateIsType<global::Monster.Gameplay.Objects.C4[]>()},
    		new LuaRegister {name = "Get", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.C4[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var retVal = obj0[obj1];
    		// Writes the element into the object at slot 3.
    		api.SetObj(lua, 3, retVal);
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "Set", function = (IntPtr state) => {try{
    		var obj0 = api.CheckObj<global::Monster.Gameplay.Objects.C4[]>(lua, 1);
    		var obj1 = (int)lua.CheckInteger(2);
    		var obj2 = api.CheckObj<global::Monster.Gameplay.Objects.C4>(lua, 3);
    		obj0[obj1] = obj2;
    		
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "create", function = (IntPtr state) => {try{
    		// Allocates the C4 array at the length given in slot 2 and attaches it to the metatype
    		// from slot 1.
    		api.CheckMeta(lua, 1, out int metaVal).SetObj(metaVal, new global::Monster.Gameplay.Objects.C4[(int)lua.CheckInteger(2)]);
    		}catch(Exception e){HandleError(e);};return 0;}},
    		new LuaRegister {name = "__close", function = closeFunc},
    		new LuaRegister {name = "__gc", function = gcFunc},
    		new LuaRegister {name = "free", function = closeFunc},
    		new LuaRegister()
    	}, 0);
    	// Exposes the C4 array metatype as a global under shortName.
    	metaObj.SetGlobal(shortName);
    	return metaObj;
    }//end Generate_Monster_Gameplay_Objects_C4_Arr
    }//end bindings class
} //end namespace
