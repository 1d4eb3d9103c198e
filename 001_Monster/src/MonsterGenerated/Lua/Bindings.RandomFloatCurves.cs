/*
 * Registers eleven particle-curve classes with the Lua runtime. Each Generate_ method builds an
 * array of named native functions, passes it to api.AddGenType for one CLR type, and then calls
 * SetGlobal with the short name on the LuaMeta it gets back. Every native function reads its
 * arguments by stack position from the shared lua field, converts them with api.CheckObj,
 * lua.CheckInteger, lua.CheckNumber or api.CheckVal, calls the curve object, and returns 0; any
 * exception is passed to HandleError. The five *Curves classes expose SetupBuffers and
 * ComputeForAll, while the six single-curve classes expose ComputeForAll and a create constructor.
 * All eleven share reserve, isType and the same close, free and gc handlers.
 */
using System;
using Monster.Engine;
using Monster.Particles.Curves;
using KeraLua;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Builds the metatable for RandomFloatCurves. It has reserve, isType, SetupBuffers and
		/// ComputeForAll, plus lifetime handlers. Its ComputeForAll takes three float arrays in the
		/// order remainingLife, computedCurveLerps, markAsChanged, with no separate values array.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomFloatCurves(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts as null and is captured by the reserve lambda below. A C# closure captures
			// the variable, not its value, so the lambda sees the metatable only after the
			// assignment from AddGenType further down.
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					// CreateReserve is given a lambda rather than metaObj itself, because metaObj
					// is still null while this array is built; the lambda reads it later, when it
					// is called.
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomFloatCurves>()
				},
				// function SetupBuffers(self, bufferSize: int)
				new LuaRegister()
				{
					name = "SetupBuffers",
					function = (nint state) =>
					{
						// The try covers both argument checks and the call. A failure in CheckObj,
						// CheckInteger or SetupBuffers goes to HandleError instead of leaving the
						// lambda.
						try
						{
							// Stack index 1 is the receiver. In Lua, obj:SetupBuffers(n) passes
							// obj as the first argument, so a call written with a dot and no
							// object fails this check.
							var self = api.CheckObj<Monster.Particles.Curves.RandomFloatCurves>(lua, 1);

							// CheckInteger yields a 64-bit integer that is narrowed to int. In an
							// unchecked context the high bits are dropped, so 4294967301 (2^32 +
							// 5) arrives as 5.
							var bufferSize = (int)lua.CheckInteger(2);
							self.SetupBuffers(bufferSize);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// Returning 0 tells Lua that no results were pushed, so the script gets
						// nothing back from SetupBuffers. The same holds on the error path, once
						// HandleError has returned.
						return 0;
					},
				},
				// function ComputeForAll(self, system: CPUParticleSystem, remainingLife: {float}, computedCurveLerps: {float}, markAsChanged: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							// The receiver must again sit at index 1. The remaining five arguments
							// follow at fixed positions 2 to 6, matching the signature comment
							// above.
							var self = api.CheckObj<Monster.Particles.Curves.RandomFloatCurves>(lua, 1);

							// The particle system comes second and is checked as a
							// CPUParticleSystem wrapper before any array is read.
							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							// Positions 3, 4 and 5 hold remainingLife, computedCurveLerps and
							// markAsChanged in that order. Swapping two of them still passes the
							// float[] checks, so the order is not checked here.
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 3);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 4);
							var markAsChanged = (float[])api.CheckObj<float[]>(lua, 5);
							// The start index is narrowed from 64 bits to int in the same way as
							// bufferSize.
							var start = (int)lua.CheckInteger(6);
							// Runs only after all six arguments have been checked, so a bad
							// argument at any position stops the call before ComputeForAll runs.
							self.ComputeForAll(system, remainingLife, computedCurveLerps, markAsChanged, start);
						}
						catch (Exception e)
						{
							// Errors from the curve code itself are handled here as well as
							// argument errors, since they share one try block.
							HandleError(e);
						}
						return 0;
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			// This assignment fills the variable captured by the reserve lambda. Any reserve call
			// made before this line would therefore see null.
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomFloatCurves), metaName, regs, 0);
			// Called only after AddGenType has returned the metatable, since SetGlobal is a method
			// on that returned object.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpColorCurves. Its ComputeForAll takes a Color array of
		/// values at position 3, before the two float arrays. The float-based curve classes have no
		/// values array and put markAsChanged last instead.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpColorCurves(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpColorCurves>()
				},
				// function SetupBuffers(self, bufferSize: int)
				new LuaRegister()
				{
					name = "SetupBuffers",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpColorCurves>(lua, 1);

							var bufferSize = (int)lua.CheckInteger(2);
							// SetupBuffers is called with the narrowed int as given; no range
							// check on bufferSize happens in this binding.
							self.SetupBuffers(bufferSize);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Color}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpColorCurves>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							// The values array comes before remainingLife here, whereas in the
							// float variants position 3 is remainingLife. Scripts must follow the
							// layout of the class they call.
							var values = (Microsoft.Xna.Framework.Color[])api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							// Position 6 is start for this layout as well, so only positions 3 to
							// 5 differ between the two ComputeForAll shapes.
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpColorCurves), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpVector2Curves. It uses the same layout as LerpColorCurves,
		/// with a Vector2 array in place of the Color array.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpVector2Curves(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpVector2Curves>()
				},
				// function SetupBuffers(self, bufferSize: int)
				new LuaRegister()
				{
					name = "SetupBuffers",
					function = (nint state) =>
					{
						try
						{
							var self = (Monster.Particles.Curves.LerpVector2Curves)api.CheckObj<Monster.Particles.Curves.LerpVector2Curves>(lua, 1);

							var bufferSize = (int)lua.CheckInteger(2);
							self.SetupBuffers(bufferSize);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Vector2}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = (Monster.Particles.Curves.LerpVector2Curves)api.CheckObj<Monster.Particles.Curves.LerpVector2Curves>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							// A Color array at this position fails the check, because CheckObj is
							// typed to Vector2[].
							var values = (Microsoft.Xna.Framework.Vector2[])api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpVector2Curves), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpIntCurves. It uses the values-first ComputeForAll layout,
		/// with an int array of values.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpIntCurves(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpIntCurves>()
				},
				// function SetupBuffers(self, bufferSize: int)
				new LuaRegister()
				{
					name = "SetupBuffers",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpIntCurves>(lua, 1);

							var bufferSize = (int)lua.CheckInteger(2);
							self.SetupBuffers(bufferSize);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {int}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpIntCurves>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							// The values array is typed int[], so float[] arrays created for other
							// curves are not accepted here.
							var values = (int[])api.CheckObj<int[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpIntCurves), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpFloatCurves. It has the same SetupBuffers and float-array
		/// ComputeForAll layout as RandomFloatCurves.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpFloatCurves(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpFloatCurves>()
				},
				// function SetupBuffers(self, bufferSize: int)
				new LuaRegister()
				{
					name = "SetupBuffers",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpFloatCurves>(lua, 1);

							var bufferSize = (int)lua.CheckInteger(2);
							self.SetupBuffers(bufferSize);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function ComputeForAll(self, system: CPUParticleSystem, remainingLife: {float}, computedCurveLerps: {float}, markAsChanged: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpFloatCurves>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 3);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 4);
							// markAsChanged is the last array in the float layout and is read from
							// position 5.
							var markAsChanged = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, remainingLife, computedCurveLerps, markAsChanged, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpFloatCurves), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for the single LerpColor curve. It offers create instead of
		/// SetupBuffers, so scripts construct it from two colors rather than sizing buffers.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpColor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpColor>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Color}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpColor>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var values = (Microsoft.Xna.Framework.Color[])api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, sta: Microsoft.Xna.Framework.Color, end: Microsoft.Xna.Framework.Color)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						// The unsafe block is needed because CheckVal returns a pointer that is
						// dereferenced to read the Color arguments.
						unsafe
						{
							try
							{
								// Position 1 holds the metatable, not an instance, so create is
								// called on the type, for example LerpColor:create(a, b). The key
								// it yields is used later by SetObj.
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								// Dereferencing copies the Color struct into a local. The new
								// LerpColor holds its own value, so later changes to the Lua-side
								// value do not reach it.
								var sta = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);
								var end = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
								// The new object is stored through SetObj under the key from
								// CheckMeta. The handler still returns 0 to Lua, like the other
								// handlers.
								metaPtr.SetObj(key, new Monster.Particles.Curves.LerpColor(sta, end));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpColor), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpVector2. It mirrors LerpColor, with start and end points
		/// read as Vector2 values through pointers.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpVector2>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Vector2}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = (Monster.Particles.Curves.LerpVector2)api.CheckObj<Monster.Particles.Curves.LerpVector2>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var values = (Microsoft.Xna.Framework.Vector2[])api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, sta: Microsoft.Xna.Framework.Vector2, end: Microsoft.Xna.Framework.Vector2)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						unsafe
						{
							try
							{
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								// The Vector2 is copied out of the pointer returned by CheckVal,
								// so the curve keeps its own start value.
								var sta = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								var end = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								metaPtr.SetObj(key, new Monster.Particles.Curves.LerpVector2(sta, end));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpVector2), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for LerpFloat. Its create reads plain Lua numbers, so it needs no
		/// unsafe block.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_LerpFloat(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.LerpFloat>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, remainingLife: {float}, computedCurveLerps: {float}, markAsChanged: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.LerpFloat>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 3);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 4);
							var markAsChanged = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, remainingLife, computedCurveLerps, markAsChanged, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, sta: float, end: float)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						{
							try
							{
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								// CheckNumber yields a double that is narrowed to float. For
								// example, 0.1 is stored as the nearest float, about 0.100000001,
								// not exactly 0.1.
								var sta = (float)lua.CheckNumber(2);
								var end = (float)lua.CheckNumber(3);
								// The extra float casts have no effect, because sta and end are
								// already floats.
								metaPtr.SetObj(key, new Monster.Particles.Curves.LerpFloat((float)sta, (float)end));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.LerpFloat), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for RandomColor. Its create takes two Color bounds, and its
		/// ComputeForAll uses the values-first layout.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomColor(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomColor>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Color}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.RandomColor>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var values = (Microsoft.Xna.Framework.Color[])api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, minsBounds: Microsoft.Xna.Framework.Color, maxsBounds: Microsoft.Xna.Framework.Color)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						unsafe
						{
							try
							{
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								var minsBounds = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);
								// Both bounds are passed on in the order given, and this binding
								// does not check that the first bound is below the second.
								var maxsBounds = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
								metaPtr.SetObj(key, new Monster.Particles.Curves.RandomColor(minsBounds, maxsBounds));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomColor), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for RandomVector2. It takes two Vector2 bounds in create and uses
		/// the values-first ComputeForAll layout.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomVector2(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomVector2>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, values: {Microsoft.Xna.Framework.Vector2}, remainingLife: {float}, computedCurveLerps: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = (Monster.Particles.Curves.RandomVector2)api.CheckObj<Monster.Particles.Curves.RandomVector2>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var values = (Microsoft.Xna.Framework.Vector2[])api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 4);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, values, remainingLife, computedCurveLerps, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, minsBounds: Microsoft.Xna.Framework.Vector2, maxsBounds: Microsoft.Xna.Framework.Vector2)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						unsafe
						{
							try
							{
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								var minsBounds = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								// Like minsBounds, the second bound is copied from its pointer
								// before the constructor runs.
								var maxsBounds = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								metaPtr.SetObj(key, new Monster.Particles.Curves.RandomVector2(minsBounds, maxsBounds));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomVector2), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the metatable for RandomFloat. Its create takes min and max as Lua numbers, and
		/// its ComputeForAll uses the float-array layout with markAsChanged last.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomFloat(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var regs = new[]
			{
				new LuaRegister()
				{
					name = "reserve", function = CreateReserve(() => { return metaObj; }),
				},
				new LuaRegister()
				{
					name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomFloat>()
				},
				// function ComputeForAll(self, system: CPUParticleSystem, remainingLife: {float}, computedCurveLerps: {float}, markAsChanged: {float}, start: int)
				new LuaRegister()
				{
					name = "ComputeForAll",
					function = (nint state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Particles.Curves.RandomFloat>(lua, 1);

							var system = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
							var remainingLife = (float[])api.CheckObj<float[]>(lua, 3);
							var computedCurveLerps = (float[])api.CheckObj<float[]>(lua, 4);
							var markAsChanged = (float[])api.CheckObj<float[]>(lua, 5);
							var start = (int)lua.CheckInteger(6);
							self.ComputeForAll(system, remainingLife, computedCurveLerps, markAsChanged, start);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					},
				},
				// function create(meta, min: float, max: float)
				new LuaRegister()
				{
					name = "create",
					function = (nint state) =>
					{
						{
							try
							{
								var metaPtr = api.CheckMeta(lua, 1, out int key);
								// A double beyond the float range becomes infinity when cast, so
								// 1e39 arrives as positive infinity.
								var min = (float)lua.CheckNumber(2);
								var max = (float)lua.CheckNumber(3);
								// min and max go to the constructor in argument order, with no
								// swap or validation in this binding.
								metaPtr.SetObj(key, new Monster.Particles.Curves.RandomFloat((float)min, (float)max));
							}
							catch (Exception e)
							{
								HandleError(e);
							}
							return 0;
						}
					},
				},
				new LuaRegister()
				{
					name = "__close", function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc", function = gcFunc
				},
				new LuaRegister()
				{
					name = "free", function = closeFunc
				},
				new LuaRegister(),
			};
			// As in the other methods, this fills the captured metaObj so reserve can return it
			// afterwards.
			metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomFloat), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
