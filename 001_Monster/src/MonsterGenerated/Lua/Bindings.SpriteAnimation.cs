/*
 * Registers Lua-callable wrappers for several particle curve types and for the BatchLayer
 * enumeration. Each Generate_ method builds an array of LuaRegister entries, passes it to
 * api.AddGenType with the CLR type and metaName, publishes the returned LuaMeta as a global named
 * shortName, and returns it. The curve wrappers follow one pattern. create reads constructor
 * arguments from the Lua stack, builds the object and stores it through SetObj. ComputeForAll
 * takes the object, a CPUParticleSystem, a per-particle array, two life arrays and a start index,
 * and forwards them to the object's own ComputeForAll. Every lambda written here catches
 * exceptions and hands them to HandleError, and BatchLayer gets only getters that push each member
 * as an integer.
 */
using System;
using KeraLua;
using Monster.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using PlatformAPI;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the Lua type for SpriteAnimation. reserve and isType come from shared helpers,
        /// create takes a SpriteCollection and an integer curve mode, and ComputeForAll forwards
        /// its six stack arguments to the wrapped object. The method returns the same LuaMeta it
        /// exposes as the global shortName.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_SpriteAnimation(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns. metaFun captures the variable itself,
            // not its current value, so any call to metaFun made after registration sees the
            // registered meta instead of the null held while the array is being built.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            // The last entry, with a null name and null function, ends the list, following the Lua
            // C API convention for register arrays. Entries placed after it would not be seen by
            // code that walks to the terminator.
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    // reserve is given metaFun rather than metaObj because metaObj is still null
                    // while this initializer runs. Passing metaObj directly would bind the helper
                    // to null for good.
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.SpriteAnimation>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						// Stack layout for ComputeForAll: slot 1 is the SpriteAnimation itself,
						// which is what Lua's colon call syntax puts first. Slot 2 is the particle
						// system, slot 3 the Sprite array, slots 4 and 5 the life and initial-life
						// arrays, and slot 6 the start index.
						try
						{
							// The lambdas read arguments through the class's lua field, not
							// through the state pointer they receive. If any CheckObj or
							// CheckInteger call throws, the remaining reads and the ComputeForAll
							// call are skipped and control goes to the catch.
							Monster.Particles.Curves.SpriteAnimation parent = api.CheckObj<Monster.Particles.Curves.SpriteAnimation>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							// The explicit cast repeats the generic argument of CheckObj, so it
							// adds no conversion of its own. A value of another type in slot 3 is
							// rejected by CheckObj, not by this cast.
							Monster.Graphics.Sprite[] sprites = (Monster.Graphics.Sprite[])api.CheckObj<Monster.Graphics.Sprite[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							// CheckInteger yields a 64-bit integer, and the cast to int keeps its
							// low 32 bits in the default unchecked context. For example,
							// 4294967301 (2^32 + 5) becomes 5, while ordinary small indices pass
							// through unchanged.
							int startIndex = (int)lua.CheckInteger(6);
							// The wrapper does no range checks of its own. How startIndex relates
							// to the lengths of the arrays is left to the curve's ComputeForAll.
							parent.ComputeForAll(particleSystem, sprites, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							// Exceptions from argument checks and from ComputeForAll all end up
							// here. They are not allowed to unwind through the native Lua call
							// frame, and HandleError decides how the failure is reported.
							HandleError(e);
						}
						// No results are pushed, so a Lua caller receives nothing back whether the
						// call succeeded or failed.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						// create does all of its stack reads before constructing anything. A bad
						// argument in any slot therefore skips both the constructor and SetObj.
						try
						{
							int objKey;
							// CheckMeta decodes argument 1 into two values: the LuaMeta that will
							// hold the object and objKey, the key it is stored under. Arguments 2
							// onward are the constructor's parameters.
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							Monster.Graphics.SpriteCollection spriteCollection = api.CheckObj<Monster.Graphics.SpriteCollection>(lua,2);
							// The curve mode crosses into C# as a plain Lua integer and is
							// narrowed to int, then cast to SpriteCurveMode. The cast keeps the
							// number as it is, so Lua must pass the enum's numeric value rather
							// than a name.
							Monster.Animation.Curves.SpriteCurveMode curveMode = (Monster.Animation.Curves.SpriteCurveMode)(int)lua.CheckInteger(3);
							// SetObj stores the new object under objKey in the meta returned by
							// CheckMeta. That pairing is how the object becomes reachable from
							// Lua, since create itself returns nothing.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.SpriteAnimation(spriteCollection, curveMode));
						}
						catch (Exception e)
						{

							HandleError(e);
						}
						// Zero results, on success and after an error alike.
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registration happens only after the whole register array exists. Assigning the
            // result to metaObj is the point from which metaFun starts returning a non-null meta.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.SpriteAnimation), metaName, luaObjRegs);
            // The global is set after AddGenType, so the name shortName never refers to an
            // unregistered or null meta.
            metaObj.SetGlobal(shortName);


            // The caller gets the same LuaMeta instance that the global now refers to.
            return metaObj;
        }
        /// <summary>
        /// Same layout as the SpriteAnimation registration, but for SpriteAnimationScaled. The
        /// difference is that create reads a fourth argument, animationSpeed, and passes it to the
        /// constructor.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_SpriteAnimationScaled(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // As in the other generators, the closure defers reading metaObj until after
            // AddGenType has assigned it.
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    // reserve is bound to this type's metaFun, so it resolves the
                    // SpriteAnimationScaled meta and not another type's.
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.SpriteAnimationScaled>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						// Same six-slot argument layout as the other ComputeForAll wrappers, with
						// slot 1 checked as SpriteAnimationScaled.
						try
						{
							Monster.Particles.Curves.SpriteAnimationScaled parent = api.CheckObj<Monster.Particles.Curves.SpriteAnimationScaled>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							Monster.Graphics.Sprite[] sprites = (Monster.Graphics.Sprite[])api.CheckObj<Monster.Graphics.Sprite[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// The call resolves against SpriteAnimationScaled's own ComputeForAll
							// for these argument types.
							parent.ComputeForAll(particleSystem, sprites, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// No values are returned to Lua.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							// Argument 1 supplies both the target meta and objKey. The constructor
							// arguments therefore begin at slot 2.
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							Monster.Graphics.SpriteCollection spriteCollection = api.CheckObj<Monster.Graphics.SpriteCollection>(lua,2);
							Monster.Animation.Curves.SpriteCurveMode curveMode = (Monster.Animation.Curves.SpriteCurveMode)(int)lua.CheckInteger(3);
							// CheckNumber returns a double, and narrowing it to float rounds to
							// the nearest float. For example, 0.1 becomes 0.100000001490116. The
							// second (float) cast in the constructor call acts on a value that is
							// already float and changes nothing.
							float animationSpeed = (float)lua.CheckNumber(4);
							// The object is built only after all three constructor arguments
							// passed their checks.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.SpriteAnimationScaled(spriteCollection, curveMode, (float)animationSpeed));
						}
						catch (Exception e)
						{

							// Any failure, including a missing fourth argument, ends here without
							// storing an object.
							HandleError(e);
						}
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers SpriteAnimationScaled under metaName with its own register list. Its
            // reserve and isType are separate instances from those of SpriteAnimation.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.SpriteAnimationScaled), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for RandomSprites. create needs only a SpriteCollection, and ComputeForAll uses
        /// the same Sprite-array layout as the animated sprite types.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomSprites(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The captured metaObj is resolved lazily, for the same reason as in the other
            // generators.
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.RandomSprites>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						try
						{
							// Slot 1 must resolve to a RandomSprites. Objects of the other curve
							// types are rejected here even though they expose a ComputeForAll with
							// the same argument list.
							Monster.Particles.Curves.RandomSprites parent = api.CheckObj<Monster.Particles.Curves.RandomSprites>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							Monster.Graphics.Sprite[] sprites = (Monster.Graphics.Sprite[])api.CheckObj<Monster.Graphics.Sprite[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// Forwarded unchanged. How sprites are picked for each particle is
							// decided inside RandomSprites.ComputeForAll.
							parent.ComputeForAll(particleSystem, sprites, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// Nothing is pushed back to Lua.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							// As in every create here, argument 1 names where the new object is
							// stored, not one of its fields.
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							Monster.Graphics.SpriteCollection spriteCollection = api.CheckObj<Monster.Graphics.SpriteCollection>(lua,2);
							// The constructor receives the single collection read from slot 2.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.RandomSprites(spriteCollection));
						}
						catch (Exception e)
						{

							// A failed check for the SpriteCollection leaves objKey without a new
							// object.
							HandleError(e);
						}
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers RandomSprites and then exposes it under shortName.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomSprites), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for RandomSpriteCollections. create takes an array of SpriteCollection instead
        /// of a single collection, and ComputeForAll keeps the shared Sprite-array layout.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_RandomSpriteCollections(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.RandomSpriteCollections>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						try
						{
							// Slot 1 is checked against RandomSpriteCollections specifically.
							Monster.Particles.Curves.RandomSpriteCollections parent = api.CheckObj<Monster.Particles.Curves.RandomSpriteCollections>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							Monster.Graphics.Sprite[] sprites = (Monster.Graphics.Sprite[])api.CheckObj<Monster.Graphics.Sprite[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// Same forwarding as the other sprite curves.
							parent.ComputeForAll(particleSystem, sprites, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							// The whole array arrives in slot 2 as one Lua value resolved by
							// CheckObj, not as separate Lua arguments. Lua must therefore pass an
							// object that already wraps SpriteCollection[].
							Monster.Graphics.SpriteCollection[] spriteCollections = (Monster.Graphics.SpriteCollection[])api.CheckObj<Monster.Graphics.SpriteCollection[]>(lua,2);
							// The array reference obtained from CheckObj is handed to the
							// constructor.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.RandomSpriteCollections(spriteCollections));
						}
						catch (Exception e)
						{

							HandleError(e);
						}
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers RandomSpriteCollections under metaName.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomSpriteCollections), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for Rotation. Its ComputeForAll takes an int[] in slot 3 in place of the Sprite
        /// array, and create takes one number, range.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_Rotation(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.Rotation>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						try
						{
							// Slot 1 must be a Rotation.
							Monster.Particles.Curves.Rotation parent = api.CheckObj<Monster.Particles.Curves.Rotation>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							// Slot 3 holds an int array here, not the float or Vector2 arrays the
							// other curves take. Passing a float[] fails CheckObj.
							int[] rotationArr = (int[])api.CheckObj<int[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// Slots 4 to 6 mean the same as in the sprite curves: life, initial
							// life, start index.
							parent.ComputeForAll(particleSystem, rotationArr, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// No return values.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							// range arrives as a double and is rounded to float, so digits beyond
							// float precision are lost before the constructor sees the value.
							float range = (float)lua.CheckNumber(2);
							// The object is stored under objKey only when range passed its check.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.Rotation((float)range));
						}
						catch (Exception e)
						{

							// A non-number in slot 2 lands here.
							HandleError(e);
						}
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers Rotation and publishes it globally.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.Rotation), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for VelocityDirection. create takes no constructor arguments beyond slot 1, and
        /// ComputeForAll writes through a Vector2 array in slot 3.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_VelocityDirection(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.VelocityDirection>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						try
						{
							// Slot 1 must be a VelocityDirection.
							Monster.Particles.Curves.VelocityDirection parent = api.CheckObj<Monster.Particles.Curves.VelocityDirection>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							// Vector2 is the MonoGame/XNA struct type, held here as a CLR array
							// resolved by CheckObj.
							Vector2[] velocityArr = (Vector2[])api.CheckObj<Vector2[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// Same forwarding pattern as the other curves.
							parent.ComputeForAll(particleSystem, velocityArr, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// No return values.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							// Even without constructor arguments, slot 1 is still required so that
							// CheckMeta can yield the meta and key.
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							// The default constructor is used, so every VelocityDirection created
							// from Lua starts in the same state.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.VelocityDirection());
						}
						catch (Exception e)
						{

							HandleError(e);
						}
						return 0;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers VelocityDirection and exposes it as shortName.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.VelocityDirection), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for VelocityScale. create takes five numbers, ComputeForAll writes into a
        /// Vector2 array, and six fields get set_/get_ pairs. Each setter reads the object from
        /// slot 1 and the value from slot 2 and returns nothing. Each getter pushes the field as a
        /// double and returns one result.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Particles_Curves_VelocityScale(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
                new LuaRegister { 
                    name = "isType",
                    function = CreateIsType<Monster.Particles.Curves.VelocityScale>()
                },
				new LuaRegister {
					name="ComputeForAll",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale parent = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							Monster.Particles.CPUParticleSystem particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua,2);
							// Slot 3 is a Vector2 array, like VelocityDirection, but named
							// scaleArr here.
							Vector2[] scaleArr = (Vector2[])api.CheckObj<Vector2[]>(lua,3);
							float[] lifeArr = (float[])api.CheckObj<float[]>(lua,4);
							float[] initialLifeArr = (float[])api.CheckObj<float[]>(lua,5);
							int startIndex = (int)lua.CheckInteger(6);
							// Slots 4 to 6 are the life arrays and start index, as in every
							// ComputeForAll wrapper.
							parent.ComputeForAll(particleSystem, scaleArr, lifeArr, initialLifeArr, startIndex);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// No return values.
						return (int)0;
					}
				},
				new LuaRegister { 
					name = "create",
					function = (IntPtr state) =>
					{
						try
						{
							int objKey;
							Monster.Engine.LuaApi.LuaMeta lmetaObj = api.CheckMeta(lua, 1, out objKey);
							// The five constructor numbers come from slots 2 to 6 in the order
							// startWidth, endWidth, startScale, endScale, startScale2. Reordering
							// the arguments in Lua silently changes which parameter receives which
							// value.
							float startWidth = (float)lua.CheckNumber(2);
							float endWidth = (float)lua.CheckNumber(3);
							float startScale = (float)lua.CheckNumber(4);
							float endScale = (float)lua.CheckNumber(5);
							float startScale2 = (float)lua.CheckNumber(6);
							// Each value was already narrowed to float when it was read, so the
							// casts here change nothing.
							lmetaObj.SetObj(objKey,new Monster.Particles.Curves.VelocityScale((float)startWidth, (float)endWidth, (float)startScale, (float)endScale, (float)startScale2));
						}
						catch (Exception e)
						{

							// A missing or non-number value in any of slots 2 to 6 skips
							// construction.
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "set_invWidth",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Setters assign the field directly after narrowing the value to
							// float. Nothing here recomputes other fields, so changing one leaves
							// the rest as they were.
							obj.invWidth = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_invWidth",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// A float widens to double exactly, so the getter returns whatever
							// float was stored. For example, setting 0.1 reads back as
							// 0.100000001490116.
							lua.PushNumber((double)obj.invWidth);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// One result is reported to Lua: the number pushed above.
						return 1;
					}
				},
				new LuaRegister { 
					name = "set_scale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// scale is written without any range check in this wrapper.
							obj.scale = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_scale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Reads the current scale field as a double.
							lua.PushNumber((double)obj.scale);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister { 
					name = "set_scale2",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// scale2 is a separate field from scale. The fifth constructor
							// argument is named startScale2, but nothing in this wrapper shows
							// which field the constructor fills with it.
							obj.scale2 = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_scale2",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Returns scale2 widened to double.
							lua.PushNumber((double)obj.scale2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister { 
					name = "set_yScale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// yScale is set independently of endYScale; the wrapper keeps no
							// relation between them.
							obj.yScale = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_yScale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Pushes yScale as a Lua number.
							lua.PushNumber((double)obj.yScale);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister { 
					name = "set_endYScale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// endYScale is assigned as given, after narrowing to float.
							obj.endYScale = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_endYScale",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Pushes endYScale.
							lua.PushNumber((double)obj.endYScale);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister { 
					name = "set_startDistance",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// startDistance has a setter and getter here but does not appear among
							// create's arguments. From Lua it can only be changed after
							// construction, through this entry.
							obj.startDistance = (float)lua.CheckNumber(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister { 
					name = "get_startDistance",
					function = (IntPtr state) =>
					{
						try
						{
							Monster.Particles.Curves.VelocityScale obj = api.CheckObj<Monster.Particles.Curves.VelocityScale>(lua,1);
							// Pushes startDistance as a double.
							lua.PushNumber((double)obj.startDistance);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// Getters report one result.
						return 1;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Registers VelocityScale with its constructor, ComputeForAll and the six field
            // accessors.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.VelocityScale), metaName, luaObjRegs);
            metaObj.SetGlobal(shortName);


            return metaObj;
        }
        /// <summary>
        /// Lua type for the BatchLayer enumeration. It registers reserve, one getter per member
        /// that pushes the member's integer value, and the shared cleanup entries. No create,
        /// isType or setter entries are registered, so from Lua the members can be read but not
        /// changed through this type.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_BatchLayer(string metaName, 
                                                                            string shortName, 
                                                                            Monster.Engine.LuaApi.LuaMeta genMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
                                                                            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // metaFun is kept for reserve, as in the curve generators.
            Func<Monster.Engine.LuaApi.LuaMeta> metaFun = () => { return metaObj; };
            LuaRegister[] luaObjRegs = 
            {
                new LuaRegister { 
                    name = "reserve",
                    function = CreateReserve(metaFun)
                },
				new LuaRegister {
					name = "get_BACKGROUND_0",
					function = (IntPtr state) =>
					{
						try
						{
							// The cast to long pushes the enum's underlying numeric value, so Lua
							// receives a plain integer, not a wrapped object. Comparisons in Lua
							// are then numeric.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.BACKGROUND_0);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// Each getter returns exactly one value, the pushed integer.
						return 1;
					}
				},
				new LuaRegister {
					name = "get_BACKGROUND_1",
					function = (IntPtr state) =>
					{
						try
						{
							// Same pattern for the next background layer. Only the member read
							// differs between these getters.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.BACKGROUND_1);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_BACKGROUND_2",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.BACKGROUND_2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_BACKGROUND_3",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.BACKGROUND_3);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_MIDGROUND_0",
					function = (IntPtr state) =>
					{
						try
						{
							// The midground getters follow the same shape, each reading a single
							// member.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.MIDGROUND_0);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_MIDGROUND_1",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.MIDGROUND_1);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_MIDGROUND_2",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.MIDGROUND_2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_MIDGROUND_3",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.MIDGROUND_3);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_FOREGROUND_0",
					function = (IntPtr state) =>
					{
						try
						{
							// The foreground getters push their members the same way.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.FOREGROUND_0);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_FOREGROUND_1",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.FOREGROUND_1);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_FOREGROUND_2",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.FOREGROUND_2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_FOREGROUND_3",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.FOREGROUND_3);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_UI_0",
					function = (IntPtr state) =>
					{
						try
						{
							// The UI layer getters push their values as integers, like the others.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.UI_0);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_UI_1",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.UI_1);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_UI_2",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.UI_2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_UI_3",
					function = (IntPtr state) =>
					{
						try
						{
							lua.PushInteger((long)Monster.Graphics.BatchLayer.UI_3);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					}
				},
				new LuaRegister {
					name = "get_NONE",
					function = (IntPtr state) =>
					{
						try
						{
							// NONE is exposed like every other member, as its numeric value.
							lua.PushInteger((long)Monster.Graphics.BatchLayer.NONE);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// One result, the pushed integer.
						return 1;
					}
				},
                new LuaRegister {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister {
                    name = null,
                    function = null
                },
            };
            // Unlike the curve types, BatchLayer is registered with an extra argument, 4. Its
            // effect is defined by AddGenType, and the getters above do not depend on it.
            metaObj = api.AddGenType(typeof(Monster.Graphics.BatchLayer), metaName, luaObjRegs, 4);
            // Publishes the enumeration's meta under shortName after registration.
            metaObj.SetGlobal(shortName);


            // Returns the registered BatchLayer meta to the caller.
            return metaObj;
        }
    }
}
