/*
 * Builds the Lua-side tables through which scripts create and drive six gameplay types: three
 * object systems, two interactive objects and one enum. Each builder fills a KeraLua register
 * array of named callbacks, hands it and the CLR type to api.AddGenType, then calls SetGlobal on
 * the returned meta with shortName. Every callback reads its inputs by stack position through
 * api.CheckObj, api.CheckVal or lua's Check/To calls, invokes the matching C# member and passes
 * any exception to HandleError. The systems take objects through Add and expose InitializeForLoad,
 * Update and draw calls. The object types add initialization, interaction hooks and state getters.
 */
using System;
using Monster;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the meta for PalmReaderSystem. The regs array is finished before the meta exists,
        /// so any callback that needs the meta reaches it through getMeta instead of through
        /// metaObj's value at build time.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmReaderSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType returns below. getMeta's closure captures this variable,
            // not its current value, so calls made after that assignment see the real meta.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			// Deferred lookup handed to CreateReserve. When the reserve callback eventually runs,
			// metaObj has already been assigned by the AddGenType line, whereas passing metaObj
			// directly here would pass null.
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            // Each entry pairs a Lua-visible name with a callback. The C# object acted on is
            // always argument 1. A call that passes the system and then a reader puts them at
            // stack index 1 and index 2.
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmReaderSystem>() }
                , new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction((state) => {
			      // Any exception from the argument lookups or from Add itself is caught here and
			      // passed to HandleError, so it does not leave the native callback. The callback
			      // then still returns its normal count.
			      try {
                    // Argument 1 must resolve to the PalmReaderSystem being changed, and argument
                    // 2 to the PalmReader being added to it.
                    Monster.Gameplay.Objects.PalmReaderSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReaderSystem>(lua, 1);
                    Monster.Gameplay.Objects.PalmReader _2 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 2);
                    _1.Add(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  // Zero tells Lua this callback pushed no results, which matches Add's void
                  // return.
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReaderSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReaderSystem>(lua, 1);
                    // The GameSystem at argument 2 is forwarded unchanged. Only two stack slots
                    // are read, so extra Lua arguments are ignored.
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    _1.InitializeForLoad(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReaderSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReaderSystem>(lua, 1);
                    // Update reads only argument 1, so a script may pass nothing beyond the system
                    // itself.
                    _1.Update();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReaderSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReaderSystem>(lua, 1);
                    // The BatchManager comes from the script at argument 2. The callback does not
                    // create or choose one.
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    _1.DrawBackground1(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // Create does not push the new object. CheckMeta checks argument 1 and yields
                    // metaRef, and the PalmReaderSystem built with its parameterless constructor
                    // is stored through SetObj against that reference.
                    api.CheckMeta(lua, 1, out int metaRef).SetObj(metaRef, new Monster.Gameplay.Objects.PalmReaderSystem());
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            // Assigning metaObj here is what makes getMeta return a real meta from now on. The
            // empty LuaRegister ending regs, with null name and function, follows the Lua
            // convention that ends a registration list. The __close and free entries share
            // closeFunc, while __gc uses gcFunc.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmReaderSystem), metaName, regs);
            // SetGlobal runs only after metaObj is set, using the shortName supplied by the
            // caller. The same meta is then returned to the caller.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds PalmReader's meta. The method is marked unsafe because Initialize and the
        /// impersonation hook copy a Vector2 out of a raw pointer returned by api.CheckVal.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmReader(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmReader>() }
                , new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    // CheckInteger yields a 64-bit Lua integer, and in an unchecked context the
                    // cast keeps only its low 32 bits. For example, 7 stays 7, -1 becomes
                    // 4294967295 and 4294967296 becomes 0.
                    uint _3 = (uint)lua.CheckInteger(3);
                    Monster.Scene.ObjectSystem _out = _1.CreateParentObjectSystem(_2, _3);
                    // The ObjectSystem result is not pushed as a Lua return value. It goes to
                    // api.SetObj at slot 4, right after the three inputs, and the callback reports
                    // zero results.
                    api.SetObj(lua, 4, _out);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    _1.InitializeForLoad(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    // CheckVal returns a pointer to the value at argument 3. Dereferencing it as a
                    // Vector2 copies the struct into _3, so Initialize works on its own copy.
                    Microsoft.Xna.Framework.Vector2 _3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    // ToBoolean follows Lua truthiness and does not fail on a missing argument.
                    // Nil or false give false, anything else gives true, including 0 and an empty
                    // table. Omitting argument 4 therefore passes false.
                    bool _4 = lua.ToBoolean(4);
                    Monster.Gameplay.Objects.PalmReader _out = _1.Initialize(_2, _3, _4);
                    // Initialize returns a PalmReader, which is written through SetObj into slot
                    // 5, after the four inputs, rather than returned to Lua as a result.
                    api.SetObj(lua, 5, _out);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    _1.Update();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    // PalmReader registers its drawing under Draw, while its system registers
                    // DrawBackground1. Scripts must use the name registered on each meta.
                    _1.Draw(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "_ImpersonationInteractive_OnImpersonationInteraction", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Engine.GameObject _2 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                    // Same pointer copy as in Initialize, here for the Vector2 at argument 3 that
                    // follows the GameObject at argument 2.
                    Microsoft.Xna.Framework.Vector2 _3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    // Registered under the member's exact underscored name, so Lua must call it
                    // verbatim. Nothing here maps it to a shorter alias.
                    _1._ImpersonationInteractive_OnImpersonationInteraction(_2, _3);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "_ImpersonationInteractive_OnRecognizeInteraction", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // Reads only self and forwards the call with no arguments.
                    _1._ImpersonationInteractive_OnRecognizeInteraction();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "_Interactive_OnStartInteraction", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Gameplay.Objects.MonsterNode _2 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                    Monster.Physics.Bodies.Body _3 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    // The start and stop hooks take the same pair: a MonsterNode at 2 and a
                    // physics Body at 3. If either lookup throws, the hook is not called and the
                    // exception goes to HandleError.
                    _1._Interactive_OnStartInteraction(_2, _3);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "_Interactive_OnStopInteraction", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    Monster.Gameplay.Objects.MonsterNode _2 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                    Monster.Physics.Bodies.Body _3 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
                    _1._Interactive_OnStopInteraction(_2, _3);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // Same pattern as the system's create. The new PalmReader is attached to the
                    // meta reference from argument 1, and nothing is pushed.
                    api.CheckMeta(lua, 1, out int metaRef).SetObj(metaRef, new Monster.Gameplay.Objects.PalmReader());
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
				  /* Generated Get Accessors */
                })}
                , new KeraLua.LuaRegister() { name = "get_EnabledState", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // Object-valued getters such as EnabledState and CircuitNode write into slot 2
                    // through SetObj and return 0. The bool and integer getters further down
                    // instead push their value and return 1.
                    api.SetObj(lua, 2, _1.EnabledState);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "get_CircuitNode", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    api.SetObj(lua, 2, _1.CircuitNode);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "get__ImpersonationInteractive_Animation", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // The property is cast to int before it is pushed, so Lua receives only its
                    // numeric value and not a typed object.
                    lua.PushInteger((int)_1._ImpersonationInteractive_Animation);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get__ImpersonationInteractive_CanDisplayPrompt", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // Booleans are pushed directly as Lua booleans, and the callback counts them
                    // as one result.
                    lua.PushBoolean(_1._ImpersonationInteractive_CanDisplayPrompt);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get__ImpersonationInteractive_InteractionToken", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // InteractionToken is object-valued, so, like EnabledState, it goes through
                    // SetObj at slot 2 and the callback reports zero results.
                    api.SetObj(lua, 2, _1._ImpersonationInteractive_InteractionToken);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "get__Interactive_CanInteract", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    // The _Interactive_ flags below are exposed as getters only. No set_ entry is
                    // registered for any property in these tables, so scripts can read them but
                    // cannot assign them through the meta.
                    lua.PushBoolean(_1._Interactive_CanInteract);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get__Interactive_CanInteractWithCobweb", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    lua.PushBoolean(_1._Interactive_CanInteractWithCobweb);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get__Interactive_DisablesCloak", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmReader _1 = api.CheckObj<Monster.Gameplay.Objects.PalmReader>(lua, 1);
                    lua.PushBoolean(_1._Interactive_DisablesCloak);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            // Same ordering as for the system. metaObj must be assigned before any reserve
            // callback reads it through getMeta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmReader), metaName, regs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the PalmScannerSystem meta with the same entry names as PalmReaderSystem. Here
        /// Add expects a PalmScanner element instead of a reader.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmScannerSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmScannerSystem>() }
                , new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScannerSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScannerSystem>(lua, 1);
                    // Unlike the reader system, this Add takes a PalmScanner at argument 2. The
                    // lookup is typed to PalmScanner.
                    Monster.Gameplay.Objects.PalmScanner _2 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 2);
                    _1.Add(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScannerSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScannerSystem>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    _1.InitializeForLoad(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScannerSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScannerSystem>(lua, 1);
                    _1.Update();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScannerSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScannerSystem>(lua, 1);
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    _1.DrawBackground1(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // The new PalmScannerSystem is stored against the metaRef from argument 1. As
                    // with the other create entries, no result is pushed.
                    api.CheckMeta(lua, 1, out int metaRef).SetObj(metaRef, new Monster.Gameplay.Objects.PalmScannerSystem());
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmScannerSystem), metaName, regs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes the PalmScannerResult enum as constant getters. It has no isType and no create
        /// entry, so scripts can read the values but cannot construct or type-test them through
        /// this meta.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmScannerResult(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "get_NONE", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // Each getter reads no arguments, pushes the member's integer value and
                    // returns 1. Scripts therefore compare scanner results as plain numbers.
                    // Getters exist for NONE, ALIEN, IMPERSONATION and ULTIMATE_IMPERSONATION.
                    lua.PushInteger((int)Monster.Gameplay.Objects.PalmScannerResult.NONE);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get_ALIEN", function = new KeraLua.LuaFunction((state) => {
			      try {
                    lua.PushInteger((int)Monster.Gameplay.Objects.PalmScannerResult.ALIEN);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get_IMPERSONATION", function = new KeraLua.LuaFunction((state) => {
			      try {
                    lua.PushInteger((int)Monster.Gameplay.Objects.PalmScannerResult.IMPERSONATION);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                , new KeraLua.LuaRegister() { name = "get_ULTIMATE_IMPERSONATION", function = new KeraLua.LuaFunction((state) => {
			      try {
                    lua.PushInteger((int)Monster.Gameplay.Objects.PalmScannerResult.ULTIMATE_IMPERSONATION);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 1;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            // Of the six builders, this is the only AddGenType call that passes a fourth argument
            // alongside the type, name and register array.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmScannerResult), metaName, regs, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Marked unsafe for the same reason as PalmReader: Initialize copies a Vector2 through a
        /// pointer from api.CheckVal.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmScanner(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmScanner>() }
                , new KeraLua.LuaRegister() { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    // Same truncating cast as in PalmReader. Only the low 32 bits of the Lua
                    // integer reach CreateParentObjectSystem, so 4294967297 arrives as 1.
                    uint _3 = (uint)lua.CheckInteger(3);
                    Monster.Scene.ObjectSystem _out = _1.CreateParentObjectSystem(_2, _3);
                    api.SetObj(lua, 4, _out);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    _1.InitializeForLoad(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Initialize", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    // The Vector2 at argument 3 is copied out of CheckVal's pointer before
                    // Initialize runs.
                    Microsoft.Xna.Framework.Vector2 _3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    // Lua truthiness again applies: nil or a missing fourth argument gives false,
                    // and any non-false value gives true.
                    bool _4 = lua.ToBoolean(4);
                    Monster.Gameplay.Objects.PalmScanner _out = _1.Initialize(_2, _3, _4);
                    // The returned PalmScanner goes into slot 5 through SetObj. Zero results are
                    // reported to Lua.
                    api.SetObj(lua, 5, _out);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    _1.Update();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Draw", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    _1.Draw(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // Creates a PalmScanner with its parameterless constructor and stores it
                    // against the meta reference from argument 1.
                    api.CheckMeta(lua, 1, out int metaRef).SetObj(metaRef, new Monster.Gameplay.Objects.PalmScanner());
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
				  /* Generated Get Accessors */
                })}
                , new KeraLua.LuaRegister() { name = "get_EnabledState", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    api.SetObj(lua, 2, _1.EnabledState);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "get_ProcessingState", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    // PalmScanner adds ProcessingState beside EnabledState and CircuitNode. All
                    // three are objects written to slot 2 through SetObj. Unlike PalmReader, this
                    // table registers no interaction hooks or flag getters.
                    api.SetObj(lua, 2, _1.ProcessingState);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "get_CircuitNode", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PalmScanner _1 = api.CheckObj<Monster.Gameplay.Objects.PalmScanner>(lua, 1);
                    api.SetObj(lua, 2, _1.CircuitNode);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            // As in every builder here, the meta exists only from this assignment on, and the
            // reserve callback depends on it through getMeta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmScanner), metaName, regs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the PlainDoorSystem meta. It follows the system pattern but registers both a
        /// background and a foreground draw entry.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlainDoorSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            KeraLua.LuaRegister[] regs = new[] {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(getMeta) }
                , new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlainDoorSystem>() }
                , new KeraLua.LuaRegister() { name = "Add", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PlainDoorSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PlainDoorSystem>(lua, 1);
                    // Add takes a PlainDoor at argument 2 and the system at argument 1.
                    Monster.Gameplay.Objects.PlainDoor _2 = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 2);
                    _1.Add(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PlainDoorSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PlainDoorSystem>(lua, 1);
                    Monster.Engine.GameSystem _2 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                    _1.InitializeForLoad(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PlainDoorSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PlainDoorSystem>(lua, 1);
                    _1.Update();
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "DrawBackground1", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PlainDoorSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PlainDoorSystem>(lua, 1);
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    _1.DrawBackground1(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "DrawForeground2", function = new KeraLua.LuaFunction((state) => {
			      try {
                    Monster.Gameplay.Objects.PlainDoorSystem _1 = api.CheckObj<Monster.Gameplay.Objects.PlainDoorSystem>(lua, 1);
                    Monster.Graphics.BatchManager _2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                    // DrawForeground2 is the only foreground draw entry registered in these
                    // tables. Like DrawBackground1, it forwards the BatchManager from argument 2
                    // unchanged.
                    _1.DrawForeground2(_2);
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                , new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => {
			      try {
                    // Stores a new PlainDoorSystem against the meta reference from argument 1. No
                    // value is pushed back to Lua.
                    api.CheckMeta(lua, 1, out int metaRef).SetObj(metaRef, new Monster.Gameplay.Objects.PlainDoorSystem());
				  } catch (Exception e) { 
				    HandleError(e);
				  }
                  return 0;
                })}
                /* Generated Close Method */ 
                , new KeraLua.LuaRegister() { name = "__close", function = closeFunc } 
                , new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } 
                , new KeraLua.LuaRegister() { name = "free", function = closeFunc } 
                , new KeraLua.LuaRegister()
              };
            // The finished meta is registered for the PlainDoorSystem type, passed to SetGlobal
            // under shortName and returned, in the same order as each builder above.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlainDoorSystem), metaName, regs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
