/*
 * Registers Lua metatables for the circuit logic types: Circuit, CircuitNode, and the Amp, And and
 * BeatLevel nodes. Each Generate_ method builds an array of named LuaFunction wrappers, passes it
 * with the C# type to api.AddGenType, and publishes the resulting meta as a Lua global under
 * shortName. Each wrapper for an instance member reads its receiver from stack slot 1 with
 * api.CheckObj, converts the remaining Lua arguments, calls the matching C# member, and sends any
 * exception to HandleError. Members that yield a result store it with api.SetObj at the slot after
 * their arguments and return 0, while property getters push their value and return 1. New
 * instances are bound to an id by the create entries and released through closeFunc or gcFunc.
 */
using System;
using System.Diagnostics;
using KeraLua;
using Monster;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Logic.Nodes.Compounds;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Microsoft.Xna.Framework;
using PlatformAPI;

namespace MonsterGenerated.Lua
{
   partial class Bindings
   {

      /// <summary>
      /// Builds and registers the meta for Circuit, whose entries are mostly factory calls: each
      /// takes the node's settings from Lua, lets the Circuit build the node, and writes that node
      /// into the caller's result slot.
      /// </summary>
      LuaMeta Generate_Monster_Gameplay_Logic_Circuit(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
      {
         // metaObj stays null until AddGenType returns, so any entry that needs its own meta must
         // reach it through thisFunc rather than through a copied value.
         LuaMeta metaObj = null;
         // The lambda captures the variable metaObj, not its current value, so once the assignment
         // near the end of this method runs, thisFunc returns the registered meta; a call made
         // before that point would still see null.
         Func<LuaMeta> thisFunc = () => { return metaObj; };

         // Entry names are the keys Lua code calls; C# overloads get distinct names with _0 or _1
         // suffixes because a name here maps to one function. The list ends with an empty
         // LuaRegister, the terminator that Lua's registration arrays expect.
         var metaSetup = new LuaRegister[]{
            new LuaRegister() {
               // CreateReserve receives the deferred getter instead of metaObj itself, because
               // metaObj is still null while this array is being built.
               name = "reserve",
               function = CreateReserve(thisFunc)
            },
            new LuaRegister() {
               name = "isType",
               function = CreateIsType<Circuit>()
            },
            new LuaRegister() {
               name = "InitializeForLoad",
               function = new LuaFunction((IntPtr state) => {
                  // The try/catch keeps any exception from argument checks or from the called
                  // method inside the callback and hands it to HandleError instead.
                  try {
                     // With Lua's colon call syntax, obj:InitializeForLoad(system) places obj in
                     // slot 1 and system in slot 2, which is the order read here.
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     GameSystem system = api.CheckObj<GameSystem>(lua, 2);
                     // Unlike Initialize below, this call yields nothing, so the wrapper writes no
                     // result slot.
                     self.InitializeForLoad(system);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  // Returning 0 tells Lua that nothing was pushed; results reach the caller only
                  // through slots written with api.SetObj.
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Initialize",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     GameSystem system = api.CheckObj<GameSystem>(lua, 2);
                     // temp takes whatever type Initialize returns; SetObj at slot 3, just past
                     // self and system, is where the caller receives it.
                     var temp = self.Initialize(system);
                     api.SetObj(lua, 3, temp);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "State",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // CheckNumber yields a double that is narrowed to float here, so precision
                     // drops: a Lua 0.1 arrives as about 0.100000001, and a value beyond float
                     // range becomes infinity.
                     float value = (float)lua.CheckNumber(2);
                     State _var_;
                     // The float overload of State is chosen here; State_0 below reaches the bool
                     // overload of the same method.
                     _var_ = self.State(value);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "State_0",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // ToBoolean applies Lua truthiness and raises no type error: nil and false
                     // give false, and every other value, including the number 0 and an empty
                     // string, gives true.
                     bool on = lua.ToBoolean(2);
                     State _var_;
                     _var_ = self.State(on);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Switch",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float value = (float)lua.CheckNumber(2);
                     Monster.Gameplay.Logic.Nodes.Switch _var_;
                     // Same float-versus-bool overload split as State and State_0, with Switch_0
                     // taking the bool form.
                     _var_ = self.Switch(value);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Switch_0",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     bool on = lua.ToBoolean(2);
                     Monster.Gameplay.Logic.Nodes.Switch _var_;
                     _var_ = self.Switch(on);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Filter",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float input = (float)lua.CheckNumber(2);
                     // Two numeric arguments occupy slots 2 and 3, so the result slot moves to 4.
                     float filterValue = (float)lua.CheckNumber(3);
                     Filter _var_;
                     // Argument order must match Filter(input, filterValue); both values are
                     // narrowed to float before the call.
                     _var_ = self.Filter(input, filterValue);
                     api.SetObj(lua, 4, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "ProgressCue",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float cue = (float)lua.CheckNumber(2);
                     ProgressCue _var_;
                     _var_ = self.ProgressCue(cue);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Amp",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float gain = (float)lua.CheckNumber(2);
                     Amp _var_;
                     _var_ = self.Amp(gain);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Xor",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Xor _var_;
                     // Xor, Or, Sum, Nor, And and Not take no arguments beyond self, so their
                     // result is written to slot 2.
                     _var_ = self.Xor();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Or",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Or _var_;
                     _var_ = self.Or();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Sum",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Sum _var_;
                     _var_ = self.Sum();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Nor",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Nor _var_;
                     _var_ = self.Nor();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "And",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     And _var_;
                     _var_ = self.And();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Not",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Not _var_;
                     _var_ = self.Not();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Threshold",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float limit = (float)lua.CheckNumber(2);
                     Threshold _var_;
                     _var_ = self.Threshold(limit);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "BeatLevel",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // CheckString raises a Lua error for a value that is neither a string nor a
                     // number; a number argument is accepted and converted to its string form.
                     string variable = lua.CheckString(2);
                     BeatLevel _var_;
                     _var_ = self.BeatLevel(variable);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Delay",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float time = (float)lua.CheckNumber(2);
                     Delay _var_;
                     _var_ = self.Delay(time);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Sweep",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // The argument must be an object already registered as a CameraSweep; any
                     // other value makes CheckObj fail and the error goes to HandleError.
                     CameraSweep sweep = api.CheckObj<CameraSweep>(lua, 2);
                     Sweep _var_;
                     _var_ = self.Sweep(sweep);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Sweep_0",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     Sweep _var_;
                     // Sweep_0 calls the parameterless overload, so the result sits directly after
                     // self at slot 2.
                     _var_ = self.Sweep();
                     api.SetObj(lua, 2, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Sweep_1",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // CheckInteger yields a 64-bit integer that is cut to int and then cast to
                     // the enum; the enum cast accepts any int, including bit combinations that
                     // name no defined flag.
                     CameraSweepFlag flags = (CameraSweepFlag)(int)lua.CheckInteger(2);
                     Sweep _var_;
                     _var_ = self.Sweep(flags);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "WaitForEvent",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // The event must be a registered CameraSweepEvent object, read through
                     // CheckObj like the receiver.
                     CameraSweepEvent cameraSweepEvent = api.CheckObj<CameraSweepEvent>(lua, 2);
                     WaitForEvent _var_;
                     _var_ = self.WaitForEvent(cameraSweepEvent);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Pass",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float input = (float)lua.CheckNumber(2);
                     Pass _var_;
                     _var_ = self.Pass(input);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Sequencer",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // The long from CheckInteger is cut to int in the default unchecked context,
                     // so out-of-range values wrap: 4294967297 becomes 1, and 2147483648 becomes
                     // -2147483648.
                     int any = (int)lua.CheckInteger(2);
                     int dir = (int)lua.CheckInteger(3);
                     float end = (float)lua.CheckNumber(4);
                     float easeIn = (float)lua.CheckNumber(5);
                     float easeOut = (float)lua.CheckNumber(6);
                     // Six arguments fill slots 2 through 7 in the order Sequencer expects;
                     // swapping any two numeric values still passes the checks and silently
                     // changes the node's setup.
                     float value = (float)lua.CheckNumber(7);
                     Sequencer _var_;
                     _var_ = self.Sequencer(any, dir, end, easeIn, easeOut, value);
                     // Result slot 8 is one past the six arguments and self.
                     api.SetObj(lua, 8, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "Smooth",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float input = (float)lua.CheckNumber(2);
                     float fov = (float)lua.CheckNumber(3);
                     float get = (float)lua.CheckNumber(4);
                     Smooth _var_;
                     // The three numbers in slots 2 to 4 are passed positionally as input, fov and
                     // get; the result goes to slot 5.
                     _var_ = self.Smooth(input, fov, get);
                     api.SetObj(lua, 5, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "SRLatch",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float unlatch = (float)lua.CheckNumber(2);
                     SRLatch _var_;
                     // A single float from slot 2 is the only setting; the built node is written
                     // to slot 3.
                     _var_ = self.SRLatch(unlatch);
                     api.SetObj(lua, 3, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: Circuit
               name = "WindowTest",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     float input = (float)lua.CheckNumber(2);
                     float range = (float)lua.CheckNumber(3);
                     WindowTest _var_;
                     // input and range come from slots 2 and 3, so the result slot is 4.
                     _var_ = self.WindowTest(input, range);
                     api.SetObj(lua, 4, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Update",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Circuit self = api.CheckObj<Circuit>(lua, 1);
                     // Update drives the Circuit directly; as with the other void calls, nothing
                     // is written back to the stack.
                     self.Update();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "create",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     int id;
                     // Slot 1 must hold a meta; CheckMeta returns it and supplies the id through
                     // the out parameter, under which the new instance is stored.
                     var meta = api.CheckMeta(lua, 1, out id);
                     // The constructed Circuit is bound to that id in the meta rather than pushed,
                     // so the wrapper returns 0 like the other calls.
                     meta.SetObj(id, new Circuit());
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister(){
               name = "__close",
               function = closeFunc
            },
            new LuaRegister(){
               name = "__gc",
               function = gcFunc
            },
            new LuaRegister(){
               name = "free",
               function = closeFunc
            },
            new LuaRegister()
         };

         // The trailing 0 is passed through to AddGenType unchanged; this assignment is what makes
         // thisFunc start returning the real meta.
         metaObj = api.AddGenType(typeof(Circuit), metaName, metaSetup, 0);
         // SetGlobal must follow AddGenType, since it is called on the meta that AddGenType
         // returns.
         metaObj.SetGlobal(shortName);
         return metaObj;
      }

      /// <summary>
      /// Builds the meta for CircuitNode: wiring between nodes, signal and state calls, and
      /// read-only getters for Value, IsOn and ValueRatio.
      /// </summary>
      LuaMeta Generate_Monster_Gameplay_Logic_CircuitNode(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
      {
         LuaMeta metaObj = null;
         Func<LuaMeta> thisFunc = () => { return metaObj; };

         var metaSetup = new LuaRegister[]{
            new LuaRegister() {
               name = "reserve",
               function = CreateReserve(thisFunc)
            },
            new LuaRegister() {
               name = "isType",
               function = CreateIsType<CircuitNode>()
            },
            new LuaRegister() {// type: CircuitNode
               name = "ConnectTo",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     // The target must be a registered CircuitNode; a node of any derived type
                     // passes, since CheckObj is asked for the base type.
                     CircuitNode node = api.CheckObj<CircuitNode>(lua, 2);
                     // The port number goes through the same long-to-int narrowing as other
                     // integer arguments.
                     int port = (int)lua.CheckInteger(3);
                     CircuitNode _var_;
                     // ConnectTo returns a CircuitNode, which is written to slot 4, after self,
                     // the target and the port.
                     _var_ = self.ConnectTo(node, port);
                     api.SetObj(lua, 4, _var_);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "ReceiveSignal",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     CircuitNode node = api.CheckObj<CircuitNode>(lua, 2);
                     // The sending node is passed in slot 2; ReceiveSignal returns nothing, so no
                     // result slot is used.
                     self.ReceiveSignal(node);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "SetState",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     float value = (float)lua.CheckNumber(2);
                     // SetState takes the float from slot 2; fractional Lua numbers keep only
                     // float precision.
                     self.SetState(value);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "SendUpdatedValue",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     // SendUpdatedValue takes no arguments and returns nothing, so the wrapper
                     // only resolves self and calls it.
                     self.SendUpdatedValue();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Update",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     self.Update();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "get_Value",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     // Getters differ from the factory calls: they push the value directly onto
                     // the stack and return 1, so Lua receives it as an ordinary return value. The
                     // float Value is widened to double for PushNumber.
                     lua.PushNumber((double)self.Value);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 1;
               })
            },
            new LuaRegister() {
               name = "get_IsOn",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     // IsOn is pushed as a Lua boolean, so Lua code can test it directly without
                     // comparing to a number.
                     lua.PushBoolean(self.IsOn);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 1;
               })
            },
            new LuaRegister() {
               name = "get_ValueRatio",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     CircuitNode self = api.CheckObj<CircuitNode>(lua, 1);
                     // ValueRatio is widened from float to double on the way to Lua, which adds no
                     // precision beyond the float.
                     lua.PushNumber((double)self.ValueRatio);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 1;
               })
            },
            new LuaRegister(){
               name = "__close",
               function = closeFunc
            },
            new LuaRegister(){
               name = "__gc",
               function = gcFunc
            },
            new LuaRegister(){
               name = "free",
               function = closeFunc
            },
            new LuaRegister()
         };

         metaObj = api.AddGenType(typeof(CircuitNode), metaName, metaSetup, 0);
         metaObj.SetGlobal(shortName);
         return metaObj;
      }

      /// <summary>
      /// Builds the meta for Amp with its own ReceiveSignal and Update entries and two
      /// constructors.
      /// </summary>
      LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Amp(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
      {
         LuaMeta metaObj = null;
         Func<LuaMeta> thisFunc = () => { return metaObj; };

         var metaSetup = new LuaRegister[]{
            new LuaRegister() {
               name = "reserve",
               function = CreateReserve(thisFunc)
            },
            new LuaRegister() {
               name = "isType",
               function = CreateIsType<Monster.Gameplay.Logic.Nodes.Amp>()
            },
            new LuaRegister() {// type: Amp
               name = "ReceiveSignal",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.Amp self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Amp>(lua, 1);
                     CircuitNode node = api.CheckObj<CircuitNode>(lua, 2);
                     // Any registered CircuitNode can be the sender; only the receiver has to be
                     // an Amp.
                     self.ReceiveSignal(node);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Update",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.Amp self = api.CheckObj<Monster.Gameplay.Logic.Nodes.Amp>(lua, 1);
                     self.Update();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "create",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     int id;
                     var meta = api.CheckMeta(lua, 1, out id);
                     // create calls the parameterless constructor; create_0 below calls the one
                     // that takes a default gain.
                     meta.SetObj(id, new Monster.Gameplay.Logic.Nodes.Amp());
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "create_0",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     int id;
                     var meta = api.CheckMeta(lua, 1, out id);
                     // The gain is read from slot 2, after the meta in slot 1, and narrowed to
                     // float before the constructor call.
                     float defaultGain = (float)lua.CheckNumber(2);
                     meta.SetObj(id, new Monster.Gameplay.Logic.Nodes.Amp(defaultGain));
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister(){
               name = "__close",
               function = closeFunc
            },
            new LuaRegister(){
               name = "__gc",
               function = gcFunc
            },
            new LuaRegister(){
               name = "free",
               function = closeFunc
            },
            new LuaRegister()
         };

         metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Amp), metaName, metaSetup, 0);
         metaObj.SetGlobal(shortName);
         return metaObj;
      }

      /// <summary>
      /// Builds the meta for And with ReceiveSignal, Update and a parameterless constructor, using
      /// the same wrapper pattern as Amp.
      /// </summary>
      LuaMeta Generate_Monster_Gameplay_Logic_Nodes_And(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
      {
         LuaMeta metaObj = null;
         Func<LuaMeta> thisFunc = () => { return metaObj; };

         var metaSetup = new LuaRegister[]{
            new LuaRegister() {
               name = "reserve",
               function = CreateReserve(thisFunc)
            },
            new LuaRegister() {
               name = "isType",
               function = CreateIsType<Monster.Gameplay.Logic.Nodes.And>()
            },
            new LuaRegister() {// type: And
               name = "ReceiveSignal",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.And self = api.CheckObj<Monster.Gameplay.Logic.Nodes.And>(lua, 1);
                     CircuitNode node = api.CheckObj<CircuitNode>(lua, 2);
                     // The receiver must resolve as an And; the sender can be any registered
                     // CircuitNode.
                     self.ReceiveSignal(node);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Update",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.And self = api.CheckObj<Monster.Gameplay.Logic.Nodes.And>(lua, 1);
                     self.Update();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "create",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     int id;
                     var meta = api.CheckMeta(lua, 1, out id);
                     // Only a parameterless constructor is exposed for And, so its setup has to
                     // come through later calls.
                     meta.SetObj(id, new Monster.Gameplay.Logic.Nodes.And());
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister(){
               name = "__close",
               function = closeFunc
            },
            new LuaRegister(){
               name = "__gc",
               function = gcFunc
            },
            new LuaRegister(){
               name = "free",
               function = closeFunc
            },
            new LuaRegister()
         };

         metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.And), metaName, metaSetup, 0);
         metaObj.SetGlobal(shortName);
         return metaObj;
      }

      /// <summary>
      /// Builds the meta for BeatLevel, which alone among the node metas here exposes an Initialize
      /// that takes a GameSystem and a variable name.
      /// </summary>
      LuaMeta Generate_Monster_Gameplay_Logic_Nodes_BeatLevel(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
      {
         LuaMeta metaObj = null;
         Func<LuaMeta> thisFunc = () => { return metaObj; };

         var metaSetup = new LuaRegister[]{
            new LuaRegister() {
               name = "reserve",
               function = CreateReserve(thisFunc)
            },
            new LuaRegister() {
               name = "isType",
               function = CreateIsType<Monster.Gameplay.Logic.Nodes.BeatLevel>()
            },
            new LuaRegister() {// type: BeatLevel
               name = "Initialize",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.BeatLevel self = api.CheckObj<Monster.Gameplay.Logic.Nodes.BeatLevel>(lua, 1);
                     GameSystem system = api.CheckObj<GameSystem>(lua, 2);
                     // The variable name comes from slot 3, after self and the GameSystem, and
                     // follows CheckString's rule that numbers are accepted as strings.
                     string variable = lua.CheckString(3);
                     // Initialize's result is written to slot 4, one past self, system and
                     // variable.
                     var temp = self.Initialize(system, variable);
                     api.SetObj(lua, 4, temp);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {// type: BeatLevel
               name = "ReceiveSignal",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.BeatLevel self = api.CheckObj<Monster.Gameplay.Logic.Nodes.BeatLevel>(lua, 1);
                     CircuitNode node = api.CheckObj<CircuitNode>(lua, 2);
                     self.ReceiveSignal(node);
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "Update",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     Monster.Gameplay.Logic.Nodes.BeatLevel self = api.CheckObj<Monster.Gameplay.Logic.Nodes.BeatLevel>(lua, 1);
                     self.Update();
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister() {
               name = "create",
               function = new LuaFunction((IntPtr state) => {
                  try {
                     int id;
                     var meta = api.CheckMeta(lua, 1, out id);
                     // create builds a BeatLevel without arguments; its variable is supplied
                     // later, through Initialize or through the Circuit's BeatLevel entry.
                     meta.SetObj(id, new Monster.Gameplay.Logic.Nodes.BeatLevel());
                  } catch (Exception ex) {
                     HandleError(ex);
                  }
                  return 0;
               })
            },
            new LuaRegister(){
               name = "__close",
               function = closeFunc
            },
            new LuaRegister(){
               name = "__gc",
               function = gcFunc
            },
            new LuaRegister(){
               name = "free",
               function = closeFunc
            },
            new LuaRegister()
         };

         // As in the other Generate_ methods, registration comes before SetGlobal, and metaObj is
         // assigned here so the reserve entry's getter resolves to this meta.
         metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.BeatLevel), metaName, metaSetup, 0);
         metaObj.SetGlobal(shortName);
         return metaObj;
      }


   }
}
