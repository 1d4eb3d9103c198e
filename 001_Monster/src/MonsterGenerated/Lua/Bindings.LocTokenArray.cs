/*
 * Builds Lua bindings for ten array types so scripts can create such arrays, read and write their
 * elements, test an object's type and release it. Each Generate method builds a LuaRegister table
 * of closures over the shared lua and api members, passes it to api.AddGenType with the CLR array
 * type and metaName, calls SetGlobal with shortName, and returns the resulting LuaMeta. Scripts
 * index elements with a zero-based integer in argument 2. The Get, Set and create handlers each
 * return zero Lua results, so Get hands its element out through argument 3. Exceptions raised in
 * those handlers are caught and passed to HandleError instead of leaving the callback. The Vector4
 * variant moves struct values through raw pointers, so it is the one method marked unsafe.
 */
using System;

using KeraLua;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the Lua type for LocToken arrays. It returns the same LuaMeta that AddGenType
        /// produced, which is also the object the reserve entry reads through its closure.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_LocToken_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            // Starts as null because the method table has to exist before AddGenType can produce
            // the meta. The reserve entry reads this variable through a lambda, not by value, so
            // it sees the assigned meta as long as reserve is invoked after the assignment at the
            // end of the method.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    // Table of Lua-callable entries. The trailing default LuaRegister, with no name and no
	    // function, marks the end of the list, as the Lua convention for registration arrays
	    // requires. New entries must go before it.
	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.LocToken [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        // Get expects the array in argument 1, an index in argument 2 and a
                        // destination in argument 3. Indexing is zero-based C# indexing, not Lua's
                        // one-based style: for a 3-element array, index 2 reads the last element,
                        // and index 3 throws IndexOutOfRangeException, which is caught and passed
                        // to HandleError.
                        try { 
                            Monster.Engine.LocToken [ ] self = api.CheckObj<Monster.Engine.LocToken [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Engine.LocToken val = self [ index ];
                            // The element is handed to api.SetObj for stack slot 3 rather than
                            // pushed as a result, which fits the 0 returned below: the caller
                            // receives no return values and must pass the destination object in.
                            api.SetObj( lua, 3, ( object )val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        // Zero results are reported to Lua on both the success path and the error
                        // path.
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        // Set reads the array from argument 1, the index from argument 2 and the
                        // new element from argument 3 through api.CheckObj<LocToken>. All three
                        // are read before the store, so if any of these calls throws, the array is
                        // left unchanged.
                        try { 
                            Monster.Engine.LocToken [ ] self = api.CheckObj<Monster.Engine.LocToken [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Engine.LocToken>( lua, 3 );
                            // An index outside 0 to Length-1 throws here before anything is
                            // written, and the exception goes to HandleError.
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        // create takes a meta object in argument 1 and a count in argument 2. The
                        // int that api.CheckMeta reports through dummy is later given back to
                        // genMeta2.SetObj along with the new array.
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            // Element count. A count of 0 yields an empty array. A negative count
                            // makes the allocation below throw OverflowException, which goes to
                            // HandleError, so SetObj is not called and no array is attached.
                            int size = (int)lua.CheckInteger( 2 );
                            // Every element starts at its type's default value until a later Set
                            // writes it.
                            genMeta2.SetObj( dummy, new Monster.Engine.LocToken [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Links typeof(LocToken[]) with metaName and the method table. This assignment is what
            // the reserve closure depends on, so it must happen before any script can call
            // reserve.
            metaObj = api.AddGenType( typeof( Monster.Engine.LocToken [ ] ), metaName, methList, 0 );
            // Runs on the finished meta, after every entry has been registered.
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Same shape as the LocToken builder, but for Lamp arrays. It returns the LuaMeta that
        /// AddGenType created for typeof(Lamp[]).
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Lamp_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            // Filled in only after AddGenType returns, and read lazily by the reserve entry's
            // lambda.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Lamp [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        // Get: argument 1 must pass api.CheckObj as a Lamp array, and argument 2
                        // is a zero-based index; the element is written out through slot 3 instead
                        // of being returned.
                        try { 
                            Monster.Gameplay.Objects.Lamp [ ] self = api.CheckObj<Monster.Gameplay.Objects.Lamp [ ]>( lua, 1 );
                            // Lua integers are 64-bit, and the cast narrows them to the int that
                            // C# array indexing requires.
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Gameplay.Objects.Lamp val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: array from argument 1, zero-based index from argument 2, and a
                            // Lamp from argument 3. Any throw from these reads or from the store
                            // below goes to HandleError.
                            Monster.Gameplay.Objects.Lamp [ ] self = api.CheckObj<Monster.Gameplay.Objects.Lamp [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Gameplay.Objects.Lamp>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            // As in the other create handlers, argument 1 is checked with
                            // api.CheckMeta. genMeta2 then receives the new array together with
                            // the int reported through dummy.
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            // The new Lamp array has length size, and each slot holds the default
                            // value until a script fills it with Set.
                            genMeta2.SetObj( dummy, new Monster.Gameplay.Objects.Lamp [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Registers typeof(Lamp[]) under metaName, then SetGlobal is applied with shortName.
            metaObj = api.AddGenType( typeof( Monster.Gameplay.Objects.Lamp [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for DistanceJoint arrays. It follows the same registration order: build the
        /// table, call AddGenType, call SetGlobal, and return the meta.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Constraints_DistanceJoint_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.Constraints.DistanceJoint [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get for DistanceJoint arrays reads arguments 1 and 2, looks up the
                            // element with zero-based indexing, and gives the element to
                            // api.SetObj for slot 3.
                            Monster.Physics.Constraints.DistanceJoint [ ] self = api.CheckObj<Monster.Physics.Constraints.DistanceJoint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Physics.Constraints.DistanceJoint val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set for DistanceJoint arrays: the element in argument 3 must pass
                            // api.CheckObj<DistanceJoint> before the store happens.
                            Monster.Physics.Constraints.DistanceJoint [ ] self = api.CheckObj<Monster.Physics.Constraints.DistanceJoint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Physics.Constraints.DistanceJoint>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            // A size of 4, for example, yields indices 0 through 3, with every
                            // slot at its default value.
                            genMeta2.SetObj( dummy, new Monster.Physics.Constraints.DistanceJoint [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Assigning metaObj here lets the reserve closure, built earlier, read the finished
            // meta when it is called.
            metaObj = api.AddGenType( typeof( Monster.Physics.Constraints.DistanceJoint [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for arrays of State. Apart from the element type, the handlers match the other
        /// reference-element builders in this class.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_State_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.State [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: array in argument 1, zero-based index in argument 2, and the
                            // element goes to api.SetObj for slot 3. An out-of-range index reaches
                            // HandleError.
                            Monster.Gameplay.Logic.Nodes.State [ ] self = api.CheckObj<Monster.Gameplay.Logic.Nodes.State [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Gameplay.Logic.Nodes.State val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: if api.CheckObj<State> throws for argument 3, the assignment
                            // below never runs.
                            Monster.Gameplay.Logic.Nodes.State [ ] self = api.CheckObj<Monster.Gameplay.Logic.Nodes.State [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Gameplay.Logic.Nodes.State>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            // create: argument 1 goes through api.CheckMeta, and argument 2 gives
                            // the element count for the new State array.
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            genMeta2.SetObj( dummy, new Monster.Gameplay.Logic.Nodes.State [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Binds typeof(State[]) to metaName. SetGlobal follows with shortName, once the meta
            // exists.
            metaObj = api.AddGenType( typeof( Monster.Gameplay.Logic.Nodes.State [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for Constraint arrays, registered through the same AddGenType then SetGlobal
        /// sequence.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Constraints_Constraint_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.Constraints.Constraint [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: the index from argument 2 is zero-based, so index 0 reads the
                            // first Constraint. The result leaves through slot 3, not a return
                            // value.
                            Monster.Physics.Constraints.Constraint [ ] self = api.CheckObj<Monster.Physics.Constraints.Constraint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Physics.Constraints.Constraint val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set reads the array, the zero-based index and a Constraint checked
                            // by api.CheckObj before storing, so a throw from any of these leaves
                            // the array untouched.
                            Monster.Physics.Constraints.Constraint [ ] self = api.CheckObj<Monster.Physics.Constraints.Constraint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Physics.Constraints.Constraint>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            // The count must be zero or positive. A negative value makes the
                            // allocation throw, and the exception goes to HandleError.
                            int size = (int)lua.CheckInteger( 2 );
                            genMeta2.SetObj( dummy, new Monster.Physics.Constraints.Constraint [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Registers typeof(Constraint[]) under metaName and fills in metaObj for the reserve
            // closure.
            metaObj = api.AddGenType( typeof( Monster.Physics.Constraints.Constraint [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for PhysicalPoint arrays. Elements move through api.CheckObj and api.SetObj,
        /// not through the pointer route used for Vector4.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_PhysicalPoint_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.PhysicalPoint [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: array in argument 1, zero-based index in argument 2; the
                            // element is passed to api.SetObj at slot 3, and 0 Lua results are
                            // returned.
                            Monster.Physics.PhysicalPoint [ ] self = api.CheckObj<Monster.Physics.PhysicalPoint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Physics.PhysicalPoint val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: argument 3 is checked as a PhysicalPoint before it is stored at
                            // the zero-based index.
                            Monster.Physics.PhysicalPoint [ ] self = api.CheckObj<Monster.Physics.PhysicalPoint [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Physics.PhysicalPoint>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            // The array is created with size slots and attached through genMeta2
                            // using the int that CheckMeta reported.
                            genMeta2.SetObj( dummy, new Monster.Physics.PhysicalPoint [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // AddGenType comes first so that SetGlobal and the reserve closure both see a non-null
            // meta.
            metaObj = api.AddGenType( typeof( Monster.Physics.PhysicalPoint [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for SinglePointBody arrays, with the same entry table and registration order as
        /// the other builders.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Bodies_SinglePointBody_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.Bodies.SinglePointBody [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: an index of Length or more, or a negative one, throws
                            // IndexOutOfRangeException, which is caught and handled by
                            // HandleError.
                            Monster.Physics.Bodies.SinglePointBody [ ] self = api.CheckObj<Monster.Physics.Bodies.SinglePointBody [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Physics.Bodies.SinglePointBody val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: the target array, the index and the SinglePointBody value are
                            // all checked before the single store.
                            Monster.Physics.Bodies.SinglePointBody [ ] self = api.CheckObj<Monster.Physics.Bodies.SinglePointBody [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            // create reads the meta from argument 1 and the element count from
                            // argument 2.
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            genMeta2.SetObj( dummy, new Monster.Physics.Bodies.SinglePointBody [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Binds typeof(SinglePointBody[]) to metaName, then SetGlobal is applied with
            // shortName.
            metaObj = api.AddGenType( typeof( Monster.Physics.Bodies.SinglePointBody [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for HumanSpritesheets arrays, built the same way as the other reference-element
        /// arrays here.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanSpritesheets_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.HumanSpritesheets [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: array in argument 1, zero-based index in argument 2, and the
                            // element handed to api.SetObj for slot 3.
                            Monster.Gameplay.Objects.HumanSpritesheets [ ] self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Gameplay.Objects.HumanSpritesheets val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: the HumanSpritesheets value comes from argument 3 through
                            // api.CheckObj and is stored at the zero-based index from argument 2.
                            Monster.Gameplay.Objects.HumanSpritesheets [ ] self = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Gameplay.Objects.HumanSpritesheets>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            // A new array of length size, with each slot at its default value.
                            genMeta2.SetObj( dummy, new Monster.Gameplay.Objects.HumanSpritesheets [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Registers typeof(HumanSpritesheets[]) under metaName and sets metaObj for the
            // reserve closure.
            metaObj = api.AddGenType( typeof( Monster.Gameplay.Objects.HumanSpritesheets [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for Vector4 arrays. The method is unsafe because Get and Set reach argument 3
        /// through the pointer that api.CheckVal returns and cast it to Vector4*, instead of going
        /// through CheckObj and SetObj.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Vector4_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Microsoft.Xna.Framework.Vector4 [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: argument 3 must be a value slot that api.CheckVal accepts. The
                            // element is written through the returned pointer, so the caller's
                            // existing Vector4 storage receives the component values.
                            Microsoft.Xna.Framework.Vector4 [ ] self = api.CheckObj<Microsoft.Xna.Framework.Vector4 [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            // Dereferencing the pointer as Vector4* copies all four components
                            // into the memory behind argument 3, overwriting whatever it held. No
                            // new Lua value is pushed.
                            Microsoft.Xna.Framework.Vector4 val = self [ index ];
                            *( Microsoft.Xna.Framework.Vector4 * )api.CheckVal( lua, 3 ) = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: the pointer from api.CheckVal is read as a Vector4, and the
                            // struct copy is then stored into the array at the zero-based index
                            // from argument 2.
                            Microsoft.Xna.Framework.Vector4 [ ] self = api.CheckObj<Microsoft.Xna.Framework.Vector4 [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = *( Microsoft.Xna.Framework.Vector4 * )api.CheckVal( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            int size = (int)lua.CheckInteger( 2 );
                            // Vector4 is a struct, so every slot starts as a vector with all four
                            // components zero rather than an empty reference.
                            genMeta2.SetObj( dummy, new Microsoft.Xna.Framework.Vector4 [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Registers typeof(Vector4[]) under metaName. The entry table matches the other
            // builders, apart from the pointer-based Get and Set.
            metaObj = api.AddGenType( typeof( Microsoft.Xna.Framework.Vector4 [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }

        /// <summary>
        /// Lua type for VerletObject arrays. It follows the same AddGenType then SetGlobal sequence
        /// and returns the created meta.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObject_Arr( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

	    LuaRegister[] methList = new LuaRegister[ ] {
                new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletObject [ ]>( ) },
                new LuaRegister { 
                    name = "Get", 
                    function = ( state ) => { 
                        try { 
                            // Get: array in argument 1, zero-based index in argument 2, and the
                            // element handed to api.SetObj for slot 3.
                            Monster.Gameplay.Objects.VerletObject [ ] self = api.CheckObj<Monster.Gameplay.Objects.VerletObject [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            Monster.Gameplay.Objects.VerletObject val = self [ index ];
                            api.SetObj( lua, 3, val );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "Set", 
                    function = ( state ) => { 
                        try { 
                            // Set: a VerletObject checked from argument 3 is stored at the given
                            // index. An index out of range throws before the write and reaches
                            // HandleError.
                            Monster.Gameplay.Objects.VerletObject [ ] self = api.CheckObj<Monster.Gameplay.Objects.VerletObject [ ]>( lua, 1 );
                            int index = ( int )lua.CheckInteger( 2 );
                            var val = api.CheckObj<Monster.Gameplay.Objects.VerletObject>( lua, 3 );
                            self [ index ] = val;
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0;
                    } },
                new LuaRegister { 
                    name = "create", 
                    function = ( state ) => { 
                        try { 
                            int dummy; Monster.Engine.LuaApi.LuaMeta genMeta2 = api.CheckMeta( lua, 1, out dummy ); // error checking
                            // Element count for the new VerletObject array. Zero gives an empty
                            // array, and a negative count throws OverflowException into
                            // HandleError.
                            int size = (int)lua.CheckInteger( 2 );
                            genMeta2.SetObj( dummy, new Monster.Gameplay.Objects.VerletObject [ size ] );
                        } catch( Exception exception ) { 
                            HandleError( exception );
                        }
                        return 0; 
                    } },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister( )
	    };

            // Binds typeof(VerletObject[]) to metaName and sets metaObj, which the reserve closure
            // reads when it is called.
            metaObj = api.AddGenType( typeof( Monster.Gameplay.Objects.VerletObject [ ] ), metaName, methList, 0 );
            metaObj.SetGlobal( shortName );

            return metaObj;
        }
    }
}
