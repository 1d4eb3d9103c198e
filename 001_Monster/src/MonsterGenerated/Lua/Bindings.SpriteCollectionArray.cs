/*
 * Builds the Lua metatables that let scripts create and use fixed-length C# arrays of ten element
 * types. Each Generate_*_Arr method passes the array type, the metatable name and a function table
 * to api.AddGenType, then publishes the resulting LuaMeta as a global under shortName and returns
 * it. Scripts allocate an array with create, then read and write elements with Get and Set. They
 * can release it through free or __close, and __gc hands it to gcFunc on collection. BatchLayer
 * and Int16 elements travel as Lua integers, and every other element type goes through
 * api.CheckObj and api.SetObj.
 */
using System;
using Monster.Animation;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Sequences.Credits;
using Monster.Graphics;
using KeraLua;
using System.Collections.Generic;
namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Registers SpriteCollection[] for Lua and serves as the model for every method below,
		/// which repeats it with only the element type and the element transfer changed.
		/// Script-visible entries are reserve, isType, Get, Set, create, free, and the __close and
		/// __gc metamethods.
		/// </summary>
		LuaMeta Generate_Monster_Graphics_SpriteCollection_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			// Starts as null so the reserve lambda below can capture the variable itself. The
			// lambda runs later, when metaObj already holds the value AddGenType returned, so it
			// must not be turned into a copy taken before the assignment.
			LuaMeta metaObj = null;
			
			// The function table ends with an entry whose name and function are both null,
			// following the Lua registration convention that marks the end of the list; new
			// entries must go before it.
			metaObj = api.AddGenType(
				typeof(Monster.Graphics.SpriteCollection[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Graphics.SpriteCollection[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						// Any exception, including a bad argument type or an out-of-range index,
						// is caught here and passed to HandleError instead of crossing into the
						// Lua runtime.
						try {
							// Argument 1 must be the array itself, so a call written with method
							// syntax on the array supplies it automatically.
							var obj = api.CheckObj<Monster.Graphics.SpriteCollection[]>(lua, 1);
							// CheckInteger yields a 64-bit Lua integer, and the cast to int keeps
							// only the low 32 bits. The number is used as a C# index directly, so
							// index 0 is the first element, and an array of length 3 accepts 0 to
							// 2 only.
							var index = (int)lua.CheckInteger(2);
							// An index outside the array raises IndexOutOfRangeException, which
							// the catch above routes to HandleError.
							var retVal = obj[index];
							// The element is not pushed. It is handed to api.SetObj for stack
							// position 3, so the caller supplies a third argument that receives
							// it.
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						// Zero results are reported because Get pushed nothing onto the stack.
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							// Set takes the array, the index and the new element as arguments 1, 2
							// and 3, in that order.
							var obj = api.CheckObj<Monster.Graphics.SpriteCollection[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The new value is checked against the element type before the array
							// is touched, so a wrong type fails without changing any slot.
							var value = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							// CheckMeta reads the metatable from argument 1 and reports through
							// start where the new object should be placed. meta.SetObj then uses
							// that position to attach the array to the metatable that asked for
							// it.
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							// Length 0 produces an empty array on which every Get and Set fails. A
							// negative length makes the array allocation throw OverflowException,
							// which ends in HandleError.
							var length = (int)lua.CheckInteger(2);
							// A fresh array holds the default value of the element type in every
							// slot until Set writes one.
							var obj = new Monster.Graphics.SpriteCollection[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			// The metatable is also reachable by scripts under shortName, while metaName stays the
			// name the registration uses internally.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers BatchLayer[]. Unlike the object arrays, elements cross the boundary as plain
		/// Lua integers, because BatchLayer is cast to and from int.
		/// </summary>
		LuaMeta Generate_Monster_Graphics_BatchLayer_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Graphics.BatchLayer[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Graphics.BatchLayer[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Graphics.BatchLayer[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							// The enum value is widened to int and pushed, so a script sees the
							// numeric value, never a name.
							lua.PushInteger((int)retVal);
						} catch(Exception e) { HandleError(e); }
						// One result is reported because exactly one integer was pushed on the
						// success path.
						return 1;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Graphics.BatchLayer[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The explicit enum cast accepts any integer, including one that
							// matches no named BatchLayer member, and stores it unchanged.
							var value = (Monster.Graphics.BatchLayer)lua.CheckInteger(3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new Monster.Graphics.BatchLayer[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers short[] arrays. Their elements are exchanged with Lua as integers in the same
		/// way as the BatchLayer version.
		/// </summary>
		LuaMeta Generate_System_Int16_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(System.Int16[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<System.Int16[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<System.Int16[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							// The 16-bit element is widened to int before pushing, so a negative
							// value such as -25536 reaches Lua with its sign intact.
							lua.PushInteger((int)retVal);
						} catch(Exception e) { HandleError(e); }
						// The single pushed integer is the one result of Get.
						return 1;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<System.Int16[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Under the default unchecked context, the narrowing cast keeps only
							// the low 16 bits. For example, 40000 is stored as 40000 - 65536 =
							// -25536, and 70000 is stored as 70000 - 65536 = 4464.
							var value = (System.Int16)lua.CheckInteger(3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new System.Int16[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers MutableSpriteAnimation[], moving elements through api.CheckObj and api.SetObj
		/// just like the SpriteCollection version.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_MutableSpriteAnimation_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Objects.MutableSpriteAnimation[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Objects.MutableSpriteAnimation[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Objects.MutableSpriteAnimation[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							// As in the other object arrays, the element goes to stack position 3
							// rather than onto the top of the stack, which is why this Get returns
							// 0.
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Objects.MutableSpriteAnimation[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The value must pass the MutableSpriteAnimation check, so a script
							// cannot store an object of another registered type in this array.
							var value = api.CheckObj<Monster.Gameplay.Objects.MutableSpriteAnimation>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new Monster.Gameplay.Objects.MutableSpriteAnimation[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers Light[] from the Monster.Scene.Lighting namespace, which is written out in
		/// full here because no using directive covers it.
		/// </summary>
		LuaMeta Generate_Monster_Scene_Lighting_Light_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Scene.Lighting.Light[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Scene.Lighting.Light[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Scene.Lighting.Light[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Scene.Lighting.Light[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var value = api.CheckObj<Monster.Scene.Lighting.Light>(lua, 3);
							// The value must pass the Light type check before it is written into
							// the slot.
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							// Allocation here follows the same rules as the other create
							// functions: the length comes from argument 2, and a negative length
							// ends in HandleError.
							var obj = new Monster.Scene.Lighting.Light[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers CreditsElement[], which behaves the same as the other object-element arrays.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Sequences_Credits_CreditsElement_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Sequences.Credits.CreditsElement[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Sequences.Credits.CreditsElement[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Sequences.Credits.CreditsElement[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Sequences.Credits.CreditsElement[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// A failed CreditsElement check throws before the assignment, so the
							// slot keeps its previous value.
							var value = api.CheckObj<Monster.Gameplay.Sequences.Credits.CreditsElement>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new Monster.Gameplay.Sequences.Credits.CreditsElement[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers AnimationState[], which behaves the same as the other object-element arrays.
		/// </summary>
		LuaMeta Generate_Monster_Animation_AnimationState_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Animation.AnimationState[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Animation.AnimationState[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Animation.AnimationState[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							// The AnimationState element is handed to api.SetObj for position 3,
							// and nothing is pushed.
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Animation.AnimationState[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var value = api.CheckObj<Monster.Animation.AnimationState>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new Monster.Animation.AnimationState[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers FloatRect[], whose elements are also moved with api.CheckObj and api.SetObj
		/// rather than as numbers.
		/// </summary>
		LuaMeta Generate_Monster_Engine_FloatRect_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Engine.FloatRect[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Engine.FloatRect[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Engine.FloatRect[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Engine.FloatRect[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var value = api.CheckObj<Monster.Engine.FloatRect>(lua, 3);
							// The slot receives exactly what api.CheckObj produced from argument
							// 3.
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							// Each FloatRect slot starts at the default value of FloatRect.
							var obj = new Monster.Engine.FloatRect[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers arrays of the PropBlueprint type nested in DestructibleProp; the nested type
		/// name is written with a dot.
		/// </summary>
		LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_PropBlueprint_Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(Monster.Gameplay.Objects.DestructibleProp.PropBlueprint[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Objects.DestructibleProp.PropBlueprint[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.PropBlueprint[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.PropBlueprint[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// The element check uses the nested PropBlueprint type, not
							// DestructibleProp itself.
							var value = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.PropBlueprint>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							var obj = new Monster.Gameplay.Objects.DestructibleProp.PropBlueprint[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers arrays whose elements are whole List&lt;DestructibleProp&gt; instances, giving
		/// scripts an array of lists rather than a flat list.
		/// </summary>
		LuaMeta Generate_System_Collections_Generic_List_Monster_Gameplay_Objects_DestructibleProp__Arr(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			metaObj = api.AddGenType(
				typeof(List<Monster.Gameplay.Objects.DestructibleProp>[]), metaName,
			
			new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(() => metaObj) }
,				new LuaRegister { name="isType", function=CreateIsType<List<Monster.Gameplay.Objects.DestructibleProp>[]>() },
				new LuaRegister
				{
					name="Get", function=(state) =>
					{
						try {
							var obj = api.CheckObj<List<Monster.Gameplay.Objects.DestructibleProp>[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							var retVal = obj[index];
							// An element is a List, so Get returns the list itself as one object
							// and never an item inside it.
							api.SetObj(lua, 3, retVal);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="Set", function=(state) =>
					{
						try {
							var obj = api.CheckObj<List<Monster.Gameplay.Objects.DestructibleProp>[]>(lua, 1);
							var index = (int)lua.CheckInteger(2);
							// Set replaces the whole list in the slot, and the list's own contents
							// are not changed.
							var value = api.CheckObj<List<Monster.Gameplay.Objects.DestructibleProp>>(lua, 3);
							obj[index] = value;
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
,				new LuaRegister
				{
					name="create", function=(state) =>
					{
						try {
							int start;
							var meta = api.CheckMeta(lua, 1, out start);
							var length = (int)lua.CheckInteger(2);
							// Every slot of a new array of lists starts as null, so a script has
							// to Set a list into a slot before that slot holds one.
							var obj = new List<Monster.Gameplay.Objects.DestructibleProp>[length];
							meta.SetObj(start, obj);
						} catch(Exception e) { HandleError(e); }
						return 0;
					}}
	,				new LuaRegister{ name = "__close", function = closeFunc }
				,				new LuaRegister{ name = "__gc", function = gcFunc }
				,				new LuaRegister{ name = "free", function = closeFunc }
				,				new LuaRegister{ name = null, function = null }
			}, 0);
			metaObj.SetGlobal(shortName);
			// The returned LuaMeta is the same object that is now published under shortName.
			return metaObj;
		}
	}
}
