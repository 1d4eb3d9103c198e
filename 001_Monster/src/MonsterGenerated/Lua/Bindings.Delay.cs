/*
 * Builds and registers Lua metatables for eight logic node types: Delay, Filter, Nor, Not, Or,
 * Pass, ProgressCue and Sequencer. Each Generate_ method fills a LuaRegister array with named
 * callbacks, passes it to api.AddGenType with the node's type and metaName, publishes the result
 * as a Lua global under shortName and returns it. Each callback written out here reads its node
 * from stack slot 1 with api.CheckObj, converts the remaining arguments, calls the matching node
 * member and sends any exception to HandleError. All the methods share the partial class's api,
 * lua, closeFunc and gcFunc members and the CreateReserve and CreateIsType helpers.
 */
using System;
using KeraLua;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Registers Delay, whose Lua methods are Initialize, ReceiveSignal, Update and create,
		/// plus the shared reserve, isType and cleanup entries.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Delay(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// Declared before the table so the reserve closure can capture it. The lambda reads
			// metaObj when reserve runs, not when the table is built, so it sees the meta assigned
			// after AddGenType returns; during construction the value is still null.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// Entries are name/function pairs, and the closing empty LuaRegister() marks the end
			// of the array, as the Lua C API expects for a luaL_Reg list. New entries must go
			// before that terminator.
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Delay>() },
				new LuaRegister{ name = "Initialize", function = (state) =>
				{
					// The try keeps a managed exception from a failed argument check or from the
					// node itself inside the callback and hands it to HandleError.
					try{
						// Slot 1 is the receiver, so Lua calls of the form obj:Initialize(sys, t)
						// line up with slots 1, 2 and 3.
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Delay>(lua, 1);
						var arg1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
						// CheckNumber yields a double and the cast narrows it to float, so a Lua
						// 0.1 arrives as the nearest float, about 0.100000001.
						System.Single arg2 = (float)lua.CheckNumber(3);
						var ret = self.Initialize(arg1, arg2);
						// The result is not pushed as a Lua return value. It goes to api.SetObj at
						// index 4, the first slot after the three arguments, and the callback
						// reports 0 results.
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}
					// Returning 0 tells Lua that nothing was pushed by this callback.
					return 0;
				}},
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Delay>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Delay>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						// create takes its target from slot 1 through api.CheckMeta, which also
						// yields a reference. A new Delay built with the parameterless constructor
						// is stored against that reference, so any setup has to come from a later
						// Initialize call.
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Delay());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Registers the finished table against the CLR type and metaName. Only from this point
			// does metaObj become non-null for the reserve closure.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Delay), metaName, elements, 0);
			// Exposes the meta to scripts as a global named shortName, so a Lua script uses the
			// short name rather than metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Filter. Beyond the usual node calls it exposes SetState, ForceSendUpdate and
		/// property accessors named get_ and set_ after the C# property they reach.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Filter(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Filter>() },
				new LuaRegister{ name = "Initialize", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						System.Single arg1 = (float)lua.CheckNumber(2);
						// Both Initialize arguments are narrowed from Lua numbers to float before
						// the call, and the result is written to slot 4.
						System.Single arg2 = (float)lua.CheckNumber(3);
						var ret = self.Initialize(arg1, arg2);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "SetState", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						System.Single arg1 = (float)lua.CheckNumber(2);
						self.SetState(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "ForceSendUpdate", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						self.ForceSendUpdate();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Filter());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "get_Input", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						// Getters push one value and report 1 result, so a Lua call such as
						// f:get_Input() returns that number.
						lua.PushNumber(self.Input);
					}catch(Exception e){HandleError(e);}
					// Input has only a getter here, so scripts can read it but not assign it.
					return 1;
				}},
				new LuaRegister{ name = "set_Output", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						// The setter takes the new value from slot 2, after the receiver, narrowed
						// to float.
						System.Single arg1 = (float)lua.CheckNumber(2);
						self.Output = arg1;
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "get_Output", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						// The float property widens to a Lua double on the way out, so 0.1f reads
						// back in Lua as about 0.100000001, not 0.1.
						lua.PushNumber(self.Output);
					}catch(Exception e){HandleError(e);}
					return 1;
				}},
				new LuaRegister{ name = "get_IsInputOn", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Filter>(lua, 1);
						// IsInputOn reaches Lua as a boolean rather than a number.
						lua.PushBoolean(self.IsInputOn);
					}catch(Exception e){HandleError(e);}
					return 1;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Filter), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Nor, which exposes FeedValue alongside ReceiveSignal and Update. It has no
		/// Initialize binding, so a Nor made through create keeps its default-constructed state.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Nor(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Nor>() },
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Nor>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "FeedValue", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Nor>(lua, 1);
						// FeedValue takes a single number, narrowed to float, from slot 2.
						System.Single arg1 = (float)lua.CheckNumber(2);
						self.FeedValue(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Nor>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Nor());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Nor), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Not with only ReceiveSignal, Update and create beyond the shared entries.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Not(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Not>() },
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Not>(lua, 1);
						// The sending node must be a CircuitNode wrapper in slot 2; CheckObj is
						// the check on the argument's type.
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Not>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Not());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Not), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Or with the same small set of entries as Not.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Or(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Or>() },
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Or>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Or>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Or());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Or), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Pass. Its Initialize takes a single float, so the result goes one slot earlier
		/// than for the two-argument nodes.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Pass(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Pass>() },
				new LuaRegister{ name = "Initialize", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Pass>(lua, 1);
						System.Single arg1 = (float)lua.CheckNumber(2);
						var ret = self.Initialize(arg1);
						// With one argument in slot 2, the first free slot is 3, and that is where
						// the Initialize result is written.
						api.SetObj(lua, 3, ret);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "SetState", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Pass>(lua, 1);
						System.Single arg1 = (float)lua.CheckNumber(2);
						// SetState narrows its number argument to float before passing it to the
						// node.
						self.SetState(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Pass>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Pass>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Pass());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Pass), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers ProgressCue, which matches Delay in shape but takes a different system type in
		/// Initialize.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_ProgressCue(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.ProgressCue>() },
				new LuaRegister{ name = "Initialize", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.ProgressCue>(lua, 1);
						// The second argument is checked as Monster.Engine.GameSystem, while Delay
						// checks Monster.EngineSystem, so a value that passes one check need not
						// pass the other.
						var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						System.Single arg2 = (float)lua.CheckNumber(3);
						var ret = self.Initialize(arg1, arg2);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "SetState", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.ProgressCue>(lua, 1);
						System.Single arg1 = (float)lua.CheckNumber(2);
						self.SetState(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.ProgressCue>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.ProgressCue>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.ProgressCue());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.ProgressCue), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Sequencer, whose Initialize takes two integers followed by four numbers, the
		/// longest argument list in this file.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Sequencer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var elements = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Sequencer>() },
				new LuaRegister{ name = "Initialize", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sequencer>(lua, 1);
						// CheckInteger yields a 64-bit integer and the cast keeps the low 32 bits
						// in C#'s default unchecked context, so a Lua value of 4294967301 (2^32 +
						// 5) arrives as 5.
						var arg1 = (int)lua.CheckInteger(2);
						var arg2 = (int)lua.CheckInteger(3);
						// Slots 4 to 7 are each narrowed from double to float in order, matching
						// the Initialize parameter order.
						System.Single arg3 = (float)lua.CheckNumber(4);
						System.Single arg4 = (float)lua.CheckNumber(5);
						System.Single arg5 = (float)lua.CheckNumber(6);
						System.Single arg6 = (float)lua.CheckNumber(7);
						var ret = self.Initialize(arg1, arg2, arg3, arg4, arg5, arg6);
						// Six arguments occupy slots 2 to 7, so the result goes to slot 8, the
						// first slot after them.
						api.SetObj(lua, 8, ret);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "ReceiveSignal", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sequencer>(lua, 1);
						var arg1 = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
						self.ReceiveSignal(arg1);
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "Update", function = (state) =>
				{
					try{
						var self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sequencer>(lua, 1);
						self.Update();
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "create", function = (state) =>
				{
					try{
						int metaRef;
						var meta = api.CheckMeta(lua, 1, out metaRef);
						// As with the other nodes, create builds a Sequencer with no arguments and
						// stores it under the reference from slot 1.
						meta.SetObj(metaRef, new Monster.Gameplay.Logic.Nodes.Sequencer());
					}catch(Exception e){HandleError(e);}
					return 0;
				}},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Each node type gets its own meta, but all of them share closeFunc and gcFunc. free
			// and __close map to the same function, so an explicit free and the close of a
			// to-be-closed variable release a node the same way.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Sequencer), metaName, elements, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
