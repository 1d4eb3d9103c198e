/*
 * Builds Lua metatables that let scripts allocate, type-test and index C# arrays of scene-reader,
 * physics and raycast element types. Each generator method fills a LuaRegister table with reserve,
 * isType, Get, Set and create, plus __close, __gc and free. It passes that table and the array
 * type to api.AddGenType, keeps the resulting meta, publishes it under shortName and returns it.
 * Get and Set take the array at argument 1 and a zero-based index at argument 2, and pass the
 * element through argument 3 instead of Lua return values, so every callback returns 0. The
 * reserve entry reaches the meta through a closure that only sees a non-null value once AddGenType
 * has returned.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using KeraLua;
using Monster;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Generates the Lua meta for TiledObject[]; the other generators in this class repeat this
		/// shape with a different element type, so a change to one usually has to be applied to all
		/// of them.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledObject_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				// metaObj starts null and is assigned only after the register table is built,
				// because AddGenType needs the finished table first.
				LuaApi.LuaMeta metaObj = null;
				// The lambda captures the variable, not its current null value, so anything
				// holding metaGetter sees the meta once AddGenType has assigned it.
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						// reserve receives the getter rather than metaObj because metaObj is still
						// null while this table is being built; calling reserve before this method
						// returns would read null.
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Scene.Reader.TiledObject[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								// Argument 1 must resolve to a TiledObject[]; any exception from
								// this check goes to HandleError, and no element is read.
								var instance = api.CheckObj<Monster.Scene.Reader.TiledObject[]>(lua, 1);
								// CheckInteger yields a 64-bit Lua integer; in an unchecked
								// context the cast keeps its low 32 bits, so 4294967297 becomes
								// index 1. Indexing is zero-based, so a Lua loop over n elements
								// runs from 0 to n-1, not 1 to n.
								int key = (int)lua.CheckInteger(2);
								
								// An index below 0, or equal to or above Length, throws
								// IndexOutOfRangeException before argument 3 is touched.
								var retVal = instance [ key ];
								// The element goes into the holder the caller passed as argument
								// 3; that holder is how Get delivers its result.
								api.SetObj(lua, 3, retVal);
								
							}
							catch (System.Exception ex) 
							{
								// Failures from the argument checks, the indexing and the
								// write-back all end here; once HandleError returns, the callback
								// still returns 0.
								HandleError(ex);
							}
							
							// No values are pushed for Lua; the caller reads the element from the
							// object it passed as argument 3.
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								// Set uses the same argument layout as Get, with the new element
								// at argument 3 instead of a result holder.
								var instance = api.CheckObj<Monster.Scene.Reader.TiledObject[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new value is type-checked before the store, so a failed
								// check leaves the array slot unchanged.
								var val = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 3);
								// Out-of-range keys throw here, so nothing is written for them.
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								// Argument 1 is a meta; CheckMeta also reports the slot that
								// receives the new array, so create delivers its result through
								// SetObj and not through the Lua stack.
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								// count is truncated to int like the index. A count of 0 gives an
								// empty array, and a negative count makes the allocation throw
								// OverflowException, which goes to HandleError.
								var count = (int)lua.CheckInteger(2);
								
								// Every element starts at its default value, null for a reference
								// type, until Set fills it.
								childMeta.SetObj(childSlot, new Monster.Scene.Reader.TiledObject[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// The table ends with an empty LuaRegister as its terminator. free and __close
				// share closeFunc, so a script's explicit free and a to-be-closed scope run the
				// same cleanup, while collection runs gcFunc. Assigning metaObj here is what lets
				// metaGetter return the meta.
				metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledObject[]), metaName, methods, 0);
				
				// Publishing under shortName is what makes create and isType reachable by name
				// from scripts.
				metaObj.SetGlobal(shortName);

				// The caller gets the same meta that was just published, so it can keep it for
				// later use.
				return metaObj;
		}

		/// <summary>
		/// Binds RawTileSets[] with the same layout as the TiledObject[] generator.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTileSets_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				// Same deferred read as above: the closure returns null until metaObj is assigned
				// at the end of this method.
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Scene.Reader.RawTileSets[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								// Argument 1 must resolve to a RawTileSets[]; an array of another
								// element type fails this check.
								var instance = api.CheckObj<Monster.Scene.Reader.RawTileSets[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// Valid keys run from 0 to Length - 1; any other key throws before
								// argument 3 is written.
								var retVal = instance [ key ];
								api.SetObj(lua, 3, retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.RawTileSets[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new element is checked before any write, so a bad argument 3
								// leaves the slot as it was.
								var val = api.CheckObj<Monster.Scene.Reader.RawTileSets>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								// A negative count throws during allocation below; zero gives an
								// empty RawTileSets[].
								var count = (int)lua.CheckInteger(2);
								
								// The new array holds defaults until Set fills its slots.
								childMeta.SetObj(childSlot, new Monster.Scene.Reader.RawTileSets[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// Registers the table under metaName for RawTileSets[] and fills metaObj, which
				// the reserve closure reads.
				metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTileSets[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds TiledTileLayer[] in the same way, with elements crossing to Lua through SetObj and
		/// CheckObj.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledTileLayer_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Scene.Reader.TiledTileLayer[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								// The array must check as TiledTileLayer[] before the key is read.
								var instance = api.CheckObj<Monster.Scene.Reader.TiledTileLayer[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The fetched layer goes into the argument 3 holder; a slot never
								// set yields its default value.
								api.SetObj(lua, 3, retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.TiledTileLayer[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new layer must check as TiledTileLayer; a failure leaves the
								// slot unchanged.
								var val = api.CheckObj<Monster.Scene.Reader.TiledTileLayer>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// A count of 0 gives an empty array; a negative count throws
								// OverflowException.
								childMeta.SetObj(childSlot, new Monster.Scene.Reader.TiledTileLayer[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// After this call, the closure given to reserve returns this meta.
				metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledTileLayer[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds RawTiledVector2[]. Unlike the other generators, Get and Set copy the element
		/// through raw memory instead of SetObj and CheckObj.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledVector2_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Scene.Reader.RawTiledVector2[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.RawTiledVector2[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// RawTiledVector2 is used as a pointer target, so it must be an
								// unmanaged struct; argument 3 must be value storage whose address
								// CheckVal returns.
								unsafe 
								{
									var retVal = instance [ key ];
									// The element is copied into the caller's storage, so a later
									// Set on the array does not change a value already fetched.
									Monster.Scene.Reader.RawTiledVector2* retValPtr = (Monster.Scene.Reader.RawTiledVector2*)api.CheckVal(lua, 3);
									*retValPtr = retVal;
								}	
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.RawTiledVector2[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								unsafe
								{
									// Dereferencing copies the struct out of argument 3 before the
									// store, so changing that Lua value later does not affect the
									// array.
									var val = *(Monster.Scene.Reader.RawTiledVector2*)api.CheckVal(lua, 3);
									// The index is checked by the array access itself; an
									// out-of-range key throws after the copy but before any store.
									instance [ key ] = val;
								}
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// Elements of the new array start with every field at its default
								// value.
								childMeta.SetObj(childSlot, new Monster.Scene.Reader.RawTiledVector2[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// Registers the pointer-based Get and Set for RawTiledVector2[].
				metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledVector2[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds RawTiledTile[] with the same reference-passing layout as the TiledObject[]
		/// generator.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledTile_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Scene.Reader.RawTiledTile[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.RawTiledTile[]>(lua, 1);
								// The key is truncated to int and used zero-based, as in the other
								// generators.
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// Passes the tile to the argument 3 holder as SetObj receives it.
								api.SetObj(lua, 3, retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Scene.Reader.RawTiledTile[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The replacement tile is validated before it is stored.
								var val = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// The fresh array holds defaults until Set fills it.
								childMeta.SetObj(childSlot, new Monster.Scene.Reader.RawTiledTile[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// Registers the RawTiledTile[] meta for use by reserve and by scripts.
				metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledTile[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds StaticWallCollider[]. This group of generators differs only in casting the element
		/// to object before handing it to SetObj.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Physics_StaticWallCollider_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Physics.StaticWallCollider[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.StaticWallCollider[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The explicit object cast passes the element as object, boxing it
								// if StaticWallCollider is a value type.
								api.SetObj(lua, 3, (object)retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.StaticWallCollider[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new collider is checked before the store, so a rejected
								// value leaves the slot as it was.
								var val = api.CheckObj<Monster.Physics.StaticWallCollider>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// A negative count throws OverflowException; zero gives an empty
								// collider array.
								childMeta.SetObj(childSlot, new Monster.Physics.StaticWallCollider[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				metaObj = api.AddGenType(typeof(Monster.Physics.StaticWallCollider[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds the nested Edge type of CollisionBucket as an array, with the object cast in Get.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Physics_CollisionBucket_Edge_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Physics.CollisionBucket.Edge[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								// Argument 1 must resolve to an Edge[].
								var instance = api.CheckObj<Monster.Physics.CollisionBucket.Edge[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The element is passed to the argument 3 holder as object, as in
								// the StaticWallCollider[] generator.
								api.SetObj(lua, 3, (object)retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.CollisionBucket.Edge[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new edge must check as Edge before the slot is written.
								var val = api.CheckObj<Monster.Physics.CollisionBucket.Edge>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// The new Edge[] holds defaults until Set fills it.
								childMeta.SetObj(childSlot, new Monster.Physics.CollisionBucket.Edge[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				metaObj = api.AddGenType(typeof(Monster.Physics.CollisionBucket.Edge[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds BodyCollision[] with the object-cast Get.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Physics_Bodies_BodyCollision_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Physics.Bodies.BodyCollision[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.Bodies.BodyCollision[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The object cast boxes the element if BodyCollision is a value
								// type, before it reaches the argument 3 holder.
								api.SetObj(lua, 3, (object)retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.Bodies.BodyCollision[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The replacement is checked before the slot changes.
								var val = api.CheckObj<Monster.Physics.Bodies.BodyCollision>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// A count of 0 gives an empty array; a negative count throws
								// OverflowException, which goes to HandleError.
								childMeta.SetObj(childSlot, new Monster.Physics.Bodies.BodyCollision[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.BodyCollision[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds WallCollision[] with the same object-cast Get.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Physics_Bodies_WallCollision_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Physics.Bodies.WallCollision[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.Bodies.WallCollision[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The element is passed as object into the argument 3 holder.
								api.SetObj(lua, 3, (object)retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.Bodies.WallCollision[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// A rejected argument 3 leaves the array unchanged.
								var val = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// The array is sized by argument 2 and starts with defaults.
								childMeta.SetObj(childSlot, new Monster.Physics.Bodies.WallCollision[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.WallCollision[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				return metaObj;
		}

		/// <summary>
		/// Binds RaycastResult[] so scripts can allocate and fill result arrays through create and
		/// Set.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Physics_RaycastResult_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
		{
				LuaApi.LuaMeta metaObj = null;
				var metaGetter = new Func<LuaApi.LuaMeta>(()=>metaObj);

				var methods = new KeraLua.LuaRegister[] {
					new KeraLua.LuaRegister() 
					{
						name = "reserve",
						function = CreateReserve(metaGetter)
					},
					new KeraLua.LuaRegister() 
					{
						name = "isType",
						function = this.CreateIsType<Monster.Physics.RaycastResult[]>()
					},
					new KeraLua.LuaRegister()
					{
						name = "Get",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.RaycastResult[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								var retVal = instance [ key ];
								// The element is passed as object into the argument 3 holder, as
								// in the other physics generators.
								api.SetObj(lua, 3, (object)retVal);
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0; 
						}
					},

					new KeraLua.LuaRegister()
					{
						name = "Set",
						function = (state) => 
						{
							try 
							{
								var instance = api.CheckObj<Monster.Physics.RaycastResult[]>(lua, 1);
								int key = (int)lua.CheckInteger(2);
								
								// The new result is checked before the store; an invalid index
								// throws before anything is written.
								var val = api.CheckObj<Monster.Physics.RaycastResult>(lua, 3);
								instance [ key ] = val;
								
							}
							catch (System.Exception ex) 
							{
								HandleError(ex);
							}
							
							return 0;
						}
					},
					new KeraLua.LuaRegister()
					{
						name = "create",
						function = (state) => 
						{
							try 
							{
								int childSlot;
								var childMeta = api.CheckMeta(lua, 1, out childSlot);
								var count = (int)lua.CheckInteger(2);
								
								// A count of 0 gives an empty RaycastResult[]; a negative count
								// throws OverflowException.
								childMeta.SetObj(childSlot, new Monster.Physics.RaycastResult[count]);
							}
							catch (System.Exception ex) 
							{
								HandleError (ex);
							}
							
							return 0;
						}
					},
					
						new KeraLua.LuaRegister()
						{ 
							name = "__close",
							function = closeFunc
						},					
				
						new KeraLua.LuaRegister()
						{ 
							name = "__gc",
							function = gcFunc
						},
					
						new KeraLua.LuaRegister()
						{ 
							name = "free",
							function = closeFunc
						},

						new KeraLua.LuaRegister()
				
				
				};
		
				// Registers the RaycastResult[] meta; metaObj stays null until this assignment.
				metaObj = api.AddGenType(typeof(Monster.Physics.RaycastResult[]), metaName, methods, 0);
				
				metaObj.SetGlobal(shortName);

				// The returned meta is the one now published under shortName.
				return metaObj;
		}

	}
}
