/*
 * Registers Lua metatables for five engine types: two logic compound nodes, an AI state enum, a
 * biomass AI controller and an enemy detector. Each generator builds a LuaRegister table of
 * callbacks and passes it, with the CLR type and the metatable name, to api.AddGenType. It then
 * publishes the result under a global short name and returns it. Callbacks read their arguments by
 * stack position, call the wrapped object, and send any exception to HandleError so it does not
 * cross into Lua. Constructors and most getters push nothing and write into a slot or buffer the
 * script supplies, while enum constants and booleans are pushed as return values.
 */
using System;
using KeraLua;

namespace MonsterGenerated.Lua {

	internal partial class Bindings {




		/// <summary>
		/// Exposes construction and four read-only properties of the latch: Q, NQ, Set and Reset.
		/// The genMeta, elementMeta and elementArrMeta parameters are accepted but never read in
		/// this generator.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Compounds_SRLatch(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns. The getMeta closure reads the variable
			// when it is called, not when it is created, so reserve sees the registered metatable
			// whenever it runs after registration has finished.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The last entry, with a null name and a null function, ends the list in the style of
			// Lua's luaL_Reg arrays. Each generator below ends its table the same way.
			LuaRegister[] functions = new LuaRegister[] {

				new LuaRegister {name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Compounds.SRLatch>()},
				new LuaRegister {name = "create", function = new LuaFunction((nint state) => {
						// CheckMeta resolves argument 1 to a metatable plus an index. The new
						// latch is stored through meta.SetObj at that index rather than pushed,
						// which is why this callback returns 0.
						try{
							Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
							Monster.Gameplay.Logic.Circuit circuit = api.CheckObj<Monster.Gameplay.Logic.Circuit>(lua, 2);
							// CheckNumber gives a double, which is narrowed to float. For example,
							// a script value of 0.1 arrives as about 0.100000001.
							float delay = (float)lua.CheckNumber(3);
							meta.SetObj(index, new Monster.Gameplay.Logic.Nodes.Compounds.SRLatch(circuit, (float)delay));

						}catch(Exception e){
							// Routing the exception to HandleError keeps a bad argument or a
							// failing constructor from unwinding through native Lua frames. The
							// callback then returns its normal result count.
							HandleError(e);
						}

					return 0;
				})},
				new LuaRegister {name = "get_Q", function = new LuaFunction((nint state) => {
						try{
							// Getters use an output-slot pattern: argument 1 is the latch, and
							// argument 2 is the destination that api.SetObj fills with the
							// property value. Nothing is pushed, so the getter reports 0 results.
							Monster.Gameplay.Logic.Nodes.Compounds.SRLatch obj = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.SRLatch>(lua, 1);
							api.SetObj(lua, 2, obj.Q);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_NQ", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.Logic.Nodes.Compounds.SRLatch obj = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.SRLatch>(lua, 1);
							api.SetObj(lua, 2, obj.NQ);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_Set", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.Logic.Nodes.Compounds.SRLatch obj = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.SRLatch>(lua, 1);
							api.SetObj(lua, 2, obj.Set);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_Reset", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.Logic.Nodes.Compounds.SRLatch obj = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.SRLatch>(lua, 1);
							api.SetObj(lua, 2, obj.Reset);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc},
				new LuaRegister {name = null, function = null}
			};

			// Type registration passes 0 as the last argument. SetGlobal then exposes the
			// metatable under shortName so scripts can reach it by that name.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Compounds.SRLatch), metaName, functions, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}



		/// <summary>
		/// Uses the same closure and registration scheme as the latch generator. WindowTest exposes
		/// only construction, from a circuit and two floats, plus the shared lifetime entries.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Compounds_WindowTest(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			LuaRegister[] functions = new LuaRegister[] {

				new LuaRegister {name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.Logic.Nodes.Compounds.WindowTest>()},
				new LuaRegister {name = "create", function = new LuaFunction((nint state) => {
						try{
							Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
							Monster.Gameplay.Logic.Circuit circuit = api.CheckObj<Monster.Gameplay.Logic.Circuit>(lua, 2);
							// begin and end come from arguments 3 and 4 and are narrowed to float.
							// Nothing here compares them or checks their order.
							float begin = (float)lua.CheckNumber(3);
							float end = (float)lua.CheckNumber(4);
							meta.SetObj(index, new Monster.Gameplay.Logic.Nodes.Compounds.WindowTest(circuit, (float)begin, (float)end));

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc},
				new LuaRegister {name = null, function = null}
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Compounds.WindowTest), metaName, functions, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}



		/// <summary>
		/// Publishes the BiomassAIState enum as constants. Each get_ callback takes no object
		/// argument, pushes the member's numeric value as a Lua integer and reports 1 result.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_BiomassAIState(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			LuaRegister[] functions = new LuaRegister[] {

				new LuaRegister {name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister {name = "get_MOVEMENT", function = new LuaFunction((nint state) => {
						try{
							// The member's underlying value is widened to long before it is
							// pushed, so scripts compare states by these numbers rather than by
							// name.
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.MOVEMENT);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_ATTACK", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.ATTACK);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_RUNAWAY", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.RUNAWAY);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_TOSS_AROUND", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.TOSS_AROUND);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_EAT", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.EAT);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_USE_OFFENSIVE", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.USE_OFFENSIVE);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_USE_DEFENSIVE", function = new LuaFunction((nint state) => {
						try{
							lua.PushInteger((long) Monster.Gameplay.AI.BiomassAIState.USE_DEFENSIVE);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc},
				new LuaRegister {name = null, function = null}
			};

			// The enum is registered with 4 where every other generator here passes 0. Its table
			// also has no isType or create entry.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.AI.BiomassAIState), metaName, functions, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}



		/// <summary>
		/// Marked unsafe because the static sight getter stores a Vector2 directly through a
		/// pointer obtained from the Lua side.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_BiomassAIController(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			LuaRegister[] functions = new LuaRegister[] {

				new LuaRegister {name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.AI.BiomassAIController>()},
				new LuaRegister {name = "Reset", function = new LuaFunction((nint state) => {
						try{
							// Reset and Update take only the controller at argument 1 and call the
							// matching method with no further arguments.
							Monster.Gameplay.AI.BiomassAIController obj = api.CheckObj<Monster.Gameplay.AI.BiomassAIController>(lua, 1);
							obj.Reset();

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "Update", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.BiomassAIController obj = api.CheckObj<Monster.Gameplay.AI.BiomassAIController>(lua, 1);
							obj.Update();

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "DrawDebug", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.BiomassAIController obj = api.CheckObj<Monster.Gameplay.AI.BiomassAIController>(lua, 1);
							// This debug draw checks a BatchManager at argument 2, whereas
							// EnemyDetector.DrawDebug checks a PixelBatch. Scripts must pass the
							// batch type that matches the object.
							Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
							obj.DrawDebug(batch);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "create", function = new LuaFunction((nint state) => {
						try{
							Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
							// The controller is constructed from the GameSystem at argument 2 and
							// the Monster object at argument 3. The result is stored through the
							// metatable index, as in the other create callbacks.
							Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							Monster.Gameplay.Objects.Monster identity = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
							meta.SetObj(index, new Monster.Gameplay.AI.BiomassAIController(system, identity));

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_sight", function = new LuaFunction((nint state) => {
						// sight is static, so this getter has no object argument. Argument 1 is
						// the Vector2 buffer from CheckVal, and the value is copied into it by a
						// pointer store.
						try{
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1) = Monster.Gameplay.AI.BiomassAIController.sight;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc},
				new LuaRegister {name = null, function = null}
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.AI.BiomassAIController), metaName, functions, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}



		/// <summary>
		/// Builds the largest table here: four actions, debug drawing, a constructor, read-only
		/// state getters, and get/set pairs for four settable members.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_EnemyDetector(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			LuaRegister[] functions = new LuaRegister[] {

				new LuaRegister {name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister {name = "isType", function = CreateIsType<Monster.Gameplay.AI.EnemyDetector>()},
				new LuaRegister {name = "ImagineEnemy", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// A Vector2 argument is read through the pointer that CheckVal
							// returns. Dereferencing that pointer copies the struct, so later
							// changes to the script's value do not affect this call.
							Microsoft.Xna.Framework.Vector2 vel = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
							obj.ImagineEnemy(vel);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "UpdateSightNoFOV", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// pos comes from argument 2 and vel from argument 3, in that order.
							// UpdateSightWithFOV below reads the same pair the same way.
							Microsoft.Xna.Framework.Vector2 pos = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
							Microsoft.Xna.Framework.Vector2 vel = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							obj.UpdateSightNoFOV(pos, vel);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "UpdateSightWithFOV", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							Microsoft.Xna.Framework.Vector2 pos = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
							Microsoft.Xna.Framework.Vector2 vel = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							obj.UpdateSightWithFOV(pos, vel);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "DetectEnemies", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							Monster.Engine.GameObject detector = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
							// The AABB at argument 3 is copied through a pointer cast, just like a
							// Vector2. The memory behind that pointer must therefore hold a
							// Monster.Engine.AABB.
							Monster.Engine.AABB detectorSight = *(Monster.Engine.AABB*)api.CheckVal(lua, 3);
							obj.DetectEnemies(detector, detectorSight);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "IsBodyObscured", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						    // This is the only method in the table that returns a result: the bool
						    // is pushed and 1 is reported to Lua.
						    bool ret = obj.IsBodyObscured(body);
							lua.PushBoolean((bool) ret);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "DrawDebug", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							Monster.Graphics.PixelBatch batch = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 2);
							obj.DrawDebug(batch);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "create", function = new LuaFunction((nint state) => {
						try{
							// Arguments 2 to 8 are, in order: the system, the looker position,
							// sight width, sight height, the detect mask, the visibility mask and
							// fov.
							Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
							Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							Microsoft.Xna.Framework.Vector2 looker = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
							float sightWidth = (float)lua.CheckNumber(4);
							float sightHeight = (float)lua.CheckNumber(5);
							// Both masks arrive as Lua integers and are cast straight to
							// CollisionMask. Scripts therefore pass the mask's numeric value, and
							// no range check is made here.
							Monster.Physics.Bodies.CollisionMask detectBodies = (Monster.Physics.Bodies.CollisionMask) lua.CheckInteger(6);
							Monster.Physics.Bodies.CollisionMask visibilityBodies = (Monster.Physics.Bodies.CollisionMask) lua.CheckInteger(7);
							float fov = (float)lua.CheckNumber(8);
							meta.SetObj(index, new Monster.Gameplay.AI.EnemyDetector(system, looker, (float)sightWidth, (float)sightHeight, detectBodies, visibilityBodies, (float)fov));

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_IsEnemyBeingDetected", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// Boolean state is pushed as a return value with 1 result. The struct
							// getters further down instead fill a buffer at argument 2 and return
							// 0.
							lua.PushBoolean((bool) obj.IsEnemyBeingDetected);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_DetectedInvisible", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.DetectedInvisible);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_IsEnemyDetected", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.IsEnemyDetected);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_IsEnemyInSightArea", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.IsEnemyInSightArea);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_HasEnemyEverBeenSeen", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.HasEnemyEverBeenSeen);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "get_EnemyPosition", function = new LuaFunction((nint state) => {
						try{
							// EnemyPosition, LastEnemyPosition, EnemyVelocity, Sight and Fov each
							// copy a struct into the CheckVal buffer at argument 2. The script
							// must supply a value of the matching type in that slot.
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.EnemyPosition;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_LastEnemyPosition", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.LastEnemyPosition;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_EnemyVelocity", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.EnemyVelocity;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_Sight", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = obj.Sight;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_Fov", function = new LuaFunction((nint state) => {
						try{
							// Fov is read back as a Vector2, even though create takes fov as a
							// single float at argument 8.
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.Fov;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_DetectedEnemyPart", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// DetectedEnemyPart is written through api.SetObj like the latch
							// getters, with the value cast to object first.
							api.SetObj(lua, 2, (object)obj.DetectedEnemyPart);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "set_CustomTest", function = new LuaFunction((nint state) => {
						try{
							// CheckObj must find a CustomTestDelegate at argument 2. The setter
							// assigns whatever it returns.
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							Monster.Gameplay.AI.EnemyDetector.CustomTestDelegate val = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.CustomTestDelegate>(lua, 2);
							obj.CustomTest = val;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_CustomTest", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							api.SetObj(lua, 2, obj.CustomTest);

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "set_detectInvisible", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// ToBoolean applies Lua truthiness: nil and false give false, and any
							// other value gives true, including 0 and an empty string.
							bool val = lua.ToBoolean(2);
							obj.detectInvisible = val;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_detectInvisible", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.detectInvisible);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "set_detectDuringCameraSweep", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// Uses the same truthiness rule as set_detectInvisible, so passing 0
							// turns the setting on.
							bool val = lua.ToBoolean(2);
							obj.detectDuringCameraSweep = val;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_detectDuringCameraSweep", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							lua.PushBoolean((bool) obj.detectDuringCameraSweep);

						}catch(Exception e){
							HandleError(e);
						}

					return 1;
				})},

				new LuaRegister {name = "set_sightDimensions", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							// The new dimensions are copied in by value. This setter only assigns
							// the field and does not recompute Sight here.
							Microsoft.Xna.Framework.Vector2 val = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
							obj.sightDimensions = val;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "get_sightDimensions", function = new LuaFunction((nint state) => {
						try{
							Monster.Gameplay.AI.EnemyDetector obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector>(lua, 1);
							*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.sightDimensions;

						}catch(Exception e){
							HandleError(e);
						}

					return 0;
				})},

				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc},
				new LuaRegister {name = null, function = null}
			};

			// Registers the detector with 0 like the other class types. The returned metatable
			// also becomes the global named shortName.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.AI.EnemyDetector), metaName, functions, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
	}

}
