/*
 * Builds the Lua metatables that let scripts use three physics types: the BodyCollision and
 * PlatformerBody classes, and the FluidSubmergence value, which is reached through a pointer into
 * Lua-held memory. Each generator method fills an array of named native callbacks. Each callback
 * reads its receiver and arguments from the Lua stack through api.CheckObj, api.CheckVal or the
 * KeraLua checks, calls the matching C# member, and then either pushes one result or writes it
 * into a slot the caller passed at stack index 2. Every callback routes exceptions to HandleError.
 * The finished array goes to api.AddGenType, and the returned metatable is published as a Lua
 * global under shortName.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MonsterGenerated.Lua;
using Monster;
using Monster.Graphics;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

#region Generated Binding CARRION-LIB
		/// <summary>
		/// Exposes BodyCollision to scripts through a four-argument constructor (create), an Equals
		/// comparison, a Reversed copy, a read-only ImpactPoint, and get_/set_ pairs for the two
		/// body references and the two difference vectors. Object results and Vector2 results are
		/// written into a destination the script passes at index 2 instead of being pushed.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Physics_Bodies_BodyCollision(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Holds the metatable returned by AddGenType at the end of this method and stays null
			// until that call completes.
			LuaApi.LuaMeta metaObj = null;
			// The fields are copied into locals so every callback lambda below captures these
			// values rather than reaching them through this on each call.
			LuaApi api = this.api;
			LuaFunction gcFunc = this.gcFunc;
			KeraLua.Lua lua = this.lua;
			LuaFunction closeFunc = this.closeFunc;
			// Handed to CreateReserve instead of metaObj itself, because metaObj is still null
			// while the array is being built. The closure reads it only when reserve actually
			// runs, by which point registration has assigned it.
			Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
			// Each entry pairs a Lua-visible name with a native callback. The callbacks receive
			// the raw state pointer but do all stack access through the captured lua wrapper.
			LuaRegister[] methods =
			{
				new LuaRegister
				{
					// reserve and isType come from shared factories rather than per-type lambdas.
					// isType is specialised on BodyCollision so that the check is against this
					// exact type.
					name = "reserve",
					function = (CreateReserve(selfMeta))
				},
				new LuaRegister
				{
					name = "isType",
					function = (CreateIsType<global::Monster.Physics.Bodies.BodyCollision>())
				},
				new LuaRegister
				{
					name = "Equals",
					function = ((nint state) =>
					{
						// Both operands must be BodyCollision objects. With a:Equals(b), a sits at
						// index 1 and b at index 2, and a non-matching value at either index makes
						// CheckObj fail before Equals is reached.
						try
						{
							var arg1 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							var arg2 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 2);
							var value = arg1.Equals(arg2);
							// Exactly one boolean is pushed, which matches the return count of 1
							// reported below.
							lua.PushBoolean(value);
						}
						catch (Exception error)
						{
							// Any exception from the argument checks or from the call itself ends
							// up here. The callback then still returns its fixed result count.
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "Reversed",
					function = ((nint state) =>
					{
						try
						{
							// Reversed does not push its result. The script supplies a destination
							// at index 2, SetObj stores the new collision there, and the callback
							// therefore reports zero return values.
							var arg1 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							var value = arg1.Reversed();
							api.SetObj(lua, 2, value);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "create",
					function = ((nint state) =>
					{
						try
						{
							int n;
							// CheckMeta takes the metatable at index 1 and yields n, the slot that
							// SetObj later fills with the new object. Constructor arguments
							// therefore start at index 2: two Body objects, then two Vector2
							// buffers.
							var meta = api.CheckMeta(lua, 1, out n);
							var arg1 = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
							var arg2 = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 3);
							// Vector2 arguments arrive as Lua-held value buffers. Dereferencing
							// the pointer returned by CheckVal copies each vector into a local
							// before the constructor runs.
							var arg3 = *(Vector2*) api.CheckVal(lua, 4);
							var arg4 = *(Vector2*) api.CheckVal(lua, 5);
							// The new collision is stored into slot n rather than pushed, which is
							// why create reports zero results.
							meta.SetObj(n, new global::Monster.Physics.Bodies.BodyCollision(arg1, arg2, arg3, arg4));
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_ImpactPoint",
					function = ((nint state) =>
					{
						try
						{
							// ImpactPoint is copied through the pointer to the Vector2 buffer at
							// index 2, so a script must pass a buffer to receive it. There is no
							// matching setter.
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							*(Vector2*) api.CheckVal(lua, 2) = arg0.ImpactPoint;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_a",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							// Replaces the body reference in field a with the Body object found at
							// index 2. Anything that is not a Body makes CheckObj fail and leaves
							// the field unchanged.
							arg0.a = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_a",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							// The referenced body goes into the slot at index 2 through SetObj,
							// the same out-parameter pattern Reversed uses.
							api.SetObj(lua, 2, arg0.a);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_b",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							// Field b follows the same rule as a: only a Body object at index 2 is
							// accepted.
							arg0.b = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_b",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							api.SetObj(lua, 2, arg0.b);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_positionDifference",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							var arg1 = api.CheckVal(lua, 2);
							// The vector is copied out of the buffer at index 2, so later writes
							// to that Lua buffer do not change the stored field.
							arg0.positionDifference = *(Vector2*) arg1;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_positionDifference",
					function = ((nint state) =>
					{
						try
						{
							// The getter writes into the caller's buffer at index 2 and pushes
							// nothing, so it reports zero results.
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							*(Vector2*) api.CheckVal(lua, 2) = arg0.positionDifference;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_velocityDifference",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							var arg1 = api.CheckVal(lua, 2);
							// The same copy-on-set rule as positionDifference applies to
							// velocityDifference.
							arg0.velocityDifference = *(Vector2*) arg1;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_velocityDifference",
					function = ((nint state) =>
					{
						try
						{
							var arg0 = api.CheckObj<global::Monster.Physics.Bodies.BodyCollision>(lua, 1);
							*(Vector2*) api.CheckVal(lua, 2) = arg0.velocityDifference;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "__close",
					function = (closeFunc)
				},
				new LuaRegister
				{
					name = "__gc",
					function = (gcFunc)
				},
				new LuaRegister
				{
					name = "free",
					function = (closeFunc)
				},
				new LuaRegister()
			};
			// The empty LuaRegister that ends the array is the terminator that Lua's
			// function-registration arrays expect. __close and free share closeFunc, so a script
			// can release the object explicitly or through a to-be-closed variable, while __gc
			// covers collection.
			metaObj = api.AddGenType(typeof(global::Monster.Physics.Bodies.BodyCollision), metaName, methods, 0);
			// Scripts reach the metatable under shortName, while metaName is the name handed to
			// AddGenType.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes the FluidSubmergence value type. Unlike the two class bindings, its callbacks
		/// never use CheckObj: they cast the buffer pointer from CheckVal and act on it in place,
		/// so Clear and the setters change the struct held by Lua itself, not a copy. This
		/// registration has no isType and no create entry, and AddGenType receives 8 rather than 0
		/// as its last argument.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Physics_Bodies_FluidSubmergence(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi api = this.api;
			LuaFunction gcFunc = this.gcFunc;
			KeraLua.Lua lua = this.lua;
			LuaFunction closeFunc = this.closeFunc;
			Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
			LuaRegister[] methods =
			{
				new LuaRegister
				{
					name = "reserve",
					function = (CreateReserve(selfMeta))
				},
				new LuaRegister
				{
					name = "Clear",
					function = ((nint state) =>
					{
						try
						{
							// Calling through the pointer changes the struct stored in the Lua
							// buffer. Copying *_this into a local first would clear only the copy.
							var _this = (global::Monster.Physics.Bodies.FluidSubmergence*) api.CheckVal(lua, 1);
							(*_this).Clear();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_depth",
					function = ((nint state) =>
					{
						try
						{
							// The Lua number is a double narrowed to float, so depth keeps only
							// float precision.
							var _this = (global::Monster.Physics.Bodies.FluidSubmergence*) api.CheckVal(lua, 1);
							(*_this).depth = (float) lua.CheckNumber(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_depth",
					function = ((nint state) =>
					{
						try
						{
							var _this = (global::Monster.Physics.Bodies.FluidSubmergence*) api.CheckVal(lua, 1);
							// The stored float widens back to a double for Lua, so scripts read
							// exactly the value that was kept.
							lua.PushNumber((*_this).depth);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_fluidType",
					function = ((nint state) =>
					{
						try
						{
							// The Lua integer is narrowed to byte before it becomes a FluidType.
							// In an unchecked context only the low 8 bits survive, so 257 stores
							// the same value as 1.
							var _this = (global::Monster.Physics.Bodies.FluidSubmergence*) api.CheckVal(lua, 1);
							(*_this).fluidType = (global::Monster.Physics.Bodies.FluidType) (byte) lua.CheckInteger(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_fluidType",
					function = ((nint state) =>
					{
						try
						{
							var _this = (global::Monster.Physics.Bodies.FluidSubmergence*) api.CheckVal(lua, 1);
							// Read back through byte, so scripts see the same small integer that
							// the setter stored.
							lua.PushInteger((byte) (*_this).fluidType);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "__close",
					function = (closeFunc)
				},
				new LuaRegister
				{
					name = "__gc",
					function = (gcFunc)
				},
				new LuaRegister
				{
					name = "free",
					function = (closeFunc)
				},
				new LuaRegister()
			};
			// The result passes through fieldsMeta into metaObj, which is the variable the reserve
			// closure reads.
			var fieldsMeta = api.AddGenType(typeof(global::Monster.Physics.Bodies.FluidSubmergence), metaName, methods, 8);
			metaObj = fieldsMeta;
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes PlatformerBody: lifecycle and update calls, movement, wall collision, debug
		/// drawing, point tests, its two-argument constructor, and its size, margin, state flags
		/// and collision masks. Every callback fetches the body with CheckObj at index 1. Boolean
		/// and numeric results are pushed and counted as 1, while Vector2, Vector4 and object
		/// results go into a destination at index 2.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Physics_Bodies_PlatformerBody(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi api = this.api;
			LuaFunction gcFunc = this.gcFunc;
			KeraLua.Lua lua = this.lua;
			LuaFunction closeFunc = this.closeFunc;
			Func<LuaApi.LuaMeta> selfMeta = () => metaObj;
			LuaRegister[] methods =
			{
				new LuaRegister
				{
					name = "reserve",
					function = (CreateReserve(selfMeta))
				},
				new LuaRegister
				{
					name = "isType",
					function = (CreateIsType<global::Monster.Physics.Bodies.PlatformerBody>())
				},
				new LuaRegister
				{
					name = "AddForce",
					function = ((nint state) =>
					{
						try
						{
							// The force vector is copied from the buffer at index 2 before
							// AddForce runs.
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							var arg1 = *(Vector2*) api.CheckVal(lua, 2);
							_this.AddForce(arg1);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "Reset",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.Reset();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "UpdateAABB",
					function = ((nint state) =>
					{
						// UpdateAABB, ThreadUpdateAABB, Prepare, PrepareForThreading,
						// SynchronizeWithMainThread and Update are forwarded with no arguments and
						// no result. The binding itself imposes no order between them, so any
						// sequence they need must come from the script.
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.UpdateAABB();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "ThreadUpdateAABB",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.ThreadUpdateAABB();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "Prepare",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.Prepare();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "PrepareForThreading",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.PrepareForThreading();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "SynchronizeWithMainThread",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.SynchronizeWithMainThread();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "Update",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.Update();
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "TeleportTo",
					function = ((nint state) =>
					{
						try
						{
							// TeleportTo and MoveTo each take one target vector copied from index
							// 2. The binding passes it through unchanged and leaves any difference
							// between the two calls to PlatformerBody.
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							var arg1 = *(Vector2*) api.CheckVal(lua, 2);
							_this.TeleportTo(arg1);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "MoveTo",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							var arg1 = *(Vector2*) api.CheckVal(lua, 2);
							_this.MoveTo(arg1);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "ComputeWallCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// The first list holds StaticWallCollider objects and the next two
							// hold WallCollision entries. All three are checked before
							// ComputeWallCollision runs, and only its boolean result is pushed
							// back.
							var arg1 = api.CheckObj<List<global::Monster.Physics.StaticWallCollider>>(lua, 2);
							var arg2 = api.CheckObj<List<global::Monster.Physics.Bodies.WallCollision>>(lua, 3);
							var arg3 = api.CheckObj<List<global::Monster.Physics.Bodies.WallCollision>>(lua, 4);
							var value = _this.ComputeWallCollision(arg1, arg2, arg3);
							lua.PushBoolean(value);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "DrawDebug",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// The float comes before the PixelBatch, so a script calls
							// body:DrawDebug(number, batch), with the batch ending up at index 3.
							var arg1 = (float) lua.CheckNumber(2);
							var arg2 = api.CheckObj<PixelBatch>(lua, 3);
							_this.DrawDebug(arg1, arg2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "ContainsPoint",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							var arg1 = *(Vector2*) api.CheckVal(lua, 2);
							// Tests the Vector2 copied from index 2 and pushes the answer as a Lua
							// boolean.
							var value = _this.ContainsPoint(arg1);
							lua.PushBoolean(value);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "create",
					function = ((nint state) =>
					{
						try
						{
							int n;
							// The metatable at index 1 supplies slot n. The body is built from the
							// PhysicsSystem at index 2 and the PhysicalPoint at index 3 and stored
							// into that slot rather than pushed.
							var meta = api.CheckMeta(lua, 1, out n);
							var arg1 = api.CheckObj<global::Monster.Physics.PhysicsSystem>(lua, 2);
							var arg2 = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 3);
							meta.SetObj(n, new global::Monster.Physics.Bodies.PlatformerBody(arg1, arg2));
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_Width",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// Width and Height are stored as floats narrowed from Lua doubles, the
							// same as depth.
							_this.Width = (float) lua.CheckNumber(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_Width",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushNumber(_this.Width);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_Height",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.Height = (float) lua.CheckNumber(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_Height",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushNumber(_this.Height);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_Margin",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							var arg0 = api.CheckVal(lua, 2);
							// Margin travels as a whole Vector4: the setter copies all four
							// components from the buffer at index 2, and the getter writes all
							// four back through the same kind of pointer.
							_this.Margin = *(Vector4*) arg0;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_Margin",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							*(Vector4*) api.CheckVal(lua, 2) = _this.Margin;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_IsGrounded",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// IsGrounded goes out through PushInteger, unlike the neighbouring
							// flags that use PushBoolean, so Lua receives a number. Every Lua
							// number, 0 included, is truthy, so scripts need to compare this value
							// rather than test it directly.
							lua.PushInteger(_this.IsGrounded);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_IsRoof",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushBoolean(_this.IsRoof);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_IsWallOnLeft",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushBoolean(_this.IsWallOnLeft);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_IsWallOnRight",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushBoolean(_this.IsWallOnRight);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_IsCrushed",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushBoolean(_this.IsCrushed);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_FloorVelocity",
					function = ((nint state) =>
					{
						try
						{
							// FloorVelocity is read-only here and is copied into the Vector2
							// buffer at index 2.
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							*(Vector2*) api.CheckVal(lua, 2) = _this.FloorVelocity;
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_Point",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// Point is handed out through SetObj at index 2, and no setter is
							// registered for it.
							api.SetObj(lua, 2, _this.Point);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "set_floorCollisionDecay",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							_this.floorCollisionDecay = (float) lua.CheckNumber(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_floorCollisionDecay",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushNumber(_this.floorCollisionDecay);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_platformCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// Collision masks travel as 64-bit Lua integers. The long is
							// reinterpreted as ulong for the enum, so every bit is kept: a mask
							// with only bit 63 set is written from Lua as -9223372036854775808.
							_this.platformCollision = (global::Monster.Physics.Bodies.CollisionMask) (ulong) lua.CheckInteger(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_platformCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// The reverse casts, ulong then long, keep the bit pattern, so the
							// value a script stored comes back identical, negative sign included.
							lua.PushInteger((long) (ulong) _this.platformCollision);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_ghostCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// ghostCollision uses the same 64-bit reinterpretation as
							// platformCollision.
							_this.ghostCollision = (global::Monster.Physics.Bodies.CollisionMask) (ulong) lua.CheckInteger(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_ghostCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushInteger((long) (ulong) _this.ghostCollision);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_allowPlatformerDynamicCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// allowPlatformerDynamicCollision uses the same 64-bit
							// reinterpretation in both directions.
							_this.allowPlatformerDynamicCollision = (global::Monster.Physics.Bodies.CollisionMask) (ulong) lua.CheckInteger(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_allowPlatformerDynamicCollision",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushInteger((long) (ulong) _this.allowPlatformerDynamicCollision);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_dontDetectWallsMask",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// dontDetectWallsMask uses the same 64-bit reinterpretation as the
							// other masks.
							_this.dontDetectWallsMask = (global::Monster.Physics.Bodies.CollisionMask) (ulong) lua.CheckInteger(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_dontDetectWallsMask",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushInteger((long) (ulong) _this.dontDetectWallsMask);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_canExtendGroundedDetector",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// ToBoolean accepts any Lua value without raising a type error: nil
							// and false become false, and every other value, including 0 and an
							// empty string, becomes true.
							_this.canExtendGroundedDetector = lua.ToBoolean(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_canExtendGroundedDetector",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushBoolean(_this.canExtendGroundedDetector);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "set_colliderRadius",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							// colliderRadius follows the same double-to-float narrowing as Width.
							_this.colliderRadius = (float) lua.CheckNumber(2);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 0;
					})
				},
				new LuaRegister
				{
					name = "get_colliderRadius",
					function = ((nint state) =>
					{
						try
						{
							var _this = api.CheckObj<global::Monster.Physics.Bodies.PlatformerBody>(lua, 1);
							lua.PushNumber(_this.colliderRadius);
						}
						catch (Exception error)
						{
							HandleError(error);
						}
						return 1;
					})
				},
				new LuaRegister
				{
					name = "__close",
					function = (closeFunc)
				},
				new LuaRegister
				{
					name = "__gc",
					function = (gcFunc)
				},
				new LuaRegister
				{
					name = "free",
					function = (closeFunc)
				},
				new LuaRegister()
			};
			// Passes 0 as the last argument, as BodyCollision does. The metatable assigned here is
			// the one that selfMeta hands to reserve.
			metaObj = api.AddGenType(typeof(global::Monster.Physics.Bodies.PlatformerBody), metaName, methods, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
#endregion
	}
}
