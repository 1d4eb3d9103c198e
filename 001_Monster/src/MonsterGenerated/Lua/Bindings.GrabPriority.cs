using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds the Lua registration for GrabPriority: an array of named callbacks, one per enum
		/// member plus lifetime hooks, is passed to api.AddGenType and the resulting meta is
		/// published under shortName. Each get_ entry pushes that member's integer value, so a
		/// script reads the same number the C# enum holds. The values run 0 through 9 in
		/// declaration order, then jump to 256 for EXCLUSIVE.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_GrabPriority(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// This is declared before the array but assigned only after AddGenType returns, so
			// anything in the array that needs the meta has to read it later rather than capture
			// its current null value.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The entries are keyed by name, so their order here does not affect lookup. The empty
			// LuaRegister at the end terminates the list, following Lua's convention that a
			// register array ends with a null name and function.
			var metafiersLua = new LuaRegister[]
			{
				new LuaRegister
				{
					// CreateReserve receives a lambda rather than metaObj itself because metaObj
					// is still null at this point. The lambda reads the captured local when it is
					// invoked, and by then the local holds the meta returned below.
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister
				{
					name = "get_VERY_DANGEROUS",
					function = new LuaFunction(state =>
					{
						// Every getter in this file follows the same pattern: it pushes one
						// integer inside a try block, and any exception is routed to HandleError
						// instead of propagating out of the callback into the native Lua call.
						try
						{
							lua.PushInteger(0);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						// The return value tells Lua how many values at the top of the stack are
						// results. Here it is one, the pushed integer.
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DANGEROUS",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(1);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_USEFUL_PLUS",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(2);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_OBSTACLE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(3);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_USEFUL",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(4);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_BACKGROUND",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(5);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_BACKGROUND_STATIC",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(6);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_CANT_GRAB",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(7);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_CANT_GRAB_SHIELDED",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(8);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_CANT_GRAB_HURT",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(9);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_EXCLUSIVE",
					function = new LuaFunction(state =>
					{
						try
						{
							// 256 is bit 8, which lies above every priority from 0 to 9, since 9
							// is binary 1001. EXCLUSIVE can therefore be OR'ed with any of those
							// priorities without the bits overlapping. For example, 256 | 3 gives
							// 259, and 259 & 255 recovers 3.
							lua.PushInteger(256);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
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

			// Pairs the callback array with typeof(GrabPriority) and metaName. The result is
			// stored in metaObj, which makes the reserve closure above able to return it. The
			// final argument is 4 here, while the other generated types below pass 8, 1 and 0.
			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.GrabPriority), metaName, metafiersLua, 4);
			// This call must come after the assignment on the previous line; placed earlier, it
			// would run on a null metaObj.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the same registration layout for CollisionMask. Apart from NONE, which is 0, the
		/// members are single bits from 1 (1&lt;&lt;0) through 67108864 (1&lt;&lt;26), with no
		/// gaps. Near the end come combined masks, each of which is a sum of those bits, plus ALL.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_CollisionMask(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// Assigned after AddGenType for the same reason as in GrabPriority: the reserve
			// closure reads it lazily.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var metafiersLua = new LuaRegister[]
			{
				new LuaRegister
				{
					// The closure captures this method's own metaObj local. Each generated type
					// therefore reserves against its own meta, not against GrabPriority's.
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister
				{
					name = "get_NONE",
					function = new LuaFunction(state =>
					{
						try
						{
							// NONE sets no bits, so AND-ing any mask with it yields 0.
							lua.PushInteger(0);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LEVEL_BLOCK",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(1);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LIGHT_BIOMASS",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(2);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_CHARACTER",
					function = new LuaFunction(state =>
					{
						try
						{
							// Each single-bit member doubles the previous one: LEVEL_BLOCK 1,
							// LIGHT_BIOMASS 2, CHARACTER 4, RAGDOLL 8, and so on. Any set of them
							// can be added or OR'ed together without carries.
							lua.PushInteger(4);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_RAGDOLL",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(8);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LEVEL_PLATFORM",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(16);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DESTRUCTIBLE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(32);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_STATIC_OBSTACLE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(64);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DYNAMIC_OBSTACLE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(128);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_INTERACTIVE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(256);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_TRANSPARENT_IF_SLOW",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(512);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_AI_INTERACTIVE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(1024);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_WATER",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(2048);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_WATER_BLOCK",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(4096);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DESTRUCTIBLE_BG",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(8192);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_PUZZLE_ITEMS",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(16384);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DARK_BIOMASS",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(32768);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_VERLET_OPAQUE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(65536);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LIGHT_OPAQUE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(131072);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_VEHICLE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(262144);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_PIPE_BLOCK",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(524288);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_COCOON",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(1048576);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SIMPLE_PLANT",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(2097152);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_HUMAN_CRIMINAL",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(4194304);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_AI_OBSCURER",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(8388608);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_MELEE_RECEIVER",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(16777216);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SHIELD",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(33554432);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_DAMAGING_BLADE",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(67108864);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_BIOMASS",
					function = new LuaFunction(state =>
					{
						try
						{
							// BIOMASS is 1081346, which equals COCOON 1048576 plus DARK_BIOMASS
							// 32768 plus LIGHT_BIOMASS 2. A mask that has any of those three bits
							// set intersects this value.
							lua.PushInteger(1081346);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LEVEL_SOLID",
					function = new LuaFunction(state =>
					{
						try
						{
							// LEVEL_SOLID is 528385, which equals PIPE_BLOCK 524288 plus
							// WATER_BLOCK 4096 plus LEVEL_BLOCK 1.
							lua.PushInteger(528385);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LEVEL_SHADOW",
					function = new LuaFunction(state =>
					{
						try
						{
							// LEVEL_SHADOW is 4097, which equals WATER_BLOCK 4096 plus LEVEL_BLOCK
							// 1. That is LEVEL_SOLID with the PIPE_BLOCK bit removed: 528385 -
							// 524288 = 4097.
							lua.PushInteger(4097);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_LEVEL_ALL",
					function = new LuaFunction(state =>
					{
						try
						{
							// LEVEL_ALL is 528401, which equals LEVEL_SOLID 528385 plus
							// LEVEL_PLATFORM 16.
							lua.PushInteger(528401);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_ALL",
					function = new LuaFunction(state =>
					{
						try
						{
							// -1 has every bit set in two's complement. It therefore contains
							// every single-bit member above, and bits 27 and higher as well. It
							// reaches Lua as the integer -1, not as a large unsigned value.
							lua.PushInteger(-1);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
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

			// The final argument is 8 for this type.
			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.CollisionMask), metaName, metafiersLua, 8);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the BodyType registration, whose values pack into two four-bit fields. Each _A
		/// member occupies the low nibble (1 to 4), and each _B member is its _A counterpart
		/// shifted left by 4 (1→16, 2→32, 3→48, 4→64). An A value and a B value can be added
		/// without overlapping: WATER_BODY_A 3 + SEGMENT_BODY_B 64 = 67, and then 67 &amp; 15 gives
		/// 3 while 67 &gt;&gt; 4 gives 4.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_BodyType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var metafiersLua = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister
				{
					name = "get_NONE",
					function = new LuaFunction(state =>
					{
						try
						{
							// NONE is 0 in both nibbles.
							lua.PushInteger(0);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_PLATFORMER_BODY_A",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(1);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SINGLE_POINT_BODY_A",
					function = new LuaFunction(state =>
					{
						try
						{
							// The _A values are plain counts 1 to 4, not bit flags.
							// SINGLE_POINT_BODY_A (2) and WATER_BODY_A (3) share bit 1, so they
							// must be compared by equality after masking with 15, not tested with
							// &.
							lua.PushInteger(2);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_WATER_BODY_A",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(3);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SEGMENT_BODY_A",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(4);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_PLATFORMER_BODY_B",
					function = new LuaFunction(state =>
					{
						try
						{
							// 16 is 1<<4, the lowest value the upper nibble can hold.
							lua.PushInteger(16);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SINGLE_POINT_BODY_B",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(32);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_WATER_BODY_B",
					function = new LuaFunction(state =>
					{
						try
						{
							// 48 is 3<<4. Like the _A values, the _B values are not single bits: a
							// test with & 16 or & 32 would also match WATER_BODY_B.
							lua.PushInteger(48);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
				},
				new LuaRegister
				{
					name = "get_SEGMENT_BODY_B",
					function = new LuaFunction(state =>
					{
						try
						{
							lua.PushInteger(64);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						return 1;
					})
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

			// The final argument is 1 for this type.
			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.BodyType), metaName, metafiersLua, 1);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Exposes a callable object instead of constants. The table has an isType check and an
		/// Invoke entry that converts the Lua arguments into typed C# objects and then calls the
		/// object's own Invoke. It has no get_ entries.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_WallCollisionEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var metafiersLua = new LuaRegister[]
			{
				new LuaRegister
				{
					// This reserve entry follows the same deferred-meta pattern as the enum
					// bindings above.
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Physics.Bodies.WallCollisionEvent>()
				},
				new LuaRegister
				{
					name = "Invoke",
					function = new LuaFunction(state =>
					{
						try
						{
							// Stack slot 1 holds the receiver, so a script calls this with colon
							// syntax, as in ev:Invoke(body, hit), or passes the object as the
							// first argument. Slots 2 and 3 follow the C# parameter order, Body
							// then WallCollision.
							var self = api.CheckObj<Monster.Physics.Bodies.WallCollisionEvent>(lua, 1);
							var arg0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
							var arg1 = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
							// All three CheckObj calls run before this line. If any of them
							// throws, the exception goes to HandleError and Invoke is never
							// reached.
							self.Invoke(arg0, arg1);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						// Returns zero results, so the Lua call yields nothing; nothing from
						// self.Invoke is pushed.
						return 0;
					})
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

			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.WallCollisionEvent), metaName, metafiersLua, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Has the same shape as the WallCollisionEvent binding, but Invoke takes a single
		/// argument, a BodyCollision read from stack slot 2.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_CollisionEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var metafiersLua = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Physics.Bodies.CollisionEvent>()
				},
				new LuaRegister
				{
					name = "Invoke",
					function = new LuaFunction(state =>
					{
						try
						{
							// Slot 1 is again the receiver. The argument numbering starts at 2,
							// which is why arg0 is read from index 2.
							var self = api.CheckObj<Monster.Physics.Bodies.CollisionEvent>(lua, 1);
							var arg0 = api.CheckObj<Monster.Physics.Bodies.BodyCollision>(lua, 2);
							self.Invoke(arg0);
						}
						catch( Exception e )
						{
							HandleError(e);
						}
						
						// As with WallCollisionEvent, the Lua call receives no return values.
						return 0;
					})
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

			// The final argument is 0 here, the same as for WallCollisionEvent.
			metaObj = api.AddGenType(typeof(Monster.Physics.Bodies.CollisionEvent), metaName, metafiersLua, 0);
			// This call runs only after metaObj has been assigned, which keeps it in the same
			// order as every other method in this file.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
