/*
 * Builds Lua bindings for a CPU particle system and its birth, death and raycast event types. Each
 * Generate_ method fills a table of native functions, registers it for one CLR type through
 * api.AddGenType under metaName, and publishes it as the Lua global shortName. Apart from create,
 * each wrapper reads its receiver from stack slot 1 and its other arguments from the slots after
 * it, then calls the matching C# member. Exceptions go to HandleError. Methods return no Lua
 * results, and integer getters push one value and return 1.
 */
namespace MonsterGenerated.Lua {
    using System;
    using System.Collections.Generic;
    using KeraLua;
    using Microsoft.Xna.Framework;
    
    internal partial class Bindings {
        
        
        
        
        
        #region Monster.Particles.CPUParticleSystemBirthEvent
		/// <summary>
		/// Registers the birth-event type so Lua can call Invoke on an instance with a particle
		/// count. The genMeta, elementMeta and elementArrMeta parameters are accepted for a shared
		/// signature but are not read here.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_CPUParticleSystemBirthEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Starts as null because it is only assigned after AddGenType returns. The reserve
            // closure below captures the variable, not its current value, so it sees the finished
            // meta when it runs.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The array is handed to AddGenType as a whole. The final entry with a null name and
            // null function ends the list, following the Lua registration convention, so new
            // entries must go above it.
            LuaRegister[] meta = new LuaRegister[] {
                    new LuaRegister {name = "reserve", function = CreateReserve(() => metaObj)},
                    new LuaRegister {name = "isType", function = this.CreateIsType<Monster.Particles.CPUParticleSystemBirthEvent>()},
                    new LuaRegister {name = "Invoke", function = new LuaFunction(state =>  {
                            // The try covers argument checks and the call alike, so a wrong
                            // argument type and an exception thrown by the event both reach
                            // HandleError instead of unwinding through the native Lua frame.
                            try {
                                // Slot 1 is the receiver, as with a colon call such as
                                // ev:Invoke(n). CheckObj resolves it to the CLR event object
                                // before any other argument is read.
                                Monster.Particles.CPUParticleSystemBirthEvent myself = api.CheckObj<Monster.Particles.CPUParticleSystemBirthEvent>(lua, 1);
                                // CheckInteger yields a 64-bit value. In the default unchecked
                                // context, the cast to int keeps only the low 32 bits, so
                                // 4294967297 arrives as 1.
                                int count = ((int)(lua.CheckInteger(2)));
                                // The event is invoked synchronously inside the Lua call, so any
                                // handlers it runs complete before control returns to the script.
                                myself.Invoke(count);
                            } catch (Exception e) {
                                // Any exception ends up here, whether from argument checking or
                                // from the invoked code. Whatever HandleError does decides whether
                                // the script sees an error.
                                this.HandleError(e);
                            }
                            // Invoke produces nothing for Lua, so zero results are reported on
                            // success and on failure alike.
                            return 0;
                        })},
                    new LuaRegister {name = "__close", function = this.closeFunc},
                    new LuaRegister {name = "__gc", function = this.gcFunc},
                    new LuaRegister {name = "free", function = this.closeFunc},
                    new LuaRegister {name = null, function = null},
                };
            // AddGenType ties the CLR type and metaName to the registration table and returns the
            // meta object. After this assignment the reserve closure can resolve metaObj.
            metaObj = this.api.AddGenType(typeof(Monster.Particles.CPUParticleSystemBirthEvent), metaName, meta);
            // Publishes the type under its short Lua name. This runs after registration so the
            // global never refers to an incomplete meta.
            metaObj.SetGlobal(shortName);
            // Returning the meta lets the caller keep a handle to the registered type, for example
            // to pass it into other Generate_ calls.
            return metaObj;
        }
        #endregion
        
        #region Monster.Particles.CPUParticleSystemDeathEvent
		/// <summary>
		/// Registers the death-event type with the same shape as the birth event: reserve, isType,
		/// Invoke(count) and the shared lifetime handlers.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_CPUParticleSystemDeathEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Captured by reserve before it has a value, for the same reason as in the birth-event
            // registration. It is filled in by the AddGenType call below.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The table lists the entries Lua can reach for this type and ends with the null
            // sentinel.
            LuaRegister[] meta = new LuaRegister[] {
                    new LuaRegister {name = "reserve", function = CreateReserve(() => metaObj)},
                    new LuaRegister {name = "isType", function = this.CreateIsType<Monster.Particles.CPUParticleSystemDeathEvent>()},
                    new LuaRegister {name = "Invoke", function = new LuaFunction(state =>  {
                            try {
                                // Slot 1 must hold a death-event object. CheckObj does the type
                                // check, and the try block handles a failed check like any other
                                // exception.
                                Monster.Particles.CPUParticleSystemDeathEvent myself = api.CheckObj<Monster.Particles.CPUParticleSystemDeathEvent>(lua, 1);
                                // The count comes from slot 2 and is narrowed from a 64-bit
                                // integer to int, so values outside int range wrap.
                                int count = ((int)(lua.CheckInteger(2)));
                                // Passes only the count to the event. This overload carries no
                                // raycast data, unlike the raycast event below.
                                myself.Invoke(count);
                            } catch (Exception e) {
                                // Errors from the check or from the handlers run by Invoke are
                                // routed to the class's shared error handler.
                                this.HandleError(e);
                            }
                            // No return values are pushed, so the Lua call yields nothing.
                            return 0;
                        })},
                    new LuaRegister {name = "__close", function = this.closeFunc},
                    new LuaRegister {name = "__gc", function = this.gcFunc},
                    new LuaRegister {name = "free", function = this.closeFunc},
                    new LuaRegister {name = null, function = null},
                };
            // Registration uses the death-event CLR type, so isType and CheckObj on this meta
            // match instances of that type.
            metaObj = this.api.AddGenType(typeof(Monster.Particles.CPUParticleSystemDeathEvent), metaName, meta);
            // The short name becomes the global Lua scripts use to reach this type.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        #endregion
        
        #region Monster.Particles.CPUParticleSystemRaycastEvent
		/// <summary>
		/// Registers the raycast event, whose Invoke takes a count and a list of raycast results in
		/// addition to the receiver.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_CPUParticleSystemRaycastEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Captured lazily by reserve and set once registration completes.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Same layout as the other event tables. Invoke is the only member specific to this
            // type.
            LuaRegister[] meta = new LuaRegister[] {
                    new LuaRegister {name = "reserve", function = CreateReserve(() => metaObj)},
                    new LuaRegister {name = "isType", function = this.CreateIsType<Monster.Particles.CPUParticleSystemRaycastEvent>()},
                    new LuaRegister {name = "Invoke", function = new LuaFunction(state =>  {
                            try {
                                // The receiver in slot 1 must be a raycast event object.
                                Monster.Particles.CPUParticleSystemRaycastEvent myself = api.CheckObj<Monster.Particles.CPUParticleSystemRaycastEvent>(lua, 1);
                                // The count is read from slot 2 with the same int narrowing as the
                                // other events.
                                int count = ((int)(lua.CheckInteger(2)));
                                // Slot 3 must be a CLR List of RaycastResult already exposed to
                                // Lua. CheckObj returns that list object itself, so the event
                                // receives the script's list and not a converted Lua table.
                                List<Monster.Physics.RaycastResult> results = api.CheckObj<List<Monster.Physics.RaycastResult>>(lua, 3);
                                // Both arguments go to Invoke in their slot order. Swapping slots
                                // 2 and 3 in a script fails the type checks and reaches
                                // HandleError.
                                myself.Invoke(count, results);
                            } catch (Exception e) {
                                // A wrong list type, a bad count or an exception thrown by the
                                // handlers all end up here.
                                this.HandleError(e);
                            }
                            // Invoke returns nothing to Lua.
                            return 0;
                        })},
                    new LuaRegister {name = "__close", function = this.closeFunc},
                    new LuaRegister {name = "__gc", function = this.gcFunc},
                    new LuaRegister {name = "free", function = this.closeFunc},
                    new LuaRegister {name = null, function = null},
                };
            // Binds this table to the raycast event's CLR type.
            metaObj = this.api.AddGenType(typeof(Monster.Particles.CPUParticleSystemRaycastEvent), metaName, meta);
            // Exposes the type to scripts under its short name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        #endregion
        
        #region Monster.Particles.CPUParticleSystem
		/// <summary>
		/// Registers the particle system. Its Lua surface covers emission overloads, Explode,
		/// Clear, KillParticle, Update and Draw, a create constructor, integer getters and setters,
		/// and getters that hand whole per-particle fields to api.SetObj.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_CPUParticleSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Read by the reserve closure only when reserve is called, which happens after
            // AddGenType has assigned it.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Lua cannot overload by signature, so each C# overload gets its own name: the first
            // keeps the plain name, and the rest get _0, _1 and so on. Argument slots shift with
            // each added parameter.
            LuaRegister[] meta = new LuaRegister[] {
                    new LuaRegister {name = "reserve", function = CreateReserve(() => metaObj)},
                    new LuaRegister {name = "isType", function = this.CreateIsType<Monster.Particles.CPUParticleSystem>()},
                    new LuaRegister {name = "AddParticleAutoAngle", function = new LuaFunction(state =>  {
                            // This wrapper takes five arguments after the receiver: position,
                            // velocity, responsible game object and life multiplier. Slot numbers
                            // must match that order exactly.
                            try {
                                // Slot 1 is the particle system the particle is added to.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // CheckVal returns a pointer to the Vector2 stored for the Lua
                                // value. Dereferencing it copies the struct into the local, so the
                                // call works on a snapshot. This dereference is why the method is
                                // marked unsafe.
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3));
                                // The responsible game object comes from slot 4 and goes to
                                // AddParticleAutoAngle unchanged.
                                Monster.Engine.GameObject responsibleGameObject = api.CheckObj<Monster.Engine.GameObject>(lua, 4);
                                // CheckNumber returns a double, and the cast to float loses
                                // precision beyond about seven significant digits.
                                float lifeMultiplier = ((float)(lua.CheckNumber(5)));
                                // Calls the overload without a color. Per its name, the angle is
                                // chosen by AddParticleAutoAngle and not supplied by the script.
                                myself.AddParticleAutoAngle(position, velocity, responsibleGameObject, lifeMultiplier);
                            } catch (Exception e) {
                                // Any failure in reading the five arguments or in adding the
                                // particle is reported through HandleError.
                                this.HandleError(e);
                            }
                            // Adding a particle returns nothing to Lua.
                            return 0;
                        })},
                    new LuaRegister {name = "AddParticleAutoAngle_0", function = new LuaFunction(state =>  {
                            // The _0 variant adds a Color in slot 4, which moves the game object
                            // to slot 5 and the life multiplier to slot 6.
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3));
                                // The Color is copied out of the pointer from CheckVal in the same
                                // way as the vectors.
                                Microsoft.Xna.Framework.Color color = *((Microsoft.Xna.Framework.Color*)this.api.CheckVal(lua, 4));
                                Monster.Engine.GameObject responsibleGameObject = api.CheckObj<Monster.Engine.GameObject>(lua, 5);
                                float lifeMultiplier = ((float)(lua.CheckNumber(6)));
                                // Passing color selects the C# overload that takes a Color. The
                                // call is otherwise the same as the plain AddParticleAutoAngle.
                                myself.AddParticleAutoAngle(position, velocity, color, responsibleGameObject, lifeMultiplier);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "AddParticle", function = new LuaFunction(state =>  {
                            try {
                                // The plain AddParticle takes an explicit rotation in slot 4
                                // instead of an automatic angle.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3));
                                // The rotation is narrowed from double to float. Its unit is
                                // whatever AddParticle expects.
                                float rotation = ((float)(lua.CheckNumber(4)));
                                Monster.Engine.GameObject responsibleGameObject = api.CheckObj<Monster.Engine.GameObject>(lua, 5);
                                float lifeMultiplier = ((float)(lua.CheckNumber(6)));
                                // Forwards position, velocity, rotation, game object and life
                                // multiplier in that order.
                                myself.AddParticle(position, velocity, rotation, responsibleGameObject, lifeMultiplier);
                            } catch (Exception e) {
                                // Errors from argument reading or from AddParticle end up here.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "AddParticle_0", function = new LuaFunction(state =>  {
                            try {
                                // AddParticle_0 puts a Color in slot 4 before the rotation, so
                                // compared with the plain version each later argument moves up one
                                // slot.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3));
                                // The color is copied from the Lua value at slot 4.
                                Microsoft.Xna.Framework.Color color = *((Microsoft.Xna.Framework.Color*)this.api.CheckVal(lua, 4));
                                // The rotation now comes from slot 5, not slot 4. A script written
                                // for the plain variant would read its game object as the
                                // rotation.
                                float rotation = ((float)(lua.CheckNumber(5)));
                                Monster.Engine.GameObject responsibleGameObject = api.CheckObj<Monster.Engine.GameObject>(lua, 6);
                                float lifeMultiplier = ((float)(lua.CheckNumber(7)));
                                // Selects the overload that takes color and rotation together.
                                myself.AddParticle(position, velocity, color, rotation, responsibleGameObject, lifeMultiplier);
                            } catch (Exception e) {
                                // Errors in any of the seven reads or in the call are passed to
                                // HandleError.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "AddParticle_1", function = new LuaFunction(state =>  {
                            try {
                                // AddParticle_1 is the widest variant, with eight slots: receiver,
                                // position, velocity, direction, color, rotation, game object and
                                // life multiplier.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 3));
                                // The direction vector in slot 4 is a separate argument from
                                // velocity and is copied from its Lua value like the other
                                // vectors.
                                Microsoft.Xna.Framework.Vector2 direction = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 4));
                                Microsoft.Xna.Framework.Color color = *((Microsoft.Xna.Framework.Color*)this.api.CheckVal(lua, 5));
                                float rotation = ((float)(lua.CheckNumber(6)));
                                Monster.Engine.GameObject responsibleGameObject = api.CheckObj<Monster.Engine.GameObject>(lua, 7);
                                // The life multiplier is last, in slot 8. It is checked as a
                                // number and narrowed to float.
                                float lifeMultiplier = ((float)(lua.CheckNumber(8)));
                                // Forwards all seven arguments to the overload that takes a
                                // direction.
                                myself.AddParticle(position, velocity, direction, color, rotation, responsibleGameObject, lifeMultiplier);
                            } catch (Exception e) {
                                // Any failure goes to HandleError, and no particle result is
                                // reported to Lua.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "Explode", function = new LuaFunction(state =>  {
                            try {
                                // Explode creates a burst. This variant takes a color, so its
                                // slots run: position 2, count 3, spread 4, velocity 5, color 6,
                                // velocity spread 7, life multiplier 8.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                // The particle count is narrowed from a 64-bit integer to int.
                                // What Explode does with a zero or negative count depends on
                                // Explode itself.
                                int count = ((int)(lua.CheckInteger(3)));
                                // Spread is read as a number and narrowed to float before the
                                // velocity is read.
                                float spread = ((float)(lua.CheckNumber(4)));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 5));
                                Microsoft.Xna.Framework.Color color = *((Microsoft.Xna.Framework.Color*)this.api.CheckVal(lua, 6));
                                // Velocity spread follows the color and is a separate float from
                                // spread in slot 4.
                                float velocitySpread = ((float)(lua.CheckNumber(7)));
                                float lifeMultiplier = ((float)(lua.CheckNumber(8)));
                                // The order of the C# arguments follows the slot order exactly, so
                                // the wrapper only converts types and does not reorder anything.
                                myself.Explode(position, count, spread, velocity, color, velocitySpread, lifeMultiplier);
                            } catch (Exception e) {
                                // Errors from argument checks or from Explode are handled here.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "Explode_0", function = new LuaFunction(state =>  {
                            try {
                                // Explode_0 has no color, so velocity spread moves to slot 6 and
                                // the life multiplier to slot 7.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                Microsoft.Xna.Framework.Vector2 position = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 2));
                                int count = ((int)(lua.CheckInteger(3)));
                                float spread = ((float)(lua.CheckNumber(4)));
                                Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)this.api.CheckVal(lua, 5));
                                // Velocity spread is read directly after velocity, because this
                                // variant has no color slot.
                                float velocitySpread = ((float)(lua.CheckNumber(6)));
                                float lifeMultiplier = ((float)(lua.CheckNumber(7)));
                                // Calls the Explode overload without a color.
                                myself.Explode(position, count, spread, velocity, velocitySpread, lifeMultiplier);
                            } catch (Exception e) {
                                // Failures in this variant are handled the same way as in the
                                // colored one.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "Clear", function = new LuaFunction(state =>  {
                            try {
                                // Clear needs only the receiver, and any further arguments are
                                // ignored.
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // Clear is called on the system from slot 1, and nothing is
                                // returned to Lua.
                                myself.Clear();
                            } catch (Exception e) {
                                // An exception from Clear or from the receiver check is passed to
                                // HandleError.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "KillParticle", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The particle index is narrowed to int. Checking the range
                                // against the particle arrays is left to KillParticle.
                                int particleIndex = ((int)(lua.CheckInteger(2)));
                                // Removes the particle at the given index. Which particles then
                                // occupy which indices is up to KillParticle.
                                myself.KillParticle(particleIndex);
                            } catch (Exception e) {
                                // An index KillParticle rejects surfaces here as an exception and
                                // goes to HandleError.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "Update", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // Advances the system once per call. The wrapper takes no time
                                // argument, so any timing comes from the system itself.
                                myself.Update();
                            } catch (Exception e) {
                                // Exceptions raised during the update are reported instead of
                                // propagating into Lua.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "Draw", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The batch manager in slot 2 must be a CLR BatchManager object.
                                Monster.Graphics.BatchManager batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                                // Draw gets the batch manager from the script, so the particles
                                // are drawn into whichever batches that manager holds.
                                myself.Draw(batchManager);
                            } catch (Exception e) {
                                // Drawing errors are handled the same way as other wrapper errors.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "create", function = new LuaFunction(state =>  {
                            try {
                                // Receives the slot index that CheckMeta reports for slot 1, which
                                // is later used to store the new instance.
                                int index;
                                // Unlike the other wrappers, create reads a meta from slot 1
                                // instead of an instance, because the object does not exist yet.
                                Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
                                // The parent game system from slot 2 is passed to the constructor.
                                Monster.Engine.GameSystem parentGameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                                // maxParticles is narrowed to int. It becomes the constructor's
                                // capacity argument, and get_MaxParticles reports it back.
                                int maxParticles = ((int)(lua.CheckInteger(3)));
                                // The new system goes to meta.SetObj with the index from
                                // CheckMeta, and nothing is pushed onto the Lua stack.
                                meta.SetObj(index, new Monster.Particles.CPUParticleSystem(parentGameSystem, maxParticles));
                            } catch (Exception e) {
                                // Construction or argument errors are sent to HandleError, and
                                // then no object is handed to SetObj.
                                this.HandleError(e);
                            }
                            // create reports zero results, so scripts do not get the instance as a
                            // return value.
                            return 0;
                        })},
                    #region Getters
                    new LuaRegister {name = "get_UsedParticles", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // UsedParticles is pushed as a Lua integer. Together with
                                // MaxParticles it shows how full the system is.
                                lua.PushInteger(myself.UsedParticles);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            // The getter reports one result, the value pushed above.
                            return 1;
                        })},
                    new LuaRegister {name = "get_MaxParticles", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // MaxParticles is pushed as an integer. For a system built through
                                // create, it is the capacity passed as maxParticles.
                                lua.PushInteger(myself.MaxParticles);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            // One result is returned for the pushed maximum.
                            return 1;
                        })},
                    #endregion
                    #region Setters
                    new LuaRegister {name = "set_raycastMode", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The integer is first cast to byte, so only its low eight bits
                                // reach RaycastMode. 257 becomes 1, and -1 becomes 255.
                                myself.raycastMode = ((Monster.Physics.RaycastMode)((byte)(lua.CheckInteger(2))));
                            } catch (Exception e) {
                                // A missing or non-integer argument raises an error that is
                                // handled here.
                                this.HandleError(e);
                            }
                            // Setters produce no results.
                            return 0;
                        })},
                    #endregion
                    #region Getters
                    new LuaRegister {name = "get_raycastMode", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // Casting the enum to byte before the push means scripts always
                                // see a value from 0 to 255.
                                lua.PushInteger(((byte)(myself.raycastMode)));
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            // One result is returned, the mode's byte value.
                            return 1;
                        })},
                    new LuaRegister {name = "get_userData", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // Unlike the integer getters, this passes the field itself to
                                // api.SetObj with slot 2, so the script must supply a second
                                // argument to receive it.
                                api.SetObj(lua, 2, myself.userData);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            // Nothing is pushed, so the count is 0. The value reaches the script
                            // through the slot-2 argument handed to SetObj.
                            return 0;
                        })},
                    new LuaRegister {name = "get_inherentColors", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // inherentColors goes to SetObj with slot 2, and api.SetObj
                                // decides how it is exposed to the script.
                                api.SetObj(lua, 2, myself.inherentColors);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_rotations", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The rotations field reaches the script through slot 2 in the
                                // same way as the other field getters.
                                api.SetObj(lua, 2, myself.rotations);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_positions", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The positions field is handed over through slot 2 with SetObj,
                                // not returned.
                                api.SetObj(lua, 2, myself.positions);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_oldPositions", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // oldPositions is exposed in the same way, so a script can read it
                                // next to positions.
                                api.SetObj(lua, 2, myself.oldPositions);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_directions", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // directions is passed to SetObj for the caller's slot 2.
                                api.SetObj(lua, 2, myself.directions);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_velocities", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // velocities is handed to SetObj with slot 2 like the other field
                                // getters.
                                api.SetObj(lua, 2, myself.velocities);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_scale", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // scale is exposed by reference through SetObj, not pushed as a
                                // number.
                                api.SetObj(lua, 2, myself.scale);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_accelerations", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // accelerations follows the same slot-2 pattern.
                                api.SetObj(lua, 2, myself.accelerations);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_lives", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // lives is handed to SetObj and returns no Lua results.
                                api.SetObj(lua, 2, myself.lives);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_animations", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // animations is passed out through slot 2.
                                api.SetObj(lua, 2, myself.animations);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_startPositions", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // startPositions is exposed by the same SetObj call.
                                api.SetObj(lua, 2, myself.startPositions);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_lifeMultipliers", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // lifeMultipliers goes through slot 2.
                                api.SetObj(lua, 2, myself.lifeMultipliers);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_ticks", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // ticks is handed to SetObj like the other fields.
                                api.SetObj(lua, 2, myself.ticks);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_normalizedTimes", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // normalizedTimes is passed out through slot 2.
                                api.SetObj(lua, 2, myself.normalizedTimes);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_bounceTimeOffsets", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // bounceTimeOffsets is exposed in the same way.
                                api.SetObj(lua, 2, myself.bounceTimeOffsets);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_rotationRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // rotationRandoms is the first of several random-value fields, and
                                // all of them share this slot-2 SetObj shape.
                                api.SetObj(lua, 2, myself.rotationRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_colorRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // colorRandoms is handed to SetObj with slot 2.
                                api.SetObj(lua, 2, myself.colorRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_scaleRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // scaleRandoms is exposed in the same way.
                                api.SetObj(lua, 2, myself.scaleRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_accelerationRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // accelerationRandoms is passed through slot 2.
                                api.SetObj(lua, 2, myself.accelerationRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_lifeRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // lifeRandoms follows the same pattern.
                                api.SetObj(lua, 2, myself.lifeRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_velocityRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // velocityRandoms is handed to SetObj.
                                api.SetObj(lua, 2, myself.velocityRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_directionRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // directionRandoms is passed out through slot 2.
                                api.SetObj(lua, 2, myself.directionRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    new LuaRegister {name = "get_animationRandoms", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // animationRandoms is the last of the field getters handed to
                                // SetObj.
                                api.SetObj(lua, 2, myself.animationRandoms);
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    #endregion
                    #region Setters
                    new LuaRegister {name = "set_raycastMask", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // Lua integers are signed 64-bit, and the cast to ulong keeps
                                // every bit. So -1 sets all 64 mask bits, and a bit pattern can be
                                // supplied without losing the high bit.
                                myself.raycastMask = ((Monster.Physics.Bodies.CollisionMask)((ulong)(lua.CheckInteger(2))));
                            } catch (Exception e) {
                                // A missing or non-integer mask argument is reported here.
                                this.HandleError(e);
                            }
                            return 0;
                        })},
                    #endregion
                    #region Getters
                    new LuaRegister {name = "get_raycastMask", function = new LuaFunction(state =>  {
                            try {
                                Monster.Particles.CPUParticleSystem myself = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 1);
                                // The ulong-to-long cast is the reverse of the setter's, so a
                                // value survives the round trip unchanged. A mask with bit 63 set,
                                // such as 0x8000000000000000, reads back in Lua as
                                // -9223372036854775808.
                                lua.PushInteger(((long)((ulong)(myself.raycastMask))));
                            } catch (Exception e) {
                                this.HandleError(e);
                            }
                            return 1;
                        })},
                    #endregion
                    new LuaRegister {name = "__close", function = this.closeFunc},
                    new LuaRegister {name = "__gc", function = this.gcFunc},
                    new LuaRegister {name = "free", function = this.closeFunc},
                    new LuaRegister {name = null, function = null},
                };
            // Binds the particle system's CLR type to this table. After this, reserve and every
            // instance check for this type resolve against the returned meta.
            metaObj = this.api.AddGenType(typeof(Monster.Particles.CPUParticleSystem), metaName, meta);
            // Publishes the particle system type under shortName. This happens after AddGenType so
            // the global refers to a fully registered meta.
            metaObj.SetGlobal(shortName);
            // Returned so the caller can keep or pass on the registered meta.
            return metaObj;
        }
        #endregion
    }
}
